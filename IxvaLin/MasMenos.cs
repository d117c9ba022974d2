/*
 * A 9×9 bordered label that acts as a toggle button. Each click or PerformClick flips State and
 * repaints, showing a plus while State is false and a minus once it is true. Hovering swaps the
 * back colour between OnColor and OffColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Descripción breve de MasMenos.
	/// </summary>
	public class MasMenos : Label, IButtonControl
	{
		private bool state;
		public Color OffColor;
		public Color OnColor;
		public System.Windows.Forms.DialogResult DialogResult
		{
			get
			{
				return DialogResult.OK;
			}
			set
			{
			}
		}
		public void NotifyDefault(bool value)
		{
		}
		public bool State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
				Invalidate();
			}
		}
		public MasMenos() : base()
		{
			BorderStyle = BorderStyle.FixedSingle;
			OffColor = Color.Empty;
			OnColor = Colores.NETColor(4292927712);
			State = false;
		}
		protected override Size DefaultSize
		{
			get
			{
				return new Size(9, 9);
			}
		}
		protected override void OnResize(EventArgs e)
		{
			// Every resize is undone, which keeps the 9×9 size that the fixed drawing coordinates
			// in OnPaint rely on.
			Size = DefaultSize;
		}
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			BackColor = OnColor;
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			BackColor = OffColor;
			base.OnMouseLeave(e);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Pen p = new Pen(ForeColor, 1);
			e.Graphics.DrawLine(p, 1, 3, 5, 3);
			if (!state)
			{
				e.Graphics.DrawLine(p, 3, 1, 3, 5);
			}
			p.Dispose();
		}
		protected override void OnClick(EventArgs e)
		{
			// The State setter invalidates, so the symbol is redrawn for the new state before any
			// Click handlers run.
			State =  !state;
			base.OnClick(e);
		}
		public void PerformClick()
		{
			OnClick(EventArgs.Empty);
		}
	}
}
