/*
 * Collects a reference file and a file to transform, both holding approximate coordinates, plus
 * optional precisions for photos and points in planimetry and altimetry. It then calls a native
 * routine from InterComModelos and shows the text that routine writes back. inizializeb prepares
 * folders, dialogs, file-type selectors and output settings, reads the saved configuration, and
 * applies language and colours; cierra_todo writes the configuration back. The two checkboxes, the
 * force-a-priori option and the text-change handlers share the enabled state and background colour
 * of the eight sigma boxes. Transformar_Click later reads that colour to decide which precisions
 * it parses.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using Globales;
using IxvaLin;
using Textos = TextosModelos.TextosModelos;
using PanelesSub;
using BasicasAT = Basicas._gcVarios;


namespace Modelos
{
	/// <summary>
	/// Panel hosted by a PanelSubordinado owner; most state lives in its controls, and the sigma
	/// boxes' BackColor doubles as a flag read at transform time.
	/// </summary>
	public class PanelModelos : PanelSubordinado
	{
		private System.Windows.Forms.ContextMenu MenuOpciones;
		private System.Windows.Forms.MenuItem ConfigSalida;
		private System.Windows.Forms.MenuItem OEscala;
		private System.Windows.Forms.MenuItem OGrandes_rotaciones;
		private System.Windows.Forms.MenuItem OForce_apriori;
		private System.Windows.Forms.GroupBox GroupBox1;
		private IxvaLin.LabelTxtBotAbrir TxtBotapr1;
		private IxvaLin.LabelTxtBotAbrir TxtBotapr2;
		private IxvaLin.Labeltf Tfapr1;
		private IxvaLin.Labeltf Tfapr2;
		private System.Windows.Forms.OpenFileDialog Open1;
		private IxvaLin.MasMenos mmPrecisiones;
		private System.Windows.Forms.GroupBox GBoxPrecisiones;
		private System.Windows.Forms.GroupBox GroupBox3;
		private System.Windows.Forms.GroupBox GroupBox4;
		private System.Windows.Forms.GroupBox GroupBox5;
		private System.Windows.Forms.CheckBox Optfijas1;
		private System.Windows.Forms.GroupBox GroupBox6;
		private IxvaLin.FloatTextBox Txtsigma1fXY;
		private IxvaLin.FloatTextBox Txtsigma1fZ;
		private IxvaLin.FloatTextBox Txtsigma1pXY;
		private IxvaLin.FloatTextBox Txtsigma1pZ;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.Label Label4;
		private System.Windows.Forms.GroupBox GroupBox7;
		private System.Windows.Forms.Label Label5;
		private System.Windows.Forms.Label Label6;
		private System.Windows.Forms.CheckBox Optfijas2;
		private System.Windows.Forms.GroupBox GroupBox8;
		private System.Windows.Forms.Label Label7;
		private System.Windows.Forms.Label Label8;
		private IxvaLin.FloatTextBox Txtsigma2pXY;
		private IxvaLin.FloatTextBox Txtsigma2pZ;
		private IxvaLin.FloatTextBox Txtsigma2fXY;
		private IxvaLin.FloatTextBox Txtsigma2fZ;
		private System.Windows.Forms.Label Label9;
		private System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.Button Transformar;
		/// <summary>
		/// Becomes true when the configuration file has an "Idioma" line or the registry lookup
		/// succeeds, so a language from the file is not replaced by the registry one.
		/// </summary>
		private bool idioma_read;
		internal ConfiguracionPrograma ConfigPrograma;
		private FormSalida_Mod FormSalida1;
		/// <summary>
		/// Created in inizializeb; its S member is passed by value to the native calls and edited
		/// through FormSalida1.
		/// </summary>
		internal InterComModelos.CConfigSalida CSalida;

		/// <summary>
		/// Only builds the controls; the setup that uses ParentForm, configuration and colours runs
		/// later in inizializeb.
		/// </summary>
		public PanelModelos (Duenno _owner, Globales.Idioma idioma_inicial, IntPtr _enlaces) : base (_owner, idioma_inicial)
		{
			InitializeComponent();
		}

		public PanelModelos()
		{
			InitializeComponent();
		}

		protected override void inizializeb(String[] argv)
		{
			// The path ends with the directory separator, so a file name can be appended to it
			// directly.
			AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Aerotri") + Path.DirectorySeparatorChar;
			if (!Directory.Exists(AppData))
			{
				Directory.CreateDirectory(AppData);
			}
			// The icon is read from a resource embedded in this assembly and reused for the About
			// form.
			icono = new System.Drawing.Icon (Assembly.GetExecutingAssembly().GetManifestResourceStream("Modelos.IconModelos.ico"));
			// Pressing Enter in the parent form clicks Transformar.
			ParentForm.AcceptButton = Transformar;
			CSalida = new InterComModelos.CConfigSalida();
			FormAcercade1 = new IxvaLin.FormAcercade (typeof(PanelModelos), idioma);
			FormAcercade1.Icon = icono;
			FormAcercade1.LabelIcono.Image = icono.ToBitmap();
			FormAcercade1.Width += 48;
			FormSalida1 = new FormSalida_Mod(this);
			FormAcercade1.Owner = ParentForm;
			FormSalida1.Owner = ParentForm;
			idioma_read = false;
			Tfapr1.Indice = Globales.FileTypes.TipoFichero.Aerotriccpp;
			Tfapr2.Indice = Globales.FileTypes.TipoFichero.Aerotriccpp;
			// Read before the registry so that procesa_linea_config can set idioma_read when the
			// file names a language.
			lee_ficheroConfiguracion ("Modelos.config");
			// The registry is consulted only when no language came from the file and the owner
			// runs in mode 0.
			if (!idioma_read && Myowner.modo == 0 /* Independiente */)
			{
				idioma_read = PanelesSub.varias.read_reg_language("Aerotri", "InstallLanguage", ref idioma);
			}
			// These output settings are written after the configuration is read, so they apply
			// whatever the file held.
			CSalida.S.SalidaF = 3; // Nunca va a imprimirse
			CSalida.S.SalidaAjs.Param = 3; // Nunca va a imprimirse
			CSalida.S.SalidaInf.Residuos = 12;
			CSalida.S.SalidaInf.ParamPrec = 12;
			CSalida.S.SalidaInf.percent = 2.0F;
			// Applies the current mmPrecisiones.State; it starts false, so the precisions group is
			// collapsed to 16 pixels.
			mmPrecisiones_Click (this, EventArgs.Empty);
			// colores runs last and repaints all eight sigma boxes in the optional colour.
			update_idioma();
			colores();
		}

		protected override void lee_ficheroConfiguracion (String nombre)
		{
			base.lee_ficheroConfiguracion (nombre);
			// Copies the folder read by the base class into ConfigPrograma, where the open buttons
			// read and update it.
			ConfigPrograma.OpenPath = __OpenPath;
		}

		protected override void procesa_linea_config (String tipo, string[] palabras)
		{
			// The line is only marked here; the base class still processes it.
			if (!idioma_read && tipo == "Idioma")
			{
				idioma_read = true;
			}
			base.procesa_linea_config (tipo, palabras);
		}

		/// <summary>
		/// Builds and wires every control. Optfijas1 gets its handler before Checked is set to
		/// true, so that handler already runs here: it disables and greys the reference boxes and,
		/// through Optfijas2_CheckedChanged, greys the empty transform boxes. "Archivo" is removed
		/// and added back so it follows "Opciones" in PanelMenu1. mmPrecisiones is added before
		/// GBoxPrecisiones, so it sits in front of the group's top-left corner. The panel height
		/// follows Transformar.Top.
		/// </summary>
		private void InitializeComponent()
		{
			GroupBox1 = new System.Windows.Forms.GroupBox();
			TxtBotapr1 = new IxvaLin.LabelTxtBotAbrir();
			TxtBotapr2 = new IxvaLin.LabelTxtBotAbrir();
			mmPrecisiones = new IxvaLin.MasMenos();
			GBoxPrecisiones = new System.Windows.Forms.GroupBox();
			GroupBox4 = new System.Windows.Forms.GroupBox();
			GroupBox7 = new System.Windows.Forms.GroupBox();
			Label5 = new System.Windows.Forms.Label();
			Label6 = new System.Windows.Forms.Label();
			Txtsigma2pXY = new IxvaLin.FloatTextBox();
			Txtsigma2pZ = new IxvaLin.FloatTextBox();
			Optfijas2 = new System.Windows.Forms.CheckBox();
			GroupBox8 = new System.Windows.Forms.GroupBox();
			Label7 = new System.Windows.Forms.Label();
			Label8 = new System.Windows.Forms.Label();
			Txtsigma2fXY = new IxvaLin.FloatTextBox();
			Txtsigma2fZ = new IxvaLin.FloatTextBox();
			GroupBox3 = new System.Windows.Forms.GroupBox();
			GroupBox6 = new System.Windows.Forms.GroupBox();
			Label4 = new System.Windows.Forms.Label();
			Label3 = new System.Windows.Forms.Label();
			Txtsigma1pXY = new IxvaLin.FloatTextBox();
			Txtsigma1pZ = new IxvaLin.FloatTextBox();
			Optfijas1 = new System.Windows.Forms.CheckBox();
			GroupBox5 = new System.Windows.Forms.GroupBox();
			Txtsigma1fXY = new IxvaLin.FloatTextBox();
			Txtsigma1fZ = new IxvaLin.FloatTextBox();
			Label9 = new System.Windows.Forms.Label();
			Label10 = new System.Windows.Forms.Label();
			Tfapr1 = new IxvaLin.Labeltf(Globales.FileTypes.Filtros[Globales.FileTypes.TipoFiltro.Aproximadas]);
			Tfapr2 = new IxvaLin.Labeltf(Globales.FileTypes.Filtros[Globales.FileTypes.TipoFiltro.Aproximadas]);
			Transformar = new System.Windows.Forms.Button();
			ConfigSalida = new System.Windows.Forms.MenuItem();
			MenuOpciones = new System.Windows.Forms.ContextMenu();
			OEscala = new System.Windows.Forms.MenuItem();
			OGrandes_rotaciones = new System.Windows.Forms.MenuItem();
			OForce_apriori = new System.Windows.Forms.MenuItem();
			Open1 = new System.Windows.Forms.OpenFileDialog();
			// 
			// PanelMenu1
			// 
			PanelMenu1.Controls.Remove(PanelMenu1.gLabels("Archivo"));
			PanelMenu1.AddLabel("Opciones", MenuOpciones);
			PanelMenu1.Controls.Add(PanelMenu1.gLabels("Archivo"));
			// 
			// MenuOpciones
			// 
			MenuOpciones.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {OEscala, OGrandes_rotaciones, OForce_apriori});
			// 
			// OEscala
			// 
			OEscala.Index = 0;
			OEscala.Click += OEscala_Click;
			// 
			// OGrandes_rotaciones
			// 
			OGrandes_rotaciones.Index = 1;
			OGrandes_rotaciones.Click += OGrandes_rotaciones_Click;
			// 
			// OForce_apriori
			// 
			OForce_apriori.Index = 2;
			OForce_apriori.Click += OForce_apriori_Click;
			// 
			// MenuConfiguracion
			// 
			MenuConfiguracion.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {ConfigSalida});
			// 
			// ConfigSalida
			// 
			ConfigSalida.Index = 1;
			ConfigSalida.Click += CSalida_Click;
			// 
			// TxtBotapr1
			// 
			TxtBotapr1.TextLocation = new System.Drawing.Point(116, 16);
			TxtBotapr1.TabIndex = 0;
			TxtBotapr1.Click += Botabrirapr1_Click;
			// 
			// TxtBotapr2
			// 
			TxtBotapr2.TextLocation = new System.Drawing.Point(424, 16);
			TxtBotapr2.TabIndex = 1;
			TxtBotapr2.Click += Botabrirapr2_Click;
			// 
			// Tfapr1
			// 
			Tfapr1.Location = new System.Drawing.Point(16, 48);
			Tfapr1.Width = 100;
			Tfapr1.TabIndex = 2;
			// 
			// Tfapr2
			// 
			Tfapr2.Location = new System.Drawing.Point(328, 48);
			Tfapr2.Width = 100;
			Tfapr2.TabIndex = 3;
			// 
			// GroupBox1
			// 
			GroupBox1.Controls.Add(TxtBotapr1);
			GroupBox1.Controls.Add(TxtBotapr2);
			GroupBox1.Controls.Add(Tfapr1);
			GroupBox1.Controls.Add(Tfapr2);
			GroupBox1.Location = new System.Drawing.Point(4, 20);
			GroupBox1.Size = new System.Drawing.Size(620, 72);
			GroupBox1.TabIndex = 0;
			GroupBox1.TabStop = false;
			// 
			// GBoxPrecisiones
			// 
			GBoxPrecisiones.Controls.Add(GroupBox4);
			GBoxPrecisiones.Controls.Add(GroupBox3);
			GBoxPrecisiones.Location = new System.Drawing.Point(4, 100);
			GBoxPrecisiones.Size = new System.Drawing.Size(620, 180);
			GBoxPrecisiones.TabIndex = 1;
			GBoxPrecisiones.TabStop = false;
			// 
			// mmPrecisiones
			// 
			mmPrecisiones.Location = GBoxPrecisiones.Location + new System.Drawing.Size (2, 0);
			mmPrecisiones.State = false;
			mmPrecisiones.Click += mmPrecisiones_Click;
			// 
			// GroupBox4
			// 
			GroupBox4.Controls.Add(GroupBox7);
			GroupBox4.Controls.Add(Optfijas2);
			GroupBox4.Controls.Add(GroupBox8);
			GroupBox4.Location = new System.Drawing.Point(312, 16);
			GroupBox4.Size = new System.Drawing.Size(300, 156);
			GroupBox4.TabIndex = 1;
			GroupBox4.TabStop = false;
			// 
			// GroupBox7
			// 
			GroupBox7.Controls.Add(Label8);
			GroupBox7.Controls.Add(Label7);
			GroupBox7.Controls.Add(Txtsigma2pZ);
			GroupBox7.Controls.Add(Txtsigma2pXY);
			GroupBox7.Location = new System.Drawing.Point(4, 96);
			GroupBox7.Size = new System.Drawing.Size(292, 56);
			GroupBox7.TabIndex = 2;
			GroupBox7.TabStop = false;
			// 
			// Label7
			// 
			Label7.Location = new System.Drawing.Point(80, 12);
			Label7.Size = new System.Drawing.Size(64, 12);
			Label7.TabIndex = 3;
			Label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Label8
			// 
			Label8.Location = new System.Drawing.Point(216, 12);
			Label8.Size = new System.Drawing.Size(64, 12);
			Label8.TabIndex = 4;
			Label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Txtsigma2pXY
			// 
			Txtsigma2pXY.Location = new System.Drawing.Point(68, 28);
			Txtsigma2pXY.TabIndex = 0;
			Txtsigma2pXY.TextChanged += Txtsigma2_TextChanged;
			// 
			// Txtsigma2pZ
			// 
			Txtsigma2pZ.Location = new System.Drawing.Point(204, 28);
			Txtsigma2pZ.TabIndex = 1;
			Txtsigma2pZ.TextChanged += Txtsigma2_TextChanged;
			// 
			// Optfijas2
			// 
			Optfijas2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			Optfijas2.Location = new System.Drawing.Point(116, 16);
			Optfijas2.Size = new System.Drawing.Size(176, 16);
			Optfijas2.TabIndex = 0;
			Optfijas2.CheckedChanged += Optfijas2_CheckedChanged;
			// 
			// GroupBox8
			// 
			GroupBox8.Controls.Add(Label10);
			GroupBox8.Controls.Add(Label9);
			GroupBox8.Controls.Add(Txtsigma2fZ);
			GroupBox8.Controls.Add(Txtsigma2fXY);

			GroupBox8.Location = new System.Drawing.Point(4, 36);
			GroupBox8.Size = new System.Drawing.Size(292, 56);
			GroupBox8.TabIndex = 1;
			GroupBox8.TabStop = false;
			// 
			// Label10
			// 
			Label10.Location = new System.Drawing.Point(216, 12);
			Label10.Size = new System.Drawing.Size(64, 12);
			Label10.TabIndex = 3;
			Label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Label9
			// 
			Label9.Location = new System.Drawing.Point(80, 12);
			Label9.Size = new System.Drawing.Size(64, 12);
			Label9.TabIndex = 2;
			Label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Txtsigma2fXY
			// 
			Txtsigma2fXY.Location = new System.Drawing.Point(68, 28);
			Txtsigma2fXY.TabIndex = 0;
			Txtsigma2fXY.TextChanged += Txtsigma2_TextChanged;
			// 
			// Txtsigma2fZ
			// 
			Txtsigma2fZ.Location = new System.Drawing.Point(204, 28);
			Txtsigma2fZ.TabIndex = 1;
			Txtsigma2fZ.TextChanged += Txtsigma2_TextChanged;
			// 
			// GroupBox3
			// 
			GroupBox3.Controls.Add(GroupBox6);
			GroupBox3.Controls.Add(Optfijas1);
			GroupBox3.Controls.Add(GroupBox5);
			GroupBox3.Location = new System.Drawing.Point(8, 16);
			GroupBox3.Size = new System.Drawing.Size(300, 156);
			GroupBox3.TabIndex = 0;
			GroupBox3.TabStop = false;
			// 
			// GroupBox6
			// 
			GroupBox6.Controls.Add(Label6);
			GroupBox6.Controls.Add(Label5);
			GroupBox6.Controls.Add(Txtsigma1pZ);
			GroupBox6.Controls.Add(Txtsigma1pXY);
			GroupBox6.Location = new System.Drawing.Point(4, 96);
			GroupBox6.Size = new System.Drawing.Size(292, 56);
			GroupBox6.TabIndex = 2;
			GroupBox6.TabStop = false;
			// 
			// Label5
			// 
			Label5.Location = new System.Drawing.Point(80, 12);
			Label5.Size = new System.Drawing.Size(64, 12);
			Label5.TabIndex = 3;
			Label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Label6
			// 
			Label6.Location = new System.Drawing.Point(216, 12);
			Label6.Size = new System.Drawing.Size(64, 12);
			Label6.TabIndex = 4;
			Label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Txtsigma1pXY
			// 
			Txtsigma1pXY.Location = new System.Drawing.Point(68, 28);
			Txtsigma1pXY.TabIndex = 0;
			Txtsigma1pXY.TextChanged += Txtsigma1pXY_TextChanged;
			// 
			// Txtsigma1pZ
			// 
			Txtsigma1pZ.Location = new System.Drawing.Point(204, 28);
			Txtsigma1pZ.TabIndex = 1;
			Txtsigma1pZ.TextChanged += Txtsigma1pZ_TextChanged;
			// 
			// Optfijas1
			// 
			Optfijas1.CheckedChanged += Optfijas1_CheckedChanged;
			Optfijas1.Checked = true;
			Optfijas1.CheckState = System.Windows.Forms.CheckState.Checked;
			Optfijas1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			Optfijas1.Location = new System.Drawing.Point(184, 16);
			Optfijas1.Size = new System.Drawing.Size(112, 16);
			Optfijas1.TabIndex = 0;
			// 
			// GroupBox5
			// 
			GroupBox5.Controls.Add(Label4);
			GroupBox5.Controls.Add(Label3);
			GroupBox5.Controls.Add(Txtsigma1fZ);
			GroupBox5.Controls.Add(Txtsigma1fXY);
			GroupBox5.Location = new System.Drawing.Point(4, 36);
			GroupBox5.Size = new System.Drawing.Size(292, 56);
			GroupBox5.TabIndex = 1;
			GroupBox5.TabStop = false;
			// 
			// Label4
			// 
			Label4.Location = new System.Drawing.Point(216, 12);
			Label4.Size = new System.Drawing.Size(64, 12);
			Label4.TabIndex = 3;
			Label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Label3
			// 
			Label3.Location = new System.Drawing.Point(80, 12);
			Label3.Size = new System.Drawing.Size(64, 12);
			Label3.TabIndex = 2;
			Label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Txtsigma1fXY
			// 
			Txtsigma1fXY.Location = new System.Drawing.Point(68, 28);
			Txtsigma1fXY.TabIndex = 0;
			Txtsigma1fXY.TextChanged += Txtsigma1fXY_TextChanged;
			// 
			// Txtsigma1fZ
			// 
			Txtsigma1fZ.Location = new System.Drawing.Point(204, 28);
			Txtsigma1fZ.TabIndex = 1;
			Txtsigma1fZ.TextChanged += Txtsigma1fZ_TextChanged;
			// 
			// Transformar
			// 
			Transformar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			Transformar.Location = new System.Drawing.Point(274, 296);
			Transformar.Size = new System.Drawing.Size(72, 24);
			Transformar.TabIndex = 2;
			Transformar.Click += Transformar_Click;
			// 
			// PanelModelos
			// 
			Controls.Add(Transformar);
			Controls.Add(mmPrecisiones);
			Controls.Add(GBoxPrecisiones);
			Controls.Add(GroupBox1);
			Size = new System.Drawing.Size(628, Transformar.Top + 40);
		}

		/// <summary>
		/// Saves the configuration and always reports 0.
		/// </summary>
		protected override int cierra_todo()
		{
			guarda_ficheroConfiguracion ("Modelos.config");
			return 0;
		}

		/// <summary>
		/// Writes the shared header lines, then the open folder in quotes, which is the form
		/// lee_ficheroConfiguracion reads back into __OpenPath.
		/// </summary>
		protected override void escribe_fConfiguracion (StreamWriter fconfig)
		{
			escribe_fConfiguracion_comienzo (fconfig);
			fconfig.WriteLine ("OpenPath \"" + ConfigPrograma.OpenPath + "\"");
		}


		/// <summary>
		/// The inherited flag is raised while the open dialog runs. OpenPath is passed by ref so
		/// the chosen folder is remembered, and the filter comes from the approximate-coordinates
		/// file types in the current language.
		/// </summary>
		private void Botabrirapr1_Click (Object sender, System.EventArgs e)
		{
			ahora_no_se_puede_cerrar = 1;
			Methods.BotAbrir_Click (TxtBotapr1.T, Tfapr1, Open1, ref ConfigPrograma.OpenPath, Globales.FileTypes.buildfiltro (Globales.FileTypes.TipoFiltro.Aproximadas, idioma));
			ahora_no_se_puede_cerrar = 0;
		}

		private void Botabrirapr2_Click (Object sender, System.EventArgs e)
		{
			ahora_no_se_puede_cerrar = 1;
			Methods.BotAbrir_Click (TxtBotapr2.T, Tfapr2, Open1, ref ConfigPrograma.OpenPath, Globales.FileTypes.buildfiltro (Globales.FileTypes.TipoFiltro.Aproximadas, idioma));
			ahora_no_se_puede_cerrar = 0;
		}

		/// <summary>
		/// Radio-style behaviour: the loop clears every sibling item, then only the clicked item is
		/// checked again.
		/// </summary>
		private void CUnidades_sClick (object sender, System.EventArgs e)
		{
			((MenuItem) sender).Checked = true;
			foreach (MenuItem i in ((MenuItem) sender).Parent.MenuItems)
			{
				i.Checked = false;
			}
			((MenuItem) sender).Checked = true;
		}

		/// <summary>
		/// Modal dialog that edits CSalida through FormSalida1.
		/// </summary>
		private void CSalida_Click (object sender, System.EventArgs e)
		{
			FormSalida1.ShowDialog();
		}

		private void OEscala_Click (object sender, System.EventArgs e)
		{
			OEscala.Checked = !OEscala.Checked;
		}

		private void OGrandes_rotaciones_Click (object sender, System.EventArgs e)
		{
			OGrandes_rotaciones.Checked = !OGrandes_rotaciones.Checked;
		}

		/// <summary>
		/// When the option turns on, colours follow only the checkboxes and the precisions group is
		/// expanded; State is set first and the handler is called so the height is applied. When it
		/// turns off, Optfijas2's handler recomputes colours for the current checkbox states.
		/// </summary>
		private void OForce_apriori_Click (object sender, System.EventArgs e)
		{
			OForce_apriori.Checked = !OForce_apriori.Checked;
			if (OForce_apriori.Checked)
			{
				Colores_Facil();
				if (!mmPrecisiones.State)
				{
					mmPrecisiones.State = true;
					mmPrecisiones_Click (this, EventArgs.Empty);
				}
			}
			else
			{
				Optfijas2_CheckedChanged (sender, e);
			}
		}

		/// <summary>
		/// Expanded height 180 shows both precision groups; 16 keeps only the group's top strip.
		/// </summary>
		private void mmPrecisiones_Click (object sender, System.EventArgs e)
		{
			if (mmPrecisiones.State)
			{
				GBoxPrecisiones.Height = 180;
			}
			else
			{
				GBoxPrecisiones.Height = 16;
			}
		}

		/// <summary>
		/// Keeps Optfijas1 and Optfijas2 exclusive. If Optfijas2 is already off, its handler is
		/// called directly to refresh the transform boxes. Otherwise unchecking it raises its own
		/// CheckedChanged, which does the same work. The reference boxes are then disabled and
		/// painted the optional colour, which Transformar_Click reads as "do not parse".
		/// </summary>
		private void Optfijas1_CheckedChanged (object sender, System.EventArgs e)
		{
			if (Optfijas1.Checked)
			{
				// Ya no se considera que el juego de coordenadas
				// de referencia se ata con un juego ficticio de precisiones
				// basadas en tres decimas el último decimal de las coordenadas
				// Por eso las cajas se ponen en gris.
				if (!Optfijas2.Checked)
				{
					Optfijas2_CheckedChanged (sender, e);
				}
				else
				{
					Optfijas2.Checked = false;
				}
				Txtsigma1fXY.Enabled = false;
				Txtsigma1fZ.Enabled = false;
				Txtsigma1pXY.Enabled = false;
				Txtsigma1pZ.Enabled = false;
				Txtsigma1fXY.BackColor = Globales.Colores.NETColor (Globales.Colores.cOpcional);
				Txtsigma1fZ.BackColor = Txtsigma1fXY.BackColor;
				Txtsigma1pXY.BackColor = Txtsigma1fXY.BackColor;
				Txtsigma1pZ.BackColor = Txtsigma1fXY.BackColor;
			}
			else
			{
				Txtsigma1fXY.Enabled = true;
				Txtsigma1fZ.Enabled = true;
				Txtsigma1pXY.Enabled = true;
				Txtsigma1pZ.Enabled = true;
				// With force-a-priori on, colours depend only on the checkboxes; otherwise they
				// depend on whether each group's boxes are empty.
				if (OForce_apriori.Checked)
				{
					Colores_Facil();
				}
				else if (!Optfijas2.Checked)
				{
					Txtsigma2fXY.Enabled = true;
					Txtsigma2fZ.Enabled = true;
					Txtsigma2pXY.Enabled = true;
					Txtsigma2pZ.Enabled = true;
					Txtsigma1fXY.BackColor = SystemColors.Window;
					Txtsigma1fZ.BackColor = Txtsigma1fXY.BackColor;
					Txtsigma1pXY.BackColor = Txtsigma1fXY.BackColor;
					Txtsigma1pZ.BackColor = Txtsigma1fXY.BackColor;
					Txtsigma2fXY.BackColor = SystemColors.Window;
					Txtsigma2fZ.BackColor = Txtsigma2fXY.BackColor;
					Txtsigma2pXY.BackColor = Txtsigma2fXY.BackColor;
					Txtsigma2pZ.BackColor = Txtsigma2fXY.BackColor;
				}
				else
				{	// Las que iban a considerarse fijas no tenían memoria del valor que habían
					// cuando se desactivaron y pasaron a ser fijas.
					Color_fijas1_0_fijas2_1();
				}
			}
		}

		private void Optfijas2_CheckedChanged (object sender, System.EventArgs e)
		{
			if (Optfijas2.Checked)
			{
				// Ya no se considera que el juego de coordenadas
				// de referencia se ata con un juego ficticio de precisiones
				// basadas en tres decimas el último decimal de las coordenadas
				// Por eso las cajas se ponen en gris.
				if (!Optfijas1.Checked)
				{
					Optfijas1_CheckedChanged (sender, e);
				}
				else
				{
					Optfijas1.Checked = false;
				}
				Txtsigma2fXY.Enabled = false;
				Txtsigma2fZ.Enabled = false;
				Txtsigma2pXY.Enabled = false;
				Txtsigma2pZ.Enabled = false;
				// While Optfijas2 stays checked, the Txtsigma1 handlers keep these copies in step.
				Txtsigma2fXY.Text = Txtsigma1fXY.Text;
				Txtsigma2fZ.Text = Txtsigma1fZ.Text;
				Txtsigma2pXY.Text = Txtsigma1pXY.Text;
				Txtsigma2pZ.Text = Txtsigma1pZ.Text;
				Txtsigma2fXY.BackColor = Globales.Colores.NETColor (Globales.Colores.cOpcional);
				Txtsigma2fZ.BackColor = Txtsigma2fXY.BackColor;
				Txtsigma2pXY.BackColor = Txtsigma2fXY.BackColor;
				Txtsigma2pZ.BackColor = Txtsigma2fXY.BackColor;
			}
			else
			{
				Txtsigma2fXY.Enabled = true;
				Txtsigma2fZ.Enabled = true;
				Txtsigma2pXY.Enabled = true;
				Txtsigma2pZ.Enabled = true;
				if (OForce_apriori.Checked)
				{
					Colores_Facil();
				}
				else if (!Optfijas1.Checked)
				{
					Txtsigma1fXY.BackColor = SystemColors.Window;
					Txtsigma1fZ.BackColor = Txtsigma1fXY.BackColor;
					Txtsigma1pXY.BackColor = Txtsigma1fXY.BackColor;
					Txtsigma1pZ.BackColor = Txtsigma1fXY.BackColor;
					Txtsigma2fXY.BackColor = SystemColors.Window;
					Txtsigma2fZ.BackColor = Txtsigma2fXY.BackColor;
					Txtsigma2pXY.BackColor = Txtsigma2fXY.BackColor;
					Txtsigma2pZ.BackColor = Txtsigma2fXY.BackColor;
				}
				else
				{	// Las que iban a considerarse fijas no tenían memoria del valor que habían
					// cuando se desactivaron y pasaron a ser fijas.
					Color_fijas1_1_fijas2_0();
				}
			}
		}

		/// <summary>
		/// Colours the reference boxes from their content. If all four are empty, they get the
		/// optional colour; if any holds text, they get the window colour. For example, "0.05" in
		/// Txtsigma1fXY alone makes all four window-coloured.
		/// </summary>
		internal void Color_fijas1_0_fijas2_1()
		{
			if (Txtsigma1fXY.Text == "" && Txtsigma1fZ.Text == "" && Txtsigma1pXY.Text == "" && Txtsigma1pZ.Text == "")
			{
				Txtsigma1fXY.BackColor = Globales.Colores.NETColor (Globales.Colores.cOpcional);
				Txtsigma1fZ.BackColor = Txtsigma1fXY.BackColor;
				Txtsigma1pXY.BackColor = Txtsigma1fXY.BackColor;
				Txtsigma1pZ.BackColor = Txtsigma1fXY.BackColor;
			}
			else
			{
				Txtsigma1fXY.BackColor = SystemColors.Window;
				Txtsigma1fZ.BackColor = Txtsigma1fXY.BackColor;
				Txtsigma1pXY.BackColor = Txtsigma1fXY.BackColor;
				Txtsigma1pZ.BackColor = Txtsigma1fXY.BackColor;
			}
		}

		/// <summary>
		/// Same rule as Color_fijas1_0_fijas2_1, applied to the four transform boxes.
		/// </summary>
		internal void Color_fijas1_1_fijas2_0()
		{
			if (Txtsigma2fXY.Text == "" && Txtsigma2fZ.Text == "" && Txtsigma2pXY.Text == "" && Txtsigma2pZ.Text == "")
			{
				Txtsigma2fXY.BackColor = Globales.Colores.NETColor (Globales.Colores.cOpcional);
				Txtsigma2fZ.BackColor = Txtsigma2fXY.BackColor;
				Txtsigma2pXY.BackColor = Txtsigma2fXY.BackColor;
				Txtsigma2pZ.BackColor = Txtsigma2fXY.BackColor;
			}
			else
			{
				Txtsigma2fXY.BackColor = SystemColors.Window;
				Txtsigma2fZ.BackColor = Txtsigma2fXY.BackColor;
				Txtsigma2pXY.BackColor = Txtsigma2fXY.BackColor;
				Txtsigma2pZ.BackColor = Txtsigma2fXY.BackColor;
			}
		}

		/// <summary>
		/// Colours each group only from its checkbox, ignoring text: checked gives the optional
		/// colour and unchecked gives the window colour.
		/// </summary>
		private void Colores_Facil()
		{
			if (Optfijas1.Checked)
			{
				Txtsigma1fXY.BackColor = Globales.Colores.NETColor (Globales.Colores.cOpcional);
			}
			else
			{
				Txtsigma1fXY.BackColor = SystemColors.Window;
			}
			Txtsigma1fZ.BackColor = Txtsigma1fXY.BackColor;
			Txtsigma1pXY.BackColor = Txtsigma1fXY.BackColor;
			Txtsigma1pZ.BackColor = Txtsigma1fXY.BackColor;
			if (Optfijas2.Checked)
			{
				Txtsigma2fXY.BackColor = Globales.Colores.NETColor (Globales.Colores.cOpcional);
			}
			else
			{
				Txtsigma2fXY.BackColor = SystemColors.Window;
			}
			Txtsigma2fZ.BackColor = Txtsigma2fXY.BackColor;
			Txtsigma2pXY.BackColor = Txtsigma2fXY.BackColor;
			Txtsigma2pZ.BackColor = Txtsigma2fXY.BackColor;
		}

		/// <summary>
		/// Recolours only when the transform group mirrors the reference group. It uses the
		/// content-based rule normally, or the checkbox rule when force-a-priori is on.
		/// </summary>
		private void Cambia_txts1()
		{
			if (Optfijas2.Checked)
			{
				if (!OForce_apriori.Checked)
				{
					Color_fijas1_0_fijas2_1();
				}
				else
				{
					Colores_Facil();
				}
			}
		}

		/// <summary>
		/// The copy raises Txtsigma2_TextChanged, which acts only when Optfijas1 is checked.
		/// </summary>
		private void Txtsigma1fXY_TextChanged (object sender, System.EventArgs e)
		{
			if (Optfijas2.Checked)
			{
				Txtsigma2fXY.Text = Txtsigma1fXY.Text;
			}
			Cambia_txts1();
		}

		private void Txtsigma1fZ_TextChanged (object sender, System.EventArgs e)
		{
			if (Optfijas2.Checked)
			{
				Txtsigma2fZ.Text = Txtsigma1fZ.Text;
			}
			Cambia_txts1();
		}

		private void Txtsigma1pXY_TextChanged (object sender, System.EventArgs e)
		{
			if (Optfijas2.Checked)
			{
				Txtsigma2pXY.Text = Txtsigma1pXY.Text;
			}
			Cambia_txts1();
		}

		private void Txtsigma1pZ_TextChanged (object sender, System.EventArgs e)
		{
			if (Optfijas2.Checked)
			{
				Txtsigma2pZ.Text = Txtsigma1pZ.Text;
			}
			Cambia_txts1();
		}

		/// <summary>
		/// Shared by all four transform boxes; it recolours them only when the reference group is
		/// marked fixed.
		/// </summary>
		private void Txtsigma2_TextChanged (object sender, System.EventArgs e)
		{
			if (Optfijas1.Checked)
			{
				if (!OForce_apriori.Checked)
				{
					Color_fijas1_1_fijas2_0();
				}
				else
				{
					Colores_Facil();
				}
			}
		}

		/// <summary>
		/// Validates both file names and extensions, allocates UTF-16 copies of the names, and
		/// parses the precisions unless a group's colour marks it as skipped. It then picks the
		/// simple or full native transform and shows the returned text. The finally block frees
		/// every buffer and clears the flag on each exit after the extension checks, including
		/// parse failures.
		/// </summary>
		unsafe private void Transformar_Click (Object sender, System.EventArgs e)
		{
			Globales.FileTypes.TipoFichero t1, t2;
			InterComModelos.PrecFichero p1 = default(InterComModelos.PrecFichero);
			InterComModelos.PrecFichero p2 = default(InterComModelos.PrecFichero);
			bool primeras;
			String mensaje;
			IntPtr resul = IntPtr.Zero;
			IntPtr fich1 = IntPtr.Zero;
			IntPtr fich1c = IntPtr.Zero;
			IntPtr fich2 = IntPtr.Zero;

			// Returns before any buffer is allocated or the flag is raised.
			if (TxtBotapr1.Text == "")
			{
				MessageBoxAT.Show (get_texto (Textos.Cods.Debe_indicar_referencia));
				return;
			}
			if (TxtBotapr2.Text == "")
			{
				MessageBoxAT.Show (get_texto (Textos.Cods.Debe_indicar_atransformar));
				ahora_no_se_puede_cerrar = 0;
				return;
			}

			t1 = Tfapr1.Indice;
			t2 = Tfapr2.Indice;
			// A false result from either check stops the run.
			if (!Methods.CheckExtension (MessageBoxAT, TxtBotapr1.Text, t1, FileTypes.TipoFiltro.Aproximadas, idioma))
			{
				return;
			}
			if (!Methods.CheckExtension (MessageBoxAT, TxtBotapr2.Text, t2, FileTypes.TipoFiltro.Aproximadas, idioma))
			{
				return;
			}
			try
			{
				// Each buffer holds the name followed by five null characters: four appended plus
				// the terminator StringToHGlobalUni adds.
				fich1 = Marshal.StringToHGlobalUni (TxtBotapr1.Text + new string ('\0', 4));
				fich1c = Marshal.StringToHGlobalUni (TxtBotapr1.Text + new string ('\0', 4));
				pointat ((char*) fich1c.ToPointer());
				fich2 = Marshal.StringToHGlobalUni (TxtBotapr2.Text + new string ('\0', 4));
				// Common prefix for every precision error; the appended text names the group and
				// the box.
				mensaje = get_texto (Textos.Cods.Precisión_errónea);
				// The XY box's ARGB is compared with a fixed value; on a match, all four reference
				// precisions are set to 1.0 without reading text. Otherwise each box is parsed,
				// and a parse exception or a value of zero or less shows the error and aborts.
				if (Txtsigma1fXY.BackColor.ToArgb() == -789517)
				{
					p1.cpZ = p1.cpXY = p1.pZ = p1.pXY = 1.0F;
				}
				else
				{
					try
					{
						p1.cpXY = BasicasAT.atofl (Txtsigma1fXY.Text.ToCharArray());
					}
					catch (SystemException)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Fref_fotos_plani));
						return;
					}
					if (p1.cpXY <= 0.0F)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Fref_fotos_plani));
						return;
					}
					try
					{
						p1.cpZ = BasicasAT.atofl (Txtsigma1fZ.Text.ToCharArray());
					}
					catch (SystemException)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Fref_fotos_alti));
						return;
					}
					if (p1.cpZ <= 0.0F)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Fref_fotos_alti));
						return;
					}
					try
					{
						p1.pXY = BasicasAT.atofl (Txtsigma1pXY.Text.ToCharArray());
					}
					catch (SystemException)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Fref_puntos_plani));
						return;
					}
					if (p1.pXY <= 0.0F)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Fref_puntos_plani));
						return;
					}
					try
					{
						p1.pZ = BasicasAT.atofl (Txtsigma1pZ.Text.ToCharArray());
					}
					catch (SystemException)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Fref_puntos_alti));
						return;
					}
					if (p1.pZ <= 0.0F)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Fref_puntos_alti));
						return;
					}
				}
				// On a colour match, p2 takes p1 as computed above, parsed values or the 1.0
				// defaults; otherwise the transform boxes are parsed with the same rules.
				if (Txtsigma2fXY.BackColor.ToArgb() == -789517)
				{
					p2 = p1;
				}
				else
				{
					try
					{
						p2.cpXY = BasicasAT.atofl (Txtsigma2fXY.Text.ToCharArray());
					}
					catch (SystemException)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Ftrans_fotos_plani));
						return;
					}
					if (p2.cpXY <= 0.0F)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Ftrans_fotos_plani));
						return;
					}
					try
					{
						p2.cpZ = BasicasAT.atofl (Txtsigma2fZ.Text.ToCharArray());
					}
					catch (SystemException)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Ftrans_fotos_alti));
						return;
					}
					if (p2.cpZ <= 0.0F)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Ftrans_fotos_alti));
						return;
					}
					try
					{
						p2.pXY = BasicasAT.atofl (Txtsigma2pXY.Text.ToCharArray());
					}
					catch (SystemException)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Ftrans_puntos_plani));
						return;
					}
					if (p2.pXY <= 0.0F)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Ftrans_puntos_plani));
						return;
					}
					try
					{
						p2.pZ = BasicasAT.atofl (Txtsigma2pZ.Text.ToCharArray());
					}
					catch (SystemException)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Ftrans_puntos_alti));
						return;
					}
					if (p2.pZ <= 0.0F)
					{
						MessageBoxAT.Show (mensaje + "\n\n" + get_texto (Textos.Cods.Ftrans_puntos_alti));
						return;
					}
				}
				// The simple call is chosen only when both XY boxes match the fixed colour value,
				// so neither group was parsed.
				primeras = false;
				if (Txtsigma1fXY.BackColor.ToArgb() == -789517)
				{
					if (Txtsigma2fXY.BackColor.ToArgb() == -789517)
					{
						primeras = true;
					}
				}
				// En este momento de la ejecución ya no va a generarse la ventana de salida independiente
				ahora_no_se_puede_cerrar = 1;
				set_message ("Esperando a que termine el cálculo");
				// 512 bytes hold up to 255 UTF-16 characters plus a terminator for the native
				// result message.
				resul = Marshal.AllocHGlobal (512);
				if (primeras)
				{
					// Convert.ToByte turns each bool into 1 or 0. The scale flag is sent inverted,
					// so a checked OEscala sends 0.
					InterComModelos.transforma_facil (fich1, Globales.FileTypes.FileTypeInfos[t1].aerotri, IntPtr.Zero, fich2, Globales.FileTypes.FileTypeInfos[t2].aerotri, IntPtr.Zero,
					                  Convert.ToByte (Optfijas1.Checked),
					                  Convert.ToByte (!OEscala.Checked), Convert.ToByte (OGrandes_rotaciones.Checked), CSalida.S,
					                  resul, (Byte) idioma);
				}
				else
				{
					InterComModelos.transforma_completo (fich1, Globales.FileTypes.FileTypeInfos[t1].aerotri, IntPtr.Zero, fich2, Globales.FileTypes.FileTypeInfos[t2].aerotri, IntPtr.Zero,
					                     Convert.ToByte (Optfijas1.Checked), p1, Convert.ToByte (Optfijas2.Checked), p2,
					                     Convert.ToByte (!OEscala.Checked), Convert.ToByte (OForce_apriori.Checked),
					                     Convert.ToByte (OGrandes_rotaciones.Checked), CSalida.S, resul, (Byte) idioma);
				}
				// The result is read as a null-terminated UTF-16 string from the buffer filled by
				// the native call.
				mensaje = Marshal.PtrToStringUni (resul);
				set_message (mensaje_pordefecto);
				MessageBoxAT.Show (mensaje);
			}
			finally
			{
				// Each pointer starts as IntPtr.Zero, so only the buffers that were allocated are
				// freed.
				if (resul != IntPtr.Zero)
				{
					Marshal.FreeHGlobal (resul);
				}
				if (fich1 != IntPtr.Zero)
				{
					Marshal.FreeHGlobal (fich1);
				}
				if (fich1c != IntPtr.Zero)
				{
					Marshal.FreeHGlobal (fich1c);
				}
				if (fich2 != IntPtr.Zero)
				{
					Marshal.FreeHGlobal (fich2);
				}
				ahora_no_se_puede_cerrar = 0;
			}
		}

		/// <summary>
		/// Walks to the terminator, then back to the last '.' or the string start. It returns the
		/// dot only when the extension after it has at most three characters; otherwise it returns
		/// the terminator. For "foto.txt", the dot is 4 before the end and is returned; for
		/// "foto.tiff" the gap is 5, so the terminator is returned.
		/// </summary>
		unsafe private static char* pointat (char* fichero)
		{
			char* ch3 = fichero;
			while (*ch3 != '\0')
			{
				ch3++;
			}
			char* ext = ch3;
			while ((*ch3 != '.') && (ch3 != fichero))
			{
				ch3 --;
			}
			if ((*ch3 != '.') || ((int) (ext - ch3) > 4))
			{
				ch3 = ext;
			}
			return ch3;
		}

		/// <summary>
		/// Writes ".", three characters and a terminator (five characters) at ext; the buffer must
		/// have room for them.
		/// </summary>
		unsafe private static void extension3 (char* ext, char x1, char x2, char x3)
		{
			*ext++ = '.';
			*ext++ = x1;
			*ext++ = x2;
			*ext++ = x3;
			*ext = '\0';
		}

		/// <summary>
		/// Like extension3 but with four characters, so it writes six characters in total.
		/// </summary>
		unsafe private static void extension4 (char* ext, char x1, char x2, char x3, char x4)
		{
			*ext++ = '.';
			*ext++ = x1;
			*ext++ = x2;
			*ext++ = x3;
			*ext++ = x4;
			*ext = '\0';
		}

		/// <summary>
		/// Paints every sigma box in the optional colour whatever the checkbox states are, so
		/// handlers run afterwards set the real colours.
		/// </summary>
		protected override void colores()
		{
			base.colores();
			Txtsigma1fXY.BackColor = Globales.Colores.NETColor (Globales.Colores.cOpcional);
			Txtsigma1fZ.BackColor = Txtsigma1fXY.BackColor;
			Txtsigma1pXY.BackColor = Txtsigma1fXY.BackColor;
			Txtsigma1pZ.BackColor = Txtsigma1fXY.BackColor;
			Txtsigma2fXY.BackColor = Globales.Colores.NETColor (Globales.Colores.cOpcional);
			Txtsigma2fZ.BackColor = Txtsigma2fXY.BackColor;
			Txtsigma2pXY.BackColor = Txtsigma2fXY.BackColor;
			Txtsigma2pZ.BackColor = Txtsigma2fXY.BackColor;
			Transformar.BackColor = Globales.Colores.NETColor (Globales.Colores.cBoton);
		}

		/// <summary>
		/// Reloads every caption from the module or shared text tables for the current language.
		/// The planimetry text goes to the odd labels 3-9 and the altimetry text to the even labels
		/// 4-10. The file-type selectors are refreshed with names in the new language.
		/// </summary>
		protected override void update_idioma()
		{
			base.update_idioma();
			ParentForm.Text = get_texto (Textos.Cods.UniondeModelos);
			MessageBoxAT.Caption = get_texto (Textos.Cods.Modelos);
			PanelMenu1.gLabels ("Opciones").Text = get_texto (Textos.Cods.Opciones);
			ConfigSalida.Text = get_texto (Textos.Cods.InfoSalida);
			OEscala.Text = get_texto (Textos.Cods.Sinescala);
			OGrandes_rotaciones.Text = get_texto (Textos.Cods.RotacionesGrandes);
			OForce_apriori.Text = get_texto (Textos.Cods.Forzar_var_apriori);
			AAcercade.Text = get_texto (Textos.Cods.Acercade);
			ManualPath = get_texto (Textos.Cods.Manualpath);
			FormAcercade1.titulo = get_texto (Textos.Cods.Acercade);
			FormAcercade1.cabecera = get_texto (Textos.Cods.FullTitle);
			TxtBotapr1.L.Text = get_texto (Textos.Cods.Ficherodereferencia);
			TxtBotapr2.L.Text = get_texto (Textos.Cods.Ficheroatransformar);
			GBoxPrecisiones.Text = get_texto (Textos.Cods.Precisiones);
			GroupBox3.Text = get_texto (Textos.Cods.Ficherodereferencia);
			GroupBox4.Text = get_texto (Textos.Cods.Ficheroatransformar);
			Optfijas1.Text = get_texto (Textos.Cods.Coordenadas_fijas);
			Optfijas2.Text = get_texto (Textos.Cods.Igual_que_referencia);
			GroupBox5.Text = get_texto (Textos.Cods.Fotogramas);
			GroupBox6.Text = get_texto (Textos.Cods.Puntos);
			GroupBox8.Text = get_texto (Textos.Cods.Fotogramas);
			GroupBox7.Text = get_texto (Textos.Cods.Puntos);
			String cad = get_texto (Textos.Cods.Planimetría);
			Label3.Text = cad;
			Label5.Text = cad;
			Label7.Text = cad;
			Label9.Text = cad;
			cad = get_texto (Textos.Cods.Altimetría);
			Label4.Text = cad;
			Label6.Text = cad;
			Label8.Text = cad;
			Label10.Text = cad;
			Transformar.Text = get_texto (Textos.Cods.Transformar);
			// Any language other than English or Italian falls back to the Spanish About text.
			switch (idioma)
			{
				case Globales.Idioma.Eng:
					FormAcercade1.fecha = "23rd June 2011";
					break;
				case Globales.Idioma.It:
					FormAcercade1.fecha = "23 giugno 2011";
					break;
				case Globales.Idioma.Esp:
				default:
					FormAcercade1.fecha = "23 de junio de 2011";
					break;
			}
			String[] textos = Globales.FileTypes.GetShortNames (Globales.FileTypes.TipoFiltro.Aproximadas, idioma);
			Tfapr1.textos = textos;
			Tfapr2.textos = textos;
			Tfapr1.actualiza();
			Tfapr2.actualiza();
		}

		/// <summary>
		/// Looks up the shared text table, unlike get_texto, which uses this module's table.
		/// </summary>
		internal String global_text (Globales.Textos.Cods cod)
		{
			return Globales.Textos.get_texto (cod, idioma);
		}

		internal String get_texto (Textos.Cods cod)
		{
			return TextosModelos.TextosModelos.get_texto (cod, idioma);
		}

	}
}
