using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Selector de pestaña con su panel asociado
	/// </summary>
	public interface TabSelector
	{
		/// <summary>
		/// Settable, so a selector's panel can be reassigned after creation.
		/// </summary>
		ContainerControl AssociatedPanel { get; set; }
		Control C { get; }
		void SetStyle(object style);
	}
}
