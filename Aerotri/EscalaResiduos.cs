using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Aerotri
{
	// Escala de las marcas de los residuos: una de las cuatro escalas predefinidas (Value 0 a 3)
	// o una escala propia (Value -1) con sus límites escritos en la caja de texto.
	// En el trabajo: opciones.escalaresiduos (255 la propia) y opciones.residuos_escala (hasta 19 límites).
	public class EscalaResiduos : ContainerControl
	{
		private static readonly float[][] predefinidas = new float[][] {
			new float[] { 0.5f, 1f, 2f, 5f },
			new float[] { 1f, 2f, 5f, 10f },
			new float[] { 2f, 5f, 10f, 20f },
			new float[] { 5f, 10f, 20f, 50f }
		};
		private static readonly char[] separadores = new char[] { ' ', ';', '\t' };

		private RadioButton[] Opt;
		private RadioButton OptPropia;
		private TextBox TxtPropia;

		public EscalaResiduos()
		{
			Opt = new RadioButton[predefinidas.Length];
			for (int i = 0; i < predefinidas.Length; i++)
			{
				Opt[i] = new RadioButton();
				Opt[i].Location = new Point(0, 18 * i);
				Opt[i].Size = new Size(184, 18);
				Opt[i].TabIndex = i;
				Opt[i].Text = a_texto(predefinidas[i]);
				Controls.Add(Opt[i]);
			}
			OptPropia = new RadioButton();
			OptPropia.Location = new Point(0, 18 * predefinidas.Length);
			OptPropia.Size = new Size(18, 18);
			OptPropia.TabIndex = predefinidas.Length;
			TxtPropia = new TextBox();
			TxtPropia.Location = new Point(20, 18 * predefinidas.Length);
			TxtPropia.Size = new Size(164, 18);
			TxtPropia.TabIndex = predefinidas.Length + 1;
			// Entering the text box selects the custom scale, so the limits getter then reads this
			// text.
			TxtPropia.Enter += new EventHandler((s, e) => { OptPropia.Checked = true; });
			Controls.Add(OptPropia);
			Controls.Add(TxtPropia);

			Size = new Size(188, 18 * predefinidas.Length + 22);
			// The default is the third predefined scale, 2 5 10 20.
			Opt[2].Checked = true;
		}

		// índice de la escala predefinida, -1 si es la propia
		public int Value
		{
			get
			{
				for (int i = 0; i < predefinidas.Length; i++)
					if (Opt[i].Checked)
						return i;
				return -1;
			}
			set
			{
				// Any index outside 0 to 3, -1 included, selects the custom scale and leaves its
				// text unchanged.
				if (value >= 0 && value < predefinidas.Length)
					Opt[value].Checked = true;
				else
					OptPropia.Checked = true;
			}
		}

		// límites de la escala elegida
		public float[] limites
		{
			get
			{
				int i = Value;
				if (i >= 0)
					return (float[])predefinidas[i].Clone();

				// Words are split on space, semicolon or tab. A word whose parse throws a
				// SystemException is dropped and the others keep their order, so empty text gives
				// an empty array.
				string[] palabras = TxtPropia.Text.Split(separadores, StringSplitOptions.RemoveEmptyEntries);
				float[] f = new float[palabras.Length];
				int n = 0;
				foreach (string s in palabras)
				{
					try
					{
						f[n] = Basicas._gcVarios.atofl(s.ToCharArray());
						n++;
					}
					catch (SystemException)
					{
					}
				}
				Array.Resize(ref f, n);
				return f;
			}
			set
			{
				// This always switches to the custom scale, even when the limits match a
				// predefined one, so Value then reads -1.
				TxtPropia.Text = a_texto(value);
				OptPropia.Checked = true;
			}
		}

		private static string a_texto(float[] v)
		{
			string s = "";
			// Uses invariant culture with two spaces between values, so {0.5f, 1f} gives "0.5  1",
			// which the getter splits back.
			foreach (float x in v)
				s += (s == "" ? "" : "  ") + x.ToString(CultureInfo.InvariantCulture);
			return s;
		}
	}
}
