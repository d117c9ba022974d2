using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Descripción breve de NoControl.
	/// </summary>
	public class NoControl : Control
	{
		/// <summary>
		/// Tab navigation skips this control.
		/// </summary>
		public NoControl()
		{
			TabStop = false;
		}
	}
}
