using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// CheckBox de las opciones de salida: se ajusta a su texto y puede llevar borde.
	/// </summary>
	public class ChkSalida : CheckBox
	{
		/// <summary>
		/// Estilos de borde: los de BorderStyle y uno de puntos.
		/// </summary>
		public enum ExtendedBorderStyle { None, FixedSingle, Fixed3D, Points }

		private ExtendedBorderStyle borderstyle = ExtendedBorderStyle.None;

		public ChkSalida()
		{
			AutoSize = true;
		}

		/// <summary>
		/// Borde del control.
		/// </summary>
		public ExtendedBorderStyle BorderStyle
		{
			get { return borderstyle; }
			set { borderstyle = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// DrawRectangle covers width+1 pixels, so the size is reduced by one to stay inside
			// the control.
			Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
			switch (borderstyle)
			{
				case ExtendedBorderStyle.FixedSingle:
					e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
					break;
				case ExtendedBorderStyle.Fixed3D:
					// DrawBorder3D draws inside the given rectangle, so the full client area is
					// passed.
					ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
					break;
				case ExtendedBorderStyle.Points:
					// The pen is created here and disposed; the SystemPens pen above is shared and
					// is not disposed.
					using (Pen P = new Pen(SystemColors.ControlDark))
					{
						P.DashStyle = DashStyle.Dot;
						e.Graphics.DrawRectangle(P, r);
					}
					break;
			}
		}
	}
}
