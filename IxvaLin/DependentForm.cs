using System;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Formulario que depende de un entorno (el panel que lo crea): cada vez que
	/// se muestra toma de él el idioma y pone los textos.
	/// </summary>
	public class DependentForm : FormAerotri
	{
		protected IEntorno Entorno;

		public DependentForm(IEntorno _Entorno)
		{
			Entorno = _Entorno;
			ShowInTaskbar = false;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// The language is read on every show, so a change made while hidden applies on the
			// next show. It is set before base so handlers see the new texts.
			if (Visible)
				set_idioma(Entorno.Idioma);
			base.OnVisibleChanged(e);
		}
	}
}
