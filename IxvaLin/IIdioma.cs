namespace IxvaLin
{
	/// <summary>
	/// Elementos que admiten cambio de idioma
	/// </summary>
	public interface IIdioma
	{
		Globales.Idioma Idioma { get; }
		/// <summary>
		/// The Idioma property is read-only, so the language changes only through this method.
		/// </summary>
		void set_idioma(Globales.Idioma _idioma);
	}
}
