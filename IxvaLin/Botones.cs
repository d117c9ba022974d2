using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Botón plano de los formularios (Aceptar, Cancelar, Calcular...).
	/// </summary>
	public class BotAceptar : Button
	{
		public BotAceptar()
		{
			FlatStyle = FlatStyle.Flat;
			// Without this the visual-style background overrides BackColor.
			UseVisualStyleBackColor = false;
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(75, 23);
			}
		}

		/// <summary>
		/// Mono no pinta el texto de un botón cuya línea no cabe entera dentro del borde (los de 20 px de alto
		/// de los formularios): entonces se pinta aquí.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The type lookup succeeds only under Mono. The text is drawn only when less than 8 px
			// is left around it, on top of whatever the base drew.
			if (Type.GetType("Mono.Runtime") != null && Font.Height >= ClientSize.Height - 8)
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
		}
	}

	/// <summary>
	/// Botón "[...]" que abre un diálogo (de fichero o de opciones).
	/// </summary>
	public class Botonppp : Button
	{
		/// <summary>
		/// Constructor por defecto: botón con borde.
		/// </summary>
		public Botonppp() : this(true)
		{
		}

		/// <summary>
		/// Constructor indicando si lleva borde (sin él para ir dentro de otra caja, como en TxtBotAbrir).
		/// </summary>
		public Botonppp(bool borde)
		{
			FlatStyle = FlatStyle.Flat;
			// Border 0 is for embedding the button inside another box.
			FlatAppearance.BorderSize = borde ? 1 : 0;
			UseVisualStyleBackColor = false;
		}

		/// <summary>
		/// Los tres puntos se pintan centrados, para que quepan en un botón tan pequeño.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// "..." is always drawn over the base painting, whatever Text holds.
			TextRenderer.DrawText(e.Graphics, "...", Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(20, 17);
			}
		}
	}
}
