/*
 * A panel that drags its form. A left-button press starts the move, each mouse move shifts the
 * form, and release, leaving the panel or losing focus stops it. Any Text is drawn centred along
 * the top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Descripción breve de PanelMoving.
	/// </summary>
	public class PanelMoving : Panel
	{
		int X0, Y0;
		bool ss;
		int DX, DY;
		public PanelMoving() : base()
		{
			ss = false;
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				X0 = e.X;
				Y0 = e.Y;
				ss = true;
			}
			base.OnMouseDown(e);
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (ss)
			{
				// The panel moves with the form, so this offset is the movement since the last
				// step. For example, pressing at x 10 and moving to 13 shifts the form 3 pixels
				// and puts the press point back under the cursor.
				DX = e.X - X0;
				DY = e.Y - Y0;
				Form F = FindForm();
				F.Location = new Point(F.Left + DX, F.Top + DY);
			}
			base.OnMouseMove(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			ss = false;
			base.OnMouseUp(e);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			ss = false;
			base.OnMouseLeave(e);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			ss = false;
			base.OnLostFocus(e);
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (Text != "")
			{
				Invalidate();
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Text == "")
			{
				return;
			}
			SolidBrush B = new SolidBrush(ForeColor);
			SizeF S;
			S = e.Graphics.MeasureString(Text, Font, Width);
			e.Graphics.DrawString(Text, Font, B, new Point((Width - (int) (S.Width)) / 2, 0));
			B.Dispose();
		}
	}
}
