using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// UserControl que admite cambio de idioma (base de los paneles y de los
	/// controles con textos propios).
	/// </summary>
	public class IdiomaControl : UserControl, IIdioma
	{
		/// <summary>
		/// Idioma actual. Asignarlo sólo lo guarda (se puede hacer antes de crear
		/// los controles); set_idioma además pone los textos.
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
			// The field is set first because overrides of update_idioma read idioma, not the
			// argument.
			idioma = _idioma;
			update_idioma();
		}

		/// <summary>
		/// Pone los textos en el idioma actual.
		/// </summary>
		protected virtual void update_idioma()
		{
		}
	}
}
