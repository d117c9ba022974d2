/*
 * Edits the report options of a CConfigSalida through four check boxes. set_data reads bits 4 and
 * 8 of Residuos and ParamPrec into the boxes, and Aceptar_Click rebuilds both fields from them and
 * hides the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using Textos = TextosModelos.TextosModelos;

namespace Modelos
{
	// Opciones de la información de salida (el informe) de la unión de modelos
	public class FormSalida_Mod : FormOpcionesAlgo
	{
		public FormSalida_Mod(PanelModelos _panel)
			:base(_panel, _panel.ParentForm, _panel.CSalida)
		{
		}

		#region variables Form
		System.Windows.Forms.Label Label1;
		System.Windows.Forms.CheckBox ChkR0;
		System.Windows.Forms.CheckBox ChkR1;
		System.Windows.Forms.CheckBox ChkP0;
		System.Windows.Forms.CheckBox ChkP1;
		#endregion

		protected override void InitializeComponent()
		{
			#region Declaraciones
			this.Label1 = new System.Windows.Forms.Label();
			this.ChkR0 = new System.Windows.Forms.CheckBox();
			this.ChkR1 = new System.Windows.Forms.CheckBox();
			this.ChkP0 = new System.Windows.Forms.CheckBox();
			this.ChkP1 = new System.Windows.Forms.CheckBox();
			#endregion

			#region Residuos
			this.Label1.Location = new System.Drawing.Point(7,12);
			this.Label1.Size = new System.Drawing.Size(184,17);
			this.ChkR0.Location = new System.Drawing.Point(16,30);
			this.ChkR0.Size = new System.Drawing.Size(180,18);
			this.ChkR0.TabIndex = 3;
			this.ChkR1.Location = new System.Drawing.Point(16,50);
			this.ChkR1.Size = new System.Drawing.Size(180,18);
			this.ChkR1.TabIndex = 4;
			#endregion

			#region Parámetros
			this.ChkP0.Location = new System.Drawing.Point(7,78);
			this.ChkP0.Size = new System.Drawing.Size(200,18);
			this.ChkP0.TabIndex = 5;
			this.ChkP1.Location = new System.Drawing.Point(16,98);
			this.ChkP1.Size = new System.Drawing.Size(180,18);
			this.ChkP1.TabIndex = 6;
			#endregion

			#region Aceptar, Cancelar
			this.Aceptar.Location = new System.Drawing.Point(28,130);
			this.Cancelar.Location = new System.Drawing.Point(136,130);
			#endregion

			#region FormSalida_Mod
			this.AcceptButton = null;
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(224,174);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.ChkR0);
			this.Controls.Add(this.ChkR1);
			this.Controls.Add(this.ChkP0);
			this.Controls.Add(this.ChkP1);
			#endregion
		}

		protected override void set_data(Object obj)
		{
			InterComModelos.CConfigSalida c = (InterComModelos.CConfigSalida)obj;
			ChkR0.Checked = (c.S.SalidaInf.Residuos & 4) != 0;
			ChkR1.Checked = (c.S.SalidaInf.Residuos & 8) != 0;
			ChkP0.Checked = (c.S.SalidaInf.ParamPrec & 4) != 0;
			ChkP1.Checked = (c.S.SalidaInf.ParamPrec & 8) != 0;
		}

		protected override void Aceptar_Click(object sender,EventArgs e)
		{
			InterComModelos.CConfigSalida c = (InterComModelos.CConfigSalida)ref_to_Data;
			// Rebuilding the value keeps only bits 4 and 8, so any other bit previously set is
			// cleared. Example: ChkR0 checked and ChkR1 not gives 4; both checked give 12.
			c.S.SalidaInf.Residuos = (ushort)((ChkR0.Checked ? 4 : 0) | (ChkR1.Checked ? 8 : 0));
			c.S.SalidaInf.ParamPrec = (ushort)((ChkP0.Checked ? 4 : 0) | (ChkP1.Checked ? 8 : 0));
			this.Hide();
		}

		protected override void update_idioma()
		{
			base.update_idioma();
			// The stored InfoSalida text ends in '...', which is cut off for the title; the
			// Precisiones text carries padding spaces, which are trimmed for ChkP1.
			this.Text = get_texto(Textos.Cods.InfoSalida).TrimEnd('.');
			this.Label1.Text = get_texto(Textos.Cods.Residuos) + ":";
			this.ChkR0.Text = get_texto(Textos.Cods.Fotogramas);
			this.ChkR1.Text = get_texto(Textos.Cods.Puntos);
			this.ChkP0.Text = get_texto(Textos.Cods.Parámetros);
			this.ChkP1.Text = get_texto(Textos.Cods.Precisiones).Trim();
		}

		string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod, idioma);
		}
	}
}
