/*
 * Shows a form with Aceptar and Cancelar buttons that the user moves by holding the left button
 * down on its own surface. X0 and Y0 keep the press point in client coordinates, and each mouse
 * move shifts Location by the offset from that point. Both buttons only hide the form; subclasses
 * can override Aceptar_Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Formulario sin barra de título, con el aspecto de una etiqueta, que se
	/// mueve arrastrándolo (como PanelMoving) y lleva Aceptar y Cancelar.
	/// </summary>
	public class FormLabelMove : DependentForm
	{
		protected BotAceptar Aceptar;
		protected BotAceptar Cancelar;
		/// <summary>
		/// ss is true while a drag is in progress. It is set by a left-button press and cleared by
		/// any button release.
		/// </summary>
		int X0, Y0;
		bool ss;

		public FormLabelMove(IEntorno _Entorno) : base(_Entorno)
		{
			Aceptar = new BotAceptar();
			Cancelar = new BotAceptar();
			Aceptar.BackColor = Colores.NETColor(Colores.cAceptarFormLabel);
			Cancelar.BackColor = Aceptar.BackColor;
			Aceptar.Click += new EventHandler(Aceptar_Click);
			Cancelar.Click += new EventHandler(Cancelar_Click);
			AcceptButton = Aceptar;
			CancelButton = Cancelar;
			BackColor = Colores.NETColor(Colores.cFormLabel);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ControlBox = false;
			Text = "";
			// Manual placement lets the form open at the Location the caller sets instead of one
			// chosen by Windows.
			StartPosition = FormStartPosition.Manual;
			Controls.Add(Aceptar);
			Controls.Add(Cancelar);
		}

		protected virtual void Aceptar_Click(object sender, EventArgs e)
		{
			Hide();
		}

		private void Cancelar_Click(object sender, EventArgs e)
		{
			Hide();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				X0 = e.X;
				Y0 = e.Y;
				ss = true;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (ss)
				Location = new Point(Left + e.X - X0, Top + e.Y - Y0);
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			ss = false;
			base.OnMouseUp(e);
		}
	}
}
