/*
 * A top-docked menu bar. PanelMenu keeps a growable array of LabelMenu labels, one per AddLabel
 * call, and each label opens its own ContextMenu just below itself when clicked. The alignment,
 * spacing and font properties are pushed to the existing labels when set and copied onto each new
 * label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Summary description for PanelMenu.
	/// </summary>
	public class LabelMenu : LabelTab
	{
		private ContextMenu menu;
		public LabelMenu(ContextMenu _menu) : base()
		{
			menu = _menu;
		}
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			int x;
			// The menu opens below the label, measured by the parent's height when the label is
			// docked to a side.
			if (Dock == DockStyle.Left || Dock == DockStyle.Right)
			{
				x = Parent.Height;
			}
			else
			{
				x = Height;
			}
			menu.Show(this, new Point(0, x));
		}
		public void doClick()
		{
			OnClick(EventArgs.Empty);
		}
	}
	public class PanelMenu : UserControl
	{
		public LabelMenu[] Labels;
		/// <summary>
		/// n is the array capacity and t the number of labels in use; the slots from t upward are
		/// null.
		/// </summary>
		private int n, t;
		private TwoDimAlignment labelsalign;
		public TwoDimAlignment LabelsAlign
		{
			get
			{
				return labelsalign;
			}
			set
			{
				labelsalign = value;
				for (int i = 0; i < t; i++)
				{
					Labels[i].TextAlign = labelsalign;
				}
			}
		}
		private int itemsep = 8; 
		public int ItemSep
		{
			get
			{
				return itemsep;
			}
			set
			{
				itemsep = value;
				for (int i = 0; i < t; i++)
				{
					Labels[i].dWidth = itemsep;
				}
			}
		}
		private Font labelsfont;
		public Font LabelsFont
		{
			get
			{
				return labelsfont;
			}
			set
			{
				labelsfont = value;
				for (int i = 0; i < t; i++)
				{
					Labels[i].Font = labelsfont;
				}
			}
		}
		public PanelMenu()
		{
			Labels = new LabelMenu[4];
			n = 4;
			t = 0;
			Location = new Point(0, 0);
			Dock = DockStyle.Top;
			LabelsAlign = new TwoDimAlignment(0.5f, 0.5f);
			LabelsFont = Fuentes.FontTitle1;
		}
		protected override Size DefaultSize
		{
			get
			{
				return new Size(600, 17);
			}
		}
		public void AddLabel(string name, ContextMenu menu)
		{
			// The array doubles when it is full: adding a fifth label raises capacity from 4 to 8
			// and keeps the first four entries.
			if (t == n)
			{
				n <<= 1;
				redim(ref Labels, n);
			}
			Labels[t] = new LabelMenu(menu);
			Labels[t].Name = name;
			Labels[t].Dock = DockStyle.Left;
			Labels[t].TextAlign = labelsalign;
			Labels[t].dWidth = itemsep;
			Labels[t].Text = name;
			Labels[t].Font = labelsfont;
			Controls.Add(Labels[t]);
			t++;
		}
		/// <summary>
		/// Linear search by Name among the added labels; a name that is not found throws
		/// IndexOutOfRangeException.
		/// </summary>
		public LabelMenu gLabels(string s)
		{
			for (int i = 0; i < t; i++)
			{
				if (Labels[i].Name == s)
				{
					return Labels[i];
				}
			}
			throw new IndexOutOfRangeException("No existe la etiqueta " + s + " en el Menu");
		}
		public int Count()
		{
			return t;
		}
		/// <summary>
		/// Copies the old entries aside, replaces the array with one of length n through the ref
		/// parameter, and copies back as many entries as fit.
		/// </summary>
		private static void redim(ref LabelMenu[] cadena, int n)
		{
			int lim = cadena.Length;
			LabelMenu[] cadena2 = new LabelMenu[lim];
			int i = 0;
			for (; i < lim; i++)
			{
				cadena2[i] = cadena[i];
			}
			cadena = new LabelMenu[n];
			if (n < lim)
			{
				lim = n;
			}
			i = 0;
			for (; i < lim; i++)
			{
				cadena[i] = cadena2[i];
			}
		}
	}
}
