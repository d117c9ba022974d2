/*
 * Shows a small fixed-size dialog with a title, version and date. The constructor reads the
 * version from the assembly that defines a given type; the caller fills titulo, cabecera and
 * fecha, and OnLoad copies them into the caption and labels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Globales;

namespace IxvaLin
{
	public class FormAcercade : FormAerotri
	{
		#region Declaraciones

		private Label LblFecha;
		private Label LblVersion;
		private Label LblTitulo;
		public Label LabelIcono;
		public string titulo, cabecera, fecha;
		private string Sversion;
		#endregion

		public FormAcercade(System.Type tipo, Idioma _idioma): base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			idioma=_idioma;
			this.BackColor=Colores.NETColor(Colores.cForm);
			Version v = Assembly.GetAssembly(tipo).GetName().Version;
			Sversion = v.Major+"."+v.Minor+"."+v.Build;
			titulo="";
			cabecera="";
			fecha="";
		}

		#region Inicializadores

		private void InitializeComponent()
		{
			LblFecha = new Label();
			LblVersion = new Label();
			LblTitulo = new Label();
			LabelIcono = new Label();
			LblFecha.FlatStyle = FlatStyle.System;
			LblFecha.Location = new Point(65, 72);
			LblFecha.Size = new Size(160, 16);
			LblFecha.TextAlign = ContentAlignment.TopCenter;
			LblVersion.FlatStyle = FlatStyle.System;
			LblVersion.Location = new Point(65, 44);
			LblVersion.Size = new Size(160, 16);
			LblVersion.TextAlign = ContentAlignment.TopCenter;
			LblTitulo.FlatStyle = FlatStyle.System;
			LblTitulo.Font = new Font("Sylfaen", 11.25F);
			LblTitulo.Location = new Point(9, 8);
			LblTitulo.Size = new Size(240, 24);
			LblTitulo.TextAlign = ContentAlignment.TopCenter;
			LabelIcono.Location = new Point(17, 44);
			LabelIcono.Size = new Size(40, 40);

			//
			// FormAcercade
			//
			ClientSize = new Size(258, 103);
			Controls.AddRange(new Control[] { LblFecha, LblVersion, LblTitulo, LabelIcono});
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			LblVersion.Text=Textos.get_texto(Textos.Cods.Versión, idioma)+" "+Sversion;
			Text=titulo;
			LblTitulo.Text=cabecera;
			LblFecha.Text=fecha;
			base.OnLoad (e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			LblTitulo.Width=ClientSize.Width-18;
			// At the designed client width of 258 this gives 160, the same as the designer size.
			LblVersion.Width=ClientSize.Width-98;
			LblFecha.Width=LblVersion.Width;
			base.OnSizeChanged (e);
		}
	}
}
