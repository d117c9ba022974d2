namespace IxvaLin.SistemadeCoordenadas
{
	/// <summary>
	/// Datos por referencia (clases que envuelven una estructura en V) que
	/// se editan en un FormOpcionesAlgo del sistema de coordenadas.
	/// </summary>
	public interface CData
	{
	}
}
