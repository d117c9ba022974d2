using System.Drawing;

namespace IxvaLin
{
	/// <summary>
	/// Caja de texto con su posición, rectángulo,
	/// primer elemento, número de elementos y línea base
	/// </summary>
	public struct Box
	{
		public Point Location;
		public Rectangle box;
		public int first;
		/// <summary>
		/// Counts elements starting at first, covering first to first + n - 1.
		/// </summary>
		public int n;
		public int baseline;
	}
}
