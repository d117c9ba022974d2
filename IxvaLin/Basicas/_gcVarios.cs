using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Basicas
{
	/// <summary>
	/// Funciones varias de conversión y partición de textos.
	/// </summary>
	public class _gcVarios
	{
		/// <summary>
		/// Convierte el texto en float (con punto decimal, sin depender del idioma del sistema).
		/// Lanza una SystemException (FormatException, OverflowException) si el texto no es un número.
		/// </summary>
		public static float atofl(char[] texto)
		{
			// InvariantCulture always reads '.' as the decimal separator. A null array becomes an
			// empty string, which Parse rejects with FormatException.
			return float.Parse(new string(texto ?? new char[0]), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Convierte el texto en double (con punto decimal, sin depender del idioma del sistema).
		/// Lanza una SystemException (FormatException, OverflowException) si el texto no es un número.
		/// </summary>
		public static double atodbl(char[] texto)
		{
			return double.Parse(new string(texto ?? new char[0]), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Parte el texto en palabras separadas por blancos.
		/// </summary>
		public static string[] split(string texto)
		{
			if (texto == null) return new string[0];
			// A null separator array splits on any whitespace, and RemoveEmptyEntries drops the
			// gaps between runs of blanks.
			return texto.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Parte una línea en palabras separadas por blancos, como una línea de órdenes:
		/// lo que va entre comillas es una sola palabra (sin las comillas).
		/// </summary>
		public static string[] split_cmdline(string linea)
		{
			List<string> palabras = new List<string>();
			if (linea == null) return palabras.ToArray();
			StringBuilder palabra = new StringBuilder();
			bool hay_palabra = false, entre_comillas = false;
			foreach (char c in linea)
			{
				if (c == '"')
				{
					entre_comillas = !entre_comillas;
					// A quote marks a word as present, so "" produces an empty word.
					hay_palabra = true;
				}
				else if (char.IsWhiteSpace(c) && !entre_comillas)
				{
					// An unclosed quote makes the rest of the line, blanks included, one word.
					if (hay_palabra)
						palabras.Add(palabra.ToString());
					palabra.Length = 0;
					hay_palabra = false;
				}
				else
				{
					palabra.Append(c);
					hay_palabra = true;
				}
			}
			if (hay_palabra)
				palabras.Add(palabra.ToString());
			return palabras.ToArray();
		}
	}
}
