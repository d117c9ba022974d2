/*
 * Asks a modal question with five buttons in one row. The answer comes back from the int
 * ShowDialog, not as a DialogResult. Boton_Click stores the clicked button's position plus one and
 * closes the form. Because this ShowDialog hides the base method with new, a call made through a
 * Form reference gets the base DialogResult instead of the answer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Pregunta con cinco respuestas. ShowDialog devuelve 1 Sí, 2 Sí a todos,
	/// 3 No, 4 No a todos, 5 Cancelar (también si se cierra la ventana).
	/// </summary>
	public class FormSiNo : FormAerotri
	{
		private Label LabelMensaje;
		private BotAceptar[] Botones;
		private int respuesta;

		public FormSiNo(string msg, Idioma _idioma)
		{
			LabelMensaje = new Label();
			LabelMensaje.Location = new Point(12, 12);
			LabelMensaje.Size = new Size(384, 56);
			LabelMensaje.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(LabelMensaje);
			Botones = new BotAceptar[5];
			for (int i = 0; i < 5; i++)
			{
				Botones[i] = new BotAceptar();
				// The buttons are placed 78 px apart. For example, button 4 starts at x=324 and
				// ends at 396, leaving the same 12 px margin on the right of the 408 px client
				// area.
				Botones[i].Location = new Point(12 + i * 78, 80);
				Botones[i].Width = 72;
				Botones[i].TabIndex = i;
				Botones[i].BackColor = Colores.NETColor(Colores.cBoton);
				Botones[i].Click += new EventHandler(Boton_Click);
			}
			Controls.AddRange(Botones);
			AcceptButton = Botones[0];
			// Escape clicks the last button, so it answers 5, as Cancel does.
			CancelButton = Botones[4];
			BackColor = Colores.NETColor(Colores.cForm);
			ClientSize = new Size(408, 116);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Message = msg;
			// The language is set here in the constructor because this form does not take it from
			// an Entorno when it is shown.
			set_idioma(_idioma);
		}

		/// <summary>
		/// Texto de la pregunta.
		/// </summary>
		public string Message
		{
			get { return LabelMensaje.Text; }
			set { LabelMensaje.Text = value; }
		}

		/// <summary>
		/// Muestra la pregunta y devuelve la respuesta (1 a 5).
		/// </summary>
		public new int ShowDialog(IWin32Window owner)
		{
			// Resetting to 5 before each display means that closing with the window box gives 5.
			// It also stops a reused form from returning its previous answer.
			respuesta = 5;
			base.ShowDialog(owner);
			return respuesta;
		}

		private void Boton_Click(object sender, EventArgs e)
		{
			// IndexOf gives 0 to 4 for the five buttons, which map to answers 1 to 5.
			respuesta = Array.IndexOf(Botones, sender) + 1;
			Close();
		}

		protected override void update_idioma()
		{
			Botones[0].Text = Globales.Textos.get_texto(Globales.Textos.Cods.Sí, idioma);
			Botones[1].Text = Globales.Textos.get_texto(Globales.Textos.Cods.Síatodos, idioma);
			Botones[2].Text = Globales.Textos.get_texto(Globales.Textos.Cods.No, idioma);
			Botones[3].Text = Globales.Textos.get_texto(Globales.Textos.Cods.Noatodos, idioma);
			Botones[4].Text = Globales.Textos.get_texto(Globales.Textos.Cods.Cancelar, idioma);
		}
	}
}
