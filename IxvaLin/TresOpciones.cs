/*
 * Modal dialog that presets one of three radio options and reports the chosen one as DialogResult:
 * the first gives OK, the second Cancel, the third Abort.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Form que contiene tres RadioButtons y un BotAceptar. Se usa en
	/// el cambio de tipo de grupo.
	/// </summary>
	public class TresOpciones : FormAerotri
	{
		private System.Windows.Forms.Label label1;
		private BotAceptar Aceptar;
		private System.Windows.Forms.RadioButton opt1;
		private System.Windows.Forms.RadioButton opt2;
		private System.Windows.Forms.RadioButton opt3;
		
		/// <summary>
		/// Slot 0 is left empty so the options sit at indexes 1 to 3, matching the constructor's n.
		/// </summary>
		private System.Windows.Forms.RadioButton[] Opt = new RadioButton[4];

		/// <summary>
		/// Constructor a partir de un short y un idioma.
		/// </summary>
		/// <param name="n">
		/// Short con la opción necesaria a marcar.
		/// </param>
		/// <param name="_idioma">
		/// Idioma a usar.
		/// </param>
		public TresOpciones(short n, Idioma _idioma)
		{
			InitializeComponent();
			
			AcceptButton = Aceptar;
			
			BackColor = Colores.NETColor(Colores.cForm);
			Aceptar.BackColor = Colores.NETColor(Colores.cBoton);
			
			Opt[1] = opt1;
			Opt[2] = opt2;
			Opt[3] = opt3;

			// Values above 3 select the third option, so an n of 5 checks opt3.
			if(n>3) n=3;
			Opt[n].Checked = true;
			
			set_idioma(_idioma);
		}

		private void InitializeComponent() 
		{
			label1 = new System.Windows.Forms.Label();
			opt1 = new System.Windows.Forms.RadioButton();
			opt2 = new System.Windows.Forms.RadioButton();
			opt3 = new System.Windows.Forms.RadioButton();
			Aceptar = new BotAceptar();
			// 
			// label1
			// 
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			label1.Location = new System.Drawing.Point(24, 8);
			label1.Size = new System.Drawing.Size(116, 20);
			label1.TabIndex = 0;
			label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// opt1
			// 
			opt1.Checked = true;
			opt1.Location = new System.Drawing.Point(40, 36);
			opt1.Size = new System.Drawing.Size(88, 16);
			opt1.TabIndex = 1;
			opt1.TabStop = true;
			opt1.Text = "GPS";
			// 
			// opt2
			// 
			opt2.Location = new System.Drawing.Point(40, 56);
			opt2.Size = new System.Drawing.Size(88, 16);
			opt2.TabIndex = 2;
			opt2.Text = "INS";
			// 
			// opt3
			// 
			opt3.Location = new System.Drawing.Point(40, 76);
			opt3.Size = new System.Drawing.Size(88, 16);
			opt3.TabIndex = 3;
			opt3.Text = "GPS e INS";
			// 
			// Aceptar
			// 
			Aceptar.Location = new System.Drawing.Point(44, 100);
			Aceptar.Size = new System.Drawing.Size(75, 20);
			Aceptar.TabIndex = 4;
			Aceptar.Click += new System.EventHandler(Aceptar_Click);
			// 
			// TresOpciones
			// 
			ClientSize = new System.Drawing.Size(162, 127);
			Controls.Add(Aceptar);
			Controls.Add(opt3);
			Controls.Add(opt2);
			Controls.Add(opt1);
			Controls.Add(label1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			Text = "";

		}

		// evento cuando se cierra desde el botón
		private void Aceptar_Click(Object sender, System.EventArgs e)
		{
			// Runs the closing logic with a non-cancelled argument so the checked option is turned
			// into DialogResult.
			OnClosing(new CancelEventArgs(false));
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// DialogResult is set before base.OnClosing so Closing handlers already see the
			// choice.
			if(opt1.Checked)
				DialogResult = System.Windows.Forms.DialogResult.OK;
			else if(opt2.Checked)
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
			else // opt3.Checked
				DialogResult = System.Windows.Forms.DialogResult.Abort;
			
			base.OnClosing(e);
		}

		protected override void update_idioma()
		{
			// Both texts are looked up for the current idioma.
			label1.Text = Textos.get_texto(Textos.Cods.Tipo_de_grupo, idioma);
			Aceptar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Aceptar, idioma);
		}
	}
}
