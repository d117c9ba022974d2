/*
 * Hosts the camera calibration panel: file boxes, buttons that open subordinate parameter forms,
 * distortion series options and a Calcular button. All values meet in one TrabajoCalibracion held
 * in trabajo: lee_formularios copies the controls into it and pon_formularios copies it back. The
 * calibration run and the calibration configuration files both go through that pair.
 * Calcular_Click validates, hands trabajo to MotorCalibracion.calibra, and shows the report in a
 * linked text editor when one is available. Controls are built in the constructor and subordinate
 * forms in inizializeb, and handlers that reach those forms check for null until they exist.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using Globales;
using IxvaLin;
using PanelesSub;
using Calibracion.InterComCalibracion;

namespace Calibracion
{
	public class PanelCalibracion : PanelSubordinado
	{
		private MenuItem AAbrirConfiguracion;
		private MenuItem AGuardarConfiguracion;
		private MenuItem CSalidaGrafica;

		private GroupBox GBoxFicheros;
		internal LabelTxtBotAbrir TxtBotMedidas;
		internal LabelTxtBotAbrir TxtBotPuntos;
		internal LabelTxtBotAbrir TxtBotInforme;

		private GroupBox GBoxParametros;
		internal LabelBotppp BotCal1;
		internal LabelBotppp BotCalfpp;
		internal LabelBotppp BotCalExterna;
		internal LabelBotppp Botpixel;

		private GroupBox GBoxDistorsion;
		private Label Labelpoli;
		internal ComboBox CBoxpoli;
		internal CheckBox Chkradial;
		internal CheckBox Chktangencial;
		internal CheckBox Chkasim;
		internal ComboBox CBoxasim;
		internal LblParametros lbl_radsim;
		internal LblParametros lbl_tansim;
		internal LblParametros lbl_asim1;
		internal LblParametros lbl_asim2;

		internal BotAceptar Calcular;
		private OpenFileDialog Open1;
		private SaveFileDialog Save1;

		// formularios subordinados
		internal FormCal1 FormCal11;
		internal FormCalfpp FormCalfpp1;
		internal Formr1 Formr11;
		internal FormCalExterna FormCalExterna1;
		internal Formpixel Formpixel1;
		internal FormSimetrica FRadial1;
		internal FormSimetrica FTangencial1;
		internal FormAsimetricaRadTan FAsimetricaRad1;
		internal FormAsimetricaRadTan FAsimetricaTan1;
		internal FormAsimetricauv FAsimetricauvserie1;
		internal FormAsimetricauv FAsimetricauvserie2;
		internal FormSalidaCalgra FSalidaCalgra1;

		internal CConfigGrafico CGrafico;
		internal TrabajoCalibracion trabajo;
		internal Enlaces enlaces;
		internal ConfiguracionPrograma ConfigPrograma;
		private bool idioma_read;

		public unsafe PanelCalibracion(Duenno _owner, Idioma idioma_inicial, IntPtr _enlaces)
			: base(_owner, idioma_inicial)
		{
			// Both links start null, so a missing array or name leaves them unset.
			enlaces.EnlaceGrafico = null;
			enlaces.EnlaceEdTexto = null;

			// _enlaces points to a null-terminated array of link pointers. Each is matched by
			// name, Grafico or EditordeTexto, and other names are skipped.
			if (_enlaces != IntPtr.Zero) {
				void** _e = (void**)_enlaces.ToPointer();

				while (*_e != null) {
					switch (new String(varias.get_enlace_nombre(*_e))) {
						case "Grafico":
							enlaces.EnlaceGrafico = *_e;
							break;
						case "EditordeTexto":
							enlaces.EnlaceEdTexto = *_e;
							break;
					}
					_e++;
				}
			}

			InitializeComponent();
		}

		/// <summary>
		/// With no links, a successful Calcular_Click reports through a message box.
		/// </summary>
		public unsafe PanelCalibracion()
		{
			enlaces.EnlaceGrafico = null;
			enlaces.EnlaceEdTexto = null;
			InitializeComponent();
		}

		protected override void inizializeb(string[] argv)
		{
			// The Aerotri folder under the user's application data is created if missing. AppData
			// ends with a separator.
			AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Aerotri") + Path.DirectorySeparatorChar;
			if (!Directory.Exists(AppData))
				Directory.CreateDirectory(AppData);

			icono = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Calibracion.IconCalibracion.ico"));
			ParentForm.AcceptButton = Calcular;

			CGrafico = new CConfigGrafico();
			// The output grid defaults to 10 by 10.
			CGrafico.S.nx = 10;
			CGrafico.S.ny = 10;

			//{ formularios subordinados }
			FormCal11 = new FormCal1(this);
			FormCalfpp1 = new FormCalfpp(this);
			Formr11 = new Formr1();
			FormCalExterna1 = new FormCalExterna(this);
			Formpixel1 = new Formpixel(this);
			// Letters a and b name the symmetric series. Both asymmetric pairs share c and d,
			// since CBoxasim decides which pair is used.
			FRadial1 = new FormSimetrica(this, 1, "a", false);
			FTangencial1 = new FormSimetrica(this, 2, "b", false);
			FAsimetricaRad1 = new FormAsimetricaRadTan(this, 1, "c", false);
			FAsimetricaTan1 = new FormAsimetricaRadTan(this, 2, "d", false);
			FAsimetricauvserie1 = new FormAsimetricauv(this, 1, "c", false);
			FAsimetricauvserie2 = new FormAsimetricauv(this, 2, "d", false);
			FSalidaCalgra1 = new FormSalidaCalgra(this, ParentForm, CGrafico);

			FormAcercade1 = new FormAcercade(typeof(PanelCalibracion), idioma);
			FormAcercade1.Icon = icono;
			FormAcercade1.LabelIcono.Image = icono.ToBitmap();

			// Each form is owned by the panel window and shares its icon. Formr11 is owned by
			// FormCalfpp1 instead, since it opens below that form's list.
			foreach (Form f in new Form[] { FormCal11, FormCalfpp1, FormCalExterna1, Formpixel1, FRadial1, FTangencial1,
				FAsimetricaRad1, FAsimetricaTan1, FAsimetricauvserie1, FAsimetricauvserie2, FSalidaCalgra1, FormAcercade1 }) {
				f.Owner = ParentForm;
				f.Icon = icono;
			}
			Formr11.Owner = FormCalfpp1;
			// This is subscribed only after the forms exist. The handler opens Formr11 for
			// condition dr1=0.
			FormCalfpp1.List1.SelectedIndexChanged += new EventHandler(List1_SelectedIndexChanged);

			// valores iniciales
			FormCal11.Optdext.Checked = true;
			FormCal11.Txtpixel_x.Text = "1";
			FormCal11.Txtpixel_y.Text = "1";
			// Index 0 is condition 0, orthogonality.
			FormCalfpp1.List1.SelectedIndex = 0;
			// focal, punto principal y orientación externa se calculan (sus formularios empiezan con Aproximado activo)
			foreach (LabelCheck c in FormCalfpp1.ChkInterna) c.Checked = true;
			foreach (LabelCheck c in FormCalExterna1.ChkExterna) c.Checked = true;
			// The count labels start from the forms' npar.
			lbl_radsim.T.Text = Convert.ToString(FRadial1.npar);
			lbl_tansim.T.Text = Convert.ToString(FTangencial1.npar);

			idioma_read = false;
			// The program configuration is read first. An Idioma line in it sets idioma_read, and
			// only without one, in modo 0, the registry language is tried.
			lee_ficheroConfiguracion("Calibracion.config");

			if (!idioma_read && Myowner.modo == 0) {
				idioma_read = varias.read_reg_language("Aerotri", "InstallLanguage", ref idioma);
			}

			// un fichero de configuración de calibración en la línea de órdenes
			if (argv.Length != 0 && File.Exists(argv[argv.Length - 1])) {
				// If the last argument names an existing file, it is loaded as a calibration
				// configuration after the program configuration, so its values win.
				lee_configuracion(argv[argv.Length - 1]);
			}

			colores();
			// update_idioma runs last, when FormAcercade1 exists, so its early return no longer
			// applies and the asymmetric labels get their counts.
			update_idioma();
		}

		protected override void lee_ficheroConfiguracion(string nombre)
		{
			// The default is set before the base read so an OpenConfigPath line can override it.
			// OpenPath then takes __OpenPath as the base read left it.
			ConfigPrograma.OpenConfigPath = ".";
			base.lee_ficheroConfiguracion(nombre);
			ConfigPrograma.OpenPath = __OpenPath;
		}

		protected override void procesa_linea_config(string tipo, string[] palabras)
		{
			// OpenConfigPath is handled here and never reaches the base. A line with no value
			// keeps the current path.
			if (tipo == "OpenConfigPath") {
				if (palabras.Length > 1) ConfigPrograma.OpenConfigPath = palabras[1];
				return;
			}
			// Idioma lines still go to the base. Here they only mark that the language came from
			// the file.
			if (!idioma_read && tipo == "Idioma") {
				idioma_read = true;
			}
			base.procesa_linea_config(tipo, palabras);
		}

		protected override void escribe_fConfiguracion(StreamWriter fconfig)
		{
			escribe_fConfiguracion_comienzo(fconfig);
			// Both paths are written quoted, after the lines from escribe_fConfiguracion_comienzo.
			fconfig.WriteLine("OpenPath \"" + ConfigPrograma.OpenPath + "\"");
			fconfig.WriteLine("OpenConfigPath \"" + ConfigPrograma.OpenConfigPath + "\"");
		}

		protected override int cierra_todo()
		{
			// Closing saves the program configuration, and the result is a fixed 0.
			guarda_ficheroConfiguracion("Calibracion.config");
			return 0;
		}

		/// <summary>
		/// This builds controls only. Handlers reach the subordinate forms through lambdas at click
		/// time, so the forms created later in inizializeb are the ones used. The asymmetric labels
		/// also pick their form by CBoxasim at that moment.
		/// </summary>
		private void InitializeComponent()
		{
			AAbrirConfiguracion = new MenuItem();
			AGuardarConfiguracion = new MenuItem();
			CSalidaGrafica = new MenuItem();
			GBoxFicheros = new GroupBox();
			TxtBotMedidas = new LabelTxtBotAbrir();
			TxtBotPuntos = new LabelTxtBotAbrir();
			TxtBotInforme = new LabelTxtBotAbrir();
			GBoxParametros = new GroupBox();
			BotCal1 = new LabelBotppp();
			BotCalfpp = new LabelBotppp();
			BotCalExterna = new LabelBotppp();
			Botpixel = new LabelBotppp();
			GBoxDistorsion = new GroupBox();
			Labelpoli = new Label();
			CBoxpoli = new ComboBox();
			Chkradial = new CheckBox();
			Chktangencial = new CheckBox();
			Chkasim = new CheckBox();
			CBoxasim = new ComboBox();
			lbl_radsim = new LblParametros();
			lbl_tansim = new LblParametros();
			lbl_asim1 = new LblParametros();
			lbl_asim2 = new LblParametros();
			Calcular = new BotAceptar();
			Open1 = new OpenFileDialog();
			Save1 = new SaveFileDialog();

			//
			// MenuArchivo
			//
			AAbrirConfiguracion.Click += new EventHandler(AAbrirConfiguracion_Click);
			AGuardarConfiguracion.Click += new EventHandler(AGuardarConfiguracion_Click);
			MenuArchivo.MenuItems.Remove(ASalir);
			MenuArchivo.MenuItems.AddRange(new MenuItem[] { AAbrirConfiguracion, AGuardarConfiguracion, ASalir });
			//
			// MenuConfiguracion
			//
			CSalidaGrafica.Click += new EventHandler((s, e) => { muestra(FSalidaCalgra1); });
			MenuConfiguracion.MenuItems.Add(CSalidaGrafica);
			//
			// GBoxFicheros
			//
			TxtBotMedidas.TextLocation = new Point(208, 20);
			TxtBotMedidas.TabIndex = 0;
			TxtBotMedidas.Click += new EventHandler((s, e) => abrir(TxtBotMedidas, Open1, get_global_texto(Globales.Textos.Cods.Todos_los_ficheros) + " (*.*)|*.*"));
			TxtBotPuntos.TextLocation = new Point(208, 46);
			TxtBotPuntos.TabIndex = 1;
			TxtBotPuntos.Click += new EventHandler((s, e) => abrir(TxtBotPuntos, Open1, get_global_texto(Globales.Textos.Cods.Todos_los_ficheros) + " (*.*)|*.*"));
			TxtBotInforme.TextLocation = new Point(208, 72);
			TxtBotInforme.TabIndex = 2;
			TxtBotInforme.Click += new EventHandler((s, e) => abrir(TxtBotInforme, Save1, get_texto(Textos.Cods.Filtro_informe)));
			GBoxFicheros.Controls.AddRange(new Control[] { TxtBotMedidas, TxtBotPuntos, TxtBotInforme });
			GBoxFicheros.Location = new Point(4, 24);
			GBoxFicheros.Size = new Size(452, 102);
			GBoxFicheros.TabIndex = 1;
			//
			// GBoxParametros
			//
			BotCal1.TextLocation = new Point(300, 20);
			BotCal1.TabIndex = 0;
			BotCal1.Click += new EventHandler((s, e) => { muestra(FormCal11); });
			BotCalfpp.TextLocation = new Point(300, 44);
			BotCalfpp.TabIndex = 1;
			BotCalfpp.Click += new EventHandler((s, e) => { muestra(FormCalfpp1); });
			BotCalExterna.TextLocation = new Point(300, 68);
			BotCalExterna.TabIndex = 2;
			BotCalExterna.Click += new EventHandler((s, e) => { muestra(FormCalExterna1); });
			Botpixel.TextLocation = new Point(300, 92);
			Botpixel.TabIndex = 3;
			Botpixel.Click += new EventHandler(Botpixel_Click);
			GBoxParametros.Controls.AddRange(new Control[] { BotCal1, BotCalfpp, BotCalExterna, Botpixel });
			GBoxParametros.Location = new Point(4, 130);
			GBoxParametros.Size = new Size(452, 120);
			GBoxParametros.TabIndex = 2;
			//
			// GBoxDistorsion
			//
			Labelpoli.Location = new Point(8, 22);
			Labelpoli.Size = new Size(124, 16);
			Labelpoli.TextAlign = ContentAlignment.TopRight;
			CBoxpoli.DropDownStyle = ComboBoxStyle.DropDownList;
			CBoxpoli.Items.AddRange(new object[] { "Impar", "Completo" });
			CBoxpoli.SelectedIndex = 0;
			CBoxpoli.Location = new Point(136, 18);
			CBoxpoli.Size = new Size(124, 21);
			CBoxpoli.TabIndex = 0;

			Chkradial.Location = new Point(12, 48);
			Chkradial.Size = new Size(200, 18);
			Chkradial.Checked = true;
			Chkradial.TabIndex = 1;
			Chkradial.CheckedChanged += new EventHandler((s, e) => { lbl_radsim.Enabled = Chkradial.Checked; });
			lbl_radsim.TextLocation = new Point(300, 49);
			lbl_radsim.TabIndex = 2;
			lbl_radsim.Click += new EventHandler((s, e) => serie_Click(FRadial1, lbl_radsim));

			Chktangencial.Location = new Point(12, 70);
			Chktangencial.Size = new Size(200, 18);
			Chktangencial.TabIndex = 3;
			Chktangencial.CheckedChanged += new EventHandler((s, e) => { lbl_tansim.Enabled = Chktangencial.Checked; });
			lbl_tansim.TextLocation = new Point(300, 71);
			lbl_tansim.TabIndex = 4;
			lbl_tansim.Enabled = false;
			lbl_tansim.Click += new EventHandler((s, e) => serie_Click(FTangencial1, lbl_tansim));

			Chkasim.Location = new Point(12, 94);
			Chkasim.Size = new Size(120, 18);
			Chkasim.TabIndex = 5;
			Chkasim.CheckedChanged += new EventHandler(Chkasim_CheckedChanged);
			CBoxasim.DropDownStyle = ComboBoxStyle.DropDownList;
			CBoxasim.Items.AddRange(new object[] { "Radial / tangencial", "Vector giratorio" });
			CBoxasim.SelectedIndex = 0;
			CBoxasim.Location = new Point(136, 92);
			CBoxasim.Size = new Size(124, 21);
			CBoxasim.TabIndex = 6;
			CBoxasim.Enabled = false;
			CBoxasim.SelectedIndexChanged += new EventHandler(CBoxasim_SelectedIndexChanged);
			lbl_asim1.TextLocation = new Point(136, 120);
			lbl_asim1.TabIndex = 7;
			lbl_asim1.Enabled = false;
			lbl_asim1.Click += new EventHandler((s, e) => serie_Click(CBoxasim.SelectedIndex == 1 ? (FormDistorsiones)FAsimetricauvserie1 : FAsimetricaRad1, lbl_asim1));
			lbl_asim2.TextLocation = new Point(300, 120);
			lbl_asim2.TabIndex = 8;
			lbl_asim2.Enabled = false;
			lbl_asim2.Click += new EventHandler((s, e) => serie_Click(CBoxasim.SelectedIndex == 1 ? (FormDistorsiones)FAsimetricauvserie2 : FAsimetricaTan1, lbl_asim2));

			GBoxDistorsion.Controls.AddRange(new Control[] { Labelpoli, CBoxpoli, Chkradial, lbl_radsim, Chktangencial, lbl_tansim, Chkasim, CBoxasim, lbl_asim1, lbl_asim2 });
			GBoxDistorsion.Location = new Point(4, 254);
			GBoxDistorsion.Size = new Size(452, 146);
			GBoxDistorsion.TabIndex = 3;
			//
			// Calcular
			//
			Calcular.Location = new Point(190, 410);
			Calcular.Size = new Size(80, 24);
			Calcular.TabIndex = 4;
			Calcular.Click += new EventHandler(Calcular_Click);

			Controls.AddRange(new Control[] { GBoxFicheros, GBoxParametros, GBoxDistorsion, Calcular });
			Size = new Size(460, Calcular.Bottom + 12);
		}

		#region Manejadores

		private void abrir(LabelTxtBotAbrir caja, FileDialog dialogo, string filtro)
		{
			// The flag is 1 while the dialog is open. ConfigPrograma.OpenPath is passed by
			// reference.
			ahora_no_se_puede_cerrar = 1;
			Methods.BotAbrir_Click(caja.T, null, dialogo, ref ConfigPrograma.OpenPath, filtro);
			ahora_no_se_puede_cerrar = 0;
		}

		// los formularios de parámetros se abren a la derecha de la ventana del panel
		private void muestra(Form f)
		{
			// Only a hidden form is moved, so an open one keeps the place the user gave it.
			if (!f.Visible) f.Location = new Point(ParentForm.Right, ParentForm.Top);
			f.Show();
		}

		private void Botpixel_Click(object sender, EventArgs e)
		{
			// The dialog edits the pixel text directly, so any result other than OK puts the
			// previous text back.
			string antes = Formpixel1.LTxtR.T.Text;
			if (Formpixel1.ShowDialog() != DialogResult.OK) Formpixel1.LTxtR.T.Text = antes;
		}

		// dr1=0 necesita r1
		private void List1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 1 is condition dr1=0. The Visible check keeps programmatic changes, such as
			// pon_formularios while the form is hidden, from opening Formr11.
			if (FormCalfpp1.List1.SelectedIndex != 1 || !FormCalfpp1.Visible) return;
			Formr11.Location = FormCalfpp1.List1.PointToScreen(new Point(0, FormCalfpp1.List1.Height));
			Formr11.Show();
		}

		private void serie_Click(FormDistorsiones f, LblParametros lbl)
		{
			// modelo is set before ShowDialog so the form sees the model chosen now: combo index 0
			// gives 1 (odd), index 1 gives 2 (complete). After the dialog closes, the label shows
			// the form's npar.
			f.modelo = (byte)(CBoxpoli.SelectedIndex + 1);
			f.ShowDialog();
			lbl.T.Text = Convert.ToString(f.npar);
		}

		private void Chkasim_CheckedChanged(object sender, EventArgs e)
		{
			CBoxasim.Enabled = Chkasim.Checked;
			lbl_asim1.Enabled = Chkasim.Checked;
			lbl_asim2.Enabled = Chkasim.Checked;
		}

		private void CBoxasim_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (FRadial1 == null) return; // aún sin formularios
			// Index 1 is the rotating-vector model, labeled Series 1 and Series 2. Otherwise the
			// shared Radial and Tangencial texts are used with surrounding blanks trimmed.
			if (CBoxasim.SelectedIndex == 1) {
				lbl_asim1.L.Text = get_texto(Textos.Cods.Serie1) + ":";
				lbl_asim2.L.Text = get_texto(Textos.Cods.Serie2) + ":";
				lbl_asim1.T.Text = Convert.ToString(FAsimetricauvserie1.npar);
				lbl_asim2.T.Text = Convert.ToString(FAsimetricauvserie2.npar);
			} else {
				lbl_asim1.L.Text = get_texto(Textos.Cods.Radial).Trim() + ":";
				lbl_asim2.L.Text = get_texto(Textos.Cods.Tangencial).Trim() + ":";
				lbl_asim1.T.Text = Convert.ToString(FAsimetricaRad1.npar);
				lbl_asim2.T.Text = Convert.ToString(FAsimetricaTan1.npar);
			}
		}

		private void AAbrirConfiguracion_Click(object sender, EventArgs e)
		{
			ahora_no_se_puede_cerrar = 1;
			// lee_configuracion leaves the controls unchanged when the file is not valid.
			string s = Methods.AAbrir(Open1, ref ConfigPrograma.OpenConfigPath, get_texto(Textos.Cods.Filtro_configuración), 1);
			if (s != null) lee_configuracion(s);
			ahora_no_se_puede_cerrar = 0;
		}

		private void AGuardarConfiguracion_Click(object sender, EventArgs e)
		{
			ahora_no_se_puede_cerrar = 1;
			// Saving uses Methods.AAbrir with the save dialog, and nothing is written when it
			// returns null.
			string s = Methods.AAbrir(Save1, ref ConfigPrograma.OpenConfigPath, get_texto(Textos.Cods.Filtro_configuración), 1);
			if (s != null) guarda_configuracion(s);
			ahora_no_se_puede_cerrar = 0;
		}

		private void Calcular_Click(object sender, EventArgs e)
		{
			// lee_formularios shows its own error message. The measurements and report files are
			// required, while the points file may be empty.
			if (!lee_formularios()) return;
			if (trabajo.fich_medidas == "") {
				MessageBoxAT.Show(get_texto(Textos.Cods.Debe_indicar_medidas));
				return;
			}
			if (trabajo.fich_informe == "") {
				MessageBoxAT.Show(get_texto(Textos.Cods.Debe_indicar_informe));
				return;
			}

			ahora_no_se_puede_cerrar = 1;
			// Any nonzero result is reported as a failure to write the report.
			int m = MotorCalibracion.calibra(ref trabajo, idioma);
			ahora_no_se_puede_cerrar = 0;

			if (m != 0) {
				MessageBoxAT.Show(get_texto(Textos.Cods.No_se_pudo_escribir_informe) + trabajo.fich_informe);
				return;
			}
			unsafe {
				// When a text editor link has a non-null panel, the report opens there and no
				// message is shown. Otherwise the path is reported in a message box.
				if (enlaces.EnlaceEdTexto != null && varias.get_Panel(enlaces.EnlaceEdTexto) != null) {
					malditopuntoNET.enlaceEdT(enlaces.EnlaceEdTexto, new string[] { trabajo.fich_informe });
					return;
				}
			}
			MessageBoxAT.Show(get_texto(Textos.Cods.Calibración_terminada) + trabajo.fich_informe);
		}

		#endregion

		#region Trabajo

		// Los valores de los formularios pasan al trabajo; false si alguno no es válido (ya avisado)
		internal bool lee_formularios()
		{
			// Any SystemException from parsing aborts with one message, such as FormatException
			// for 1.5 or OverflowException for 70000 in a ushort box.
			try {
				trabajo.fich_medidas = TxtBotMedidas.Text.Trim();
				trabajo.fich_puntos = TxtBotPuntos.Text.Trim();
				trabajo.fich_informe = TxtBotInforme.Text.Trim();

				// dextrogiro is 1 when the dextro option is checked, else 0.
				trabajo.dextrogiro = Convert.ToByte(FormCal11.Optdext.Checked);
				trabajo.pixel_x = ushort.Parse(FormCal11.Txtpixel_x.Text);
				trabajo.pixel_y = ushort.Parse(FormCal11.Txtpixel_y.Text);
				trabajo.medidas = lee_parametros(FormCal11.Chk1, FormCal11.Text1apr, FormCal11.Text1con);
				trabajo.interna = lee_parametros(FormCalfpp1.ChkInterna, FormCalfpp1.TextInternaapr, FormCalfpp1.TextInternacon);
				// r1 is read even when the condition is not dr1=0.
				trabajo.r1 = numero(Formr11.Textr1.T.Text);
				trabajo.externa = lee_parametros(FormCalExterna1.ChkExterna, FormCalExterna1.TextExternaapr, FormCalExterna1.TextExternacon);
				trabajo.pixel = numero(Formpixel1.LTxtR.T.Text);
			} catch (SystemException) {
				MessageBoxAT.Show(get_texto(Textos.Cods.Valor_erróneo));
				return false;
			}

			trabajo.radsim = Convert.ToByte(Chkradial.Checked);
			trabajo.tansim = Convert.ToByte(Chktangencial.Checked);
			trabajo.asimetricas = Convert.ToByte(Chkasim.Checked);
			trabajo.distorsion.modelo_poli = (byte)(CBoxpoli.SelectedIndex + 1);
			trabajo.distorsion.modelo_asim = (byte)(CBoxasim.SelectedIndex + 1);
			// No selection (-1) is stored as condition 0.
			trabajo.distorsion.condicion = (byte)Math.Max(FormCalfpp1.List1.SelectedIndex, 0);
			trabajo.distorsion.param_radsim = mascara(FRadial1);
			trabajo.distorsion.param_tansim = mascara(FTangencial1);
			// Only the pair selected in CBoxasim is masked. The other pair's choices stay in their
			// forms but are not sent.
			if (CBoxasim.SelectedIndex == 1) {
				trabajo.distorsion.param_asim1 = mascara(FAsimetricauvserie1);
				trabajo.distorsion.param_asim2 = mascara(FAsimetricauvserie2);
			} else {
				trabajo.distorsion.param_asim1 = mascara(FAsimetricaRad1);
				trabajo.distorsion.param_asim2 = mascara(FAsimetricaTan1);
			}
			// The grid struct is copied into trabajo.
			trabajo.grafico = CGrafico.S;
			return true;
		}

		// El trabajo pasa a los formularios
		internal void pon_formularios()
		{
			TxtBotMedidas.Text = trabajo.fich_medidas;
			TxtBotPuntos.Text = trabajo.fich_puntos;
			TxtBotInforme.Text = trabajo.fich_informe;

			FormCal11.Optdext.Checked = trabajo.dextrogiro != 0;
			FormCal11.Optlevo.Checked = trabajo.dextrogiro == 0;
			FormCal11.Txtpixel_x.Text = trabajo.pixel_x.ToString();
			FormCal11.Txtpixel_y.Text = trabajo.pixel_y.ToString();
			pon_parametros(trabajo.medidas, FormCal11.Chk1, FormCal11.Text1apr, FormCal11.Text1con);
			pon_parametros(trabajo.interna, FormCalfpp1.ChkInterna, FormCalfpp1.TextInternaapr, FormCalfpp1.TextInternacon);
			Formr11.Textr1.T.Text = texto(trabajo.r1);
			pon_parametros(trabajo.externa, FormCalExterna1.ChkExterna, FormCalExterna1.TextExternaapr, FormCalExterna1.TextExternacon);
			Formpixel1.LTxtR.T.Text = texto(trabajo.pixel);

			Chkradial.Checked = trabajo.radsim != 0;
			Chktangencial.Checked = trabajo.tansim != 0;
			Chkasim.Checked = trabajo.asimetricas != 0;
			// Any modelo_poli other than 2 selects the odd model. A condicion above 2 is clamped
			// to 2.
			CBoxpoli.SelectedIndex = trabajo.distorsion.modelo_poli == 2 ? 1 : 0;
			FormCalfpp1.List1.SelectedIndex = Math.Min((int)trabajo.distorsion.condicion, 2);
			pon_mascara(FRadial1, trabajo.distorsion.param_radsim);
			pon_mascara(FTangencial1, trabajo.distorsion.param_tansim);
			// Masks go to the pair named by modelo_asim. CBoxasim is set afterwards and its
			// handler called directly, because an unchanged index raises no SelectedIndexChanged,
			// so the labels always refresh.
			if (trabajo.distorsion.modelo_asim == 2) {
				pon_mascara(FAsimetricauvserie1, trabajo.distorsion.param_asim1);
				pon_mascara(FAsimetricauvserie2, trabajo.distorsion.param_asim2);
			} else {
				pon_mascara(FAsimetricaRad1, trabajo.distorsion.param_asim1);
				pon_mascara(FAsimetricaTan1, trabajo.distorsion.param_asim2);
			}
			CBoxasim.SelectedIndex = trabajo.distorsion.modelo_asim == 2 ? 1 : 0;
			CBoxasim_SelectedIndexChanged(this, EventArgs.Empty);
			// The count labels read npar again after the masks are applied.
			lbl_radsim.T.Text = Convert.ToString(FRadial1.npar);
			lbl_tansim.T.Text = Convert.ToString(FTangencial1.npar);
			CGrafico.S = trabajo.grafico;
		}

		private static Parametro[] lee_parametros(LabelCheck[] chk, TextBox[] apr, TextBox[] con)
		{
			// A checked box means the parameter is computed and takes its value from the
			// approximate box; otherwise the value comes from the known-value box. For example,
			// checked with approximate 152.5 gives calcula 1 and valor 152.5.
			Parametro[] p = new Parametro[chk.Length];
			for (int i = 0; i < chk.Length; i++) {
				p[i].calcula = Convert.ToByte(chk[i].Checked);
				p[i].valor = numero(chk[i].Checked ? apr[i].Text : con[i].Text);
			}
			return p;
		}

		private static void pon_parametros(Parametro[] p, LabelCheck[] chk, TextBox[] apr, TextBox[] con)
		{
			// p needs at least chk.Length entries. Only the box matching calcula is written, and
			// the other keeps its text.
			for (int i = 0; i < chk.Length; i++) {
				chk[i].Checked = p[i].calcula != 0;
				if (p[i].calcula != 0) apr[i].Text = texto(p[i].valor);
				else con[i].Text = texto(p[i].valor);
			}
		}

		private static uint mascara(FormDistorsiones f)
		{
			// Term i sets bit i-1, and checkboxes[0] is skipped. For example, terms 1, 2 and 3
			// checked give 1+2+4 = 7.
			uint m = 0;
			for (int i = 1; i < f.checkboxes.Length; i++)
				if (f.checkboxes[i].Checked) m |= 1u << (i - 1);
			return m;
		}

		private static void pon_mascara(FormDistorsiones f, uint m)
		{
			// Every term box is set from the mask, so unset bits clear boxes and bits beyond the
			// form's count are ignored.
			for (int i = 1; i < f.checkboxes.Length; i++)
				f.checkboxes[i].Checked = (m & (1u << (i - 1))) != 0;
		}

		// una caja vacía vale 0
		private static double numero(string s)
		{
			// Trimming first makes a box of only spaces count as empty.
			s = s.Trim();
			return s == "" ? 0.0 : Basicas._gcVarios.atodbl(s.ToCharArray());
		}

		/// <summary>
		/// R with the invariant culture writes a dot decimal that round-trips, for example 0.1 as
		/// 0.1, matching the InvariantCulture parsing in lee_configuracion.
		/// </summary>
		private static string texto(double v) { return v.ToString("R", CultureInfo.InvariantCulture); }

		// Fichero de configuración de calibración: una línea por grupo de datos del trabajo
		internal bool guarda_configuracion(string fichero)
		{
			// Values are validated first, so an invalid box aborts before the file is created or
			// overwritten.
			if (!lee_formularios()) return false;
			StreamWriter f;
			try {
				f = new StreamWriter(fichero, false, Encoding.Default);
			} catch (Exception) {
				MessageBoxAT.Show(get_global_texto(Globales.Textos.Cods.Noseha_podido_guardar) + " " + fichero);
				return false;
			}
			f.WriteLine("Medidas \"" + trabajo.fich_medidas + "\"");
			f.WriteLine("Puntos \"" + trabajo.fich_puntos + "\"");
			f.WriteLine("Informe \"" + trabajo.fich_informe + "\"");
			f.WriteLine("Sistema " + trabajo.dextrogiro + " " + trabajo.pixel_x + " " + trabajo.pixel_y);
			// Each Parametro adds a calcula-value pair. For example, a focal computed from 152.5
			// with the principal point known at 0, 0 writes Interna 1 152.5 0 0 0 0.
			f.WriteLine("Transformacion" + linea(trabajo.medidas));
			f.WriteLine("Interna" + linea(trabajo.interna));
			f.WriteLine("Condicion " + trabajo.distorsion.condicion + " " + texto(trabajo.r1));
			f.WriteLine("Externa" + linea(trabajo.externa));
			f.WriteLine("Pixel " + texto(trabajo.pixel));
			ConfigDistorsion d = trabajo.distorsion;
			// This order must match the word indices read under Distorsion in lee_configuracion:
			// poli, asim, three flags, four masks.
			f.WriteLine("Distorsion " + d.modelo_poli + " " + d.modelo_asim + " " + trabajo.radsim + " " + trabajo.tansim + " " + trabajo.asimetricas
				+ " " + d.param_radsim + " " + d.param_tansim + " " + d.param_asim1 + " " + d.param_asim2);
			f.WriteLine("Grafico " + trabajo.grafico.nx + " " + trabajo.grafico.ny);
			f.Close();
			return true;
		}

		private static string linea(Parametro[] p)
		{
			string s = "";
			foreach (Parametro x in p) s += " " + x.calcula + " " + texto(x.valor);
			return s;
		}

		internal bool lee_configuracion(string fichero)
		{
			// Reading starts from the current form values, so lines missing from the file keep
			// them. Unknown keywords are skipped, and a repeated keyword's last line wins.
			if (!lee_formularios()) return false;
			TrabajoCalibracion t = trabajo;
			try {
				// Any error, including missing words on a short line, aborts before the forms
				// change.
				foreach (string l in File.ReadAllLines(fichero, Encoding.Default)) {
					string[] w = Basicas._gcVarios.split_cmdline(l);
					if (w.Length == 0) continue;
					switch (w[0]) {
						case "Medidas": t.fich_medidas = w[1]; break;
						case "Puntos": t.fich_puntos = w[1]; break;
						case "Informe": t.fich_informe = w[1]; break;
						case "Sistema": t.dextrogiro = byte.Parse(w[1]); t.pixel_x = ushort.Parse(w[2]); t.pixel_y = ushort.Parse(w[3]); break;
						case "Transformacion": t.medidas = lee_linea(w, 6); break;
						case "Interna": t.interna = lee_linea(w, 3); break;
						case "Condicion": t.distorsion.condicion = byte.Parse(w[1]); t.r1 = double.Parse(w[2], CultureInfo.InvariantCulture); break;
						case "Externa": t.externa = lee_linea(w, 6); break;
						case "Pixel": t.pixel = double.Parse(w[1], CultureInfo.InvariantCulture); break;
						case "Distorsion":
							t.distorsion.modelo_poli = byte.Parse(w[1]); t.distorsion.modelo_asim = byte.Parse(w[2]);
							t.radsim = byte.Parse(w[3]); t.tansim = byte.Parse(w[4]); t.asimetricas = byte.Parse(w[5]);
							t.distorsion.param_radsim = uint.Parse(w[6]); t.distorsion.param_tansim = uint.Parse(w[7]);
							t.distorsion.param_asim1 = uint.Parse(w[8]); t.distorsion.param_asim2 = uint.Parse(w[9]); break;
						case "Grafico": t.grafico.nx = ushort.Parse(w[1]); t.grafico.ny = ushort.Parse(w[2]); break;
					}
				}
			} catch (Exception) {
				MessageBoxAT.Show(get_texto(Textos.Cods.Configuración_no_válida) + fichero);
				return false;
			}
			// Only a complete read reaches this point.
			trabajo = t;
			pon_formularios();
			return true;
		}

		private static Parametro[] lee_linea(string[] w, int n)
		{
			// Words come in pairs after the keyword, pair i being w[1+2i] and w[2+2i]. n = 3 reads
			// w[1] to w[6], and extra words are ignored.
			Parametro[] p = new Parametro[n];
			for (int i = 0; i < n; i++) {
				p[i].calcula = byte.Parse(w[1 + 2 * i]);
				p[i].valor = double.Parse(w[2 + 2 * i], CultureInfo.InvariantCulture);
			}
			return p;
		}

		#endregion

		protected override void colores()
		{
			base.colores();
			// The Calcular button gets the button colour after the base colours.
			Calcular.BackColor = Colores.NETColor(Colores.cBoton);
		}

		protected override void update_idioma()
		{
			// The base texts come first; the early return below then skips panel texts until
			// inizializeb has created FormAcercade1.
			base.update_idioma();
			if (FormAcercade1 == null) return; // aún sin inicializar

			ParentForm.Text = get_texto(Textos.Cods.Caption);
			MessageBoxAT.Caption = get_texto(Textos.Cods.Caption);
			AAcercade.Text = get_texto(Textos.Cods.Acercade);
			ManualPath = get_texto(Textos.Cods.Manualpath);
			FormAcercade1.titulo = get_texto(Textos.Cods.Acercade);
			FormAcercade1.cabecera = get_texto(Textos.Cods.FullTitle);
			switch (idioma) {
				case Idioma.Eng:
					FormAcercade1.fecha = "26th August, 2016";
					break;
				case Idioma.It:
					FormAcercade1.fecha = "26 agosto 2016";
					break;
				default:
					FormAcercade1.fecha = "26 de agosto de 2016";
					break;
			}

			AAbrirConfiguracion.Text = get_texto(Textos.Cods.AbrirConfiguración);
			AGuardarConfiguracion.Text = get_texto(Textos.Cods.GuardarConfiguración);
			CSalidaGrafica.Text = get_texto(Textos.Cods.Salida_gráfica);

			GBoxFicheros.Text = get_texto(Textos.Cods.Ficheros);
			TxtBotMedidas.L.Text = get_texto(Textos.Cods.Fichero_medidas);
			TxtBotPuntos.L.Text = get_texto(Textos.Cods.Fichero_puntos);
			TxtBotInforme.L.Text = get_texto(Textos.Cods.Fichero_informe);

			GBoxParametros.Text = get_texto(Textos.Cods.Parámetros_de_calibración);
			BotCal1.L.Text = get_texto(Textos.Cods.Coord_medidas_fotocoordenadas);
			BotCalfpp.L.Text = get_texto(Textos.Cods.focal_y_pp);
			BotCalExterna.L.Text = get_texto(Textos.Cods.Orientación_externa);
			Botpixel.L.Text = get_texto(Textos.Cods.Tamaño_de_píxel);

			GBoxDistorsion.Text = get_texto(Textos.Cods.Función_de_distorsión);
			Labelpoli.Text = get_texto(Textos.Cods.Modelo_polinómico);
			CBoxpoli.Items[0] = get_texto(Textos.Cods.Impar);
			CBoxpoli.Items[1] = get_texto(Textos.Cods.Completo);
			Chkradial.Text = get_texto(Textos.Cods.Radial_simétrica);
			Chktangencial.Text = get_texto(Textos.Cods.Tangencial_simétrica);
			Chkasim.Text = get_texto(Textos.Cods.Asimétricas);
			CBoxasim.Items[0] = get_texto(Textos.Cods.Radial_tangencial);
			CBoxasim.Items[1] = get_texto(Textos.Cods.Vector_giratorio);
			lbl_radsim.L.Text = get_texto(Textos.Cods.Parámetros) + ":";
			// The tangential label reuses the radial label's text.
			lbl_tansim.L.Text = lbl_radsim.L.Text;
			// This reruns the handler to retranslate the asymmetric labels for the current model.
			CBoxasim_SelectedIndexChanged(this, EventArgs.Empty);

			Calcular.Text = get_global_texto(Globales.Textos.Cods.Calcular);
		}

		private string get_texto(Textos.Cods cod) { return Textos.get_texto(cod, idioma); }
		private string get_global_texto(Globales.Textos.Cods cod) { return Globales.Textos.get_texto(cod, idioma); }
	}
}
