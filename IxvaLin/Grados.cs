using System;
using System.Globalization;

namespace IxvaLin
{
	/// <summary>
	/// Ángulo sexagesimal: grados, minutos (i) y segundos (ii).
	/// </summary>
	public struct Grados
	{
		/// <summary>
		/// Grados (sin signo).
		/// </summary>
		public int g;
		/// <summary>
		/// Minutos.
		/// </summary>
		public int i;
		/// <summary>
		/// Segundos.
		/// </summary>
		public double ii;
		/// <summary>
		/// Ángulo negativo.
		/// </summary>
		public bool negativo;

		/// <summary>
		/// Ángulo a partir de milésimas de segundo de arco.
		/// </summary>
		public static Grados ToGrados(int milisegundos)
		{
			Grados G;
			// Uses long so that negating int.MinValue cannot overflow.
			long m = milisegundos;
			G.negativo = m < 0;
			if (G.negativo) m = -m;
			// Example: -3723500 gives negativo, 1º, 2' and 3.5", and 144000000 gives 40º 0' 0".
			G.g = (int)(m / 3600000);
			m -= G.g * 3600000L;
			G.i = (int)(m / 60000);
			m -= G.i * 60000L;
			G.ii = m / 1000.0;
			return G;
		}

		/// <summary>
		/// Ángulo en milésimas de segundo de arco (OverflowException si no cabe en un int).
		/// </summary>
		public int ToMilliseconds()
		{
			double m = g * 3600000.0 + i * 60000.0 + ii * 1000.0;
			// checked throws OverflowException past the int range, about ±596º. The value is
			// rounded to the nearest millisecond.
			return checked((int)Math.Round(negativo ? -m : m));
		}

		/// <summary>
		/// Texto del ángulo: 40º 0' 0"
		/// </summary>
		public override string ToString()
		{
			return (negativo ? "-" : "") + g + "º " + i + "' " + ii.ToString(CultureInfo.InvariantCulture) + "\"";
		}

		/// <summary>
		/// Lee un ángulo escrito como grados, minutos y segundos separados por blancos o
		/// por º ' " (los minutos y segundos pueden faltar). FormatException si no es válido.
		/// </summary>
		public static Grados Parse(string s)
		{
			Grados G = new Grados();
			string t = s.Trim();
			// NumberStyles.None below accepts no sign, so a leading '-' is the only way to give a
			// negative angle. "40 30" reads as 40º 30'.
			G.negativo = t.StartsWith("-");
			if (G.negativo) t = t.Substring(1);
			string[] p = t.Split(new char[] { ' ', 'º', '°', '\'', '"', ':' }, StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0 || p.Length > 3)
				throw new FormatException();
			G.g = int.Parse(p[0], NumberStyles.None, CultureInfo.InvariantCulture);
			if (p.Length > 1) G.i = int.Parse(p[1], NumberStyles.None, CultureInfo.InvariantCulture);
			// Seconds accept only a '.' decimal point, which matches the invariant text written by
			// ToString. Minutes and seconds are not range-checked here.
			if (p.Length > 2) G.ii = double.Parse(p[2], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
			return G;
		}
	}
}
