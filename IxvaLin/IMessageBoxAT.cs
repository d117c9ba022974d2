namespace IxvaLin
{
	/// <summary>
	/// Elementos que disponen de un MessageBoxAT propio
	/// </summary>
	public interface IMessageBoxAT
	{
		/// <summary>
		/// Read-only, so callers can use the box but cannot replace it.
		/// </summary>
		MessageBoxAT MessageBox { get; }
	}
}
