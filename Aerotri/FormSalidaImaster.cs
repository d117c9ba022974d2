/*
 * Edits the Image Master file flags of a CConfigSalida and the two generation directories, using
 * only the shared layout and flag helpers.
 */
using System;
using System.Windows.Forms;
using IxvaLin;
using static Aerotri.InterComAerotri;

namespace Aerotri
{
	// Ficheros para Image Master (ConfigSalida.SalidaImaster): un bit de flags por fichero
	// (.ext, .pairlist, .rel, .imc) y los dos directorios de generación
	public class FormSalidaImaster : FormSalidaCarpetas
	{
		public FormSalidaImaster(IEntorno _Entorno, Control _Where, CConfigSalida _c_, TwoStrings _rutas)
			: base(_Entorno, _Where, _c_, _rutas)
		{
		}

		private static readonly string[] extensiones = new string[] { ".ext", ".pairlist", ".rel", ".imc" };

		/// <summary>
		/// With n1 = 3 and a 76 px step, .ext, .pairlist and .rel fill the first group and .imc
		/// alone fills the second.
		/// </summary>
		protected override void InitializeComponent()
		{
			int t_idx = 2;
			coloca_botones(coloca(extensiones, 3, 76, ref t_idx));
		}

		protected override void set_data(Object obj)
		{
			pon(((CConfigSalida)obj).S.SalidaImaster.flags);
		}

		protected override void Aceptar_Click(object sender, EventArgs e)
		{
			((CConfigSalida)ref_to_Data).S.SalidaImaster.flags = toma();
			Hide();
		}

		protected override void update_idioma()
		{
			base.update_idioma();
			Label1.Text = Textos.get_texto(Textos.Cods.Ficheros_IMaster1, idioma);
			Label2.Text = Textos.get_texto(Textos.Cods.Ficheros_IMaster2, idioma);
		}
	}
}
