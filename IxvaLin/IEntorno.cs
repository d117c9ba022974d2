namespace IxvaLin
{
	/// <summary>
	/// Entorno de los formularios dependientes (el panel o control que los crea):
	/// les da el idioma y el MessageBoxAT con el que avisan al usuario.
	/// </summary>
	public interface IEntorno : IIdioma, IMessageBoxAT
	{
	}
}
