using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Diálogo que pide un valor (LTxtR) del tipo dado (I entero, F flotante,
	/// D con decimales, T texto). Aceptar llama a OnAceptar, que puede cancelar.
	/// </summary>
	public class FormValue : DependentForm
	{
		public LabelTexto LTxtR;
		protected BotAceptar Aceptar;
		protected BotAceptar Cancelar;

		/// <summary>
		/// type picks the key filter of the box: I, F, D or T, as listed in the summary.
		/// </summary>
		public FormValue(IEntorno _Entorno, char type) : base(_Entorno)
		{
			LTxtR = new LabelTextoTipo(type);
			Aceptar = new BotAceptar();
			Cancelar = new BotAceptar();
			LTxtR.TextLocation = new Point(120, 20);
			LTxtR.TabIndex = 0;
			Aceptar.Location = new Point(28, 56);
			Aceptar.TabIndex = 1;
			Aceptar.BackColor = Colores.NETColor(Colores.cBoton);
			Aceptar.Click += new EventHandler(Aceptar_Click);
			Cancelar.Location = new Point(136, 56);
			Cancelar.TabIndex = 2;
			Cancelar.BackColor = Aceptar.BackColor;
			// Cancelar closes through its DialogResult. Aceptar has none, so it closes only when
			// OnAceptar allows it.
			Cancelar.DialogResult = DialogResult.Cancel;
			AcceptButton = Aceptar;
			CancelButton = Cancelar;
			BackColor = Colores.NETColor(Colores.cForm);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(224, 100);
			Controls.AddRange(new Control[] { LTxtR, Aceptar, Cancelar });
		}

		/// <summary>
		/// Setting DialogResult to OK closes the modal dialog. When e.Cancel is set the dialog
		/// stays open so the value can be corrected.
		/// </summary>
		private void Aceptar_Click(object sender, EventArgs e)
		{
			CancelEventArgs ce = new CancelEventArgs();
			OnAceptar(ce);
			if (!ce.Cancel)
				DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Comprueba el valor al aceptar; si no vale, pone e.Cancel.
		/// </summary>
		protected virtual void OnAceptar(CancelEventArgs e)
		{
		}

		protected override void update_idioma()
		{
			Aceptar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Aceptar, idioma);
			Cancelar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Cancelar, idioma);
		}

		/// <summary>
		/// Etiqueta y caja de texto que filtra las teclas según el tipo.
		/// </summary>
		private class LabelTextoTipo : LabelTexto
		{
			/// <summary>
			/// The separation is read from SepActual when the dialog is built, so a later
			/// DefaultSep call does not move it.
			/// </summary>
			public LabelTextoTipo(char type) : base(new TextBoxFocus(type), SepActual)
			{
			}
		}
	}
}
