using System.Resources;
using System.Windows.Forms;
using Basicas;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Indica cual es el elemento central que aparece en cada
	/// una de las secciones del botón, justificacion y/o centrado
	/// vertical y horizontal.
	/// </summary>
	public enum PositionModeY
	{
		/// <summary>
		/// The values are 0 to 5 in this order, and None is the value of an unset field.
		/// </summary>
		None, FirstBaseLine, LastBaseLine, MidLine, NearestBaseline, Custom
	}
}
