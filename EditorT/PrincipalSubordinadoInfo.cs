namespace EditorT
{

	/// <summary>
	/// Reports PanelEditorT as the panel type this module uses.
	/// </summary>
	public class PrincipalSubordinadoInfo
	{

		/// <summary>
		/// Devuelve la clase del panel que usa
		/// </summary>
		public static System.Type getTypePanel() {return typeof(PanelEditorT);} 


		public PrincipalSubordinadoInfo()
		{
		}

	}
}
