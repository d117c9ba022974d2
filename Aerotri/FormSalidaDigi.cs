/*
 * Edits the Digi output settings of a CConfigSalida: five file flags, px, py and the two
 * generation directories. set_data fills the controls, and Aceptar_Click writes them back only
 * when px and py both parse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Basicas;
using IxvaLin;
using static Aerotri.InterComAerotri;

namespace Aerotri
{
	// Ficheros para Digi (ConfigSalida.SalidaDigi): un bit de flags por fichero
	// (.rel, .abs, .abs2, .f, .mod), px/py y los dos directorios de generación
	public class FormSalidaDigi : FormSalidaCarpetas
	{
		public FormSalidaDigi(IEntorno _Entorno, Control _Where, CConfigSalida _c_, TwoStrings _rutas)
			: base(_Entorno, _Where, _c_, _rutas)
		{
		}

		#region variables Form
		private Label Lblpx;
		private Label Lblpy;
		private FloatTextBox Txtpx;
		private FloatTextBox Txtpy;
		private static readonly string[] extensiones = new string[] { ".rel", ".abs", ".abs2", ".f", ".mod" };
		#endregion

		/// <summary>
		/// With n1 = 3 and a 70 px step, .rel, .abs and .abs2 go in the first group and .f and .mod
		/// in the second. The px/py row sits 30 px below the second directory box.
		/// </summary>
		protected override void InitializeComponent()
		{
			Lblpx = new Label(); Lblpy = new Label();
			Txtpx = new FloatTextBox(); Txtpy = new FloatTextBox();

			int t_idx = 2;
			int Top = coloca(extensiones, 3, 70, ref t_idx) + 30;

			Lblpx.Text = "px";
			Lblpx.Location = new Point(12, Top + 3);
			Lblpx.Size = new Size(24, 17);
			Txtpx.Location = new Point(36, Top);
			Txtpx.Width = 64;
			Txtpx.TabIndex = t_idx++;
			Lblpy.Text = "py";
			Lblpy.Location = new Point(132, Top + 3);
			Lblpy.Size = new Size(24, 17);
			Txtpy.Location = new Point(156, Top);
			Txtpy.Width = 64;
			Txtpy.TabIndex = t_idx++;

			coloca_botones(Top);
			Controls.AddRange(new Control[] { Lblpx, Txtpx, Lblpy, Txtpy });
		}

		protected override void set_data(Object obj)
		{
			CConfigSalida c = (CConfigSalida)obj;

			pon(c.S.SalidaDigi.flags);
			Txtpx.Text = c.S.SalidaDigi.px.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Txtpy.Text = c.S.SalidaDigi.py.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		protected override void Aceptar_Click(object sender, EventArgs e)
		{
			CConfigSalida c = (CConfigSalida)ref_to_Data;
			float px, py;

			try {
				px = _gcVarios.atofl(Txtpx.Text.ToCharArray());
			}
			catch (SystemException) {
				Txtpx.Focus();
				return;
			}
			try {
				py = _gcVarios.atofl(Txtpy.Text.ToCharArray());
			}
			catch (SystemException) {
				Txtpy.Focus();
				return;
			}

			// Flags and directories are taken only after both values parse, so a rejected px or py
			// leaves the stored configuration and the paths untouched.
			c.S.SalidaDigi.flags = toma();
			c.S.SalidaDigi.px = px;
			c.S.SalidaDigi.py = py;
			Hide();
		}

		protected override void update_idioma()
		{
			base.update_idioma();
			Label1.Text = Textos.get_texto(Textos.Cods.Ficheros_Digi1, idioma);
			Label2.Text = Textos.get_texto(Textos.Cods.Ficheros_Digi2, idioma);
		}
	}
}
