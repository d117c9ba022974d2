/*
 * Collects the inputs and options for a photogrammetric block adjustment in a Windows Forms panel
 * and exchanges them with a native library through the InterComAerotri.Trabajo struct. Loading
 * runs lee_configuracion, then bring_within_limits, then procesa_config, which copy a natively
 * allocated Trabajo into the controls and shared fields. Saving runs genera_trabajo,
 * escribe_trabajoAT and libera_trabajo, building a Trabajo from the controls with HGlobal strings
 * that this panel frees itself. Calcular_Click saves the job, may run the relative computation for
 * approximate values, then runs the absolute adjustment and points input boxes at the generated
 * files. State is shared through fields such as datosgps, aproximados, CSalida and the ChkF0/ChkF1
 * bit maps, and leyendo_configuracion mutes change handlers during a load.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using PanelesSub;
using IxvaLin;
using IxvaLin.SistemadeCoordenadas;
using Globales;
using EditorD;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace Aerotri {
    /// <summary>
    /// Menus, the config-file machinery, idioma, AppData, AppPath and the ahora_no_se_puede_cerrar
    /// counter used throughout are inherited from PanelSubordinado rather than declared here.
    /// </summary>
    public class PanelAerotri : PanelSubordinado {
        internal readonly static string[] Comestimador_nombres = new string[1] { "Aerotri 2006" };

	    // idiomas para estas funciones
	    protected const byte Esp = 0;
	    protected const byte Eng = 1;
	    protected const byte It = 2;
	    protected const byte Bra = 3;

        private MenuItem AAbrirTrabajo;
        private MenuItem AGuardarTrabajo;
        private MenuItem AGuardarConfiguracion;
        private ContextMenu MenuHerramientas;
        private MenuItem HTrFicheros;
        private MenuItem HTFotogramas;
        private MenuItem HTGpsIns;
        private MenuItem HTInterna;
        private MenuItem HVCmd;
        private MenuItem HModelos;
        /// <summary>
        /// Open1 serves every input picker and job opening and remembers ConfigPrograma.OpenPath;
        /// OpenCam serves only the camera file and keeps its own folder in
        /// ConfigPrograma.OpenPathCam.
        /// </summary>
        private OpenFileDialog Open1;
        private OpenFileDialog OpenCam;
        internal SaveFileDialog Save1;
        private MenuItem CSensor;
        private MenuItem CSconico;
        private MenuItem CSmodelo;
        internal BotAceptar Calcular;
        private GroupBox GroupBox11;
        internal RadioButton Ajcompleto;
        internal RadioButton SoloRel;
        internal Label lblinfo;
        internal TabControl TabControl1;
        internal TabPage TabPrincipal;
        private GroupBox GroupBox1;
        private Control GBox1_sep1;
        private Control GBox1_sep2;
        private Control GBox1_sep3;
        private Control GBox1_sep4;
        private LabelTxtBotAbrir TxtBotfot;
        private LabelTxtBotAbrir TxtBotapr;
        private LabelTxtBotAbrir TxtBotapy;
        private LabelTxtBotAbrir TxtBotgps;
        private Labeltf Tffot;
        private Labeltf Tfapr;
        private Labeltf Tfapy;
        private Labeltf Tfgps;
        private Labeltf Tfint;
        internal ContainerControl FotisFolder;
        internal LabelRadio Fotfolder0;
        internal LabelRadio Fotfolder1;
        /// <summary>
        /// Saved as tipoficheros.tdapr (1 when checked). Quita_ajustados and ChkAutoCalib_Click
        /// clear it when inputs change, and a successful absolute run that writes the .ajs file
        /// sets it again.
        /// </summary>
        private LabelCheck Chkaprajs;
        private LabelTxtBotAbrir TxtBotint;
        /// <summary>
        /// Expand/collapse toggle drawn over the precisions group; mmPrecisiones_Click turns its
        /// State into the group height.
        /// </summary>
        private MasMenos mmPrecisiones;
        private GroupBox GBoxPrecisiones;
        private LTFloatPos txtsigmaf;
        private LTFloatPos txtsigmaXY;
        private LTFloatPos txtsigmaZ;
        private LTFloatPos txtsigmaGPSXY;
        private LTFloatPos txtsigmaGPSZ;
        private LTFloatPos txtsigmaINSWF;
        private LTFloatPos txtsigmaINSK;
        private GroupBox GroupBox5;
        private GroupBox GroupBox10;
        private GroupBox GroupBox6;
        internal GroupBox GroupBox4;
        internal RadioButton Variables;
        internal RadioButton Fijos;
        internal TabPage TabAvanzado;
        internal GroupBox GroupBoxSistema;
        internal ControlSistema ControlSistema;
        private LabelBotppp BotAproximados;
        internal GroupBox GroupBoxEstimador;
        internal RadioButton Rob0;
        internal RadioButton Rob1;
        internal ContainerControl PanelRobusto;
        private Label LabelConjuntas;
        internal LabelSelectorUD ListConjuntasxy;
        internal LabelSelectorUD ListConjuntasXY;
        internal LabelSelectorUD ListConjuntasplaniZ;
        private GroupBox GroupBoxGPS;
        private LabelRight Labeltdgps;
        internal Label lbltdgps;
        /// <summary>
        /// One-pixel strip just above lbltdgps in the same background colour, placed from
        /// lbltdgps's bounds in InitializeComponent.
        /// </summary>
        internal Label lbltdgps1;
        /// <summary>
        /// Indexed by (byte)(tdgps + 1) and (byte)(tdins + 1), so valid codes run from -1 to 2.
        /// update_idioma fills the four entries; until then they are empty strings.
        /// </summary>
        internal string[] nombres_tdgps;
        private CheckBox Chkfillgps;
        private CheckBox Chkinterp_resgps;
        private BaseLabel LabelDifIns;
        private RadioButton Chkcamaragirada;
        private RadioButton Chkfotosgiradas;
        internal ComboBox Comestimador;
        private BaseLabel Label25;
        internal IntegerTextSingle Txt_limiteajuste;
        internal IntegerTextSingle Txt_limiteajuste2;
        internal CheckBox ChkAutoCalib;
        private BaseLabel LabelCalib;
        internal TabPage TabSalida;
        private GroupBox GSgeneral;
        private LabelBotppp LBotpdf;
        private LabelBotppp LBotmm;
        private LabelBotppp LBotdec;
        private LabelBotppp LBotpares;
        private GroupBox GSinformacion;
        private CheckBox Chkinf;
        private CheckBox Chkhtm;
        private CheckBox Chkbnf;
        private CheckBox Chkpdf;
        private Botonppp Botinf;
        private Botonppp Botbnf;
        private GroupBox GSajs;
        private CheckBox Chkajs;
        private CheckBox Chkori;
        private CheckBox Chkorixml;
        private CheckBox Chkoe;
        private CheckBox ChkDigi;
        private CheckBox ChkImaster;
        private Botonppp BotDigi;
        private Botonppp BotImaster;
        private GroupBox GSautocalib;
        private CheckBox Chkintint;
        private CheckBox Chkintpdf;
        private CheckBox Chkintgra;
        private CheckBox Chkintini;
        private CheckBox Chkintcmr;
        private CheckBox ChkintDigi;
        private GroupBox GSotros;
        private CheckBox Chkres;
        private CheckBox Chkinc;
        private CheckBox Chkrespdf;
        private CheckBox Chkstd;
        private CheckBox Chklog;
        private CheckBox Chkgrares;
        private Botonppp Botstd;
        private Botonppp Botlog;
        /// <summary>
        /// Bit i of SalidaF0 corresponds to ChkF0[i]. For example 0x4 is Chkrespdf, 0x10 is Chklog
        /// and 0x100 is Chkajs. Slots 6, 7, 14 and 15 are null, so those bits are skipped on load
        /// and come out zero on save.
        /// </summary>
        private CheckBox[] ChkF0;
        /// <summary>
        /// Bit i of SalidaF1 corresponds to ChkF1[i]: 0x1 Chkinf, 0x2 Chkhtm, 0x4 Chkbnf, 0x8
        /// Chkpdf and 0x200 Chkintpdf. Slots 4 to 7, 14 and 15 are null.
        /// </summary>
        private CheckBox[] ChkF1;
        private GroupBox GBoxEscalaRes;
        /// <summary>
        /// Residual mark scale. Either a preset index (Value) or a custom list of limits (limites);
        /// genera_trabajo stores a negative Value as escalaresiduos 255, which marks the custom
        /// list.
        /// </summary>
        private EscalaResiduos Escalares;
        /// <summary>
        /// Set when a language was found, either from an "Idioma" line in the program config or
        /// from the registry, so later sources do not override it.
        /// </summary>
        private bool idioma_read;
        /// <summary>
        /// Re-entrancy guard: Calcular_Click and Calcular_modelolocal return at once while it is
        /// true and clear it when they finish.
        /// </summary>
        internal bool calculando;
        /// <summary>
        /// Holds the Grafico, EditordeTexto and EditordeDatos link pointers. A null slot makes the
        /// code skip the matching step: the text editor launch, the data-editor refresh, or the
        /// hwnd passed to the drawing output.
        /// </summary>
        internal Enlaces enlaces;
        /// <summary>
        /// Bound to Calcular_Click in inizializeb so Recalcular can queue a computation through
        /// BeginInvoke.
        /// </summary>
        internal EventHandler dCalcular;
        internal ConfiguracionPrograma ConfigPrograma;
        private FormtdGPS FormtdGPS1;
        private FormValoresAproximados FormAproximados1;
        private FormAutoCalib FormAutoCalib1;
        private FormTrFotogramas FormTrFotogramas1;
        private FormTrGpsIns FormTrGpsIns1;
        private FormTrCamara FormTrInterna1;
        private FormSalidapdf FPdf1;
        private FormUnidades_pft FUni1;
        private FormSalidadec FDec1;
        private FormSalidaPares FPares1;
        private FormSalidainf FInf1;
        private FormSalidabnf FBnf1;
        private FormSalidaDigi FDigi1;
        private FormSalidaImaster FImaster1;
        private FormSalidastd FStd1;
        private FormSalidalog FLog1;
        private const short nestim = 1;
        /// <summary>
        /// Full path of the job file last opened or saved, or null. nombre_trabajo_expontaneo
        /// reuses it while the photo file is unchanged.
        /// </summary>
        internal string nombretrabajo;
        /// <summary>
        /// Photo-file text captured when a job is opened. If TxtBotfot later differs, a fresh job
        /// name is derived from the new photo file instead.
        /// </summary>
        internal string ficheroftrabajo;
        /// <summary>
        /// Copied unchanged from the loaded job into each saved job. After an absolute run, bits
        /// 0x2 and 0x4 decide whether approximations and control are repointed to generated files.
        /// </summary>
        internal byte flags_generar;
        /// <summary>
        /// Single instance handed to the output sub-forms' constructors, so their edits and the
        /// panel's SalidaF0/SalidaF1 bits meet in the same object that genera_trabajo copies.
        /// </summary>
        internal InterComAerotri.CConfigSalida CSalida;
        /// <summary>
        /// Copied whole from the loaded job and back into each saved job. genera_trabajo recomputes
        /// only signoins; lbltdgps shows its tdgps/tdins pair.
        /// </summary>
        internal InterComAerotri.DatosGPS datosgps;
        /// <summary>
        /// Copied whole between the Trabajo struct and this field on load and save; the panel never
        /// edits it directly.
        /// </summary>
        internal InterComAerotri.ValoresAproximados aproximados;
        internal CConfigInterna CInterna;
        internal InterComAerotri.CConfigSalida CSalidaDefecto;
        /// <summary>
        /// Two output paths, null when absent. genera_trabajo marshals each non-null path to an
        /// HGlobal string and libera_trabajo frees it.
        /// </summary>
        internal TwoStrings rutasDigi;
        internal TwoStrings rutasImaster;
        /// <summary>
        /// Reference wrapper shared with FInf1, so the flag set in that form is the one
        /// genera_trabajo saves and Calcular_Click tests before opening the .html file.
        /// </summary>
        internal Cbool muestra_html;
        /// <summary>
        /// Three unit labels p, f and t. Each is packed into a _l/_m/_h uint triple by
        /// chars_to_uint64, so only the first five characters survive a save.
        /// </summary>
        internal ThreeStrings suni;
        /// <summary>
        /// True while procesa_config fills controls. Quita_ajustados returns early, so loading a
        /// job does not clear Chkaprajs.
        /// </summary>
        internal bool leyendo_configuracion;

        /// <summary>
        /// _enlaces, when non-zero, points at a null-terminated array of native link handles. Each
        /// handle is identified by the name varias.get_enlace_nombre returns for it.
        /// </summary>
        public unsafe PanelAerotri(Duenno _owner, Idioma idioma_inicial, IntPtr _enlaces)
            : base(_owner, idioma_inicial) {
            enlaces.EnlaceGrafico = null;
            enlaces.EnlaceEdTexto = null;
            enlaces.EnlaceEdDatos = null;
            //
            // La llamada a InitializeComponent() es necesaria para el Diseñador de Windows Forms
            //
            if (_enlaces != IntPtr.Zero) {
                void** _e;
                _e = (void**)_enlaces.ToPointer();

                // Walks the array until the first null entry. Names other than the three
                // recognised ones are skipped, and a later duplicate name overwrites an earlier
                // one.
                while (*_e != null) {
                    String nombre;
                    nombre = new String(varias.get_enlace_nombre(*_e));

                    switch (nombre) {
                        case "Grafico":
                            enlaces.EnlaceGrafico = *_e;
                            break;
                        case "EditordeTexto":
                            enlaces.EnlaceEdTexto = *_e;
                            break;
                        case "EditordeDatos":
                            enlaces.EnlaceEdDatos = *_e;
                            break;
                    }

                    _e++;
                }
            }

            // Controls are created only after the links are resolved; no control depends on them
            // during construction.
            InitializeComponent();
        }

        /// <summary>
        /// With no link array, every link stays null and the steps that need links are skipped.
        /// </summary>
        public unsafe PanelAerotri()
        {
            enlaces.EnlaceGrafico = null;
            enlaces.EnlaceEdTexto = null;
            enlaces.EnlaceEdDatos = null;
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. The built-in defaults are loaded, then the saved defaults file, then
        /// the program config, then the registry language. A job named on the command line comes
        /// next, and only then are the change handlers attached and the language texts applied.
        /// </summary>
        protected override void inizializeb(string[] argv) {
            // init globals

            nombretrabajo = null;
            calculando = false;

            // AppData ends with a directory separator, so code such as AGuardarConfiguracion can
            // append a relative folder by plain concatenation.
            AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Aerotri") + Path.DirectorySeparatorChar;

            if (!Directory.Exists(AppData))
                Directory.CreateDirectory(AppData);

            icono = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Aerotri.IconAerotri.ico"));

            MessageBoxAT.Caption = "Aerotri";
            // Pressing Enter in the parent form starts the computation.
            this.ParentForm.AcceptButton = Calcular;

            CSalida = new InterComAerotri.CConfigSalida();

            CSalidaDefecto = new InterComAerotri.CConfigSalida();

            CInterna = new CConfigInterna();

            rutasDigi = new TwoStrings();
            rutasImaster = new TwoStrings();
            muestra_html = new Cbool();

            suni = new ThreeStrings();

            //{ subordinate forms }
            FormtdGPS1 = new FormtdGPS(this);

            FormAproximados1 = new FormValoresAproximados(this);

            // CInterna is shared with the auto-calibration form, so its DChk and S values are the
            // ones genera_trabajo writes into trabajo.autocalib.
            FormAutoCalib1 = new FormAutoCalib(this, this.ParentForm, CInterna);
            FormAutoCalib1.FRadial1.Icon = icono;
            FormAutoCalib1.FTangencial1.Icon = icono;
            FormAutoCalib1.FAsimetricaRad1.Icon = icono;
            FormAutoCalib1.FAsimetricaTan1.Icon = icono;
            FormAutoCalib1.FAsimetricauvserie1.Icon = icono;
            FormAutoCalib1.FAsimetricauvserie2.Icon = icono;

            FormTrFotogramas1 = new FormTrFotogramas(this);
            FormTrFotogramas1.Icon = icono;

            FormTrGpsIns1 = new FormTrGpsIns(this);
            FormTrGpsIns1.Icon = icono;

            FormTrInterna1 = new FormTrCamara(this);
            FormTrInterna1.Icon = icono;

            // Every output form gets the same CSalida instance; FUni1 instead gets suni, FInf1
            // also gets muestra_html, and the two path forms also get rutasDigi and rutasImaster.
            FPdf1 = new FormSalidapdf(this, this.ParentForm, CSalida);

            FUni1 = new FormUnidades_pft(this, this.ParentForm, suni);

            FDec1 = new FormSalidadec(this, this.ParentForm, CSalida);

            FPares1 = new FormSalidaPares(this, this.ParentForm, CSalida);

            FInf1 = new FormSalidainf(this, this.ParentForm, CSalida, muestra_html);

            FBnf1 = new FormSalidabnf(this, this.ParentForm, CSalida);

            FDigi1 = new FormSalidaDigi(this, this.ParentForm, CSalida, rutasDigi);

            FImaster1 = new FormSalidaImaster(this, this.ParentForm, CSalida, rutasImaster);

            FStd1 = new FormSalidastd(this, this.ParentForm, CSalida);

            FLog1 = new FormSalidalog(this, this.ParentForm);

            FormAcercade1 = new FormAcercade(typeof(PanelAerotri), idioma);
            FormAcercade1.Icon = icono;
            FormAcercade1.LabelIcono.Image = icono.ToBitmap();

            // The coordinate-system control and each sub-form are owned by the parent form, which
            // keeps them above it and minimises them with it.
            ControlSistema.SetOwner(this.ParentForm);

            // owners (quizá podría hacerse de una sola forma)
            FormtdGPS1.Owner = this.ParentForm;
            FormAproximados1.Owner = this.ParentForm;
            FormAutoCalib1.Owner = this.ParentForm;
            FormTrFotogramas1.Owner = this.ParentForm;
            FormTrGpsIns1.Owner = this.ParentForm;
            FormTrInterna1.Owner = this.ParentForm;
            FPdf1.Owner = this.ParentForm;
            FDec1.Owner = this.ParentForm;
            FPares1.Owner = this.ParentForm;
            FUni1.Owner = this.ParentForm;
            FInf1.Owner = this.ParentForm;
            FBnf1.Owner = this.ParentForm;
            FDigi1.Owner = this.ParentForm;
            FImaster1.Owner = this.ParentForm;
            FStd1.Owner = this.ParentForm;
            FLog1.Owner = this.ParentForm;

            FormAcercade1.Owner = this.ParentForm;

            dCalcular = new EventHandler(Calcular_Click);

            // Loaded with modo false, so file paths in the defaults file are ignored and a read
            // failure does not throw. Any other exception is swallowed too, leaving the designer
            // defaults in place.
            try {
                // configuraciñn por defecto
                lee_configuracion(GetUserOrDefault_File(@"Configuraciones\Aerotri\porDefecto.cfg"), false);
            } catch (/* IO/File/DLLNotFound... */Exception) {
            }

            // Cleared before the program config is read; procesa_linea_config sets it if an
            // "Idioma" line appears.
            idioma_read = false;

            lee_ficheroConfiguracion("Aerotri.config");

            // The registry is consulted only when no config line set the language and the owner's
            // modo is 0.
            if (!idioma_read && Myowner.modo == 0) {
                idioma_read = varias.read_reg_language("Aerotri", "InstallLanguage", ref idioma);
            }

            // Only the last command-line argument is considered as a job to open.
            int largo = argv.Length;

            if (largo != 0) {
                string s = argv[largo - 1];
                String ext;

                try {
                    StringBuilder Str;

                    // The buffer holds 260 characters and 256 is passed as its size, which leaves
                    // room for the terminator.
                    Str = new StringBuilder(260);
                    InterComAerotri.GetLongPathName(s, Str, 256);

                    s = Str.ToString();
                    ext = Path.GetExtension(s);

                    // The open-dialog folder follows the argument's folder even when the file is
                    // not a job.
                    ConfigPrograma.OpenPath = Path.GetDirectoryName(s);
                } catch (ArgumentException) {
                    ext = null;
                }

                // Only a ".art" extension, in any letter case, opens the file as a job.
                // Path.GetExtension returns an empty string when there is none, so such arguments
                // are ignored.
                if (ext != null && ext.ToLower() == ".art") {
                    Abre_trabajo(s);
                }
            }

            // These handlers are attached after any command-line job is loaded. From here on,
            // editing input files, precisions, coordinate treatment, GPS error type, the robust
            // estimator or the coordinate system unchecks "already adjusted".
            EventHandler limpiar_aproximados = new EventHandler(Quita_ajustados);

            this.TxtBotapr.TextChanged += limpiar_aproximados;
            this.TxtBotapy.TextChanged += limpiar_aproximados;
            this.TxtBotgps.TextChanged += limpiar_aproximados;
            this.txtsigmaf.T.TextChanged += limpiar_aproximados;
            this.txtsigmaXY.T.TextChanged += limpiar_aproximados;
            this.txtsigmaZ.T.TextChanged += limpiar_aproximados;
            this.txtsigmaGPSXY.T.TextChanged += limpiar_aproximados;
            this.txtsigmaGPSZ.T.TextChanged += limpiar_aproximados;
            this.txtsigmaINSWF.T.TextChanged += limpiar_aproximados;
            this.txtsigmaINSK.T.TextChanged += limpiar_aproximados;

            this.ListConjuntasxy.T.SelectedItemChanged += limpiar_aproximados;
            this.ListConjuntasXY.T.SelectedItemChanged += limpiar_aproximados;
            this.ListConjuntasplaniZ.T.SelectedItemChanged += limpiar_aproximados;
            this.lbltdgps.TextChanged += limpiar_aproximados;
            this.Rob1.CheckedChanged += limpiar_aproximados;
            this.ControlSistema.SistemaChanged += limpiar_aproximados;
            this.ControlSistema.OndulacionChanged += limpiar_aproximados;

            // A command-line job load has already finished, so the guard is dropped before the
            // panel becomes interactive.
            leyendo_configuracion = false;

            this.ParentForm.Text = "Aerotri";

            colores();
            // update_idioma fills nombres_tdgps, which must happen before the next line indexes
            // it.
            update_idioma();

            // Example: tdgps = 1 and tdins = 2 give nombres_tdgps[2] + "/" + nombres_tdgps[3].
            // bring_within_limits keeps both indices below 4 for loaded jobs.
            lbltdgps.Text = nombres_tdgps[(byte)(datosgps.tdgps + 1)] + "/" + nombres_tdgps[(byte)(datosgps.tdins + 1)];
        }
	    
        /// <summary>
        /// After the base reads the file, the open folder it parsed into __OpenPath is copied into
        /// ConfigPrograma, where every file dialog here reads and updates it.
        /// </summary>
        protected override void lee_ficheroConfiguracion(string nombre) {
            base.lee_ficheroConfiguracion(nombre);

            ConfigPrograma.OpenPath = __OpenPath;
        }

        /// <summary>
        /// Handles "OpenPathCam &lt;path&gt;" locally and turns the path into an absolute one;
        /// lines with fewer than two words are ignored. Every other line goes to the base, and an
        /// "Idioma" line also marks the language as already read.
        /// </summary>
        protected override void procesa_linea_config(string tipo, string[] palabras) {
		    if (tipo == "OpenPathCam") {
                if (palabras.Length < 2) {
                    return;
                }
                ConfigPrograma.OpenPathCam = System.IO.Path.GetFullPath(palabras[1]);
            } else {
                if (!idioma_read && tipo == "Idioma") {
                    idioma_read = true;
                }
                base.procesa_linea_config(tipo, palabras);
		    }
	    }
	    #region Código generado por el Diseñador de Windows Forms
	    #endregion

        /// <summary>
        /// Builds the three tabs: inputs and precisions, calculation settings, and output files. It
        /// then adds the mode radios, the Calcular button and lblinfo. ChkF0/ChkF1 are filled so
        /// each array index matches a bit of SalidaF0/SalidaF1. The "Archivo" label is removed and
        /// re-added after "Herramientas", and ASalir is re-added last after the three job items.
        /// The sigma boxes are built with DefaultSep(4), and the value it returns is passed back
        /// afterwards. Several sizes derive from parents or siblings, so the order of these blocks
        /// matters.
        /// </summary>
        private void InitializeComponent() {
            this.AAbrirTrabajo = new MenuItem();
            this.AGuardarTrabajo = new MenuItem();
            this.AGuardarConfiguracion = new MenuItem();
            this.MenuHerramientas = new ContextMenu();
            this.HTrFicheros = new MenuItem();
            this.HTFotogramas = new MenuItem();
            this.HTGpsIns = new MenuItem();
            this.HTInterna = new MenuItem();
            this.HVCmd = new MenuItem();
            this.HModelos = new MenuItem();
            this.Open1 = new OpenFileDialog();
            this.OpenCam = new OpenFileDialog();
            this.Save1 = new SaveFileDialog();
            this.GroupBox11 = new GroupBox();
            this.Ajcompleto = new RadioButton();
            this.SoloRel = new RadioButton();
            this.CSensor = new MenuItem();
            this.CSconico = new MenuItem();
            this.CSmodelo = new MenuItem();
            this.Calcular = new BotAceptar();
            this.lblinfo = new Label();
            this.TabControl1 = new TabControl();
            this.TabPrincipal = new TabPage();
            this.GroupBox1 = new GroupBox();
            this.GBox1_sep1 = new Control();
            this.GBox1_sep2 = new Control();
            this.GBox1_sep3 = new Control();
            this.GBox1_sep4 = new Control();
            this.TxtBotfot = new LabelTxtBotAbrir();
            this.TxtBotapr = new LabelTxtBotAbrir();
            this.TxtBotapy = new LabelTxtBotAbrir();
            this.TxtBotgps = new LabelTxtBotAbrir(3);
            this.Tffot = new Labeltf(FileTypes.Filtros[FileTypes.TipoFiltro.FotogramasLeer]);
            this.Tfint = new Labeltf(FileTypes.Filtros[FileTypes.TipoFiltro.InternaLeer]);
            this.Tfapr = new Labeltf(FileTypes.Filtros[FileTypes.TipoFiltro.Aproximadas]);
            this.Tfapy = new Labeltf(FileTypes.Filtros[FileTypes.TipoFiltro.Apoyo]);
            this.Tfgps = new Labeltf(FileTypes.Filtros[FileTypes.TipoFiltro.GPSLeer]);
            this.FotisFolder = new ContainerControl();
            this.Fotfolder0 = new LabelRadio();
            this.Fotfolder1 = new LabelRadio();
            this.Chkaprajs = new LabelCheck();
            this.LabelConjuntas = new Label();
            this.mmPrecisiones = new MasMenos();
            this.GBoxPrecisiones = new GroupBox();
            this.GroupBox4 = new GroupBox();
            this.GroupBox5 = new GroupBox();
            this.GroupBox6 = new GroupBox();
            int defaultSep = LabelTexto.DefaultSep(4);
            this.txtsigmaf = new LTFloatPos();
            this.txtsigmaXY = new LTFloatPos();
            this.txtsigmaZ = new LTFloatPos();
            this.txtsigmaGPSXY = new LTFloatPos();
            this.txtsigmaGPSZ = new LTFloatPos();
            this.txtsigmaINSWF = new LTFloatPos();
            this.txtsigmaINSK = new LTFloatPos();
            LabelTexto.DefaultSep(defaultSep);
            this.TabAvanzado = new TabPage();
            this.BotAproximados = new LabelBotppp();
            this.TxtBotint = new LabelTxtBotAbrir();
            this.GroupBox10 = new GroupBox();
            this.Variables = new RadioButton();
            this.Fijos = new RadioButton();
            this.GroupBoxEstimador = new GroupBox();
            this.Rob0 = new RadioButton();
            this.Rob1 = new RadioButton();
            this.PanelRobusto = new ContainerControl();
            this.LabelConjuntas = new Label();
            this.ListConjuntasxy = new LabelSelectorUD(108, 4);
            this.ListConjuntasXY = new LabelSelectorUD(108, 4);
            this.ListConjuntasplaniZ = new LabelSelectorUD(108, 4);
            this.Comestimador = new ComboBox();
            this.Label25 = new BaseLabel();
            this.Txt_limiteajuste = new IntegerTextSingle();
            this.Txt_limiteajuste2 = new IntegerTextSingle();
            this.ChkAutoCalib = new CheckBox();
            this.LabelCalib = new BaseLabel();
            this.GroupBoxSistema = new GroupBox();
            this.ControlSistema = new ControlSistema();
            this.GroupBoxGPS = new GroupBox();
            this.Labeltdgps = new LabelRight();
            this.lbltdgps = new Label();
            this.lbltdgps1 = new Label();
            this.nombres_tdgps = new String[4] { "", "", "", "" };
            this.Chkfillgps = new CheckBox();
            this.Chkinterp_resgps = new CheckBox();
            this.LabelDifIns = new BaseLabel();
            this.Chkcamaragirada = new RadioButton();
            this.Chkfotosgiradas = new RadioButton();
            this.TabSalida = new TabPage();
            this.GSgeneral = new GroupBox();
            this.LBotpdf = new LabelBotppp();
            this.LBotmm = new LabelBotppp();
            this.LBotdec = new LabelBotppp();
            this.LBotpares = new LabelBotppp();
            this.GSinformacion = new GroupBox();
            this.Chkinf = new CheckBox();
            this.Chkhtm = new CheckBox();
            this.Botinf = new Botonppp();
            this.Chkbnf = new CheckBox();
            this.Botbnf = new Botonppp();
            this.Chkpdf = new CheckBox();
            this.GSajs = new GroupBox();
            this.Chkajs = new CheckBox();
            this.Chkori = new CheckBox();
            this.Chkorixml = new CheckBox();
            this.Chkoe = new CheckBox();
            this.ChkDigi = new CheckBox();
            this.BotDigi = new Botonppp();
            this.ChkImaster = new CheckBox();
            this.BotImaster = new Botonppp();
            this.GSautocalib = new GroupBox();
            this.Chkintint = new CheckBox();
            this.Chkintpdf = new CheckBox();
            this.Chkintgra = new CheckBox();
            this.Chkintini = new CheckBox();
            this.Chkintcmr = new CheckBox();
            this.ChkintDigi = new CheckBox();
            this.GSotros = new GroupBox();
            this.Chkres = new CheckBox();
            this.Chkinc = new CheckBox();
            this.Chkrespdf = new CheckBox();
            this.Chkstd = new CheckBox();
            this.Botstd = new Botonppp();
            this.Chklog = new CheckBox();
            this.Botlog = new Botonppp();
            this.Chkgrares = new CheckBox();
            this.ChkF0 = new CheckBox[16];
            this.ChkF1 = new CheckBox[16];

            this.ChkF0[0] = this.Chkres;
            this.ChkF0[1] = this.Chkinc;
            this.ChkF0[2] = this.Chkrespdf;
            this.ChkF0[3] = this.Chkstd;
            this.ChkF0[4] = this.Chklog;
            this.ChkF0[5] = this.Chkgrares;
            this.ChkF0[6] = null;
            this.ChkF0[7] = null;
            this.ChkF0[8] = this.Chkajs;
            this.ChkF0[9] = this.Chkori;
            this.ChkF0[10] = this.Chkorixml;
            this.ChkF0[11] = this.ChkDigi;
            this.ChkF0[12] = this.Chkoe;
            this.ChkF0[13] = this.ChkImaster;
            this.ChkF0[14] = null;
            this.ChkF0[15] = null;

            this.ChkF1[0] = this.Chkinf;
            this.ChkF1[1] = this.Chkhtm;
            this.ChkF1[2] = this.Chkbnf;
            this.ChkF1[3] = this.Chkpdf;
            this.ChkF1[4] = this.ChkF1[5] = this.ChkF1[6] = this.ChkF1[7] = null;
            this.ChkF1[8] = this.Chkintint;
            this.ChkF1[9] = this.Chkintpdf;
            this.ChkF1[10] = this.Chkintgra;
            this.ChkF1[11] = this.Chkintini;
            this.ChkF1[12] = this.Chkintcmr;
            this.ChkF1[13] = this.ChkintDigi;
            this.ChkF1[14] = null;
            this.ChkF1[15] = null;

            for (int i = 0; i < 16; i++) {
                if (ChkF0[i] != null)
                    ChkF0[i].Height = 16;
            }

            for (int i = 0; i < 16; i++) {
                if (ChkF1[i] != null)
                    ChkF1[i].Height = 16;
            }

            this.GBoxEscalaRes = new GroupBox();
            this.Escalares = new EscalaResiduos();

            this.PanelMenu1.Controls.Remove(this.PanelMenu1.gLabels("Archivo"));

            this.PanelMenu1.AddLabel("Herramientas", this.MenuHerramientas);

            this.PanelMenu1.Controls.Add(this.PanelMenu1.gLabels("Archivo"));
            //
            // AAbrirTrabajo
            //
            this.AAbrirTrabajo.Index = 0;
            this.AAbrirTrabajo.Click += new EventHandler(this.AAbrirTrabajo_Click);
            //
            // AGuardarTrabajo
            //
            this.AGuardarTrabajo.Index = 1;
            this.AGuardarTrabajo.Click += new EventHandler(this.AGuardarTrabajo_Click);
            //
            // AGuardarConfiguracion
            //
            this.AGuardarConfiguracion.Index = 2;
            this.AGuardarConfiguracion.Click += new EventHandler(this.AGuardarConfiguracion_Click);

            this.MenuArchivo.MenuItems.Remove(this.ASalir);
            this.ASalir.Index = 3;
            
            this.MenuArchivo.MenuItems.AddRange(new MenuItem[] { this.AAbrirTrabajo, this.AGuardarTrabajo, this.AGuardarConfiguracion, this.ASalir });

            this.MenuHerramientas.MenuItems.AddRange(new MenuItem[] { this.HTrFicheros, this.HVCmd, this.HModelos });

            this.HTrFicheros.Index = 0;
            this.HVCmd.Index = 1;
            this.HModelos.Index = 2;
            //
            // HTrFicheros
            //
            this.HTrFicheros.MenuItems.AddRange(new MenuItem[] { this.HTFotogramas, this.HTGpsIns, this.HTInterna });
            this.HTFotogramas.Index = 0;
            this.HTFotogramas.Click += new EventHandler((s, e) => { this.FormTrFotogramas1.Show(); });
            this.HTGpsIns.Index = 1;
            this.HTGpsIns.Click += new EventHandler((s, e) => { this.FormTrGpsIns1.Show(); });
            this.HTInterna.Index = 2;
            this.HTInterna.Click += new EventHandler((s, e) => { this.FormTrInterna1.Show(); });
            //
            // HVCmd
            //
            this.HVCmd.Click += new EventHandler(this.HVCmd_Click);
            //
            // HModelos
            //
            this.HModelos.Click += new EventHandler(this.HModelos_Click);
            //
            // CSensor
            //
            this.CSensor.Index = 1;
            this.CSensor.MenuItems.AddRange(new MenuItem[] { this.CSconico, this.CSmodelo });
            this.CSensor.Visible = false;
            //
            // CSconico
            //
            this.CSconico.Checked = true;
            this.CSconico.Index = 0;
            this.CSconico.Click += new EventHandler(this.CSconico_Click);
            //
            // CSmodelo
            //
            this.CSmodelo.Index = 1;
            this.CSmodelo.Click += new EventHandler(this.CSmodelo_Click);

            this.MenuConfiguracion.MenuItems.AddRange(new MenuItem[] { this.CSensor });

            this.TabControl1.Controls.Add(this.TabPrincipal);
            this.TabControl1.Controls.Add(this.TabAvanzado);
            this.TabControl1.Controls.Add(this.TabSalida);
            this.TabControl1.Location = new System.Drawing.Point(4, 20);
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(616, 328);
            this.TabControl1.TabIndex = 0;

            foreach (TabPage T in this.TabControl1.TabPages) {
                T.Size = new Size(TabControl1.Width - 8, TabControl1.Height - 28);
            }

            this.TabPrincipal.Controls.Add(this.GroupBoxSistema);
            this.TabPrincipal.Controls.Add(this.TxtBotapr);
            this.TabPrincipal.Controls.Add(this.Tfapr);
            this.TabPrincipal.Controls.Add(this.Chkaprajs);
            this.TabPrincipal.Controls.Add(this.mmPrecisiones);
            this.TabPrincipal.Controls.Add(this.GBoxPrecisiones);
            this.TabPrincipal.Controls.Add(this.GroupBox1);
            this.TabPrincipal.TabIndex = 0;

            this.GroupBox1.Controls.Add(this.GBox1_sep2);
            this.GroupBox1.Controls.Add(this.GBox1_sep4);
            this.GroupBox1.Controls.Add(this.GBox1_sep1);
            this.GroupBox1.Controls.Add(this.GBox1_sep3);
            this.GroupBox1.Controls.Add(this.TxtBotfot);
            this.GroupBox1.Controls.Add(this.Tffot);
            this.GroupBox1.Controls.Add(this.FotisFolder);
            this.GroupBox1.Controls.Add(this.TxtBotint);
            this.GroupBox1.Controls.Add(this.Tfint);
            this.GroupBox1.Controls.Add(this.TxtBotapy);
            this.GroupBox1.Controls.Add(this.Tfapy);
            this.GroupBox1.Controls.Add(this.TxtBotgps);
            this.GroupBox1.Controls.Add(this.Tfgps);
            this.GroupBox1.Location = new System.Drawing.Point(0, 0);
            this.GroupBox1.Size = new System.Drawing.Size(608, 140);
            this.GroupBox1.TabIndex = 0;

            this.GBox1_sep1.BackColor = Colores.NETColor(0xFFE0E0E0);
            this.GBox1_sep2.BackColor = Color.White;
            this.GBox1_sep3.BackColor = this.GBox1_sep1.BackColor;
            this.GBox1_sep4.BackColor = this.GBox1_sep2.BackColor;
            this.GBox1_sep1.Location = new System.Drawing.Point(7, 69);
            this.GBox1_sep1.Size = new System.Drawing.Size(593, 1);
            this.GBox1_sep2.Location = new System.Drawing.Point(7, 70);
            this.GBox1_sep2.Size = new System.Drawing.Size(593, 2);
            this.GBox1_sep3.Location = new System.Drawing.Point(307, 10);
            this.GBox1_sep3.Size = new System.Drawing.Size(1, 123);
            this.GBox1_sep4.Location = new System.Drawing.Point(308, 10);
            this.GBox1_sep4.Size = new System.Drawing.Size(1, 123);

            this.TxtBotfot.TextLocation = new System.Drawing.Point(116, 16);
            this.TxtBotfot.TabIndex = 0;
            this.TxtBotfot.Click += new EventHandler(this.Botabrirfot_Click);

            this.TxtBotint.TextLocation = new System.Drawing.Point(416, 16);
            this.TxtBotint.TabIndex = 1;
            this.TxtBotint.Click += new EventHandler(this.Botabrirint_Click);

            this.TxtBotapy.TextLocation = new System.Drawing.Point(116, 84);
            this.TxtBotapy.TabIndex = 2;
            this.TxtBotapy.Click += new EventHandler(this.Botabrirapy_Click);

            this.TxtBotgps.TextLocation = new System.Drawing.Point(416, 84);
            this.TxtBotgps.TabIndex = 3;
            this.TxtBotgps.Click += new EventHandler(this.Botabrirgps_Click);

            this.Tffot.Location = new System.Drawing.Point(18, 44);
            this.Tffot.TabIndex = 4;
            this.Tffot.Width += 8;

            this.Tfint.Location = new System.Drawing.Point(328, 48);
            this.Tfint.TabIndex = 6;

            this.Tfapy.Location = new System.Drawing.Point(24, 116);
            this.Tfapy.TabIndex = 8;

            this.Tfgps.Location = new System.Drawing.Point(316, 116);
            this.Tfgps.TabIndex = 9;
            this.Tfgps.Width += 16;

            this.FotisFolder.Location = new System.Drawing.Point(120, 40);
            this.FotisFolder.TabIndex = 5;
            this.FotisFolder.Size = new System.Drawing.Size(180, 22);

            this.Fotfolder0.TextLocation = new System.Drawing.Point(76, 0);
            this.Fotfolder0.TabIndex = 0;
            this.Fotfolder1.TextLocation = new System.Drawing.Point(164, 0);
            this.Fotfolder1.TabIndex = 1;
            this.FotisFolder.Visible = false;
            this.FotisFolder.Controls.Add(this.Fotfolder0);
            this.FotisFolder.Controls.Add(this.Fotfolder1);
            this.Fotfolder0.CheckedChanged += new EventHandler(this.FotFolder_CheckedChanged);
            this.Fotfolder1.CheckedChanged += new EventHandler(this.FotFolder_CheckedChanged);

            this.TxtBotapr.TextLocation = new System.Drawing.Point(424, 150);
            this.TxtBotapr.TextWidth -= 4;
            this.TxtBotapr.TabIndex = 1;
            this.TxtBotapr.Click += new EventHandler(this.Botabrirapr_Click);

            this.Tfapr.Location = new System.Drawing.Point(324, 182);
            this.Tfapr.TabIndex = 2;
            this.Tfapr.Width += 16;

            this.Chkaprajs.TextLocation = new System.Drawing.Point(590, 182);
            this.Chkaprajs.TabIndex = 3;
            this.Chkaprajs.T.Width = 13;

            this.GBoxPrecisiones.Controls.Add(this.txtsigmaf);
            this.GBoxPrecisiones.Controls.Add(this.GroupBox4);
            this.GBoxPrecisiones.Controls.Add(this.GroupBox5);
            this.GBoxPrecisiones.Controls.Add(this.GroupBox6);
            this.GBoxPrecisiones.Location = new System.Drawing.Point(0, 140);
            this.GBoxPrecisiones.Size = new System.Drawing.Size(318, 160);
            this.GBoxPrecisiones.TabIndex = 3;

            this.mmPrecisiones.Location = this.GBoxPrecisiones.Location + new Size(5, 3);
            this.mmPrecisiones.State = false;
            this.mmPrecisiones.Click += new EventHandler(this.mmPrecisiones_Click);

            this.txtsigmaf.TextLocation = new System.Drawing.Point(148, 16);
            this.txtsigmaf.TabIndex = 0;

            this.GroupBox4.Controls.Add(this.txtsigmaZ);
            this.GroupBox4.Controls.Add(this.txtsigmaXY);
            this.GroupBox5.Controls.Add(this.txtsigmaGPSZ);
            this.GroupBox5.Controls.Add(this.txtsigmaGPSXY);
            this.GroupBox6.Controls.Add(this.txtsigmaINSK);
            this.GroupBox6.Controls.Add(this.txtsigmaINSWF);

            this.GroupBox4.Location = new System.Drawing.Point(4, 40);
            this.GroupBox4.Size = new System.Drawing.Size(308, 37);
            this.GroupBox4.TabIndex = 2;
            this.GroupBox5.Location = new System.Drawing.Point(4, 80);
            this.GroupBox5.Size = new System.Drawing.Size(308, 37);
            this.GroupBox5.TabIndex = 3;
            this.GroupBox6.Location = new System.Drawing.Point(4, 120);
            this.GroupBox6.Size = new System.Drawing.Size(308, 37);
            this.GroupBox6.TabIndex = 4;

            this.txtsigmaXY.TextLocation = new System.Drawing.Point(88, 12);
            this.txtsigmaXY.TabIndex = 0;

            this.txtsigmaZ.TextLocation = new System.Drawing.Point(224, 12);
            this.txtsigmaZ.TabIndex = 1;

            this.txtsigmaGPSXY.TextLocation = new System.Drawing.Point(88, 12);
            this.txtsigmaGPSXY.TabIndex = 0;

            this.txtsigmaGPSZ.TextLocation = new System.Drawing.Point(224, 12);
            this.txtsigmaGPSZ.TabIndex = 1;

            this.txtsigmaINSWF.TextLocation = new System.Drawing.Point(88, 12);
            this.txtsigmaINSWF.TabIndex = 0;

            this.txtsigmaINSK.TextLocation = new System.Drawing.Point(224, 12);
            this.txtsigmaINSK.TabIndex = 1;

            this.txtsigmaINSWF.L.Font = new System.Drawing.Font("Symbol", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.txtsigmaINSWF.L.Text = "W,F";

            this.txtsigmaINSK.L.Font = this.txtsigmaINSWF.L.Font;
            this.txtsigmaINSK.L.Text = "K";

            this.GroupBoxSistema.Controls.Add(this.ControlSistema);
            this.GroupBoxSistema.Location = new Point(368, 212);
            this.GroupBoxSistema.Size = ControlSistema.Size + new Size(8, 23);
            this.GroupBoxSistema.TabIndex = 4;

            this.ControlSistema.Location = new System.Drawing.Point(4, 20);

            this.TabAvanzado.Controls.Add(this.ChkAutoCalib);
            this.TabAvanzado.Controls.Add(this.GroupBox10);
            this.TabAvanzado.Controls.Add(this.GroupBoxEstimador);
            this.TabAvanzado.Controls.Add(this.GroupBoxGPS);
            this.TabAvanzado.Controls.Add(this.BotAproximados);
            this.TabAvanzado.Controls.Add(this.LabelCalib);
            this.TabAvanzado.TabIndex = 1;
            this.TabAvanzado.Visible = false;
            this.TabAvanzado.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabAvanzado_MouseUp);

            this.BotAproximados.TextLocation = new System.Drawing.Point(272, 25);
            this.BotAproximados.TabIndex = 0;

            this.GroupBoxGPS.Location = new Point(16, 76);
            this.GroupBoxGPS.Size = new System.Drawing.Size(312, 204);
            this.GroupBoxGPS.TabIndex = 1;

            this.LabelCalib.RefLocation = new Point(433, 28);
            this.LabelCalib.TabIndex = 2;

            this.ChkAutoCalib.Location = this.LabelCalib.RefLocation - new Size(20, 2);
            this.ChkAutoCalib.Size = new Size(17, 17);
            this.ChkAutoCalib.TabIndex = 3;

            this.GroupBox10.Location = new System.Drawing.Point(340, 76);
            this.GroupBox10.Size = new System.Drawing.Size(264, 44);
            this.GroupBox10.TabIndex = 4;

            this.GroupBoxEstimador.Location = new System.Drawing.Point(340, 132);
            this.GroupBoxEstimador.Size = new System.Drawing.Size(264, 148);
            this.GroupBoxEstimador.TabIndex = 5;


            this.BotAproximados.Click += new EventHandler((s, e) => { this.FormAproximados1.ShowDialog(); });

            this.GroupBox10.Controls.Add(this.Variables);
            this.GroupBox10.Controls.Add(this.Fijos);
            this.Fijos.Location = new System.Drawing.Point(16, 20);
            this.Fijos.Size = new System.Drawing.Size(80, 16);
            this.Fijos.TabIndex = 0;
            this.Variables.Location = new System.Drawing.Point(136, 20);
            this.Variables.Size = new System.Drawing.Size(80, 16);
            this.Variables.TabIndex = 1;
            this.Variables.Checked = true;
            this.Variables.CheckedChanged += new EventHandler(this.Quita_ajustados);


            this.GroupBoxEstimador.Controls.Add(this.Rob0);
            this.GroupBoxEstimador.Controls.Add(this.Rob1);
            this.GroupBoxEstimador.Controls.Add(this.PanelRobusto);
            this.PanelRobusto.Controls.Add(this.LabelConjuntas);
            this.PanelRobusto.Controls.Add(this.ListConjuntasxy);
            this.PanelRobusto.Controls.Add(this.ListConjuntasXY);
            this.PanelRobusto.Controls.Add(this.ListConjuntasplaniZ);
            this.Rob0.Location = new System.Drawing.Point(16, 20);
            this.Rob0.Size = new System.Drawing.Size(120, 16);
            this.Rob0.TabIndex = 0;
            this.Rob1.Location = new System.Drawing.Point(136, 20);
            this.Rob1.Size = new System.Drawing.Size(80, 16);
            this.Rob1.TabIndex = 1;
            this.PanelRobusto.Location = new System.Drawing.Point(4, 40);
            this.PanelRobusto.Size = GroupBoxEstimador.ClientSize - new System.Drawing.Size(8, 44);
            this.PanelRobusto.TabIndex = 2;

            this.Comestimador.Location = new System.Drawing.Point(12, 16);
            this.Comestimador.Size = new System.Drawing.Size(116, 21);
            this.Comestimador.TabIndex = 0;

            this.Label25.RefLocation = new System.Drawing.Point(132, 221);
            this.Label25.TabIndex = 1;
            this.Txt_limiteajuste.Location = new System.Drawing.Point(76, 248);
            this.Txt_limiteajuste2.Location = new System.Drawing.Point(128, 248);

            this.LabelConjuntas.Location = new System.Drawing.Point(12, 16);
            this.LabelConjuntas.Width = 200;
            this.LabelConjuntas.TabIndex = 4;
            
            this.ListConjuntasxy.TextLocation = new System.Drawing.Point(144, 40);
            this.ListConjuntasxy.TabIndex = 5;

            this.ListConjuntasXY.TextLocation = new System.Drawing.Point(144, 60);
            this.ListConjuntasXY.TabIndex = 6;

            this.ListConjuntasplaniZ.TextLocation = new System.Drawing.Point(144, 80);
            this.ListConjuntasplaniZ.TabIndex = 7;

            this.Rob1.CheckedChanged += new EventHandler((s, e) => {
                this.PanelRobusto.Enabled = Rob1.Checked;
            });

            this.Comestimador.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Comestimador.Items.AddRange(new object[] { "Aerotri" });
            this.Comestimador.SelectedIndex = 0;

            this.Txt_limiteajuste.Text = "12";
            this.Txt_limiteajuste2.Text = "15";

            this.ListConjuntasxy.T.Items.Add("Individual");
            this.ListConjuntasxy.T.Items.Add("Conjunto");
            this.ListConjuntasXY.T.Items.Add("Individual");
            this.ListConjuntasXY.T.Items.Add("Conjunto");
            this.ListConjuntasplaniZ.T.Items.Add("Individual");
            this.ListConjuntasplaniZ.T.Items.Add("Conjunto");

            this.GroupBoxGPS.Controls.Add(this.Labeltdgps);
            this.GroupBoxGPS.Controls.Add(this.lbltdgps);
            this.GroupBoxGPS.Controls.Add(this.lbltdgps1);
            this.GroupBoxGPS.Controls.Add(this.Chkfillgps);
            this.GroupBoxGPS.Controls.Add(this.Chkinterp_resgps);
            this.GroupBoxGPS.Controls.Add(this.LabelDifIns);
            this.GroupBoxGPS.Controls.Add(this.Chkcamaragirada);
            this.GroupBoxGPS.Controls.Add(this.Chkfotosgiradas);

            this.Labeltdgps.RefLocation = new System.Drawing.Point(148, 37);
            this.Labeltdgps.TabIndex = 0;
            this.lbltdgps.Location = new System.Drawing.Point(150, 27);
            this.lbltdgps.Size = new Size(140, 15);
            this.lbltdgps.TabIndex = 1;
            this.Chkfillgps.Location = new System.Drawing.Point(12, 56);
            this.Chkfillgps.Width = 288;
            this.Chkfillgps.TabIndex = 2;
            this.Chkinterp_resgps.Location = new System.Drawing.Point(28, 80);
            this.Chkinterp_resgps.Width = 128;
            this.Chkinterp_resgps.TabIndex = 3;
            this.LabelDifIns.RefLocation = new System.Drawing.Point(12, 118);
            this.LabelDifIns.MaxWidth = 292;
            this.LabelDifIns.TabIndex = 4;
            this.Chkcamaragirada.Location = new System.Drawing.Point(28, 146);
            this.Chkcamaragirada.Width = 240;
            this.Chkcamaragirada.TabIndex = 5;
            this.Chkfotosgiradas.Location = new System.Drawing.Point(28, 166);
            this.Chkfotosgiradas.Width = 240;
            this.Chkfotosgiradas.TabIndex = 6;

            this.lbltdgps.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbltdgps.BackColor = SystemColors.Window;
            this.lbltdgps.TextAlign = ContentAlignment.TopCenter;
            this.lbltdgps.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.lbltdgps.Click += new EventHandler(lbltdgps_Click);
            this.lbltdgps.Cursor = Cursors.Hand;
            this.lbltdgps1.Location = new Point(lbltdgps.Left, lbltdgps.Top - 1);
            this.lbltdgps1.Size = new Size(lbltdgps.Width, 1);
            this.lbltdgps1.BackColor = lbltdgps.BackColor;

            this.Chkfillgps.FlatStyle = System.Windows.Forms.FlatStyle.System;

            this.Chkfillgps.CheckedChanged += new EventHandler((s, e) => {
                this.Chkinterp_resgps.Enabled = this.Chkfillgps.Checked;
            });

            this.ChkAutoCalib.Click += new EventHandler(this.ChkAutoCalib_Click);

            this.LabelCalib.ForeColor = Color.Blue;
            this.LabelCalib.Click += new EventHandler((s, e) => {
                this.FormAutoCalib1.ShowAt(this.ParentForm.Left + this.ParentForm.Width - this.FormAutoCalib1.Width + 20,
                                           this.ParentForm.Top);
            });
            this.LabelCalib.Cursor = System.Windows.Forms.Cursors.Hand;
            //
            // TabSalida
            //
            this.TabSalida.Controls.Add(this.GBoxEscalaRes);
            this.TabSalida.Controls.Add(this.GSgeneral);
            this.TabSalida.Controls.Add(this.GSinformacion);
            this.TabSalida.Controls.Add(this.GSajs);
            this.TabSalida.Controls.Add(this.GSautocalib);
            this.TabSalida.Controls.Add(this.GSotros);
            this.TabSalida.TabIndex = 2;
            //
            // GSgeneral
            //
            this.GSgeneral.Controls.Add(this.LBotpdf);
            this.GSgeneral.Controls.Add(this.LBotmm);
            this.GSgeneral.Controls.Add(this.LBotdec);
            this.GSgeneral.Controls.Add(this.LBotpares);
            this.GSgeneral.Location = new System.Drawing.Point(0, 0);
            this.GSgeneral.Size = new System.Drawing.Size(608, 60);
            this.GSgeneral.TabIndex = 0;
            //
            // LBotpdf
            //
            this.LBotpdf.TextLocation = new System.Drawing.Point(84, 24);
            this.LBotpdf.TabIndex = 0;
            //
            // LBotmm
            //
            this.LBotmm.TextLocation = new System.Drawing.Point(260, 24);
            this.LBotmm.TabIndex = 1;
            //
            // LBotdec
            //
            this.LBotdec.TextLocation = new System.Drawing.Point(416, 24);
            this.LBotdec.TabIndex = 2;

            this.LBotpares.TextLocation = new System.Drawing.Point(540, 24);
            this.LBotpares.TabIndex = 3;

            this.LBotpdf.Click += new EventHandler((s, e) => { this.FPdf1.Show(); });
            this.LBotmm.Click += new EventHandler((s, e) => { this.FUni1.Show(); });
            this.LBotdec.Click += new EventHandler((s, e) => { this.FDec1.Show(); });
            this.LBotpares.Click += new EventHandler((s, e) => { this.FPares1.Show(); });

            for (int i = 0; i < 16; i++) {
                if (ChkF0[i] != null)
                    this.ChkF0[i].FlatStyle = System.Windows.Forms.FlatStyle.System;
            }

            for (int i = 0; i < 16; i++) {
                if (ChkF1[i] != null)
                    this.ChkF1[i].FlatStyle = System.Windows.Forms.FlatStyle.System;
            }

            this.GBoxEscalaRes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GBoxEscalaRes.Controls.Add(this.Escalares);
            this.GBoxEscalaRes.Size = new Size(204, 124);
            this.GBoxEscalaRes.Location = new Point(0, GBoxEscalaRes.Parent.ClientRectangle.Height - GBoxEscalaRes.Height);
            this.GBoxEscalaRes.TabIndex = 5;

            this.Escalares.Location = new Point(8, 20);
            //
            // GSinformacion
            //
            this.GSinformacion.Controls.Add(this.Chkinf);
            this.GSinformacion.Controls.Add(this.Chkhtm);
            this.GSinformacion.Controls.Add(this.Botinf);
            this.GSinformacion.Controls.Add(this.Chkbnf);
            this.GSinformacion.Controls.Add(this.Botbnf);
            this.GSinformacion.Controls.Add(this.Chkpdf);
            this.GSinformacion.Location = new System.Drawing.Point(0, 64);
            this.GSinformacion.Width = 204;
            this.GSinformacion.Height = this.GBoxEscalaRes.Top - 6 - this.GSinformacion.Top;
            this.GSinformacion.TabIndex = 1;

            int Tipos_y = 20;
            
            this.Chkinf.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.Chkhtm.Location = new System.Drawing.Point(6, Tipos_y);
            this.Botinf.Location = new System.Drawing.Point(168, Tipos_y - 10);
            Tipos_y += 20;
            this.Chkbnf.Location = new System.Drawing.Point(6, Tipos_y);
            this.Botbnf.Location = new System.Drawing.Point(168, Tipos_y);
            Tipos_y += 20;
            this.Chkpdf.Location = new System.Drawing.Point(6, Tipos_y);

            this.Chkinf.Size = new System.Drawing.Size(80, 16);
            this.Chkinf.TabIndex = 0;
            this.Chkhtm.Size = new System.Drawing.Size(80, 16);
            this.Chkhtm.TabIndex = 1;
            this.Botinf.TabIndex = 2;
            this.Chkbnf.Size = new System.Drawing.Size(100, 16);
            this.Chkbnf.TabIndex = 3;
            this.Botbnf.TabIndex = 4;
            this.Chkpdf.Size = new System.Drawing.Size(156, 16);
            this.Chkpdf.TabIndex = 5;
            this.Chkhtm.Text = "Html (.html)";

            this.Botinf.Click += new EventHandler((s, e) => { this.FInf1.Show(); });
            this.Botbnf.Click += new EventHandler((s, e) => { this.FBnf1.Show(); });
            //
            // GSajs
            //
            this.GSajs.Controls.Add(this.Chkajs);
            this.GSajs.Controls.Add(this.Chkori);
            this.GSajs.Controls.Add(this.Chkorixml);
            this.GSajs.Controls.Add(this.Chkoe);
            this.GSajs.Controls.Add(this.ChkDigi);
            this.GSajs.Controls.Add(this.BotDigi);
            this.GSajs.Controls.Add(this.ChkImaster);
            this.GSajs.Controls.Add(this.BotImaster);
            this.GSajs.Location = new System.Drawing.Point(208, 64);
            this.GSajs.Width = this.GSinformacion.Width - 12;
            this.GSajs.Height = this.GSajs.Parent.ClientSize.Height - this.GSajs.Top;
            this.GSajs.TabIndex = 2;

            Tipos_y = 20;

            this.Chkajs.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.Chkori.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.Chkorixml.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.Chkoe.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.ChkDigi.Location = new System.Drawing.Point(6, Tipos_y);
            this.BotDigi.Location = new System.Drawing.Point(156, Tipos_y);
            Tipos_y += 20;
            this.ChkImaster.Location = new System.Drawing.Point(6, Tipos_y);
            this.BotImaster.Location = new System.Drawing.Point(156, Tipos_y);
            Tipos_y += 20;

            this.Chkajs.Width = 100;
            this.Chkajs.TabIndex = 0;
            this.Chkori.Width = 80;
            this.Chkori.TabIndex = 1;
            this.Chkorixml.Width = 100;
            this.Chkorixml.TabIndex = 2;
            this.Chkoe.Width = 124;
            this.Chkoe.TabIndex = 3;
            this.ChkDigi.Width = 40;
            this.ChkDigi.TabIndex = 4;
            this.BotDigi.TabIndex = 5;
            this.ChkImaster.Width = 100;
            this.ChkImaster.TabIndex = 6;
            this.BotImaster.TabIndex = 7;
            this.Chkori.Text = "PATB (.ori)";
            this.Chkorixml.Text = "Xml (.ori.xml)";
            this.ChkDigi.Text = "Digi";
            this.ChkImaster.Text = "Image Master";

            this.BotDigi.Click += new EventHandler((s, e) => { this.FDigi1.Show(); });
            this.BotImaster.Click += new EventHandler((s, e) => { this.FImaster1.Show(); });
            //
            // GSautocalib
            //
            this.GSautocalib.Controls.Add(this.Chkintint);
            this.GSautocalib.Controls.Add(this.Chkintpdf);
            this.GSautocalib.Controls.Add(this.Chkintgra);
            this.GSautocalib.Controls.Add(this.Chkintini);
            this.GSautocalib.Controls.Add(this.Chkintcmr);
            this.GSautocalib.Controls.Add(this.ChkintDigi);
            this.GSautocalib.Location = new System.Drawing.Point(404, 64);
            this.GSautocalib.Size = new System.Drawing.Size(this.GSajs.Width + 12, 128);
            this.GSautocalib.TabIndex = 3;

            Tipos_y = 20;

            this.Chkintint.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.Chkintint.TabIndex = 0;
            this.Chkintpdf.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.Chkintpdf.TabIndex = 1;
            this.Chkintpdf.Width += 4;
            this.Chkintgra.Visible = false;
            this.Chkintini.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.Chkintini.TabIndex = 3;
            this.Chkintini.Width += 8;
            this.Chkintcmr.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.Chkintcmr.TabIndex = 4;
            this.Chkintcmr.Width += 28;

            this.ChkintDigi.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.ChkintDigi.TabIndex = 4;
            //
            // GSotros
            //
            this.GSotros.Controls.Add(this.Chkres);
            this.GSotros.Controls.Add(this.Chkinc);
            this.GSotros.Controls.Add(this.Chkrespdf);
            this.GSotros.Controls.Add(this.Chkstd);
            this.GSotros.Controls.Add(this.Botstd);
            this.GSotros.Controls.Add(this.Chklog);
            this.GSotros.Controls.Add(this.Botlog);
            this.GSotros.Controls.Add(this.Chkgrares);
            this.GSotros.Location = new System.Drawing.Point(404, 196);
            this.GSotros.Size = new System.Drawing.Size(this.GSautocalib.Width, this.GSotros.Parent.ClientSize.Height - this.GSotros.Top);
            this.GSotros.TabIndex = 4;

            Tipos_y = 20;

            this.Chkres.Visible = false;
            this.Chkinc.Visible = false;
            this.Chkrespdf.Location = new System.Drawing.Point(6, Tipos_y);
            Tipos_y += 20;
            this.Chkstd.Location = new System.Drawing.Point(6, Tipos_y);
            this.Botstd.Location = new System.Drawing.Point(172, Tipos_y);
            Tipos_y += 20;
            this.Chklog.Location = new System.Drawing.Point(6, Tipos_y);
            this.Botlog.Location = new System.Drawing.Point(172, Tipos_y);
            Tipos_y += 20;
            this.Chkgrares.Location = new System.Drawing.Point(6, Tipos_y);

            this.Chkres.Size = new System.Drawing.Size(100, 16);
            this.Chkres.TabIndex = 0;
            this.Chkinc.Size = new System.Drawing.Size(156, 28);
            this.Chkinc.TabIndex = 1;
            this.Chkrespdf.Size = new System.Drawing.Size(156, 16);
            this.Chkrespdf.TabIndex = 2;
            this.Chkstd.Size = new System.Drawing.Size(120, 16);
            this.Chkstd.TabIndex = 3;
            this.Botstd.TabIndex = 4;
            this.Chklog.Size = new System.Drawing.Size(120, 16);
            this.Chklog.TabIndex = 5;
            this.Botlog.TabIndex = 6;
            this.Chkgrares.Size = new System.Drawing.Size(156, 16);
            this.Chkgrares.TabIndex = 7;

            this.Botstd.Click += new EventHandler((s, e) => { this.FStd1.Show(); });
            this.Botlog.Click += new EventHandler((s, e) => { this.FLog1.Show(); });

            this.GroupBox11.Controls.Add(this.Ajcompleto);
            this.GroupBox11.Controls.Add(this.SoloRel);
            this.GroupBox11.Location = new System.Drawing.Point(76, 356);
            this.GroupBox11.Size = new System.Drawing.Size(164, 60);
            this.GroupBox11.TabIndex = 1;
            //
            // SoloRel
            //
            this.SoloRel.Location = new System.Drawing.Point(10, 12);
            this.SoloRel.Size = new System.Drawing.Size(148, 20);
            this.SoloRel.TabIndex = 0;
            //
            // Ajcompleto
            //
            this.Ajcompleto.Location = new System.Drawing.Point(10, 36);
            this.Ajcompleto.Size = new System.Drawing.Size(150, 20);
            this.Ajcompleto.TabIndex = 1;
            this.Ajcompleto.Checked = true;
            //
            // Calcular
            //
            this.Calcular.Location = new System.Drawing.Point(288, 376);
            this.Calcular.TabIndex = 3;
            this.Calcular.Click += new EventHandler(this.Calcular_Click);
            //
            // lblinfo
            //
            this.lblinfo.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
            this.lblinfo.Location = new System.Drawing.Point(384, 372);
            this.lblinfo.Size = new System.Drawing.Size(164, 36);
            this.lblinfo.TabIndex = 2;

            this.Controls.Add(this.GroupBox11);
            this.Controls.Add(this.Calcular);
            this.Controls.Add(this.lblinfo);
            this.Controls.Add(this.TabControl1);

            this.Size = new System.Drawing.Size(622, 428);
            
            this.Calcular.Left = (this.Width - this.Calcular.Width) / 2;
        }

        /// <summary>
        /// Called when the panel closes; it writes the program config file and reports 0.
        /// </summary>
        protected override int cierra_todo() {
            guarda_ficheroConfiguracion("Aerotri.config");

            return 0;
        }

        /// <summary>
        /// Each path is written quoted after its keyword. procesa_linea_config reads OpenPathCam
        /// back as palabras[1], and the base handles OpenPath.
        /// </summary>
        protected override void escribe_fConfiguracion(System.IO.StreamWriter fconfig) {
            escribe_fConfiguracion_comienzo(fconfig);

            fconfig.WriteLine("OpenPath \"" + ConfigPrograma.OpenPath + "\"");
            fconfig.WriteLine("OpenPathCam \"" + ConfigPrograma.OpenPathCam + "\"");
        }

        /// <summary>
        /// Message ids are taken as offsets from 1152. Offset 0 starts a computation, as if
        /// Calcular were clicked. Offset 16 carries a text pointer in LParam and shows it in
        /// lblinfo. Every other message goes to the base.
        /// </summary>
        protected unsafe override void WndProc(ref Message m) {
            switch (m.Msg - 1152) {
                case 0:
                    Calcular_Click(this, EventArgs.Empty);
                    break;
                case 16:
                    string T;
                    
                    // LParam is read as a null-terminated UTF-16 string, which is copied into
                    // managed memory before the label is updated.
                    T = new String((char*)(void*)m.LParam);

                    lblinfo.Text = T;
                    lblinfo.ForeColor = Color.DarkGreen;
                    lblinfo.Refresh();

                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

	    #region Acciones Record
        /// <summary>
        /// Each picker raises the close-lock counter while the file dialog is open and resets it to
        /// 0 afterwards. It passes its text box, its type selector, the shared dialog, the
        /// remembered folder by ref and a language-specific filter.
        /// </summary>
        private void Botabrirfot_Click(object sender, EventArgs e) {
		    ahora_no_se_puede_cerrar = 1;

		    Methods.BotAbrir_Click(TxtBotfot.T, Tffot, this.Open1, ref ConfigPrograma.OpenPath, FileTypes.buildfiltro(FileTypes.TipoFiltro.FotogramasLeer, idioma));

		    ahora_no_se_puede_cerrar = 0;
	    }

	    private void Botabrirapr_Click(object sender, EventArgs e) {
		    ahora_no_se_puede_cerrar = 1;

		    Methods.BotAbrir_Click(TxtBotapr.T, Tfapr, this.Open1, ref ConfigPrograma.OpenPath, FileTypes.buildfiltro(FileTypes.TipoFiltro.Aproximadas, idioma));

		    ahora_no_se_puede_cerrar = 0;
	    }
	
	    private void Botabrirapy_Click(object sender, EventArgs e) {
		    ahora_no_se_puede_cerrar = 1;

		    Methods.BotAbrir_Click(TxtBotapy.T, Tfapy, this.Open1, ref ConfigPrograma.OpenPath, FileTypes.buildfiltro(FileTypes.TipoFiltro.Apoyo, idioma));

		    ahora_no_se_puede_cerrar = 0;
	    }
	
	    private void Botabrirgps_Click(object sender, EventArgs e) {
		    ahora_no_se_puede_cerrar = 1;

		    Methods.BotAbrir_Click(TxtBotgps.T, Tfgps, this.Open1, ref ConfigPrograma.OpenPath, FileTypes.buildfiltro(FileTypes.TipoFiltro.GPSLeer, idioma));

		    ahora_no_se_puede_cerrar = 0;
	    }
	
	    private void Botabrirint_Click(object sender, EventArgs e) {
		    ahora_no_se_puede_cerrar = 1;

		    // The camera file uses OpenCam and OpenPathCam, so its folder is remembered apart from
		    // the other inputs.
		    Methods.BotAbrir_Click(TxtBotint.T, Tfint, this.OpenCam, ref ConfigPrograma.OpenPathCam, FileTypes.buildfiltro(FileTypes.TipoFiltro.InternaLeer, idioma));

		    ahora_no_se_puede_cerrar = 0;
	    }

        /// <summary>
        /// Shared handler for every input that changes what approximate values would be computed.
        /// It unchecks Chkaprajs except while a job is being loaded.
        /// </summary>
        private void Quita_ajustados(Object sender, EventArgs e) {
            if (leyendo_configuracion)
                return;
            Chkaprajs.Checked = false;
        }

        /// <summary>
        /// Makes the two custom radios exclusive. Only the radio that became checked acts, so
        /// unchecking the other re-enters here and returns at once.
        /// </summary>
        private void FotFolder_CheckedChanged(object sender, EventArgs e) {
            LabelRadio F = (LabelRadio)sender;

            if (!F.Checked) {
                return;
            }

            if (F == Fotfolder0) {
                this.Fotfolder1.Checked = false;
            }
            else {
                this.Fotfolder0.Checked = false;
            }
        }
        /// <summary>
        /// Height 160 shows every precision field; 16 leaves only the title row with the toggle.
        /// </summary>
        private void mmPrecisiones_Click(object sender, EventArgs e) {
            if (mmPrecisiones.State) {
                GBoxPrecisiones.Height = 160;
            } else {
                GBoxPrecisiones.Height = 16;
            }
		}

	    /// <summary>
	    /// Opens the chosen job; a cancelled dialog (null) does nothing.
	    /// </summary>
	    private void AAbrirTrabajo_Click(object sender, EventArgs e) {
		    String s = "";
		
		    ahora_no_se_puede_cerrar = 1;
		
		    s = Methods.AAbrir(this.Open1, ref ConfigPrograma.OpenPath, FileTypes.buildfiltro(FileTypes.TipoFiltro.TrabajoAerotri, idioma), 1);
		
		    if (s != null) {
			    Abre_trabajo(s);
		    }

		    ahora_no_se_puede_cerrar = 0;
	    }

	    /// <summary>
	    /// Uses the save dialog, and saves with modo true so the title, job name and current
	    /// directory follow the new file.
	    /// </summary>
	    private void AGuardarTrabajo_Click(object sender, System.EventArgs e) {
		    String Nombre;

		    ahora_no_se_puede_cerrar = 1;
            Nombre = Methods.AAbrir(this.Save1, ref ConfigPrograma.OpenPath, FileTypes.buildfiltro(FileTypes.TipoFiltro.TrabajoAerotri, idioma), 1);

		    if (Nombre != null) {
			    GuardaTrabajo(Nombre, true);
		    }

		    ahora_no_se_puede_cerrar = 0;
	    }

	    /// <summary>
	    /// The close-lock counter is incremented and decremented here rather than set, so calling
	    /// this from inside another locked handler does not release that handler's lock.
	    /// </summary>
	    private void Abre_trabajo(string s) {
            nombretrabajo = null;

		    // recuerda que hay que tener cuidado con el mensaje de mientras no se pueda cerrar si se le hace un show
		    // ya que cambia y no vuelve al mensaje anterior...
		    ahora_no_se_puede_cerrar++;
		
		    set_message(get_texto(Textos.Cods.Leyendo_el_fichero_de_trabajo));
		    try {
                // Job files store input paths relative to the job file, and setBotFotText resolves
                // them with Path.GetFullPath against the current directory. Changing directory
                // first makes them resolve next to the job.
                if (Path.GetDirectoryName(s)!= string.Empty) {
                    Environment.CurrentDirectory = Path.GetDirectoryName(s);
                }
			    lee_configuracion(s, true);
		    }
		    catch (System.IO.IOException) {
			    // lee_configuracion throws IOException only when the native reader fails in job
			    // mode. The message is shown, and the panel returns with nombretrabajo still null.
			    MessageBoxAT.Show(get_texto(15, s));
			    set_message(mensaje_pordefecto);
			    ahora_no_se_puede_cerrar--;
			    return;
		    }

		    // Records the job and the photo file loaded with it; nombre_trabajo_expontaneo
		    // compares against ficheroftrabajo later.
		    nombretrabajo = s;
		    ficheroftrabajo = TxtBotfot.Text;
		    try {
                s = Path.GetFileNameWithoutExtension(s);
		    }
		     catch(Exception) {
		     }
		    // The title shows the file name without folder or extension, or the full string if
		    // that extraction failed.
		    NotificaTitulo(s);
		
		    set_message(mensaje_pordefecto);
		
		    ahora_no_se_puede_cerrar--;
	    }
		
	    private void AGuardarConfiguracion_Click(object sender, EventArgs e) {
		    string s;

		    // Asks for confirmation first; any answer other than the first button cancels.
		    if (ShowMessageWait(get_texto(Textos.Cods.De_esta_manera_la_configuración), Globales.Textos.OKCancel(idioma), 1) != 1) {
                return;
            }
            s = AppData + @"Configuraciones\Aerotri";

            StreamWriter fich;
            try {
                if (!Directory.Exists(s))
                    Directory.CreateDirectory(s);

                s += @"\porDefecto.cfg";

                // Opening the file with a StreamWriter only checks that it can be created and
                // written. It is closed at once and the native writer produces the content.
                fich = new StreamWriter(s, false, Encoding.Default);
            }
            catch (System.IO.IOException) {
                MessageBoxAT.Show(get_texto(14, s));
                return;
            }
            catch (UnauthorizedAccessException) {
                MessageBoxAT.Show(get_global_texto(Globales.Textos.Cods.No_permiso_para_escribir));
                return;
            }
            catch (Exception) {
                MessageBoxAT.Show(get_global_texto(Globales.Textos.Cods.Error_desconocido));
                return;
            }

            fich.Close();

            // modo false saves the settings without changing the title, nombretrabajo or the
            // current directory.
            GuardaTrabajo(s, false);
	    }
	    #endregion
	    #region Programa
	    /// <summary>
	    /// str is handed to the native reader as an HGlobal UTF-16 copy that is freed right after
	    /// the call. modo true means a job file: paths are applied and a read failure throws. modo
	    /// false means a defaults file: paths are ignored and a failure is not reported.
	    /// </summary>
	    private unsafe void lee_configuracion(string str, bool modo) {
		    InterComAerotri.Trabajo trabajo;
		    IntPtr P_fichero;
		    int m;

		    P_fichero = Marshal.StringToHGlobalUni(str);
		
		    m = InterComAerotri.lee_trabajoAT(P_fichero, &trabajo);
		
		    Marshal.FreeHGlobal(P_fichero);
		
		    if (m != 0) {
			    if (modo) {
				    throw new System.IO.IOException(); // no bloquea, no mira esto tampoco
			    }
		    }

		    // Clamping before procesa_config keeps every code that indexes nombres_tdgps, list
		    // boxes or radio pairs inside its range.
		    bring_within_limits(ref trabajo);

		    procesa_config(ref trabajo, modo);

		    // The struct filled by lee_trabajoAT is released by the native libera_trabajoAT.
		    // Structs built by genera_trabajo use libera_trabajo instead, because their memory
		    // comes from Marshal.
		    InterComAerotri.libera_trabajoAT(&trabajo);

            // The precisions group opens only if at least one sigma box, including txtsigmaf,
            // received a value; otherwise it stays collapsed.
            bool vacio = true;
            if (txtsigmaf.T.Text != "") {
                vacio = false;
            }
            foreach (Control c in GBoxPrecisiones.Controls) {
                if (c is GroupBox) {
                    foreach (Control c2 in c.Controls) {
                        if (c2 is LTFloatPos && ((LTFloatPos)c2).T.Text != "") {
                            vacio = false;
                        }
                    }
                }
            }
            mmPrecisiones.State = !vacio;
            // Setting State alone does not resize the group, so the click handler is called to
            // apply the height.
            mmPrecisiones_Click(this, EventArgs.Empty);
	    }
	
	    /// <summary>
	    /// Replaces out-of-range codes with fixed values. signoins and the three conjuntas flags
	    /// become 0 or 1; tdgps/tdins codes whose (byte)(code + 1) is 4 or more become 1; unigiros
	    /// is capped at 2 and estimador at 1. escalaresiduos above 3 becomes 2 unless it is 255.
	    /// </summary>
	    private void bring_within_limits(ref InterComAerotri.Trabajo trabajo) {
            if (trabajo.datosgps.signoins != 0)
                trabajo.datosgps.signoins = 1;

            // Example: tdgps = 5 gives (byte)6, which is 4 or more, so it becomes 1. tdgps = -1
            // gives (byte)0 and is kept, as the Offset entry of nombres_tdgps.
            if ((byte)(trabajo.datosgps.tdgps + 1) >= 4)
                trabajo.datosgps.tdgps = 1;

            if ((byte)(trabajo.datosgps.tdins + 1) >= 4)
                trabajo.datosgps.tdins = 1;

            if (trabajo.opciones.unigiros > 2)
                trabajo.opciones.unigiros = 2;

            if (trabajo.opciones.estimador > 1)
                trabajo.opciones.estimador = 1;

            // 255 is left alone because it marks a custom residual scale list.
            if (trabajo.opciones.escalaresiduos != 255)
                if (trabajo.opciones.escalaresiduos > 3)
                    trabajo.opciones.escalaresiduos = 2;

            if (trabajo.conjuntas.xy != 0)
                trabajo.conjuntas.xy = 1;

            if (trabajo.conjuntas.XY != 0)
                trabajo.conjuntas.XY = 1;
            
            if (trabajo.conjuntas.planiZ != 0)
                trabajo.conjuntas.planiZ = 1;
	    }

	    /// <summary>
	    /// Runs with leyendo_configuracion set, so the change handlers attached in inizializeb do
	    /// not uncheck Chkaprajs. The sensor is applied first because CSmodelo_Click and
	    /// CSconico_Click rearrange and relabel the inputs the later steps fill.
	    /// </summary>
	    private unsafe void procesa_config(ref InterComAerotri.Trabajo trabajo, bool modo) {
            leyendo_configuracion = true;

            if (trabajo.sensor == 0) {
                CSconico.PerformClick();
            } else {
                CSmodelo.PerformClick();
            }

            if (trabajo.modos.modo_ajuste == 1) {
                SoloRel.Checked = true; // que sinose elige automáticamente ajuste completo
            } else {
                Ajcompleto.Checked = true;
            }

            // Only job files carry input paths; a defaults file leaves the current paths
            // untouched.
            if (modo) {
                setBotFotText(TxtBotfot, trabajo.ficheros.fotos);

                setBotFotText(TxtBotapr, trabajo.ficheros.aproximadas);

                setBotFotText(TxtBotapy, trabajo.ficheros.apoyo);

                setBotFotText(TxtBotgps, trabajo.ficheros.gpsins);

                setBotFotText(TxtBotint, trabajo.ficheros.camara);
            }

            flags_generar = trabajo.ficheros.generar;

            {
                byte tffot = trabajo.tipoficheros.tffot;

                // Folder mode is stored as the bitwise complement of the type code. Example: code
                // 3 saved in folder mode is 0xFC; 0xFC & 0x80 is non-zero, so ~0xFC gives back 3
                // and Fotfolder1 is checked. genera_trabajo applies the same complement.
                if ((tffot & 0x80) == 0) {
                    Fotfolder1.Checked = false;
                } else {
                    tffot = (byte)~tffot;
                    Fotfolder1.Checked = true;
                }

                // Each stored type code becomes the Labeltf index for its filter, and actualiza
                // refreshes the selector's display.
                Tffot.Indice = FileTypes.tipofichero___aerotri(FileTypes.TipoFiltro.FotogramasLeer, tffot, FileTypes.TipoFichero.AerotriFotos);
                Tffot.actualiza();

                Tfapr.Indice = FileTypes.tipofichero___aerotri(FileTypes.TipoFiltro.Aproximadas, trabajo.tipoficheros.tfapr, FileTypes.TipoFichero.Aerotriccpp);
                Tfapr.actualiza();

                Tfapy.Indice = FileTypes.tipofichero___aerotri(FileTypes.TipoFiltro.Apoyo, trabajo.tipoficheros.tfapy, FileTypes.TipoFichero.AerotriApoyo);
                Tfapy.actualiza();

                Tfgps.Indice = FileTypes.tipofichero___aerotri(FileTypes.TipoFiltro.GPSLeer, trabajo.tipoficheros.tfgps, FileTypes.TipoFichero.AerotriGps);
                Tfgps.actualiza();

                Tfint.Indice = FileTypes.tipofichero___aerotri(FileTypes.TipoFiltro.InternaLeer, trabajo.tipoficheros.tfint, FileTypes.TipoFichero.RapidCal);
                Tfint.actualiza();
            }

            Chkaprajs.Checked = (trabajo.tipoficheros.tdapr != 0);

		    datosgps = trabajo.datosgps;

            lbltdgps.Text = nombres_tdgps[(byte)(datosgps.tdgps + 1)] + "/" + nombres_tdgps[(byte)(datosgps.tdins + 1)];

            // A NaN or infinite sigma leaves the box empty, which matches how text_to_float saves
            // an empty box.
            settexto_sigma(txtsigmaf, trabajo.apriori.f);

            settexto_sigma(txtsigmaXY, trabajo.apriori.pXY);
            settexto_sigma(txtsigmaZ, trabajo.apriori.pZ);

            settexto_sigma(txtsigmaGPSXY, trabajo.apriori.gpsXY);
            settexto_sigma(txtsigmaGPSZ, trabajo.apriori.gpsZ);

            settexto_sigma(txtsigmaINSWF, trabajo.apriori.insWF);
            settexto_sigma(txtsigmaINSK, trabajo.apriori.insK);

		    // Estimator 0 selects least squares. Any other value selects robust, with combo index
		    // estimador - 1; after clamping, 1 gives index 0.
		    if (trabajo.opciones.estimador == 0) {
			    this.Rob0.Checked = true;
		    } else {
			    this.Rob1.Checked = true;
			    this.Comestimador.SelectedIndex = (int) trabajo.opciones.estimador - 1;
		    }

		    if (trabajo.opciones.bgirok == 0) {
			    Chkcamaragirada.Checked = true;
		    } else {
			    Chkfotosgiradas.Checked = true;
		    }

		    if (trabajo.opciones.fijas == 0) {
			    Fijos.Checked = true;
		    } else {
			    Variables.Checked = true;
		    }

		    Chkfillgps.Checked = (trabajo.opciones.interp_gps != 0);
		    Chkinterp_resgps.Checked = (trabajo.opciones.interp_resgps != 0);

	        // The custom scale is stored as floats ending at the first infinity or NaN.
	        // genera_trabajo writes at most 19 values followed by +Infinity, so this count stays
	        // within that.
	        if (trabajo.opciones.escalaresiduos == 255) {
		        float[] f;

		        uint n;
		        fixed (float* escala = trabajo.opciones.residuos_escala) {
			        for (n = 0; 
				        !float.IsInfinity(escala[n])
				        &&
				        !float.IsNaN(escala[n]);
				        n++) {
			        }
			        f = new float[n];

			        for (uint i = 0; i < n; i++) {
				        f[i] = escala[i];
			        }
		        }

		        this.Escalares.limites = f;
	        } else {
		        this.Escalares.Value = trabajo.opciones.escalaresiduos;
	        }

            // After clamping each flag is 0 or 1, matching the "Individual" and "Conjunto" items.
            ListConjuntasxy.T.SelectedIndex = trabajo.conjuntas.xy;
            ListConjuntasXY.T.SelectedIndex = trabajo.conjuntas.XY;
            ListConjuntasplaniZ.T.SelectedIndex = trabajo.conjuntas.planiZ;

            ChkAutoCalib.Checked = (trabajo.autocalib.existe != 0);
            // The auto-calibration link is enabled only while the box is checked.
            LabelCalib.Enabled = ChkAutoCalib.Checked;
		    CInterna.DChk = trabajo.autocalib.selected;
		    CInterna.S = trabajo.autocalib.config_dist;

		    aproximados = trabajo.valoresaproximados;

            // A system number the control rejects falls back to UTM, and the struct is updated to
            // match.
            try {
                ControlSistema.SetSistema((Proyeccion)trabajo.sistema.nsistema);
            } catch (Exception) {
                ControlSistema.SetSistema(Proyeccion.utm);
                trabajo.sistema.nsistema = (uint)Proyeccion.utm;
            }
            ControlSistema.Celipsoideotro.V = trabajo.sistema.elip;
            ControlSistema.Ctierra.V = trabajo.sistema.tierra;
            ControlSistema.Csistemas.V = trabajo.sistema.valoressistemas;
            ControlSistema.SetOndulacion(trabajo.sistema.ondulacion);
            ControlSistema.SetElipsoide(trabajo.sistema.elipsoide);

            // The whole output configuration is copied into the shared CSalida, so open output
            // forms see it after Update_data.
            CSalida.S = trabajo.configsalida;

            {
                ushort Salida;

                // Shifts right once per slot, so bit i lands in ChkF0[i] (or ChkF1[i]); null slots
                // still consume their bit.
                Salida = CSalida.S.SalidaF0;
                for (int i = 0; i < 16; i++) {
                    if (ChkF0[i] != null) {
                        ChkF0[i].Checked = ((Salida & 1) != 0);
                    }
                    Salida >>= 1;
                }

                Salida = CSalida.S.SalidaF1;
                for (int i = 0; i < 16; i++) {
                    if (ChkF1[i] != null) {
                        ChkF1[i].Checked = ((Salida & 1) != 0);
                    }
                    Salida >>= 1;
                }

                // convierte en idiomas 
                fixed (uint*p = &trabajo.configsalida.General.uniim_l)
                    suni.p = new String((char*)p);

                // Each unit label is read as UTF-16 characters from its _l field onward until a
                // zero character. chars_to_uint64 packs them two per uint plus a fifth in _h,
                // whose high half is always zero and ends the string.
                fixed (uint* p = &trabajo.configsalida.General.unif_l)
                    suni.f = new String((char*)p);

                fixed (uint* p = &trabajo.configsalida.General.unit_l)
                    suni.t = new String((char*)p);

                // formato de rotaciñn (de aeotri actualmente)
                if (CSalida.S.General.decrot == 0) {
                    // Every stored decrot ends up in the range -8 to -4, that is ~decrot between 3
                    // and 7. 0 becomes -7. Example: -10 has ~ = 9 > 7, so it becomes -8. Example:
                    // 5 has ~ = -6 < 3, so it becomes ~3 = -4.
                    CSalida.S.General.decrot = -7; // formato de Aerotri 2006
                } else {
                    if (~CSalida.S.General.decrot > 7) {
                        CSalida.S.General.decrot = -8; // formato de Aerotri 2006
                    } else {
                        if (~CSalida.S.General.decrot < 3) {
                            CSalida.S.General.decrot = ~3;
                        }
                    }
                }

                // ficheros Digi/Image master
                if (trabajo.configsalida.SalidaDigi.P_ruta1 == IntPtr.Zero) {
                    // A null pointer becomes a null path, which genera_trabajo skips when saving.
                    rutasDigi.s1 = null;
                }
                else {
                    rutasDigi.s1 = Marshal.PtrToStringUni(trabajo.configsalida.SalidaDigi.P_ruta1);
                }
                if (trabajo.configsalida.SalidaDigi.P_ruta2 == IntPtr.Zero) {
                    rutasDigi.s2 = null;
                }
                else {
                    rutasDigi.s2 = Marshal.PtrToStringUni(trabajo.configsalida.SalidaDigi.P_ruta2);
                }
                if (trabajo.configsalida.SalidaImaster.P_ruta1 == IntPtr.Zero) {
                    rutasImaster.s1 = null;
                }
                else {
                    rutasImaster.s1 = Marshal.PtrToStringUni(trabajo.configsalida.SalidaImaster.P_ruta1);
                }
                if (trabajo.configsalida.SalidaImaster.P_ruta2 == IntPtr.Zero) {
                    rutasImaster.s2 = null;
                }
                else {
                    rutasImaster.s2 = Marshal.PtrToStringUni(trabajo.configsalida.SalidaImaster.P_ruta2);
                }

                // x falta de un ajs...
                muestra_html.b = (trabajo.salidatrabajo.muestra_html != 0);
                // Log options live in FLog1's own controls; the level goes through
                // process_log_level instead of a plain assignment.
                FLog1.Chkajuste.Checked = (trabajo.salidatrabajo.log_ajuste != 0);
                FLog1.process_log_level((ushort)trabajo.salidatrabajo.log_level);
                FLog1.Chkpdfs.Checked = (trabajo.salidatrabajo.log_pdfs != 0);
            }
		
		    // Pushes the new values into the sub-forms before the guard is lifted.
		    Update_data();
		
		    leyendo_configuracion = false; // fin de bloqueo de configuraciñn
	    }

        /// <summary>
        /// A null pointer empties the box. Otherwise the path is made absolute against the current
        /// directory, and if GetFullPath throws the raw string is kept.
        /// </summary>
        private void setBotFotText(LabelTxtBotAbrir txtbot, IntPtr nombre) {
            if (nombre == IntPtr.Zero) {
                txtbot.Text = "";
            } else {
                String S;

                S = Marshal.PtrToStringUni(nombre);

                #region /* intenta la ruta absoluta */
                try {
                    S = System.IO.Path.GetFullPath(S);
                }
                catch (Exception) {
                }
                #endregion

                txtbot.Text = S;
            }
        }

        /// <summary>
        /// ToString uses the current culture, so the decimal separator follows the user's settings.
        /// </summary>
        private void settexto_sigma(LTFloatPos txtfloat, float sigma) {
            if (float.IsInfinity(sigma) || float.IsNaN(sigma)) {
                txtfloat.Text = "";
                return;
            }

            txtfloat.Text = sigma.ToString();
        }

        /// <summary>
        /// Only visible sub-forms are refreshed here.
        /// </summary>
        private void Update_data() {
            if (FormAutoCalib1.Visible) {
                FormAutoCalib1.update_data();
            }
            if (FPdf1.Visible) {
                FPdf1.update_data();
            }
            if (FUni1.Visible) {
                FUni1.update_data();
            }
            if (FDec1.Visible) {
                FDec1.update_data();
            }
            if (FPares1.Visible) {
                FPares1.update_data();
            }
            if (FInf1.Visible) {
                FInf1.update_data();
            }
            if (FBnf1.Visible) {
                FBnf1.update_data();
            }
            if (FDigi1.Visible) {
                FDigi1.update_data();
            }
            if (FImaster1.Visible) {
                FImaster1.update_data();
            }
            if (FStd1.Visible) {
                FStd1.update_data();
            }
            if (FLog1.Visible) {
                FLog1.update_data();
            }
	    }

	    /// <summary>
	    /// Reuses nombretrabajo unless there is none or the photo file changed since the job was
	    /// opened. In that case it returns the photo path with its extension replaced by ".art";
	    /// for example "D:\p\vuelo.fot" becomes "D:\p\vuelo.art".
	    /// </summary>
	    private unsafe string nombre_trabajo_expontaneo() {
		    string Nombre;

		    if (nombretrabajo == null || ficheroftrabajo != TxtBotfot.Text ) {
			    // nombre del trabajo "expontáneo"
                IntPtr P_ftrabajo;
                {
                    string Nomaux = TxtBotfot.Text;
                    // Four extra nulls, plus the terminator StringToHGlobalUni adds, guarantee
                    // five UTF-16 slots after the end, enough for ".art" and a terminator even
                    // when there is no extension.
                    Nomaux += new String('\0', 4);
                    P_ftrabajo = Marshal.StringToHGlobalUni(Nomaux);
                }
                {
                    ushort* p;
                    // pointat returns the start of an extension of up to four characters, or the
                    // end of the string, and extension3 overwrites from there.
                    p = pointat((ushort*)P_ftrabajo.ToPointer());
                    extension3(p, 'a', 'r', 't');
                }
                Nombre = Marshal.PtrToStringUni(P_ftrabajo);
                Marshal.FreeHGlobal(P_ftrabajo);
		    } else {
                Nombre = nombretrabajo;
		    }
		    return Nombre;
	    }

	    private void guarda_trabajo_expontaneo() {
		    GuardaTrabajo(nombre_trabajo_expontaneo(), true);
	    }

        /// <summary>
        /// Allocates 520 bytes, room for 260 UTF-16 characters, and receives text rewritten
        /// relative to P_referencia. The caller owns P_ruta; libera_trabajo frees it through the
        /// Trabajo fields.
        /// </summary>
        private void guarda_ruta_relativa(out IntPtr P_ruta, String text, IntPtr P_referencia) {
            IntPtr P_origen;

            P_ruta = Marshal.AllocHGlobal(520);
            P_origen = Marshal.StringToHGlobalUni(text);
            InterComAerotri.relative_path16(P_ruta, 260, P_referencia, P_origen);
            Marshal.FreeHGlobal(P_origen);
        }
		
		/// <summary>
		/// An empty box becomes NaN. Text that atofl rejects with a SystemException becomes 1e+37.
		/// </summary>
		private float text_to_float(string text) {
			float f;
			
			if (text == "") {
				f = float.NaN;
			}
			else {
				try {
					f = Basicas._gcVarios.atofl(text.ToCharArray());
				}
				catch (System.SystemException) {
					f = 1e+37f;
				}
			}
			
			return f;
		}
		
		/// <summary>
		/// Packs up to five UTF-16 characters, little end first: chars 0 and 1 into cccc, 2 and 3
		/// into mmmm, 4 into dddd's low half. Example "abc": cccc = ('b' &lt;&lt; 16) | 'a', mmmm =
		/// 'c', dddd = 0. A null string packs as empty.
		/// </summary>
		private void chars_to_uint64(out uint cccc, out uint mmmm, out uint dddd, String s) {
			if (s == null) {
				s = "";
			}
			
			int largo;
			char[] chars;
			
			// Strings of six or more characters are cut to five; shorter strings keep their
			// length.
			if ((largo = s.Length) >= 6) {
                largo = 5;
				chars = s.ToCharArray(0, 5);
			} else {
				chars = s.ToCharArray();
			}
			
			cccc = mmmm = dddd = 0;
			
			if (largo > 4) {
				dddd |= chars[4];
			}
			
			if (largo > 2) {
                // Walks down from the highest index, shifting before each OR. Example for five
                // chars: mmmm ends as (chars[3] << 16) | chars[2], because chars[4], shifted
                // twice, leaves the 32-bit value.
                while (largo != 2) {
                    largo--;
                    mmmm <<= 16;
                    mmmm |= chars[largo];
                }
			}
			
			while (largo != 0) {
                largo--;
                cccc <<= 16;
                cccc |= chars[largo];
            }
		}

        /// <summary>
        /// Every HGlobal pointer stored in the struct is owned by the caller and must be released
        /// with libera_trabajo. Input paths are saved relative to filerefname, so the job can move
        /// together with its inputs.
        /// </summary>
        private unsafe void genera_trabajo(string filerefname, out InterComAerotri.Trabajo trabajo) {
            trabajo = new InterComAerotri.Trabajo();

            // All pointer fields start at zero so libera_trabajo frees only what this method
            // actually allocated.
            trabajo.ficheros.fotos = IntPtr.Zero;
            trabajo.ficheros.aproximadas = IntPtr.Zero;
            trabajo.ficheros.apoyo = IntPtr.Zero;
            trabajo.ficheros.gpsins = IntPtr.Zero;
            trabajo.ficheros.camara = IntPtr.Zero;

            trabajo.configsalida.SalidaDigi.P_ruta1 = IntPtr.Zero;
            trabajo.configsalida.SalidaDigi.P_ruta2 = IntPtr.Zero;
            trabajo.configsalida.SalidaImaster.P_ruta1 = IntPtr.Zero;
            trabajo.configsalida.SalidaImaster.P_ruta2 = IntPtr.Zero;

            trabajo.configsalida.fich_dibujo.cfilenames_main = null;
            trabajo.configsalida.fich_dibujo.cfilenames_residuos = null;

            if (CSmodelo.Checked) {
                trabajo.sensor = 1;
            } else {
                trabajo.sensor = 0; // cónico
            }
            if (SoloRel.Checked) {
                trabajo.modos.modo_ajuste = 1; // modo_ajuste, sólo_relativa
            } else {
                trabajo.modos.modo_ajuste = 0; // modo_ajuste, completo
            }

            trabajo.modos.modo_toma = 0; // convergente
            trabajo.modos.modo_medida = 0; // medida simple

            IntPtr P_filerefname;
            // The reference path is freed once all five relative paths are computed.
            P_filerefname = Marshal.StringToHGlobalUni(filerefname);

            if (TxtBotfot.Text != "") {
                guarda_ruta_relativa(out trabajo.ficheros.fotos, TxtBotfot.Text, P_filerefname);
            }

            if (TxtBotapr.Text != "") {
                guarda_ruta_relativa(out trabajo.ficheros.aproximadas, TxtBotapr.Text, P_filerefname);
            }

            if (TxtBotapy.Text != "") {
                guarda_ruta_relativa(out trabajo.ficheros.apoyo, TxtBotapy.Text, P_filerefname);
            }

            if (TxtBotgps.Text != "") {
                guarda_ruta_relativa(out trabajo.ficheros.gpsins, TxtBotgps.Text, P_filerefname);
            }

            if (TxtBotint.Text != "") {
                guarda_ruta_relativa(out trabajo.ficheros.camara, TxtBotint.Text, P_filerefname);
            }

            Marshal.FreeHGlobal(P_filerefname);

            trabajo.ficheros.generar = flags_generar;

            // Folder mode complements the code, the inverse of the check in procesa_config.
            trabajo.tipoficheros.tffot = FileTypes.FileTypeInfos[Tffot.Indice].aerotri;

            if (Fotfolder1.Checked)
                trabajo.tipoficheros.tffot = (byte)~trabajo.tipoficheros.tffot;

            trabajo.tipoficheros.tfapr = FileTypes.FileTypeInfos[Tfapr.Indice].aerotri;
            trabajo.tipoficheros.tfapy = FileTypes.FileTypeInfos[Tfapy.Indice].aerotri;
            trabajo.tipoficheros.tfgps = FileTypes.FileTypeInfos[Tfgps.Indice].aerotri;
            trabajo.tipoficheros.tfint = FileTypes.FileTypeInfos[Tfint.Indice].aerotri;

            if (!Chkaprajs.Checked) {
                trabajo.tipoficheros.tdapr = 0;
            } else {
                trabajo.tipoficheros.tdapr = 1;
            }

            trabajo.datosgps = datosgps;
            // signoins is 1 when the GPS file type code is 0 or 1, and 0 otherwise.
            trabajo.datosgps.signoins = Convert.ToByte(trabajo.tipoficheros.tfgps <= 1);

            trabajo.conjuntas.xy = (byte)ListConjuntasxy.T.SelectedIndex;
            trabajo.conjuntas.XY = (byte)ListConjuntasXY.T.SelectedIndex;
            trabajo.conjuntas.planiZ = (byte)ListConjuntasplaniZ.T.SelectedIndex;

            trabajo.autocalib.existe = Convert.ToByte(ChkAutoCalib.Checked);
            trabajo.autocalib.selected = CInterna.DChk;
            trabajo.autocalib.config_dist = CInterna.S;

            trabajo.apriori.f = text_to_float(txtsigmaf.Text);

            trabajo.apriori.pXY = text_to_float(txtsigmaXY.Text);
            trabajo.apriori.pZ = text_to_float(txtsigmaZ.Text);

            trabajo.apriori.gpsXY = text_to_float(txtsigmaGPSXY.Text);
            trabajo.apriori.gpsZ = text_to_float(txtsigmaGPSZ.Text);

            trabajo.apriori.insWF = text_to_float(txtsigmaINSWF.Text);
            trabajo.apriori.insK = text_to_float(txtsigmaINSK.Text);

            if (this.Rob0.Checked) {
                trabajo.opciones.estimador = 0;
            } else {
                // Robust estimators are numbered from 1, so combo index 0 is stored as 1.
                trabajo.opciones.estimador = (byte)(1 + this.Comestimador.SelectedIndex);
            }

            trabajo.valoresaproximados = aproximados;

            trabajo.sistema.nsistema = (uint)ControlSistema.GetSistema();
            trabajo.sistema.elipsoide = ControlSistema.GetElipsoide();
            try {
                // Undulation text that atofl cannot parse is saved as 0.
                trabajo.sistema.ondulacion = Basicas._gcVarios.atofl(ControlSistema.GetOndulacionText().ToCharArray());
            }
            catch (SystemException) {
                trabajo.sistema.ondulacion = 0f;
            }
            trabajo.sistema.elip = ControlSistema.Celipsoideotro.V;
            trabajo.sistema.tierra = ControlSistema.Ctierra.V;
            trabajo.sistema.valoressistemas = ControlSistema.Csistemas.V;

            trabajo.salidatrabajo.log_ajuste = Convert.ToByte(FLog1.Chkajuste.Checked);
            trabajo.salidatrabajo.log_level = FLog1.get_log_level();
            trabajo.salidatrabajo.log_pdfs = Convert.ToByte(FLog1.Chkpdfs.Checked);
            trabajo.salidatrabajo.muestra_html = Convert.ToByte(muestra_html.b);

            {
                // Starts from the shared output settings but rebuilds both bit words from the
                // check boxes, so bits at null slots come out zero.
                trabajo.configsalida = CSalida.S;

                trabajo.configsalida.SalidaF0 = 0;
                trabajo.configsalida.SalidaF1 = 0;

                {
                    ushort i;
                    ushort Salida;
                    Salida = 1;

                    for (i = 0; i < 16; i++) {
                        if (ChkF0[i] != null && ChkF0[i].Checked) { trabajo.configsalida.SalidaF0 |= Salida; }
                        Salida <<= 1;
                    }
                    Salida = 1;
                    for (i = 0; i < 16; i++) {
                        if (ChkF1[i] != null && ChkF1[i].Checked) { trabajo.configsalida.SalidaF1 |= Salida; }
                        Salida <<= 1;
                    }
                }

                // Each unit label goes into its own _l/_m/_h triple, which procesa_config reads
                // back as a string.
                chars_to_uint64(out trabajo.configsalida.General.uniim_l, out trabajo.configsalida.General.uniim_m, out trabajo.configsalida.General.uniim_h, suni.p);
                chars_to_uint64(out trabajo.configsalida.General.unif_l, out trabajo.configsalida.General.unif_m, out trabajo.configsalida.General.unif_h, suni.f);
                chars_to_uint64(out trabajo.configsalida.General.unit_l, out trabajo.configsalida.General.unit_m, out trabajo.configsalida.General.unit_h, suni.t);

                // ficheros asociados a la salida
                if (rutasDigi.s1 != null) {
                    trabajo.configsalida.SalidaDigi.P_ruta1 = Marshal.StringToHGlobalUni(rutasDigi.s1);
                }
                if (rutasDigi.s2 != null) {
                    trabajo.configsalida.SalidaDigi.P_ruta2 = Marshal.StringToHGlobalUni(rutasDigi.s2);
                }
                if (rutasImaster.s1 != null) {
                    trabajo.configsalida.SalidaImaster.P_ruta1 = Marshal.StringToHGlobalUni(rutasImaster.s1);
                }
                if (rutasImaster.s2 != null) {
                    trabajo.configsalida.SalidaImaster.P_ruta2 = Marshal.StringToHGlobalUni(rutasImaster.s2);
                }
            }

            // With no graphics link the drawing output gets a null window handle.
            if (enlaces.EnlaceGrafico == null) {
                trabajo.configsalida.fich_dibujo.hwnd = null;
            }
            else {
                trabajo.configsalida.fich_dibujo.hwnd = varias.get_enlace_hwnd(enlaces.EnlaceGrafico);
            }

            trabajo.configsalida.fich_dibujo.ConfigDibujo = 3; // borra ficheros

            // Two null-terminated arrays of two config file names each. libera_trabajo walks them
            // to the zero entry, frees each string and then the array.
            trabajo.configsalida.fich_dibujo.cfilenames_main = (IntPtr*)Marshal.AllocHGlobal(sizeof(IntPtr) * 3).ToPointer();
            trabajo.configsalida.fich_dibujo.cfilenames_main[0] = Marshal.StringToHGlobalUni(GetUserOrDefault_File(@"Configuraciones\Grafico\f-claro.cfg"));
            trabajo.configsalida.fich_dibujo.cfilenames_main[1] = Marshal.StringToHGlobalUni(GetUserOrDefault_File(@"Configuraciones\Grafico\f-negro.cfg"));
            trabajo.configsalida.fich_dibujo.cfilenames_main[2] = IntPtr.Zero;

            trabajo.configsalida.fich_dibujo.cfilenames_residuos = (IntPtr*)Marshal.AllocHGlobal(sizeof(IntPtr) * 3).ToPointer();
            trabajo.configsalida.fich_dibujo.cfilenames_residuos[0] = Marshal.StringToHGlobalUni(GetUserOrDefault_File(@"Configuraciones\Grafico\Calib_claro.cfg"));
            trabajo.configsalida.fich_dibujo.cfilenames_residuos[1] = Marshal.StringToHGlobalUni(GetUserOrDefault_File(@"Configuraciones\Grafico\Calib_negro.cfg"));
            trabajo.configsalida.fich_dibujo.cfilenames_residuos[2] = IntPtr.Zero;

            trabajo.opciones.unigiros = 2;
            // At most 19 limits are copied, followed by +Infinity as the end marker that
            // procesa_config scans for.
            fixed (float* escala = trabajo.opciones.residuos_escala) {
                float[] v = Escalares.limites;
                int l2 = v.Length;
                if (l2 > 19) // demasiados puntos
                    l2 = 19;

                for (int i = 0; i < l2; i++) {
                    escala[i] = v[i];
                }

                escala[l2] = float.PositiveInfinity;
            }

            // A negative Value means custom limits and is stored as 255.
            if (Escalares.Value >= 0) {
                trabajo.opciones.escalaresiduos = (byte)Escalares.Value;
            }
            else {
                trabajo.opciones.escalaresiduos = 255;
            }

            // A checked box stores 2, not 1; procesa_config treats any non-zero value as checked.
            if (!Chkfillgps.Checked) {
                trabajo.opciones.interp_gps = 0;
            }
            else {
                trabajo.opciones.interp_gps = 2; // aerolit
            }
            trabajo.opciones.interp_resgps = Convert.ToByte(Chkinterp_resgps.Checked);
            trabajo.opciones.bgirok = Convert.ToByte(Chkfotosgiradas.Checked);
            trabajo.opciones.fijas = Convert.ToByte(Variables.Checked);
            trabajo.opciones.completo = 1; // nunca afecta
            trabajo.opciones.reescribe_cpp = 0; // esto lo toca el programa de condiciones de proyecto
	    }

	    /// <summary>
	    /// Frees only HGlobal memory allocated by genera_trabajo or Calcular_Click; structs from
	    /// the native reader use libera_trabajoAT instead. The struct is passed by value, but its
	    /// pointers still refer to the same memory.
	    /// </summary>
	    private unsafe static void libera_trabajo(InterComAerotri.Trabajo trabajo) {
		
            // fije memória asignada 

            if (trabajo.ficheros.fotos != IntPtr.Zero)
                Marshal.FreeHGlobal(trabajo.ficheros.fotos);

            if (trabajo.ficheros.aproximadas != IntPtr.Zero)
                Marshal.FreeHGlobal(trabajo.ficheros.aproximadas);

            if (trabajo.ficheros.apoyo != IntPtr.Zero)
                Marshal.FreeHGlobal(trabajo.ficheros.apoyo);

            if (trabajo.ficheros.gpsins != IntPtr.Zero)
                Marshal.FreeHGlobal(trabajo.ficheros.gpsins);

            if (trabajo.ficheros.camara != IntPtr.Zero)
                Marshal.FreeHGlobal(trabajo.ficheros.camara);

            // configuración

            if (trabajo.configsalida.SalidaDigi.P_ruta1 != IntPtr.Zero)
                Marshal.FreeHGlobal(trabajo.configsalida.SalidaDigi.P_ruta1);
		    if (trabajo.configsalida.SalidaDigi.P_ruta2 != IntPtr.Zero)
                Marshal.FreeHGlobal(trabajo.configsalida.SalidaDigi.P_ruta2);
		    if (trabajo.configsalida.SalidaImaster.P_ruta1 != IntPtr.Zero)
                Marshal.FreeHGlobal(trabajo.configsalida.SalidaImaster.P_ruta1);
		    if (trabajo.configsalida.SalidaImaster.P_ruta2 != IntPtr.Zero)
                Marshal.FreeHGlobal(trabajo.configsalida.SalidaImaster.P_ruta2);

            // The array is walked up to its IntPtr.Zero entry before the array block itself is
            // freed.
            if (trabajo.configsalida.fich_dibujo.cfilenames_main != null) {
                for (IntPtr* p = trabajo.configsalida.fich_dibujo.cfilenames_main; *p != IntPtr.Zero; p++) {
                    Marshal.FreeHGlobal(*p);
                }

                Marshal.FreeHGlobal(new IntPtr(trabajo.configsalida.fich_dibujo.cfilenames_main));
            }

            if (trabajo.configsalida.fich_dibujo.cfilenames_residuos != null) {
                for (IntPtr* p = trabajo.configsalida.fich_dibujo.cfilenames_residuos; *p != IntPtr.Zero; p++) {
                    Marshal.FreeHGlobal(*p);
                }

                Marshal.FreeHGlobal(new IntPtr(trabajo.configsalida.fich_dibujo.cfilenames_residuos));
            }
	    }

	    /// <summary>
	    /// Builds, writes and frees a Trabajo in that order. libera_trabajo runs before the result
	    /// is checked, so nothing leaks on failure. modo true also updates the title, nombretrabajo
	    /// and the current directory.
	    /// </summary>
	    private unsafe void GuardaTrabajo(string fullpathname, bool modo) {
		    InterComAerotri.Trabajo trabajo;

            genera_trabajo(fullpathname, out trabajo);

            int m;
		    {
			    IntPtr F = Marshal.StringToHGlobalUni(fullpathname);
			    m = InterComAerotri.escribe_trabajoAT(F, &trabajo, Convert.ToByte(modo));
			    Marshal.FreeHGlobal(F);
		    }

		    libera_trabajo(trabajo);

		    // Non-zero codes below 5 are reported as "could not open for writing" and higher codes
		    // as "not written correctly"; either way the title and job name stay unchanged.
		    if (m != 0) {
			    if (m < 5) {
				    MessageBoxAT.Show(get_texto(Textos.Cods.Error_en_la_escritura_del_fichero_de_trabajo) + " " + get_texto(Textos.Cods.No_se_pudo_abrir_para_escribirlo));
			    }
			    else {
				    MessageBoxAT.Show(get_texto(Textos.Cods.Error_en_la_escritura_del_fichero_de_trabajo) + " " + get_texto(Textos.Cods.El_fichero_no_se_escribió_correctamente));
			    }
			    return;
		    }

		    if (modo) {
			    String fullfilename;
			    try {
                    fullfilename = Path.GetFileNameWithoutExtension(fullpathname);
			    }
			    catch (Exception) {
				    fullfilename = fullpathname;
			    }
			    NotificaTitulo(fullfilename);
			    nombretrabajo = fullpathname;

                // se tiene que cambiar el directorio actual, recuerda que el directorio este se toma
                // como punto de referencia
                try {
                    fullfilename = Path.GetDirectoryName(fullpathname);
                    if (fullfilename!= string.Empty) {
                        Environment.CurrentDirectory = fullfilename;
                    }
                }
                catch (Exception) {
                }
            }

	    }

	    /// <summary>
	    /// On Windows it opens cmd in the current directory with AppPath appended to PATH.
	    /// Elsewhere it starts x-terminal-emulator with the same working directory and PATH
	    /// addition.
	    /// </summary>
	    private void HVCmd_Click(object sender, EventArgs e) {
            if (Environment.OSVersion.Platform != PlatformID.Unix) {
			Process.Start("cmd", "/K SET PATH=%PATH%;" + AppPath + "\n cd \"" + System.Environment.CurrentDirectory + "\"");
                return;
            }
            // sin cmd: el terminal del sistema, en el mismo directorio y con AppPath en el PATH
            ProcessStartInfo terminal = new ProcessStartInfo("x-terminal-emulator");
            // UseShellExecute must be false for EnvironmentVariables to apply to the started
            // process.
            terminal.UseShellExecute = false;
            terminal.WorkingDirectory = System.Environment.CurrentDirectory;
            terminal.EnvironmentVariables["PATH"] = Environment.GetEnvironmentVariable("PATH") + Path.PathSeparator + AppPath;
            Process.Start(terminal);
        }

        /// <summary>
        /// Starts Modelos.exe from AppPath; a missing file throws from Process.Start, which is not
        /// caught here.
        /// </summary>
        private void HModelos_Click(object sender, EventArgs e) {
            Process.Start(AppPath + "Modelos.exe");
        }

        /// <summary>
        /// Restores the full layout. Re-adding Avanzado before Salida keeps their order, and the
        /// approximations picker moves back to its own row.
        /// </summary>
        private void CSconico_Click(object sender, EventArgs e) {
            this.CSmodelo.Checked = false;
            this.CSconico.Checked = true;

            if (!this.TabControl1.TabPages.Contains(TabAvanzado)) {
                TabControl1.TabPages.Add(TabAvanzado);
            }
            if (!TabControl1.TabPages.Contains(TabSalida)) {
                TabControl1.TabPages.Add(TabSalida);
            }

            this.TxtBotfot.Visible = true;
            this.Tffot.Visible = true;
            this.Chkaprajs.Visible = true;
            this.TxtBotgps.Visible = true;
            this.Tfgps.Visible = true;
            this.TxtBotint.Visible = true;
            this.Tfint.Visible = true;
            this.GBoxPrecisiones.Visible = true;
            this.GroupBox11.Visible = true;
            this.TxtBotapr.TextLocation = new Point(424, 150);
            this.Tfapr.Location = new Point(324, 182);
            this.TxtBotapr.L.Text = get_texto(Textos.Cods.Fichero_de_valores_aproximados);
        }

        /// <summary>
        /// Local-model mode keeps only the approximations picker, relabelled as the model file and
        /// moved to the photo-file row, plus the control file and coordinate system. Calcular_Click
        /// then runs Calcular_modelolocal.
        /// </summary>
        private void CSmodelo_Click(object sender, EventArgs e) {
            this.CSconico.Checked = false;
            this.CSmodelo.Checked = true;

            TabPrincipal.Select();

            if (this.TabControl1.TabPages.Contains(TabAvanzado)) {
                TabControl1.TabPages.Remove(TabAvanzado);
            }

            if (this.TabControl1.TabPages.Contains(TabSalida)) {
                TabControl1.TabPages.Remove(TabSalida);
            }

            this.TxtBotfot.Visible = false;
            this.Tffot.Visible = false;
            this.Chkaprajs.Visible = false;
            this.TxtBotgps.Visible = false;
            this.Tfgps.Visible = false;
            this.TxtBotint.Visible = false;
            this.Tfint.Visible = false;
            this.GBoxPrecisiones.Visible = false;
            this.GroupBox11.Visible = false;
            this.TxtBotapr.TextLocation = this.TxtBotfot.TextLocation;
            this.Tfapr.Location = Tffot.Location;
            this.TxtBotapr.L.Text = get_texto(Textos.Cods.Fichero_de_modelo_local);
        }

        /// <summary>
        /// TrimStart(null) removes leading whitespace only.
        /// </summary>
        private void TxtBot_Validated(object sender, EventArgs e) {
            ((TextBox)sender).Text = ((TextBox)sender).Text.TrimStart(null);
        }

        /// <summary>
        /// Any change to auto-calibration unchecks "already adjusted", and the settings link
        /// follows the box.
        /// </summary>
        private void ChkAutoCalib_Click(object sender, EventArgs e) {
            LabelCalib.Enabled = this.ChkAutoCalib.Checked;
            this.Chkaprajs.Checked = false;
        }

        /// <summary>
        /// A mouse-up on the tab inside LabelCalib's bounds turns auto-calibration on, checking the
        /// box and running ChkAutoCalib_Click as a click on it would.
        /// </summary>
        private void TabAvanzado_MouseUp(object sender, MouseEventArgs e) {
            if ((e.X >= LabelCalib.Left) && (e.X < LabelCalib.Left + LabelCalib.Width) &&
                (e.Y >= LabelCalib.Top) && (e.Y < LabelCalib.Top + LabelCalib.Height)) {
                ChkAutoCalib.Checked = true;
                ChkAutoCalib_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The modal dialog edits GPS settings, and the label is rebuilt from datosgps once it
        /// closes.
        /// </summary>
        private void lbltdgps_Click(object sender, EventArgs e) {
            this.FormtdGPS1.ShowDialog();
            lbltdgps.Text = nombres_tdgps[(byte)(datosgps.tdgps + 1)] + "/" + nombres_tdgps[(byte)(datosgps.tdins + 1)];
        }

        /// <summary>
        /// Each validation failure shows a message and falls through to the shared cleanup, so the
        /// buffers and flags below are released on every path.
        /// </summary>
        private unsafe void Calcular_modelolocal() {
            int m;
            string s3;

            IntPtr P_mensaje = IntPtr.Zero;
            IntPtr P_ap_filenames = IntPtr.Zero;
            IntPtr P_apy_filenames = IntPtr.Zero;

            if (calculando) {
                return;
            }
            calculando = true;

            // Checks, in order, the model file and then the control file: not empty, no invalid
            // path characters, and an extension accepted for the selected type. Only then are
            // their HGlobal copies made.
            if (TxtBotapr.Text == "") {
                MessageBoxAT.Show(get_texto(Textos.Cods.Debe_indicar_modelo_local));
            } else if (TxtBotapr.Text.IndexOfAny(Path.GetInvalidPathChars()) != -1) {
                MessageBoxAT.Show(get_texto(Textos.Cods.ajbloque_Nombre_valores_aproximados_no_válido));
            } else if (CheckExtension(TxtBotapr.Text, Tfapr.Indice, FileTypes.TipoFiltro.Aproximadas)) {
                // q tal si pasamos a puntero en la propia llamada, por si hay errores...
                P_ap_filenames = Marshal.StringToHGlobalUni(TxtBotapr.Text + new String('\0', 4));

                if (TxtBotapy.Text == "") {
                    MessageBoxAT.Show(get_texto(Textos.Cods.Debe_indicar_apoyo));
                } else if (TxtBotapy.Text.IndexOfAny(Path.GetInvalidPathChars()) != -1) {
                    MessageBoxAT.Show(get_texto(Textos.Cods.ajbloque_Nombre_apoyo_no_válido));
                } else if (CheckExtension(TxtBotapy.Text, Tfapy.Indice, FileTypes.TipoFiltro.Apoyo)) {
                    // q tal si pasamos a puntero en la propia llamada, por si hay errores...
                    P_apy_filenames = Marshal.StringToHGlobalUni(TxtBotapy.Text + new String('\0', 4));

                    ahora_no_se_puede_cerrar = 1;

                    // The job is saved before transforming, under the name from
                    // nombre_trabajo_expontaneo.
                    guarda_trabajo_expontaneo();

                    IxvaLin.SistemadeCoordenadas.Sistema Csist;

                    Csist = ControlSistema.Sistema;

                    // CSalida's terrain unit fields are refreshed from suni.t before the call.
                    chars_to_uint64(out CSalida.S.General.unit_l, out CSalida.S.General.unit_m, out CSalida.S.General.unit_h, suni.t);

                    // 1024 bytes give the native side room for a 512-character UTF-16 message.
                    P_mensaje = Marshal.AllocHGlobal(1024);

                    // A missing native library yields code -4 and an unhandled native exception
                    // code -3, each with its own message, so the code below still runs.
                    try {
                        m = InterComAerotri.transforma_terreno_a_local(P_apy_filenames, Globales.FileTypes.FileTypeInfos[Tfapy.Indice].aerotri,
                            &Csist, P_ap_filenames, Globales.FileTypes.FileTypeInfos[Tfapr.Indice].aerotri,
                            1, P_mensaje, Convert.ToByte(idioma));

                        s3 = Marshal.PtrToStringUni(P_mensaje);
                    }
                    catch (DllNotFoundException) {
                        m = -4;
                        s3 = get_texto(Textos.Cods.No_se_ha_podido_abrir_ajbloque);
                    }
                    catch (SEHException) {
                        s3 = "Excepción no controlada en el ajuste del modelo";
                        m = -3;
                    }

                    lblinfo.Text = "";
                    lblinfo.Refresh();
                    lblinfo.ForeColor = SystemColors.ControlText;

                    // Code -1 shows nothing. Codes of 100 or more get the "calculation finished"
                    // prefix.
                    if (m != -1) {
                        if (m >= 100) {
                            s3 = get_texto(Textos.Cods.Cálculo_terminado) + "\n\n" + s3;
                        }

                        MessageBoxAT.Show(s3);
                    }
                }
            }

            if (P_mensaje != IntPtr.Zero)
                Marshal.FreeHGlobal(P_mensaje);
            if (P_ap_filenames != IntPtr.Zero)
                Marshal.FreeHGlobal(P_ap_filenames);
            if (P_apy_filenames != IntPtr.Zero)
                Marshal.FreeHGlobal(P_apy_filenames);

            calculando = false;

            ahora_no_se_puede_cerrar = 0;
        }


        /// <summary>
        /// Runs the full computation. It saves the job, runs the relative step when only
        /// approximations are wanted or no approximations file is set, then runs the absolute
        /// adjustment. Afterwards it repoints inputs to generated files and opens viewers. The
        /// finally block always clears calculando, resets the close lock and re-enables the
        /// controls.
        /// </summary>
        private unsafe void Calcular_Click(object sender, EventArgs e) {
            int m;
            string s3;
            IntPtr Str = IntPtr.Zero;
            IntPtr P_mensaje = IntPtr.Zero;
            IntPtr Dataptr = IntPtr.Zero;
            IntPtr data = IntPtr.Zero;
            ushort* p = null;
            bool seguir = true;
            InterComAerotri.Buffer_to to = new InterComAerotri.Buffer_to();

            // In local-model mode the whole computation is handed to Calcular_modelolocal.
            if (CSmodelo.Checked) {
                Calcular_modelolocal();
                return;
            }

            if (calculando) {
                return;
            }

            // The photo file is the one required input; without it nothing is disabled or
            // allocated.
            if (TxtBotfot.Text == "") {
                MessageBoxAT.Show(get_texto(Textos.Cods.relativa_Debe_indicar_fotogramas));
                return;
            }

            calculando = true;

            // The menus, the input group and the camera picker are disabled until
            // fin_calculando_enable runs in the finally block.
            calculando_disable();

            try {
            EditorD.InterComEditorD.FicheroBnf EDatos;
            EDatos.plist = 0;
            EDatos.punteros = null;
            EDatos.enes = null;
            EDatos.varios = null;

            // log de ajuste
            to.id = (IntPtr)(-1);

            InterComAerotri.Trabajo trabajo;
            // Reuses the current job name or derives one from the photo file, and the same name is
            // used when saving below.
            String nombre_en_uso = nombre_trabajo_expontaneo();

            genera_trabajo(nombre_en_uso, out trabajo);

            // calculo relativo
            if (SoloRel.Checked || trabajo.ficheros.aproximadas == IntPtr.Zero)
            {
                // Relative parameters are prepared only when approximations must be computed. A
                // non-zero result is added to PREPARA_RELATIVA_BASE to pick the message.
                Dataptr = InterComAerotri.get_relativa_params();
                m = InterComAerotri.prepara_trabajo_relativa(&trabajo, Dataptr);
                if (m != 0)
                {
                    MessageBoxAT.Show(get_texto(Textos.Cods.PREPARA_RELATIVA_BASE + (uint)m));
                    seguir = false;
                }
            }

            // From here on Str holds the photo path with room to swap its extension, and each
            // output file name below is built by rewriting the extension in place.
            if (seguir) {
                GuardaTrabajo(nombre_en_uso, true);
                
                // Five extra nulls plus the terminator leave room for extension4's six characters
                // (".html" and a null) even when the photo file has a three-character extension.
                Str = Marshal.StringToHGlobalUni(TxtBotfot.Text + new String('\0', 1 + 4));

                p = pointat((ushort*)Str.ToPointer());
            
                // The adjustment log is opened only when the log output bit (0x10, Chklog) is set
                // and FLog1 asks for the adjustment log. If opening fails, the run continues
                // without it.
                if ((trabajo.configsalida.SalidaF0 & 0x10) != 0 && trabajo.salidatrabajo.log_ajuste != 0) {
                    // Writing a dot and three nulls cuts the name just after the dot; the dot is
                    // then removed. Example: "C:\v\fotos.txt" becomes "C:\v\fotos" and the log is
                    // "C:\v\fotos_ajuste.log".
                    extension3(p, 0, 0, 0);
                    string s = Marshal.PtrToStringUni(Str);
                    s = s.Substring(0, s.Length - 1);
                    IntPtr str = Marshal.StringToHGlobalUni(s+"_ajuste.log");
                    // abre el stream
                    m = InterComAerotri.toopen(str, &to);
                    Marshal.FreeHGlobal(str);
                    
                    if (m != 0) {
                        to.id = (IntPtr)(-1);
                        m = 0;
                        // no abre, no pasa nada
                    } else {
                        s = "Cálculo comenzado en "+DateTime.Now.ToString()+"\n";
                        str = Marshal.StringToHGlobalAnsi(s);
                        InterComAerotri.towrite_string(&to, (sbyte*)str.ToPointer());
                        Marshal.FreeHGlobal(str);
                    }
                }
            
                ahora_no_se_puede_cerrar = 1;
                // Shared 1024-byte buffer in which the native steps return their message text.
                P_mensaje = Marshal.AllocHGlobal(1024);
            
                if (SoloRel.Checked || trabajo.ficheros.aproximadas == IntPtr.Zero) {
                    set_message(get_texto(Textos.Cods.Esperando_a_que_termine_el_cálculo));
                    lblinfo.Text = get_texto(Textos.Cods.Calculando_valores_aproximados);
                    lblinfo.Refresh();
                    // The 1168 passed here is 1152 + 16, the offset WndProc answers by showing the
                    // text from LParam in lblinfo.
                    m = InterComAerotri.calcula_relativa(Handle, 1168, Dataptr, null, P_mensaje, Convert.ToByte(idioma));
                    lblinfo.Text = "";
                    lblinfo.Refresh();
                    // For codes from partialerror through manyblocks, when a text editor is
                    // linked, the photo name with ".pro" is passed to it.
                    if (m >= (int)InterComAerotri.ATCalculaRelativaCodes.partialerror && m <= (int)InterComAerotri.ATCalculaRelativaCodes.manyblocks && enlaces.EnlaceEdTexto != null) {
                        string[] Ficheros = new string[3];

                        Ficheros[0] = "-g";
                        Ficheros[1] = "Aerotri";
                        extension3(p, 'p', 'r', 'o');
                        Ficheros[2] = Marshal.PtrToStringUni(Str);

                        malditopuntoNETEditorT.annade_ficheros(enlaces.EnlaceEdTexto, Ficheros);
                    }

                    set_message(mensaje_pordefecto);

                    s3 = null;
                    // On -1 no message is read, so s3 stays null.
                    if (m != -1) {
                        s3 = Marshal.PtrToStringUni(P_mensaje);
                    }

                    // In "approximations only" mode the run ends here, adding a hint to read the
                    // process file when the code is partialerror or higher.
                    if (SoloRel.Checked) {
                        if (m >= (int)InterComAerotri.ATCalculaRelativaCodes.partialerror) {
                            s3 = s3 + "\n\n      " + get_texto(Textos.Cods.Mirar_el_fichero_de_proceso);
                        }

                        if (m != -1) {
                            MessageBoxAT.Show(s3);
                        }

                        seguir = false;
                    } else {
                        // An adjustment error names the .pro file in the message so the user can
                        // look for wrong points.
                        if (m == (int)InterComAerotri.ATCalculaRelativaCodes.error_ajuste) {
                            extension3(p, 'p', 'r', 'o');
                            s3 = get_texto(Textos.Cods.Error_en_valores_aproximados) + s3
                                + "\n\n" + get_texto(Textos.Cods.Mirar_el_fichero_de_proceso) + ", " + Marshal.PtrToStringUni(Str) + get_texto(Textos.Cods.para_posibles_puntos_erróneos);
                        }

                        // Codes 0, partialerror and manyblocks carry on to use the generated
                        // approximations; any other code ends the run, silently when it is -1.
                        if (m != 0 && m != (int)InterComAerotri.ATCalculaRelativaCodes.partialerror && m != (int)InterComAerotri.ATCalculaRelativaCodes.manyblocks) {
                            if (m != -1) { // con -1 no se quiere hacer, se pulsó cancelar
                                MessageBoxAT.Show(s3);
                            }
                            seguir = false;
                        } else {
                            // The new approximations are the photo name with ".prm". Both the box
                            // and the in-memory job switch to it, with type code 0.
                            extension3(p, 'p', 'r', 'm');

                            this.TxtBotapr.Text = Marshal.PtrToStringUni(Str);
                            this.Tfapr.Indice = FileTypes.TipoFichero.Aerotriccpp;
                            this.Tfapr.actualiza();
                            // The previous pointer was zero, because this branch runs only when no
                            // approximations file was set. The new HGlobal string is freed later
                            // by libera_trabajo.
                            trabajo.ficheros.aproximadas = Marshal.StringToHGlobalUni(this.TxtBotapr.Text);
                            trabajo.tipoficheros.tfapr = 0; // prm

                            // After a partial error the user is told and the run stops; after
                            // manyblocks it continues only if the user picks the first button.
                            if (m == (int)InterComAerotri.ATCalculaRelativaCodes.partialerror) {
                                MessageBoxAT.Show(s3 + "\n\n" + get_texto(Textos.Cods.Si_desea_continuar));
                                seguir = false;
                            } else if (m == (int)InterComAerotri.ATCalculaRelativaCodes.manyblocks && ShowMessageWait(s3 + "\n\n" + get_texto(Textos.Cods.Desea_continuar_con_el_ajuste), Globales.Textos.YesNo(idioma), 1) != 1) {
                                // msgbox con qstn de si continuar.
                                seguir = false;
                            } else if (trabajo.tipoficheros.tffot != 0) {
                                // When the photo file is not type 0, the job is pointed at the
                                // ".ftm" file beside it. The old HGlobal path is freed before
                                // being replaced.
                                extension3(p, 'f', 't', 'm');

                                Marshal.FreeHGlobal(trabajo.ficheros.fotos);
                                trabajo.ficheros.fotos = Marshal.StringToHGlobalUni(Marshal.PtrToStringUni(Str));
                                trabajo.tipoficheros.tffot = 0;
                            }
                        }
                    }
                }
            }

            // The absolute step runs after a successful relative step or directly when
            // approximations already exist.
            if (seguir) {
                data = InterComAerotri.get_absoluta_calldata(); // calculo absoluto;

                // A non-zero preparation code is added to PREPARA_ABSOLUTA_BASE to pick the
                // message.
                m = InterComAerotri.prepara_trabajo_absoluta(&trabajo, data, 1);
                if (m != 0) {
                    MessageBoxAT.Show(get_texto(Textos.Cods.PREPARA_ABSOLUTA_BASE + (uint)m));
                } else {
                    set_message(get_texto(Textos.Cods.Esperando_a_que_termine_el_cálculo));
                    lblinfo.Text = get_texto(Textos.Cods.Realizando_el_ajuste_del_bloque);
                    lblinfo.Refresh();
                    try {
                        InterComAerotri.Buffer_to* p2;

                        // A null pointer tells the adjustment there is no open log stream.
                        if (to.id == (IntPtr)(-1)) {
                            p2 = null;
                        } else {
                            p2 = &to;
                        }

                        // Repeats the adjustment only while it returns fewcontrol_gps and the user
                        // agrees to an arbitrary system. change_absparams alters the call data
                        // before the next pass.
                        for (;;) {
                            m = InterComAerotri.calcula_absoluta(this.Handle, 1168, p2, data, &EDatos, P_mensaje, Convert.ToByte(idioma));
                            s3 = Marshal.PtrToStringUni(P_mensaje);

                            if (m != (int)InterComAerotri.CalculaAbsoluta.fewcontrol_gps || ShowMessageWait(s3 + "\n\n" + get_texto(Textos.Cods.Desea_calcular_en_sistema_arbitrario), Globales.Textos.YesNo(idioma), 1) != 1) {
                                break;
                            }

                            InterComAerotri.change_absparams(data, 1, 1);
                        }
                    } catch (DllNotFoundException) {
                        // A missing library gives -4 and an unhandled native exception -3; the
                        // finally still restores the status message.
                        m = -4;
                        s3 = get_texto(Textos.Cods.No_se_ha_podido_abrir_ajbloque);
                    } catch (SEHException) {
                        s3 = "Excepción no controlada en el ajuste del bloque";
                        m = -3;
                    } finally {
                        set_message(mensaje_pordefecto);
                    }

                    lblinfo.Text = "";
                    lblinfo.Refresh();
                    lblinfo.ForeColor = SystemColors.ControlText;

                    // Codes -1 and fewcontrol_gps show nothing more. Codes at or above
                    // minorerr_unknown count as finished and m becomes 0, so the follow-up steps
                    // below treat them as full success.
                    if (m != -1 && m != (int)InterComAerotri.CalculaAbsoluta.fewcontrol_gps) {
                        if (m >= (int)InterComAerotri.CalculaAbsoluta.minorerr_unknown) {
                            s3 = get_texto(Textos.Cods.Cálculo_terminado) + "\n\n" + s3;
                            m = 0;
                        }

                        MessageBoxAT.Show(s3);
                    }

                    // If the panel is waiting to close, only the data list is released and the
                    // rest is skipped.
                    if (cuando_puedas_cierrate) {
                        if (m == 0)
                            InterComAerotri.free_plist(EDatos.plist);
                    } else {
                        if (m == 0 && enlaces.EnlaceGrafico != null) {
                            varias.get_enlace_hwnd(enlaces.EnlaceGrafico);
                        }

                        // The output bits used for this run are kept in CSalida for the sub-forms.
                        // With muestra_html and the .html output bit (0x2, Chkhtm), the .html file
                        // is opened through the shell and any failure is ignored.
                        if (m >= 0) {
                            CSalida.S.SalidaF0 = trabajo.configsalida.SalidaF0;
                            CSalida.S.SalidaF1 = trabajo.configsalida.SalidaF1;

                            if (m == 0 && muestra_html.b && (CSalida.S.SalidaF1 & 0x2) != 0) {
                                extension4(p, 'h', 't', 'm', 'l');

                                try {
                                    Process.Start(Marshal.PtrToStringUni(Str));
                                }
                                catch (SystemException) {
                                }
                            }

                            // For codes other than 2 to 4, a successful run that wrote the
                            // adjusted-values file (0x100, Chkajs) puts the ".ajs" file in the
                            // approximations box and marks it as adjusted. Otherwise generar bit
                            // 0x2 switches a non-native approximations file to the ".prm" beside
                            // it.
                            if (m < 2 || m > 4) {
                                if (m == 0 && (CSalida.S.SalidaF0 & 0x100) != 0) {
                                    extension3(p, 'a', 'j', 's');

                                    this.TxtBotapr.Text = Marshal.PtrToStringUni(Str);
                                    this.Chkaprajs.Checked = true;

                                    Tfapr.Indice = FileTypes.TipoFichero.Aerotriccpp;

                                    Tfapr.actualiza();
                                } else if (Tfapr.Indice != FileTypes.TipoFichero.Aerotriccpp && (trabajo.ficheros.generar & 0x2) != 0) {
                                    // guarda el valor aproximado en xmrk
                                    IntPtr Str3;
                                    {
                                        string nom = TxtBotapr.Text;
                                        nom += new String('\0', 4);
                                        Str3 = Marshal.StringToHGlobalUni(nom);
                                    }
                                    {
                                        ushort* q;
                                        q = pointat((ushort*)Str3.ToPointer());
                                        extension3(q, 'p', 'r', 'm');
                                    }
                                    this.TxtBotapr.Text = Marshal.PtrToStringUni(Str3);
                                    Marshal.FreeHGlobal(Str3);

                                    Tfapr.Indice = FileTypes.TipoFichero.Aerotriccpp;

                                    Tfapr.actualiza();
                                }
                            }

                            // For codes other than 2 to 5, generar bit 0x4 switches a non-native
                            // control file to the ".pym" beside the control file, not beside the
                            // photo file.
                            if (m < 2 || m > 5) {
                                if (trabajo.ficheros.apoyo != IntPtr.Zero && this.Tfapy.Indice != FileTypes.TipoFichero.AerotriApoyo && (trabajo.ficheros.generar & 0x4) != 0) {
                                    // guarda el terreno en pym igual, tal cual du punto de viste de AT ese pym es un xyz1 generado
                                    IntPtr Str2;
                                    {
                                        string nom = TxtBotapy.Text;
                                        nom += new String('\0', 4);
                                        Str2 = Marshal.StringToHGlobalUni(nom);
                                    }
                                    {
                                        ushort* q;
                                        q = pointat((ushort*)Str2.ToPointer());
                                        extension3(q, 'p', 'y', 'm');
                                    }
                                    Tfapy.Indice = FileTypes.TipoFichero.AerotriApoyo;

                                    Tfapy.actualiza();
                                    this.TxtBotapy.Text = Marshal.PtrToStringUni(Str2);
                                    Marshal.FreeHGlobal(Str2);
                                }
                            }

                            // With the text output bit (0x1, Chkinf) and a linked text editor, the
                            // ".inf" file is opened after success or an adjustment error.
                            if ((CSalida.S.SalidaF1 & 0x1) != 0 && enlaces.EnlaceEdTexto != null) {
                                if (m == 0 || m == (int)InterComAerotri.CalculaAbsoluta.error_ajuste) {
                                    // lanzamiento automático del editor de texto
                                    string[] Ficheros = new string[3];

                                    Ficheros[0] = "-g";
                                    Ficheros[1] = "Aerotri";
                                    extension3(p, 'i', 'n', 'f');
                                    Ficheros[2] = Marshal.PtrToStringUni(Str);

                                    malditopuntoNETEditorT.annade_ficheros(enlaces.EnlaceEdTexto, Ficheros);
                                }
                            }
                            // A ".bat" file is written and started that compiles each requested
                            // PDF with the TeX tools under AppPath: the main sheet (0x8, Chkpdf),
                            // high residuals (0x4, Chkrespdf) and, with auto-calibration, the
                            // calibration sheet (0x200, Chkintpdf). Code 16 always writes the file
                            // and adds a first line running another program.
                            if (m == 0 || m == 16) {
                                if (m == 16 || (CSalida.S.SalidaF1 & 0x8 | CSalida.S.SalidaF0 & 0x4) != 0 ||
                                    (ChkAutoCalib.Checked && (CSalida.S.SalidaF1 & 0x200) != 0)) {
                                    extension3(p, 'b', 'a', 't');

                                    string fnombre, s;
                                    fnombre = Marshal.PtrToStringUni(Str);

                                    s = Path.GetFileNameWithoutExtension(fnombre);

                                    StreamWriter stream = null;

                                    try {
                                        stream = new StreamWriter(fnombre, false, Encoding.Default);

                                        if (m == 16) {
                                            stream.WriteLine("\"" + AppPath + "unAerotri2012.exe\"");
                                        }
                                        stream.WriteLine("SET TEXMFCNF=" + AppPath + @"tex\web2c\");
                                        string Fic = "\"" + AppPath + "tex\\web2c\\Aerotripdftex.exe\" \"" + s;

                                        if ((CSalida.S.SalidaF1 & 0x8) != 0) {
                                            stream.WriteLine(Fic + ".tex\"");
                                        }

                                        if ((CSalida.S.SalidaF0 & 0x4) != 0) {
                                            stream.WriteLine(Fic + "_res.tex\"");
                                        }

                                        if (ChkAutoCalib.Checked && (CSalida.S.SalidaF1 & 0x200) != 0) {
                                            stream.WriteLine(Fic + "_int.tex\"");
                                        }

                                        // The TeX .log files are deleted unless both the log
                                        // output box and FLog1's PDF-log option are checked.
                                        if (!Chklog.Checked || !FLog1.Chkpdfs.Checked) {
                                            if ((CSalida.S.SalidaF1 & 0x8) != 0) {
                                                stream.WriteLine("del \"" + s + ".log\"");
                                            }

                                            if ((CSalida.S.SalidaF0 & 0x4) != 0) {
                                                stream.WriteLine("del \"" + s + "_res.log\"");
                                            }

                                            if (ChkAutoCalib.Checked && (CSalida.S.SalidaF1 & 0x200) != 0) {
                                                stream.WriteLine("del \"" + s + "_int.log\"");
                                            }
                                        }

                                        stream.Close();

                                        // The batch file uses names without folders, so it is
                                        // started from its own directory.
                                        if (Path.GetDirectoryName(fnombre) != string.Empty) {
                                            Environment.CurrentDirectory = Path.GetDirectoryName(fnombre);
                                        }
                                        Process.Start(fnombre);
                                    }
                                    catch (SystemException ex) when (ex is IOException || ex is UnauthorizedAccessException) {
                                        try { if (stream != null) stream.Close(); } catch (IOException) { }
                                        MessageBoxAT.Show(Globales.Textos.get_texto(17, fnombre, idioma));
                                    }
                                }
                                if ((CSalida.S.SalidaF1 & 0x4) != 0 && enlaces.EnlaceEdDatos != null) {
                                    malditopuntoNETEditorD.Remuestra(enlaces.EnlaceEdDatos, &EDatos);
                                }
                                InterComAerotri.free_plist(EDatos.plist);
                            }
                        }
                    }
                }
            }

            // Native call data is released with ATtrabajos_free and Marshal allocations with
            // libera_trabajo and FreeHGlobal. The log stream is closed only if it was opened.
            if (Dataptr != IntPtr.Zero)
                InterComAerotri.ATtrabajos_free(Dataptr);
            if (data != IntPtr.Zero)
                InterComAerotri.ATtrabajos_free(data);
            libera_trabajo(trabajo);
            if (Str != IntPtr.Zero)
                Marshal.FreeHGlobal(Str);
            if (P_mensaje != IntPtr.Zero)
                Marshal.FreeHGlobal(P_mensaje);
            if (to.id != (IntPtr)(-1)) {
                InterComAerotri.toclose(&to);
            }
            } finally {
            // Runs however the try ends, so the guard, the close lock and the disabled controls
            // are always restored.
            this.calculando = false;

            ahora_no_se_puede_cerrar = 0;

            fin_calculando_enable();
            }
        }

        /// <summary>
        /// Calcular is the first control disabled and the last re-enabled, so it never accepts a
        /// click while the other controls are disabled.
        /// </summary>
        private void calculando_disable() {
            Calcular.Enabled = false;
            PanelMenu1.Enabled = false;
            this.GroupBox1.Enabled = false;
            this.TxtBotint.Enabled = false;
        }

        private void fin_calculando_enable() {
            PanelMenu1.Enabled = true;
            this.GroupBox1.Enabled = true;
            this.TxtBotint.Enabled = true;
            Calcular.Enabled = true;
        }

	    /// <summary>
	    /// Queues Calcular_Click on the UI thread; the sender argument is not passed on.
	    /// </summary>
	    internal void Recalcular(object sender) {
		    BeginInvoke(dCalcular, new object[2] { this, EventArgs.Empty });
	    }


        /// <summary>
        /// Returns a pointer to the extension's dot if it has at most three characters after it
        /// (dot no more than four slots before the terminator). Otherwise it returns the
        /// terminator. Example: "x.cfg" gives the dot; "x.jpeg" has the dot five slots back, so the
        /// terminator is returned.
        /// </summary>
        private unsafe static ushort* pointat(ushort* fichero) {
		    ushort* p;

		    // va al final de la cadena

		    for (p = fichero; *p != '\0'; p++) {
		    }

		    // guarda el valor en "encontrado"
		    ushort* encontrado = p;

		    // busca hacia arriba mientras no sea un punto y no se haya llegado al fondo
		    for (; (*p) != '.' && p != fichero; p--);

		    // si no hay punto o es demasiado largo
		    if ((*p) != '.' || encontrado - p > 4) {
			    p = encontrado;
		    }

		    return p;
	    }
	    	    
        /// escribe en ext un punto, tres caracteres
	    /// de extensión y el terminador
        private unsafe static void extension3(ushort* ext, ushort x1, ushort x2, ushort x3)
        {
            *ext++ = (ushort)'.';
		    *ext++ = x1;
		    *ext++ = x2;
		    *ext++ = x3;
		    *ext = (ushort)'\0';
	    }

	    /// escribe en ext un punto, cuatro caracteres
	    /// de extensión y el terminador
        private unsafe static void extension4(ushort* ext, ushort x1, ushort x2, ushort x3, ushort x4)
        {
            *ext++ = (ushort)'.';
            *ext++ = x1;
            *ext++ = x2;
            *ext++ = x3;
            *ext++ = x4;
            *ext = (ushort)'\0';
	    }

	    #endregion

        #region Colores
        /// <summary>
        /// Sets colours over the base scheme, then title fonts for the tabs and their direct
        /// GroupBox children; GetType() == typeof(GroupBox) skips subclasses. GroupBox1 then gets a
        /// 2-point title font.
        /// </summary>
        protected override void colores() {
            base.colores();

            this.TabPrincipal.BackColor = Colores.NETColor(0xFFE8E5DE);
            this.TabAvanzado.BackColor = Colores.NETColor(0xFFE8E5DE);
            this.TabSalida.BackColor = Colores.NETColor(0xFFE8E5DE);

            this.Calcular.BackColor = Colores.NETColor(0xFFDDD8CD);

            this.TxtBotapr.T.Text1.BackColor = Colores.NETColor(0xFFF3F3F3);
            this.TxtBotapy.T.Text1.BackColor = Colores.NETColor(0xFFF3F3F3);
            this.TxtBotgps.T.Text1.BackColor = Colores.NETColor(0xFFF3F3F3);
            this.BotAproximados.T.BackColor = Colores.NETColor(0xFFE7E0D4);

            this.txtsigmaf.T.BackColor = Colores.NETColor(0xFFF3F3F3);
            // Colours only the LTFloatPos boxes inside the precision sub-groups; txtsigmaf sits
            // directly in GBoxPrecisiones and is set on the line above.
            foreach (Control c1 in this.GBoxPrecisiones.Controls) {
                if (c1 is GroupBox) {
                    foreach (Control c2 in c1.Controls) {
                        if (c2 is LTFloatPos) {
                            ((LTFloatPos)c2).T.BackColor = Colores.NETColor(0xFFF3F3F3);
                        }
                    }
                }
            }

            foreach (Control c1 in this.TabSalida.Controls) {
                if (c1 is GroupBox) {
                    foreach (Control c2 in c1.Controls) {
                        if (c2 is Botonppp) {
                            ((Botonppp)c2).BackColor = Colores.NETColor(0xFFE7E0D4);
                        } else {
                            if (c2 is LabelBotppp) {
                                ((LabelBotppp)c2).T.BackColor = Colores.NETColor(0xFFE7E0D4);
                            }
                        }
                    }
                }
            }

            this.SetTitleFont(this.TabControl1, Fuentes.FontTitle2);
            foreach (Control c in TabPrincipal.Controls) {
                if (c.GetType() == typeof(GroupBox)) {
                    this.SetTitleFont(c, Fuentes.FontTitle2);
                }
            }
            this.SetTitleFont(this.GroupBox1, 
                new System.Drawing.Font(GroupBox1.Font.FontFamily, 2)
                );
            foreach (Control c in TabAvanzado.Controls) {
                if (c.GetType() == typeof(GroupBox)) {
                    this.SetTitleFont(c, Fuentes.FontTitle2);
                }
            }
            foreach (Control c in TabSalida.Controls) {
                if (c.GetType() == typeof(GroupBox)) {
                    this.SetTitleFont(c, Fuentes.FontTitle2);
                }
            }
        }

        /// <summary>
        /// Child controls inherit a parent's font unless they have their own. Copying the first
        /// child's font, or C's own font when C has no children, into every child first keeps them
        /// unchanged when C's title font changes.
        /// </summary>
        private void SetTitleFont(Control C, Font fuente) {
            Font fuente2;
            
            try {
                fuente2 = C.Controls[0].Font;
            }
            catch (Exception) {
                fuente2 = C.Font;
            }

            foreach (Object o in C.Controls) {
                ((Control)o).Font = fuente2;
            }
            
            C.Font = fuente;
        }
	    #endregion

        #region Idioma dependiente
	    /// <summary>
	    /// Relabels everything for the current idioma, rebuilds nombres_tdgps and the GPS label,
	    /// and replaces list items in place to keep their selections. Sub-forms are updated only if
	    /// visible.
	    /// </summary>
	    protected override void update_idioma() {
		    base.update_idioma();

		    AAcercade.Text = get_texto(Textos.Cods.Acercade);
		    ManualPath = get_texto(Textos.Cods.Manualpath);
		    FormAcercade1.titulo = get_texto(Textos.Cods.Acercade);
		    FormAcercade1.cabecera = get_texto(Textos.Cods.FullTitle);

		    // Bra and any unlisted language take the default branch.
		    switch (idioma) 
		    {
            case Idioma.Eng:
                FormAcercade1.fecha = "26th August, 2016";
                break;
            case Idioma.It:
                FormAcercade1.fecha = "26 agosto 2016";
                break;
            case Idioma.Esp:
            default:
                FormAcercade1.fecha = "26 de agosto de 2016";
                break;
		    }

		    AAbrirTrabajo.Text = get_texto(Textos.Cods.AbrirTrabajo);
		    AGuardarTrabajo.Text = get_texto(Textos.Cods.GuardarTrabajo);
		    this.AGuardarConfiguracion.Text = get_texto(Textos.Cods.Guardarconfiguración);
            PanelMenu1.gLabels("Herramientas").Text = get_texto(Textos.Cods.Herramientas);
            HTrFicheros.Text = get_texto(Textos.Cods.Transformación_de_ficheros);
            HTFotogramas.Text = get_texto(Textos.Cods.Fotogramas);
            HTGpsIns.Text = get_texto(Textos.Cods.GPS_INS_ccpp);
            HTInterna.Text = get_texto(Textos.Cods.Archivos_de_cámara);
        	HVCmd.Text = get_texto(Textos.Cods.Ventana_de_comandos);
		    HModelos.Text = get_texto(Textos.Cods.Unión_de_modelos);
		    this.CSensor.Text = get_texto(Textos.Cods.Sensor);
		    this.CSconico.Text = get_texto(Textos.Cods.Cónico);
		    this.CSmodelo.Text = get_texto(Textos.Cods.Modelo_local);

            this.TabPrincipal.Text = get_texto(Textos.Cods.Datos_de_entrada);
            this.TabAvanzado.Text = get_texto(Textos.Cods.Config_cálculo);
            this.TabSalida.Text = get_texto(Textos.Cods.Ficheros_de_salida);

            this.TxtBotfot.L.Text = Textos.get_texto(Textos.Cods.Fichero_fotogramas, idioma);
            // The approximations box keeps its local-model label when that mode is active.
            this.TxtBotapr.L.Text = Textos.get_texto(CSmodelo.Checked ? Textos.Cods.Fichero_de_modelo_local : Textos.Cods.Fichero_valores_aproximados, idioma);
            this.TxtBotapy.L.Text = Textos.get_texto(Textos.Cods.Fichero_apoyo, idioma);
            this.TxtBotgps.L.Text = Textos.get_texto(Textos.Cods.Fichero_gps, idioma);
            this.TxtBotint.L.Text = Textos.get_texto(Textos.Cods.Fichero_cámara, idioma);

            this.Fotfolder0.L.Text = Textos.get_texto(Textos.Cods.Un_fichero, idioma);
            this.Fotfolder1.L.Text = Textos.get_texto(Textos.Cods.Una_carpeta, idioma);

            this.Chkaprajs.Text = Textos.get_texto(Textos.Cods.Son_ya_ajustados, idioma);

		    this.GBoxPrecisiones.Text = Textos.get_texto(Textos.Cods.Precisiones, idioma);
            this.txtsigmaf.L.Text = Textos.get_texto(Textos.Cods.Fotocoordenadas, idioma);
            this.GroupBox4.Text = Textos.get_texto(Textos.Cods.Apoyo, idioma);
            this.txtsigmaXY.L.Text = Textos.get_texto(Textos.Cods.Planimetría, idioma);
            this.txtsigmaZ.L.Text = Textos.get_texto(Textos.Cods.Altimetría, idioma);
            this.GroupBox5.Text = Textos.get_texto(Textos.Cods.GPS, idioma);
            this.txtsigmaGPSXY.L.Text = Textos.get_texto(Textos.Cods.Planimetría, idioma);
            this.txtsigmaGPSZ.L.Text = Textos.get_texto(Textos.Cods.Altimetría, idioma);
            this.GroupBox6.Text = Textos.get_texto(Textos.Cods.INS, idioma);

            this.GroupBoxEstimador.Text = Textos.get_texto(Textos.Cods.Estimador, idioma);
            Rob0.Text = Textos.get_texto(Textos.Cods.MMcc, idioma);
            Rob1.Text = Textos.get_texto(Textos.Cods.Robusto, idioma);
            this.GroupBox10.Text = Textos.get_texto(Textos.Cods.Puntos_de_apoyo, idioma);
            this.Fijos.Text = Textos.get_texto(Textos.Cods.Fijos, idioma);
            this.Variables.Text = Textos.get_texto(Textos.Cods.Variables, idioma);
            this.GroupBoxSistema.Text = Textos.get_texto(Textos.Cods.Sistema_de_coordenadas, idioma);
            this.BotAproximados.L.Text = Textos.get_texto(Textos.Cods.Config_valores_aproximados, idioma);
            this.Label25.Text = Textos.get_texto(Textos.Cods.Estimador_robusto, idioma);
            this.LabelCalib.Text = Textos.get_texto(Textos.Cods.Autocalibración, idioma);
            this.LabelConjuntas.Text = Textos.get_texto(Textos.Cods.Tratamiento_de_las_coordenadas, idioma) + ":";
            this.ListConjuntasxy.L.Text = Textos.get_texto(Textos.Cods.Fotocoordenadas_xy, idioma) + ":";
            this.ListConjuntasXY.L.Text = Textos.get_texto(Textos.Cods.Apoyo_XY, idioma) + ":";
            this.ListConjuntasplaniZ.L.Text = Textos.get_texto(Textos.Cods.Apoyo_PlaniZ, idioma) + ":";

            // Items are replaced at index 0 and 1 rather than cleared and re-added, so
            // SelectedIndex survives the language change.
            String st = Textos.get_texto(Textos.Cods.Individual, idioma);
            ListConjuntasxy.T.Items[0] = st;
            ListConjuntasXY.T.Items[0] = st;
            ListConjuntasplaniZ.T.Items[0] = st;
            st = Textos.get_texto(Textos.Cods.Conjunto, idioma);
            ListConjuntasxy.T.Items[1] = st;
            ListConjuntasXY.T.Items[1] = st;
            ListConjuntasplaniZ.T.Items[1] = st;

            this.GroupBoxGPS.Text = Textos.get_texto(Textos.Cods.GPS_INS, idioma);
            this.Labeltdgps.Text = Textos.get_texto(Textos.Cods.Errores_sistemáticos, idioma) + ":";
            // Order follows (byte)(code + 1): code -1 is Offset, 0 no error, 1 constant, 2 linear.
            nombres_tdgps[0] = Textos.get_texto(Textos.Cods.Offset, idioma);
            nombres_tdgps[1] = Textos.get_texto(Textos.Cods.No_error, idioma);
            nombres_tdgps[2] = Textos.get_texto(Textos.Cods.Constante, idioma);
            nombres_tdgps[3] = Textos.get_texto(Textos.Cods.Lineal, idioma);
            this.Chkfillgps.Text = Textos.get_texto(Textos.Cods.Calcular_fotos_intermedias, idioma);
            this.Chkinterp_resgps.Text = Textos.get_texto(Textos.Cods.Interpolar_residuos, idioma);
            this.LabelDifIns.Text = Textos.get_texto(Textos.Cods.Diferencia_INS_kappa, idioma);
            this.Chkcamaragirada.Text = Textos.get_texto(Textos.Cods.Cámara_girada, idioma);
            this.Chkfotosgiradas.Text = Textos.get_texto(Textos.Cods.Fotos_giradas, idioma);

            this.GBoxEscalaRes.Text = Textos.get_texto(Textos.Cods.Escala_marcas_residuos, idioma);

            this.GSgeneral.Text = Textos.get_texto(Textos.Cods.Opciones_generales, idioma);
            this.LBotpdf.L.Text = Textos.get_texto(Textos.Cods.Ficheros_pdf, idioma);
            this.LBotmm.L.Text = Textos.get_texto(Textos.Cods.Símbolos_unidades, idioma);
            this.LBotdec.L.Text = Textos.get_texto(Textos.Cods.Cifras_decimales, idioma);
            this.LBotpares.L.Text = Textos.get_texto(Textos.Cods.Pares, idioma);

            this.GSinformacion.Text = Textos.get_texto(Textos.Cods.Ficheros_de_información, idioma);
            this.Chkinf.Text = Textos.get_texto(Textos.Cods.Texto, idioma) + " (.inf)";
            this.Chkbnf.Text = Textos.get_texto(Textos.Cods.Binario, idioma) + " (.bnf)";
            this.Chkpdf.Text = Textos.get_texto(Textos.Cods.Hoja_pdf, idioma) + " (.pdf)";

            this.GSajs.Text = Textos.get_texto(Textos.Cods.Valores_ajustados, idioma);
            this.Chkajs.Text = "Aerotri" + " (.ajs)";
            this.Chkoe.Text = Textos.get_texto(Textos.Cods.Centros_puros, idioma) + " (.eo)";

            this.GSautocalib.Text = Textos.get_texto(Textos.Cods.Autocalibración, idioma);
            this.Chkintint.Text = "Aerotri" + " (_ajs.int)";
            this.Chkintpdf.Text = Textos.get_texto(Textos.Cods.Hoja_pdf_int, idioma) + " (_int.pdf)";
            this.Chkintgra.Text = Textos.get_texto(Textos.Cods.Gráfico, idioma) + " (_int.gra)";
            this.Chkintini.Text = Textos.get_texto(Textos.Cods.Archivo_ini, idioma) + " (_int.ini)";
            this.Chkintcmr.Text = "Image Master" + " (_int.cmr)";
            this.ChkintDigi.Text = "Digi" + " (.cam)";
            this.GSotros.Text = Textos.get_texto(Textos.Cods.Otros_ficheros, idioma);
            this.Chkres.Text = Textos.get_texto(Textos.Cods.Residuos, idioma) + " (.res)";
            this.Chkinc.Text = Textos.get_texto(Textos.Cods.Incrementos, idioma) + " (.inc)";
            this.Chkrespdf.Text = Textos.get_texto(Textos.Cods.Residuos_elevados, idioma) + " (_res.pdf)";
            this.Chkstd.Text = Textos.get_texto(Textos.Cods.Estadísticas, idioma) + " (.std)";
            this.Chklog.Text = Textos.get_texto(Textos.Cods.Ficheros_log, idioma) + " (.log)";
            this.Chkgrares.Text = Textos.get_texto(Textos.Cods.Gráfico_de_residuos, idioma) + " (_res.gra)";

            this.SoloRel.Text = Textos.get_texto(Textos.Cods.Sólo_valores_aproximados, idioma);
            this.Ajcompleto.Text = Textos.get_texto(Textos.Cods.Ajuste_completo, idioma);
            this.Calcular.Text = Textos.get_texto(Textos.Cods.Calcular, idioma);

            lbltdgps.Text = nombres_tdgps[(byte)(datosgps.tdgps + 1)] + "/" + nombres_tdgps[(byte)(datosgps.tdins + 1)];

            Tffot.textos = FileTypes.GetShortNames(FileTypes.TipoFiltro.FotogramasLeer, idioma);
            Tfint.textos = FileTypes.GetShortNames(FileTypes.TipoFiltro.InternaLeer, idioma);
            Tfapr.textos = FileTypes.GetShortNames(FileTypes.TipoFiltro.Aproximadas, idioma);
            Tfapy.textos = FileTypes.GetShortNames(FileTypes.TipoFiltro.Apoyo, idioma);
            Tfgps.textos = FileTypes.GetShortNames(FileTypes.TipoFiltro.GPSLeer, idioma);

            Tffot.actualiza();
            Tfapr.actualiza();
            Tfapy.actualiza();
            Tfgps.actualiza();
            Tfint.actualiza();

            // delegando a tos mis hijos
            ControlSistema.set_idioma(idioma);
            // Only visible sub-forms are relabelled here.
            if (FormAutoCalib1.Visible) {
                FormAutoCalib1.set_idioma(idioma);
            }
            if (FPdf1.Visible) {
                FPdf1.set_idioma(idioma);
            }
            if (FUni1.Visible) {
                FUni1.set_idioma(idioma);
            }
            if (FDec1.Visible) {
                FDec1.set_idioma(idioma);
            }
            if (FPares1.Visible) {
                FPares1.set_idioma(idioma);
            }
            if (FInf1.Visible) {
                FInf1.set_idioma(idioma);
            }
            if (FBnf1.Visible) {
                FBnf1.set_idioma(idioma);
            }
            if (FDigi1.Visible) {
                FDigi1.set_idioma(idioma);
            }
            if (FImaster1.Visible) {
                FImaster1.set_idioma(idioma);
            }
            if (FStd1.Visible) {
                FStd1.set_idioma(idioma);
            }
            if (FLog1.Visible) {
                FLog1.set_idioma(idioma);
            }
        }

        private static char[] separadores = new char[] { ' ', '\t' };
	    #endregion
        #region textos
        string get_texto(Textos.Cods cod) {
            return Textos.get_texto(cod, idioma);
        }

	    internal string get_global_texto(Globales.Textos.Cods i) {
		    return Globales.Textos.get_texto(i, idioma);
	    }

	    internal string get_texto(short i, string s) {
		    return Globales.Textos.get_texto(i, s, idioma);
	    }

        /// <summary>
        /// Delegates to Methods.CheckExtension with this panel's message box and language.
        /// </summary>
        internal bool CheckExtension(string filename, Globales.FileTypes.TipoFichero supposed_filetype, Globales.FileTypes.TipoFiltro tipofiltro) {
            return Methods.CheckExtension(MessageBoxAT, filename, supposed_filetype, tipofiltro, idioma);
        }
        #endregion

    }
}
