using System;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Form que admite cambio de idioma (base de los formularios de los productos).
	/// </summary>
	public class FormAerotri : Form, IIdioma
	{
		/// <summary>
		/// Idioma actual. Asignarlo sólo lo guarda; set_idioma además pone los textos.
		/// </summary>
		public Idioma idioma;

		public Idioma Idioma
		{
			get { return idioma; }
		}

		/// <summary>
		/// Cambia el idioma y pone los textos en él.
		/// </summary>
		public void set_idioma(Idioma _idioma)
		{
			idioma = _idioma;
			// Assign first: update_idioma overrides read the idioma field, not the argument.
			update_idioma();
		}

		/// <summary>
		/// Pone los textos en el idioma actual.
		/// </summary>
		protected virtual void update_idioma()
		{
		}

		/// <summary>
		/// Un diálogo modal que se oculta en vez de cerrarse (MessageBoxAT, los
		/// formularios de opciones) termina como si se cerrara: Mono sólo vuelve a
		/// habilitar los formularios que deshabilitó ShowDialog al cerrarse el diálogo.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Only a modal form counts; a hidden non-modal form stays open and raises nothing.
			if (!Visible && Modal)
				OnFormClosed(new FormClosedEventArgs(CloseReason.None));
		}
	}
}
