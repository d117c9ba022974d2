using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using static Aerotri.InterComAerotri;

namespace Aerotri
{
	// Ficheros para Image Master (ConfigSalida.SalidaImaster): un bit de flags por fichero
	// (.ext, .pairlist, .rel, .imc) y los dos directorios de generación
	public class FormSalidaImaster : FormOpcionesAlgo
	{
		private TwoStrings rutas;

		public FormSalidaImaster(IEntorno _Entorno, Control _Where, CConfigSalida _c_, TwoStrings _rutas)
			: base(_Entorno, _Where, _c_)
		{
			rutas = _rutas;
		}

		#region variables Form
		private BaseLabel Label1;
		private BaseLabel Label2;
		private BaseLabel Labelruta1;
		private BaseLabel Labelruta2;
		private TextBox Txtruta1;
		private TextBox Txtruta2;
		private ChkSalida[] ChkF;
		private static readonly string[] extensiones = new string[] { ".ext", ".pairlist", ".rel", ".imc" };
		#endregion

		protected override void InitializeComponent()
		{
			Label1 = new BaseLabel(); Label2 = new BaseLabel();
			Labelruta1 = new BaseLabel(); Labelruta2 = new BaseLabel();
			Txtruta1 = new TextBox(); Txtruta2 = new TextBox();
			ChkF = new ChkSalida[extensiones.Length];
			for (int i = 0; i < ChkF.Length; i++) {
				ChkF[i] = new ChkSalida();
				ChkF[i].Text = extensiones[i];
			}

			int Top = 12, t_idx = 2;

			Label1.RefLocation = new Point(9, Top);
			Label1.TabIndex = t_idx++;
			Top += 18;
			for (int i = 0; i < 3; i++) {
				ChkF[i].Location = new Point(12 + 76 * i, Top);
				ChkF[i].TabIndex = t_idx++;
			}
			Top += 22;
			Labelruta1.RefLocation = new Point(12, Top);
			Labelruta1.MaxWidth = 240;
			Labelruta1.TabIndex = t_idx++;
			Top += 30;
			Txtruta1.Location = new Point(12, Top);
			Txtruta1.Width = 240;
			Txtruta1.TabIndex = t_idx++;
			Top += 34;

			Label2.RefLocation = new Point(9, Top);
			Label2.TabIndex = t_idx++;
			Top += 18;
			ChkF[3].Location = new Point(12, Top);
			ChkF[3].TabIndex = t_idx++;
			Top += 22;
			Labelruta2.RefLocation = new Point(12, Top);
			Labelruta2.MaxWidth = 240;
			Labelruta2.TabIndex = t_idx++;
			Top += 30;
			Txtruta2.Location = new Point(12, Top);
			Txtruta2.Width = 240;
			Txtruta2.TabIndex = t_idx++;
			Top += 38;

			Aceptar.Location = new Point(36, Top);
			Cancelar.Location = new Point(144, Top);
			AcceptButton = null;
			CancelButton = null;
			ClientSize = new Size(264, Top + 44);
			Controls.AddRange(new Control[] { Label1, Labelruta1, Txtruta1, Label2, Labelruta2, Txtruta2 });
			Controls.AddRange(ChkF);
		}

		protected override void set_data(Object obj)
		{
			CConfigSalida c = (CConfigSalida)obj;
			byte t = c.S.SalidaImaster.flags;

			for (int i = 0; i < ChkF.Length; i++) {
				ChkF[i].Checked = (t & 1) != 0;
				t >>= 1;
			}
			Txtruta1.Text = rutas.s1 == null ? "" : rutas.s1;
			Txtruta2.Text = rutas.s2 == null ? "" : rutas.s2;
		}

		protected override void Aceptar_Click(object sender, EventArgs e)
		{
			CConfigSalida c = (CConfigSalida)ref_to_Data;

			byte flags = 0, t = 1;
			for (int i = 0; i < ChkF.Length; i++, t <<= 1)
				if (ChkF[i].Checked) flags |= t;

			c.S.SalidaImaster.flags = flags;
			rutas.s1 = Txtruta1.Text == "" ? null : Txtruta1.Text;
			rutas.s2 = Txtruta2.Text == "" ? null : Txtruta2.Text;
			Hide();
		}

		protected override void update_idioma()
		{
			base.update_idioma();
			Label1.Text = get_texto(Textos.Cods.Ficheros_IMaster1);
			Label2.Text = get_texto(Textos.Cods.Ficheros_IMaster2);
			Labelruta1.Text = get_texto(Textos.Cods.Directorio_de_generación_relativo_a_fotos) + ":";
			Labelruta2.Text = Labelruta1.Text;
		}

		string get_texto(Textos.Cods cod) { return Textos.get_texto(cod, idioma); }
	}
}
