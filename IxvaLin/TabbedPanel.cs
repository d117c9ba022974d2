/*
 * Building blocks for rows of tabs. ButtonTab and LabelTab are TabSelector controls that hold an
 * associated panel and take an active or inactive look from a style object. TabRow lines such
 * controls up and grows to fit them. TabRowCollection keeps the rows and forwards each row's
 * TabSelectorAdded through its own TabSelectorAdded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	#region TabsEtc...
	public class ButtonTabStyle
	{
		public bool active;
		public FlatStyle FlatStyle;
		public Color BackColor;
		public ButtonTabStyle()
		{
		}
	}
	public class ButtonTab : Button, TabSelector
	{
		protected ContainerControl _panel;
		public ContainerControl AssociatedPanel
		{
			get
			{
				return _panel;
			}
			set
			{
				_panel = value;
			}
		}
		public Control C
		{
			get
			{
				return this;
			}
		}
		public ButtonTab()
		{
			this.TextAlign = ContentAlignment.MiddleCenter;
		}
		/// <summary>
		/// style must be a ButtonTabStyle or the cast throws; an inactive tab copies its parent's
		/// BackColor, so the tab must already have a parent.
		/// </summary>
		public void SetStyle(object style)
		{
			ButtonTabStyle bstyle = (ButtonTabStyle)style;
			FlatStyle = bstyle.FlatStyle;
			if (bstyle.active)
			{
				BackColor = bstyle.BackColor;
			}
			else
			{
				BackColor = Parent.BackColor;
			}
		}
	}
	public class LabelTabStyle
	{
		public bool active;
		public BorderStyle BorderStyle;
		public Color BackColor;
		public LabelTabStyle()
		{
		}
	}
	public class LabelTab : PaddedLabel, TabSelector
	{
		protected ContainerControl _panel;
		public ContainerControl AssociatedPanel
		{
			get
			{
				return _panel;
			}
			set
			{
				_panel = value;
			}
		}
		public Control C
		{
			get
			{
				return this;
			}
		}
		public LabelTab()
		{
			TextAlign = new TwoDimAlignment(0.5f, 0.5f);
		}
		/// <summary>
		/// Same rule as ButtonTab.SetStyle, using LabelTabStyle and changing only BackColor.
		/// </summary>
		public void SetStyle(object style)
		{
			LabelTabStyle ltstyle = (LabelTabStyle)style;
			if (ltstyle.active)
			{
				BackColor = ltstyle.BackColor;
			}
			else
			{
				BackColor = Parent.BackColor;
			}
		}
	}
	public class SelectorWithStyles
	{
		public Type SelectorType;
		public object NormalStyle;
		public object ActiveStyle;
		public SelectorWithStyles()
		{
		}
	}
	public class TabRow : ContainerControl
	{
		public TabRowTabSelectorDelegate TabSelectorAdded;
		public TabRow() : base()
		{
			PreviousWidth = 0;
			PreviousHeight = 0;
			Height = 18;
			Width = 0;
		}
		public int PreviousWidth, PreviousHeight;
		/// <summary>
		/// The base call raises SizeChanged first, so its handlers still read the previous size in
		/// these fields.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			PreviousWidth = Width;
			PreviousHeight = Height;
		}
		/// <summary>
		/// The row widens by the selector's width, so it fits its children only while they keep the
		/// sizes they had when added.
		/// </summary>
		public void AddTabSelector (TabSelector B)
		{
			B.C.Dock = DockStyle.Left;
			Controls.Add(B.C);
			Controls.SetChildIndex(B.C, 0); //lo coloco el primero para añadirlo a la izq.
			Width += B.C.Width;
			if (TabSelectorAdded != null)
			{
				TabSelectorAdded(this, B);
			}
		}
		public void AddOtherControl (Control C)
		{
			C.Dock = DockStyle.Left;
			Controls.Add(C);
			Controls.SetChildIndex(C, 0); //lo coloco el primero para añadirlo a la izq.
			Width += C.Width;
		}

	}
	public class TabRowCollection
	{
		TabRow[] rows;
		internal int nrows;
		public int Count
		{
			get
			{
				return nrows;
			}
		}
		public TabRowCollection()
		{
			rows = new TabRow[0];
			nrows = 0;
			del_selector_added = new TabRowTabSelectorDelegate(_selector_added);
		}
		public TabRow this[int i]
		{
			get
			{
				return rows[i];
			}
		}
		public void Add ()
		{
			Add((TabRow)null);
		}
		/// <summary>
		/// Each Add copies the array into one a slot longer and subscribes the row to the
		/// forwarding delegate; a null row is replaced by a new TabRow.
		/// </summary>
		public void Add (TabRow row)
		{
			int i;
			TabRow[] prevrows;
			prevrows = new TabRow[nrows];
			for (i = 0; i < nrows; i++)
			{
				prevrows[i] = rows[i];
			}
			rows = new TabRow[nrows + 1];
			for (i = 0; i < nrows; i++)
			{
				rows[i] = prevrows[i];
			}
			if (row == null)
			{
				rows[nrows] = new TabRow();
			}
			else
			{
				rows[nrows] = row;
			}
			rows[nrows].TabSelectorAdded += del_selector_added;
			nrows++;
		}
		/// <summary>
		/// Shifts the later rows down one slot; an index at or past Count throws.
		/// </summary>
		public void Remove (int i)
		{
			if (i >= nrows)
			{
				throw new IndexOutOfRangeException();
			}
			i++;
			for (; i < nrows; i++)
			{
				rows[i - 1] = rows[i];
			}
			nrows--;
			rows[nrows] = null;
		}
		public TabRowTabSelectorDelegate TabSelectorAdded;
		private TabRowTabSelectorDelegate del_selector_added;
		/// <summary>
		/// Lets one subscriber on the collection hear additions to any row, receiving that row as
		/// the first argument.
		/// </summary>
		private void _selector_added (TabRow C, TabSelector B)
		{
			if (TabSelectorAdded != null)
			{
				TabSelectorAdded(C, B);
			}
		}
	}
	#endregion
}
