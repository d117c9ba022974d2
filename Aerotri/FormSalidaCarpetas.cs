using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using static Aerotri.InterComAerotri;

namespace Aerotri
{
	// Ficheros de salida para otro programa (Digi, Image Master): un bit de flags por fichero, en dos
	// grupos, cada uno con su directorio de generación
	public abstract class FormSalidaCarpetas : FormOpcionesAlgo
	{
		/// <summary>
		/// Directories shown by pon and set by toma; empty text is stored as null.
		/// </summary>
		private TwoStrings rutas;

		protected FormSalidaCarpetas(IEntorno _Entorno, Control _Where, CConfigSalida _c_, TwoStrings _rutas)
			: base(_Entorno, _Where, _c_)
		{
			rutas = _rutas;
		}

		#region variables Form
		protected BaseLabel Label1;
		protected BaseLabel Label2;
		private BaseLabel Labelruta1;
		private BaseLabel Labelruta2;
		private TextBox Txtruta1;
		private TextBox Txtruta2;
		private ChkSalida[] ChkF;
		#endregion

		// Los ficheros, los n1 primeros en el primer grupo, a paso px; devuelve el Top del segundo directorio
		protected int coloca(string[] extensiones, int n1, int paso, ref int t_idx)
		{
			Label1 = new BaseLabel(); Label2 = new BaseLabel();
			Labelruta1 = new BaseLabel(); Labelruta2 = new BaseLabel();
			Txtruta1 = new TextBox(); Txtruta2 = new TextBox();
			ChkF = new ChkSalida[extensiones.Length];
			for (int i = 0; i < ChkF.Length; i++) {
				ChkF[i] = new ChkSalida();
				ChkF[i].Text = extensiones[i];
			}

			int Top = 12;

			Label1.RefLocation = new Point(9, Top);
			Label1.TabIndex = t_idx++;
			Top += 18;
			for (int i = 0; i < n1; i++) {
				ChkF[i].Location = new Point(12 + paso * i, Top);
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
			for (int i = n1; i < ChkF.Length; i++) {
				ChkF[i].Location = new Point(12 + paso * (i - n1), Top);
				ChkF[i].TabIndex = t_idx++;
			}
			Top += 22;
			Labelruta2.RefLocation = new Point(12, Top);
			Labelruta2.MaxWidth = 240;
			Labelruta2.TabIndex = t_idx++;
			Top += 30;
			Txtruta2.Location = new Point(12, Top);
			Txtruta2.Width = 240;
			Txtruta2.TabIndex = t_idx++;

			Controls.AddRange(new Control[] { Label1, Labelruta1, Txtruta1, Label2, Labelruta2, Txtruta2 });
			Controls.AddRange(ChkF);
			return Top;
		}

		// Aceptar y Cancelar bajo el último control (en Top)
		protected void coloca_botones(int Top)
		{
			Top += 38;
			Aceptar.Location = new Point(36, Top);
			Cancelar.Location = new Point(144, Top);
			// Enter and Escape no longer press Aceptar or Cancelar.
			AcceptButton = null;
			CancelButton = null;
			ClientSize = new Size(264, Top + 44);
		}

		// Los flags (bit 0 el primer fichero) y los directorios a los controles
		protected void pon(byte t)
		{
			// Reads only as many bits as there are files; higher bits are ignored.
			for (int i = 0; i < ChkF.Length; i++) {
				ChkF[i].Checked = (t & 1) != 0;
				t >>= 1;
			}
			Txtruta1.Text = rutas.s1 == null ? "" : rutas.s1;
			Txtruta2.Text = rutas.s2 == null ? "" : rutas.s2;
		}

		// Guarda los directorios y devuelve los flags
		protected byte toma()
		{
			byte flags = 0, t = 1;
			// The flags are a byte, so t becomes 0 after eight files and any further box is lost.
			for (int i = 0; i < ChkF.Length; i++, t <<= 1)
				if (ChkF[i].Checked) flags |= t;

			// Empty text is stored as null, and pon shows null back as empty text.
			rutas.s1 = Txtruta1.Text == "" ? null : Txtruta1.Text;
			rutas.s2 = Txtruta2.Text == "" ? null : Txtruta2.Text;
			return flags;
		}

		protected override void update_idioma()
		{
			base.update_idioma();
			Labelruta1.Text = Textos.get_texto(Textos.Cods.Directorio_de_generación_relativo_a_fotos, idioma) + ":";
			Labelruta2.Text = Labelruta1.Text;
		}
	}
}
