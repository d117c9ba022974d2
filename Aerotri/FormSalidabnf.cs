/*
 * Dialog choosing whether input file paths are saved relative or absolute, stored in the rel_paths
 * byte of a CConfigSalida, where nonzero means relative.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using static Aerotri.InterComAerotri;

namespace Aerotri
{
	public class FormSalidabnf : FormOpcionesAlgo
	{
		public FormSalidabnf(IEntorno _Entorno, Control _Where, CConfigSalida _salida)
			:base(_Entorno, _Where, _salida)
		{
		}
		
		#region variables Form			
		System.Windows.Forms.Label Label2;
		System.Windows.Forms.RadioButton Opt0;
		System.Windows.Forms.RadioButton Opt1;
		#endregion
			
		
		/// <summary>
		/// Clears AcceptButton and CancelButton so that Enter and Esc do not trigger the buttons.
		/// </summary>
		protected override void InitializeComponent()
		{
			#region Declaraciones
			this.Label2 = new System.Windows.Forms.Label();
			this.Opt0 = new System.Windows.Forms.RadioButton();
			this.Opt1 = new System.Windows.Forms.RadioButton();
			#endregion
			
			#region Opt0
			this.Opt0.Location = new System.Drawing.Point(16,30);
			this.Opt0.Size = new System.Drawing.Size(160,18);
			this.Opt0.TabIndex = 3;
			#endregion

			#region Opt1
			this.Opt1.Location = new System.Drawing.Point(16,50);
			this.Opt1.Size = new System.Drawing.Size(160,18);
			this.Opt1.TabIndex = 4;
			#endregion

			#region Opt0->valor inicial
			this.Opt0.Checked = true;
			this.Opt1.Checked = false;
			#endregion

			#region Label2
			this.Label2.Location = new System.Drawing.Point(7,12);
			this.Label2.Size = new System.Drawing.Size(184,17);
			#endregion
			
			#region Aceptar
			this.Aceptar.Location = new System.Drawing.Point(28,84);
			#endregion

			#region Cancelar
			this.Cancelar.Location = new System.Drawing.Point(136,84);
			#endregion

			#region FormSalida2
			
			this.AcceptButton = null;
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(224,128);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Opt0);
			this.Controls.Add(this.Opt1);
			#endregion	
		}

		protected override void set_data(Object obj)
		{
			// Any nonzero rel_paths selects relative. Checking one radio button unchecks the
			// other.
			if (((CConfigSalida)obj).S.General.rel_paths != 0)
				Opt0.Checked = true;
			else
				Opt1.Checked=true;
		}

		/// <summary>
		/// Stores 1 for relative and 0 for absolute, then hides the dialog.
		/// </summary>
		protected override void Aceptar_Click(object sender,EventArgs e)
		{
			((CConfigSalida)ref_to_Data).S.General.rel_paths=Convert.ToByte(this.Opt0.Checked);
			this.Hide();
		}

		protected override void  update_idioma()
		{
			base.update_idioma();
			this.Label2.Text=get_texto(Textos.Cods.Para_los_ficheros_de_entrada)+":";
			this.Opt0.Text=this.get_texto(Textos.Cods.Guardar_ruta_relativa);
			this.Opt1.Text=this.get_texto(Textos.Cods.Guardar_ruta_absoluta);
		}

		string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod,idioma);
		}
	}
}
