using System;
using System.Windows.Forms;
using PanelesSub;

namespace Modelos
{
	// Modelos.exe: la unión de modelos como programa independiente
	public static class Principal
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(ventana(args));
		}

		// la ventana del programa con su PanelModelos (modo 0, Independiente, sin propietario)
		public static Form ventana(string[] args)
		{
			Duenno independiente = new Duenno();
			PanelModelos panel = new PanelModelos(independiente, Globales.Idioma.Esp, IntPtr.Zero);
			Form f = new Form();
			f.FormBorderStyle = FormBorderStyle.FixedSingle;
			f.MaximizeBox = false;
			f.StartPosition = FormStartPosition.Manual;
			f.ClientSize = panel.Size;
			f.Controls.Add(panel);
			// Setup must follow Controls.Add: it hooks ParentForm.Closing and sets the
			// MessageBoxAT owner, and ParentForm is null until the panel sits in a form.
			panel.Setup(args);
			f.Icon = panel.icono;
			return f;
		}
	}
}
