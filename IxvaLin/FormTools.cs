using System;
using System.Drawing;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Form sin borde con una barra superior propia (PanelTop) que muestra el
	/// título, se arrastra para mover el formulario y lleva los botones de
	/// minimizar y cerrar.
	/// </summary>
	public class FormTools : FormAerotri
	{
		protected BarraTitulo PanelTop;

		public FormTools()
		{
			PanelTop = new BarraTitulo();
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			Controls.Add(PanelTop);
		}

		/// <summary>
		/// Keeps the drawn title bar in step with Text, since the form has no border or system
		/// caption.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			PanelTop.Text = Text;
			base.OnTextChanged(e);
		}
	}

	/// <summary>
	/// Barra de título de un FormTools.
	/// </summary>
	public class BarraTitulo : PanelMoving
	{
		public Button BotMin;
		public Button BotCerrar;

		public BarraTitulo()
		{
			BotCerrar = new Button();
			BotMin = new Button();
			foreach (Button B in new Button[] { BotCerrar, BotMin })
			{
				B.FlatStyle = FlatStyle.Flat;
				B.FlatAppearance.BorderSize = 0;
				B.Dock = DockStyle.Right;
				B.Width = 16;
				B.TabStop = false;
			}
			BotCerrar.Paint += new PaintEventHandler(Botones_Paint);
			BotMin.Paint += new PaintEventHandler(Botones_Paint);
			BotCerrar.Click += new EventHandler(BotCerrar_Click);
			BotMin.Click += new EventHandler(BotMin_Click);
			// The bar is 14 px high and the buttons are 16 px wide; the glyphs in Botones_Paint
			// are drawn to fit that size.
			Dock = DockStyle.Top;
			Height = 14;
			BackColor = Colores.NETColor(Colores.cBarraTitulo);
			Controls.Add(BotCerrar);
			Controls.Add(BotMin);
		}

		// el aspa de cerrar y la raya de minimizar
		private void Botones_Paint(object sender, PaintEventArgs e)
		{
			Pen p = new Pen(ForeColor, 1);
			if (sender == BotCerrar)
			{
				e.Graphics.DrawLine(p, 4, 3, 10, 9);
				e.Graphics.DrawLine(p, 10, 3, 4, 9);
			}
			else
				e.Graphics.DrawLine(p, 4, 9, 10, 9);
			p.Dispose();
		}

		private void BotCerrar_Click(object sender, EventArgs e)
		{
			// FindForm reaches whatever form hosts the bar.
			FindForm().Close();
		}

		private void BotMin_Click(object sender, EventArgs e)
		{
			FindForm().WindowState = FormWindowState.Minimized;
		}
	}
}
