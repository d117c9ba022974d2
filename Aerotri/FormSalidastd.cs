/*
 * Edits the contents of the statistics file in a CConfigSalida: one residual flag in ResRed and
 * six precision flags in the low bits of Precisiones. They are shown as checkboxes that set_data
 * loads and Aceptar_Click writes back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using static Aerotri.InterComAerotri;

namespace Aerotri
{
	// Contenido del fichero de estadísticas (.std): ConfigSalida.SalidaStd
	public class FormSalidastd : FormOpcionesAlgo
	{
		public FormSalidastd(IEntorno _Entorno, Control _Where, CConfigSalida _c_)
			: base(_Entorno, _Where, _c_)
		{
		}

		#region variables Form
		private BaseLabel Label2;
		private BaseLabel Label3;
		private BaseLabel Label4;
		private ChkSalida ChkR0;
		private ChkSalida[] ChkP;
		internal const short nP = 6;
		#endregion

		protected override void InitializeComponent()
		{
			Label2 = new BaseLabel(); Label3 = new BaseLabel(); Label4 = new BaseLabel();
			ChkR0 = new ChkSalida();
			ChkP = new ChkSalida[nP];
			for (int i = 0; i < nP; i++)
				ChkP[i] = new ChkSalida();

			int Top = 12, t_idx = 2;

			// residuos: bit 0 redundancias parciales
			Label2.RefLocation = new Point(9, Top);
			Label2.TabIndex = t_idx++;
			Top += 17;
			ChkR0.Location = new Point(5, Top);
			ChkR0.TabIndex = t_idx++;
			Top += 25;
			// precisiones: bits 0 y 1, por grupos
			Label3.RefLocation = new Point(9, Top);
			Label3.TabIndex = t_idx++;
			Top += 17;
			for (int i = 0; i < 2; i++, Top += 16) {
				ChkP[i].Location = new Point(5, Top);
				ChkP[i].TabIndex = t_idx++;
			}
			Top += 9;
			// bits 2 a 5, covarianzas y correlaciones
			Label4.RefLocation = new Point(9, Top);
			Label4.TabIndex = t_idx++;
			Top += 17;
			for (int i = 2; i < nP; i++, Top += 16) {
				ChkP[i].Location = new Point(5, Top);
				ChkP[i].TabIndex = t_idx++;
			}
			Top += 18;

			Aceptar.Location = new Point(28, Top);
			Cancelar.Location = new Point(136, Top);
			AcceptButton = null;
			CancelButton = null;
			ClientSize = new Size(236, Top + 44);
			Controls.Add(Label4);
			Controls.Add(Label3);
			Controls.Add(Label2);
			Controls.Add(ChkR0);
			Controls.AddRange(ChkP);
		}

		protected override void set_data(object obj)
		{
			CConfigSalida c = (CConfigSalida)obj;
			ushort t;

			// Only bit 0 of ResRed is shown.
			ChkR0.Checked = (c.S.SalidaStd.ResRed & 1) != 0;
			t = c.S.SalidaStd.Precisiones;
			for (int i = 0; i < nP; i++) {
				ChkP[i].Checked = (t & 1) != 0;
				t >>= 1;
			}
		}

		protected override void Aceptar_Click(Object sender, System.EventArgs e)
		{
			CConfigSalida c = (CConfigSalida)ref_to_Data;
			ushort t;
			int i;

			// ResRed is overwritten with 0 or 1, which clears any other bit it held.
			c.S.SalidaStd.ResRed = (ushort)(ChkR0.Checked ? 1 : 0);
			// Precisiones starts from zero, so bits above bit 5 are lost. With boxes 0 and 3
			// checked, the loop gives 1 | 8 = 9.
			c.S.SalidaStd.Precisiones = 0;
			for (i = 0, t = 1; i < nP; i++) {
				if (ChkP[i].Checked) c.S.SalidaStd.Precisiones |= t;
				t <<= 1;
			}
			Hide();
		}

		protected override void update_idioma()
		{
			base.update_idioma();
			Label2.Text = get_texto(Textos.Cods.Residuos);
			ChkR0.Text = get_texto(Textos.Cods.Redundancias_parciales);
			Label3.Text = get_texto(Textos.Cods.Precisiones).Trim();
			ChkP[0].Text = get_texto(Textos.Cods.Por_grupos);
			ChkP[1].Text = get_texto(Textos.Cods.Por_grupos_a_posteriori);
			Label4.Text = get_texto(Textos.Cods.Covarianzas_Correlaciones);
			ChkP[2].Text = get_texto(Textos.Cods.Cv_ccpp);
			ChkP[3].Text = get_texto(Textos.Cods.Crr_ccpp);
			ChkP[4].Text = get_texto(Textos.Cods.Cv_apoyo);
			ChkP[5].Text = get_texto(Textos.Cods.Crr_apoyo);
		}

		string get_texto(Textos.Cods cod) { return Textos.get_texto(cod, idioma); }
	}
}
