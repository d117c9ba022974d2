using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Etiqueta anclada a un punto de referencia (RefLocation) que parte el texto
	/// en líneas de ancho máximo MaxWidth y se ajusta a él con sus márgenes.
	/// TextAlign indica qué punto de la caja (o de la línea según PositionModeY)
	/// queda sobre RefLocation y cómo se alinean las líneas dentro de la caja.
	/// </summary>
	public class BaseLabel : Label
	{
		/// <summary>
		/// Reference point; with Autoref the control moves so that the point chosen by TextAlign
		/// and PositionModeY lands here.
		/// </summary>
		private Point reflocation;
		private Margenes margins;
		private bool autoref = true;
		private bool autosizex = true;
		private TwoDimAlignment textalign;
		private int interlinespace;
		private int maxwidth;
		private PositionModeY positionmodey = PositionModeY.None;
		/// <summary>
		/// Cajas de las líneas: primer carácter, número de caracteres,
		/// rectángulo y línea base dentro de la etiqueta.
		/// </summary>
		protected Box[] lineas = new Box[0];
		/// <summary>
		/// Re-entry guard: setting Size or Location inside recalcula raises OnSizeChanged, which
		/// calls recalcula again. Copy also sets it so that the Font change does not trigger a
		/// layout before the other fields are copied.
		/// </summary>
		private bool colocando;

		public BaseLabel()
		{
			// The base Label must not resize itself, because recalcula owns the size.
			base.AutoSize = false;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			recalcula();
		}

		#region propiedades de la disposición
		/// <summary>
		/// Punto de referencia de la etiqueta (con Autoref, el punto de la caja
		/// indicado por TextAlign y PositionModeY; sin él, la esquina superior izquierda).
		/// </summary>
		public Point RefLocation
		{
			get { return reflocation; }
			set { reflocation = value; recalcula(); }
		}
		/// <summary>
		/// Márgenes entre el texto y el borde de la etiqueta.
		/// </summary>
		public Margenes Margins
		{
			get { return margins; }
			set { margins = value; recalcula(); }
		}
		/// <summary>
		/// Si es true la posición se calcula a partir de RefLocation y la alineación.
		/// </summary>
		public bool Autoref
		{
			get { return autoref; }
			set { autoref = value; recalcula(); }
		}
		/// <summary>
		/// Si es true el ancho se ajusta al texto; si no, se conserva el ancho dado.
		/// </summary>
		public bool AutoSizex
		{
			get { return autosizex; }
			set { autosizex = value; recalcula(); }
		}
		/// <summary>
		/// Alineación horizontal y vertical del texto (0 izquierda/arriba, 1 derecha/abajo).
		/// </summary>
		public new TwoDimAlignment TextAlign
		{
			get { return textalign; }
			set { textalign = value; recalcula(); }
		}
		/// <summary>
		/// Píxeles añadidos entre líneas.
		/// </summary>
		public int InterlineSpace
		{
			get { return interlinespace; }
			set { interlinespace = value; recalcula(); }
		}
		/// <summary>
		/// Ancho máximo del texto; las líneas más largas se parten por palabras (0 sin límite).
		/// </summary>
		public int MaxWidth
		{
			get { return maxwidth; }
			set { maxwidth = value; recalcula(); }
		}
		/// <summary>
		/// Qué línea del texto se coloca a la altura de RefLocation.Y.
		/// </summary>
		public PositionModeY PositionModeY
		{
			get { return positionmodey; }
			set { positionmodey = value; recalcula(); }
		}
		/// <summary>
		/// Número de líneas en que ha quedado el texto.
		/// </summary>
		public int Lines
		{
			get { return lineas.Length; }
		}
		#endregion

		/// <summary>
		/// Copia el formato de otra etiqueta (no su texto ni su referencia).
		/// </summary>
		public void Copy(BaseLabel B)
		{
			// The fields are assigned directly, so their setters do not run. The Font setter does
			// raise OnFontChanged, which the flag turns into a no-op. One recalcula runs at the
			// end.
			colocando = true;
			Font = B.Font;
			ForeColor = B.ForeColor;
			BackColor = B.BackColor;
			margins = B.margins;
			autoref = B.autoref;
			autosizex = B.autosizex;
			textalign = B.textalign;
			interlinespace = B.interlinespace;
			maxwidth = B.maxwidth;
			positionmodey = B.positionmodey;
			colocando = false;
			recalcula();
		}

		#region cálculo de líneas y posición
		/// <summary>
		/// Parte el texto en líneas, ajusta el tamaño y coloca la etiqueta.
		/// </summary>
		protected void recalcula()
		{
			// Size, Location and Dock changes below come back here through the event overrides.
			if (colocando) return;
			colocando = true;
			try
			{
				parte_lineas();
				int ancho = 0, alto;
				for (int k = 0; k < lineas.Length; k++)
					if (lineas[k].box.Width > ancho) ancho = lineas[k].box.Width;
				alto = alto_texto();
				Size S = Size;
				// Top, Bottom and Fill docking let the parent fix the width, so it is kept.
				if (autosizex && Dock != DockStyle.Top && Dock != DockStyle.Bottom && Dock != DockStyle.Fill)
					S.Width = ancho + margins.H;
				// Left, Right and Fill docking let the parent fix the height.
				if (Dock == DockStyle.None || Dock == DockStyle.Top || Dock == DockStyle.Bottom)
					S.Height = alto + margins.V;
				Size = S;
				if (Dock == DockStyle.None)
				{
					// Example: RefLocation.X 100, AlignX 1 and Width 80 give Location.X 20, so the
					// right edge sits on the reference.
					if (autoref)
						Location = new Point(reflocation.X - (int)Math.Round(textalign.AlignX * Width),
							reflocation.Y - desplazamiento_y());
					else
						Location = reflocation;
				}
				// This must run after Size is set, because line positions use ClientSize.
				coloca_lineas();
			}
			finally
			{
				// The flag is cleared even if measuring throws; otherwise the label would never
				// lay out again.
				colocando = false;
			}
			Invalidate();
		}

		private int alto_linea { get { return Font.Height + interlinespace; } }

		private int alto_texto()
		{
			if (lineas.Length == 0) return 0;
			// Spacing goes only between lines. Example: 3 lines, Font.Height 13 and InterlineSpace
			// 2 give 43.
			return lineas.Length * Font.Height + (lineas.Length - 1) * interlinespace;
		}

		/// <summary>
		/// Ascendente de la fuente en píxeles (distancia de la parte alta a la línea base).
		/// </summary>
		private int ascendente()
		{
			FontFamily ff = Font.FontFamily;
			FontStyle st = Font.Style;
			// Cell ascent over line spacing, both in design units, scaled to the pixel height.
			// Example: a ratio of 0.8 with Font.Height 15 gives 12.
			return (int)Math.Round(Font.Height * (double)ff.GetCellAscent(st) / ff.GetLineSpacing(st));
		}

		/// <summary>
		/// Distancia desde la parte alta de la etiqueta hasta la altura de RefLocation.
		/// </summary>
		private int desplazamiento_y()
		{
			int n = lineas.Length;
			int k;
			switch (positionmodey)
			{
				case PositionModeY.FirstBaseLine:
				// Custom measures from the top margin the same way as FirstBaseLine.
				case PositionModeY.Custom:	// con los márgenes que haya puesto el usuario
					return margins.Top + ascendente();
				case PositionModeY.LastBaseLine:
					k = n > 0 ? n - 1 : 0;
					return margins.Top + k * alto_linea + ascendente();
				case PositionModeY.NearestBaseline:
					k = n > 0 ? (int)Math.Round(textalign.AlignY * (n - 1)) : 0;
					return margins.Top + k * alto_linea + ascendente();
				case PositionModeY.MidLine:
					// With no lines, half a font height is used so the reference still falls
					// inside the label.
					return margins.Top + (n > 0 ? alto_texto() : Font.Height) / 2;
				default:
					// None and any other value place the reference at the AlignY fraction of the
					// full height.
					return (int)Math.Round(textalign.AlignY * Height);
			}
		}

		/// <summary>
		/// Parte el texto en líneas por los saltos de línea y, si hay ancho máximo, por palabras.
		/// </summary>
		private void parte_lineas()
		{
			string s = Text ?? "";
			System.Collections.Generic.List<Box> L = new System.Collections.Generic.List<Box>();
			if (s.Length == 0)
			{
				lineas = new Box[0];
				return;
			}
			int inicio = 0;
			// The loop uses <= so that a trailing '\n' yields a final empty line. "a\n" gives two
			// lines. IndexOf accepts a start equal to the length and returns -1.
			while (inicio <= s.Length)
			{
				int fin = s.IndexOf('\n', inicio);
				if (fin < 0) fin = s.Length;
				// A CRLF pair drops the '\r', so it is neither measured nor drawn.
				int finlinea = fin > inicio && s[fin - 1] == '\r' ? fin - 1 : fin;
				parte_parrafo(s, inicio, finlinea, L);
				inicio = fin + 1;
			}
			lineas = L.ToArray();
		}

		private void parte_parrafo(string s, int inicio, int fin, System.Collections.Generic.List<Box> L)
		{
			// An empty paragraph still adds a zero-width line, so blank lines keep their height.
			if (maxwidth <= 0 || fin - inicio == 0 || mide(s.Substring(inicio, fin - inicio)) <= maxwidth)
			{
				annade_linea(s, inicio, fin, L);
				return;
			}
			int principio = inicio;
			while (principio < fin)
			{
				// la línea más larga que cabe, cortando tras un espacio
				int corte = -1;
				int j = principio;
				while (j < fin)
				{
					int sig = s.IndexOf(' ', j, fin - j);
					if (sig < 0) sig = fin;
					// The loop breaks only once a cut exists. A single word wider than MaxWidth
					// stays whole on its own line.
					if (mide(s.Substring(principio, sig - principio)) > maxwidth && corte != -1)
						break;
					corte = sig;
					j = sig + 1;
					if (sig == fin) break;
				}
				annade_linea(s, principio, corte, L);
				// corte points at the space (or the end), so leading spaces are skipped and the
				// next line does not start blank.
				principio = corte;
				while (principio < fin && s[principio] == ' ') principio++;
			}
		}

		private void annade_linea(string s, int inicio, int fin, System.Collections.Generic.List<Box> L)
		{
			Box b = new Box();
			b.first = inicio;
			b.n = fin - inicio;
			// Only the width is known here; coloca_lineas sets the position.
			b.box = new Rectangle(0, 0, mide(s.Substring(inicio, b.n)), Font.Height);
			L.Add(b);
		}

		private int mide(string s)
		{
			if (s.Length == 0) return 0;
			// These flags match the ones in OnPaint, so measured widths equal drawn widths.
			return TextRenderer.MeasureText(s, Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding | TextFormatFlags.SingleLine).Width;
		}

		/// <summary>
		/// Sitúa cada línea dentro de la etiqueta según la alineación.
		/// </summary>
		private void coloca_lineas()
		{
			int libre = ClientSize.Height - margins.V - alto_texto();
			// Spare height is shared by AlignY. If the text is taller than the client area, it
			// starts at the top margin.
			int y = margins.Top + (libre > 0 ? (int)Math.Round(textalign.AlignY * libre) : 0);
			int asc = ascendente();
			for (int k = 0; k < lineas.Length; k++)
			{
				// Each line is aligned on its own. AlignX 0.5 centres every line within the inner
				// width.
				int x = margins.Left + (int)Math.Round(textalign.AlignX * (ClientSize.Width - margins.H - lineas[k].box.Width));
				lineas[k].box.Location = new Point(x, y);
				lineas[k].Location = lineas[k].box.Location;
				lineas[k].baseline = y + asc;
				y += alto_linea;
			}
		}
		#endregion

		#region eventos
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			recalcula();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			recalcula();
		}

		protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged(e);
			recalcula();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// un cambio de ancho hecho desde fuera recoloca la etiqueta respecto a su referencia
			recalcula();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			string s = Text ?? "";
			Color c = Enabled ? ForeColor : SystemColors.GrayText;
			for (int k = 0; k < lineas.Length; k++)
			{
				// Empty lines only take vertical space.
				if (lineas[k].n == 0) continue;
				TextRenderer.DrawText(e.Graphics, s.Substring(lineas[k].first, lineas[k].n), Font,
					lineas[k].box.Location, c, TextFormatFlags.NoPadding | TextFormatFlags.SingleLine);
			}
		}
		#endregion
	}

	/// <summary>
	/// Etiqueta con un ancho añadido al del texto (repartido a ambos lados).
	/// </summary>
	public class PaddedLabel : BaseLabel
	{
		private int dwidth;
		/// <summary>
		/// Ancho que se añade al del texto.
		/// </summary>
		public int dWidth
		{
			get { return dwidth; }
			set
			{
				dwidth = value;
				// An odd value gives the extra pixel to the second margin: 5 splits as 2 and 3.
				Margins = new Margenes(value / 2, value - value / 2, Margins.Top, Margins.Bottom);
			}
		}
	}

	/// <summary>
	/// Etiqueta que queda a la izquierda de su punto de referencia,
	/// con la primera línea base a su altura (etiqueta de un control a su derecha).
	/// </summary>
	public class LabelRight : BaseLabel
	{
		public LabelRight()
		{
			// AlignX 1 puts the right edge on RefLocation.X, and the first baseline goes on
			// RefLocation.Y.
			TextAlign = new TwoDimAlignment(1.0f, 0.0f);
			PositionModeY = PositionModeY.FirstBaseLine;
		}
	}
}
