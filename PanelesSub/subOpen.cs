using System;
using System.Windows.Forms;	// MessageBox

namespace PanelesSub
{
	public class subOpen
	{
		// To avoid the deadlock situation when slave is controlled by the user and nested
		//		MessageBoxAT messages.
		public static DialogResult ShowDialog(
			PanelSubordinado Panel1,
			OpenFileDialog Open1)
		{
			String strOld = "";

			if(Panel1!=null) {
				strOld = Panel1.mensaje_estado;

				// Raised while the dialog is open and lowered after it, so the counts stay paired.
				Panel1.ahora_no_se_puede_cerrar++;
				Panel1.set_message(Panel1.mensaje_pordefecto);
			}

			DialogResult DR = Open1.ShowDialog();

			if(Panel1!=null) {
				Panel1.ahora_no_se_puede_cerrar--;
				Panel1.set_message(strOld);
			}

			return DR;
		 }
	}
}
