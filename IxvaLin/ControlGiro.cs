using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Dibujo de unos ejes x, y; base de los de sistema dextrógiro y levógiro.
	/// </summary>
	public abstract class ControlGiro : Control
	{
		protected ControlGiro()
		{
			// This is an indicator only: it never takes focus or a tab stop.
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			TabStop = false;
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(27, 27);
			}
		}

		/// <summary>
		/// true si el eje y va hacia arriba (dextrógiro), false si va hacia abajo (levógiro).
		/// </summary>
		protected abstract bool YArriba { get; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics G = e.Graphics;
			G.SmoothingMode = SmoothingMode.AntiAlias;
			// A 2 px inset keeps the arrow caps inside. 27x27 gives axes running from 2 to 24.
			int w = ClientSize.Width - 3, h = ClientSize.Height - 3;
			// With y pointing up, the origin is at the bottom left.
			int yo = YArriba ? h : 2;		// origen
			int yf = YArriba ? 2 : h;		// extremo del eje y
			using (Pen P = new Pen(ForeColor))
			{
				P.CustomEndCap = new AdjustableArrowCap(3, 3);
				G.DrawLine(P, 2, yo, w, yo);	// eje x
				G.DrawLine(P, 2, yo, 2, yf);	// eje y
			}
			// The font is created on every paint and disposed after it.
			using (Font F = new Font(FontFamily.GenericSansSerif, 6.5f))
			using (Brush B = new SolidBrush(ForeColor))
			{
				G.DrawString("x", F, B, w - 7, YArriba ? yo - 11 : yo + 1);
				G.DrawString("y", F, B, 3, YArriba ? yf - 2 : yf - 9);
			}
		}
	}

	/// <summary>
	/// Ejes de un sistema dextrógiro (x a la derecha, y hacia arriba).
	/// </summary>
	public class ControlDextrogiro : ControlGiro
	{
		protected override bool YArriba { get { return true; } }
	}

	/// <summary>
	/// Ejes de un sistema levógiro (x a la derecha, y hacia abajo).
	/// </summary>
	public class ControlLevogiro : ControlGiro
	{
		protected override bool YArriba { get { return false; } }
	}
}
