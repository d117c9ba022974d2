using System;
using System.Windows.Forms;	// MessageBox

using IxvaLin;

namespace PanelesSub
{
	public class subMessageBox
	{
		// It used to encapsulates de call to the MessageBoxAT from an class slave.
		// To avoid the deadlock situation when slave is controlled by the user and nested
		//		MessageBoxAT messages.
		public static int Show(
			PanelSubordinado Panel1,
			MessageBoxAT MessageBox,
			String txt, String[] botones,
			int Default)
		{
			String strOld = "";

			if(Panel1!=null) {
				// Saved so the status text is restored when the dialog closes.
				strOld = Panel1.mensaje_estado;

			 	Panel1.ahora_no_se_puede_cerrar++;
			 	Panel1.set_message( Panel1.mensaje_pordefecto );
			}

		 	MessageBox.Show(txt, botones, Default );

			if(Panel1!=null) {
			 	Panel1.ahora_no_se_puede_cerrar--;
			 	Panel1.set_message( strOld );
			}

			// The choice is read from returnedButton once Show returns.
			return MessageBox.returnedButton;
		 }
	}
}
