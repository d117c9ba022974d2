using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.IO;
using System.Text;

using Globales;

using IxvaLin;


namespace PanelesSub
{
	// structure that's sent from the master process.
	public struct Duenno {
		// how to draw the window, 0 embebed in panel, 1 resizable, 2 fixed size
		// Under range [0,1] caption is not shown.
		public int modo;

		// used if modo is embebed, to redirect MessageBoxAT mensajes.
		public unsafe void *parent;

		// for using  Send/PostMessage to parent.
		public int ThreadId;
	}

	/// <summary>
	/// Subclasses supply inizializeb, which runs last in Setup, and cierra_todo, whose result
	/// decides closing: nonzero cancels the close of an owner-less form, and 1 keeps Salir from
	/// exiting.
	/// </summary>
	public abstract class PanelSubordinado
		: IdiomaControl
		, IEntorno
		, IIdioma
		, IMessageBoxAT
	{

		public IxvaLin.MessageBoxAT MessageBox { get { return MessageBoxAT; } }


		protected IxvaLin.PanelMenu PanelMenu1;
		protected ContextMenu MenuArchivo;
		protected MenuItem ASalir;
		protected ContextMenu MenuConfiguracion;
		protected MenuItem CIdioma;
		protected MenuItem IdEsp;
		protected MenuItem IdEng;
		protected MenuItem IdIt;
		protected ContextMenu MenuAyuda;
		protected MenuItem AAcercade;
		protected MenuItem AManual;

		// Descripcion de la ventana del propietario.
		public Duenno Myowner;

		public System.Drawing.Icon icono;
		protected IxvaLin.FormAcercade FormAcercade1;
		public IxvaLin.MessageBoxAT MessageBoxAT;

		// para evitar problemas con mensajes anidados varios 
		// - Salir mientras la maquina no responda,
		// - llamadas anidadas a MessageBoxAT
		// un tiempo cuando no se debe permitir cerrar
		private byte _ahora_no_se_puede_cerrar;
		/// <summary>
		/// Works as a nesting count: callers add one around a modal box and take it off afterwards.
		/// Only the drop to 0 clears the status and, if cierra_panel was refused meanwhile, posts
		/// WM_USER + 1 to the form.
		/// </summary>
		public unsafe byte ahora_no_se_puede_cerrar
		{
			get { return _ahora_no_se_puede_cerrar; }
			set {
				_ahora_no_se_puede_cerrar = value;
			    if(value!=0) {
					// Only fills an empty status; a message already set stays.
					if(mensaje_estado=="")
						set_message(mensaje_pordefecto);
				} else {
					//para poder ver si el proceso parece haber terminado o estar suspendido.
					mensaje_estado="";

					if(cuando_puedas_cierrate) {
						cuando_puedas_cierrate=false;
						cerrando=false;
						// esta es mi orden para que se cierre la ventana del propietario (WM_USER + 1).
						varias.PostMessageW(ParentForm.Handle.ToPointer(), 1025u, UIntPtr.Zero, IntPtr.Zero);
					}}
}		}
		protected bool cuando_puedas_cierrate;
		public bool cerrando;
		public string mensaje_estado;
		public IntPtr P_mensaje_estado;

		public void set_message(string s)
		{
			if(mensaje_estado == s) return;
			mensaje_estado = s;
			// The status goes to the owner only while cerrando is set. The previous unmanaged copy
			// is freed first, so the owner has to read each one before the next change.
			if(cerrando) {
				if(P_mensaje_estado != IntPtr.Zero)
					Marshal.FreeHGlobal(P_mensaje_estado);
				P_mensaje_estado = Marshal.StringToHGlobalUni(s);
				// The owner gets a pointer to the UTF-16 copy held in P_mensaje_estado, not the
				// string itself.
				PostMessage( varias.MASTERM_ESTADO, P_mensaje_estado );
		}}

		/// <summary>
		/// wParam carries the owner's ThreadId. PostMessage returns at once; SendMessage waits for
		/// the owner to handle the message.
		/// </summary>
		protected unsafe void PostMessage( uint msg, IntPtr param ) {
			varias.PostMessageW(
				Myowner.parent,
				msg,
				new UIntPtr( (uint) Myowner.ThreadId ),
				param
			);
		}
		protected unsafe void SendMessage( uint msg, IntPtr param ) {
			varias.SendMessageW(
				Myowner.parent,
				msg,
				new UIntPtr( (uint) Myowner.ThreadId ),
				param
			);
		}

		// globales de la aplicacion (programa)
		protected String ManualPath;
		protected string AppPath;
		protected string AppData;

		protected int __left,__top;
		protected int __width,__height;

		public bool sizable;

		protected Globales.Idioma __idioma;
		protected string __OpenPath;
		public string mensaje_pordefecto = "Esperando una respuesta del usuario";

		protected abstract void inizializeb(string[] argv);
		protected abstract int cierra_todo();


		protected PanelSubordinado( Duenno _owner, Idioma idioma_inicial ):base() {

			sizable = false;

			// configura la GUI
			InitializeComponent();
			Myowner= _owner;

			base.SuspendLayout();

			// si no esta separado es que sale del del programa que le maneja
			int m = Myowner.modo;
			if(m<0 || m>1) {
				ASalir.Visible = false;
				ASalir.Enabled = false;
			}
			base.ResumeLayout();

			// inicializa el idioma
			idioma = idioma_inicial;
		}

		/// <summary>
		/// Standalone form: modo 0, no owner window, Spanish.
		/// </summary>
		protected unsafe PanelSubordinado():base()
		{
			sizable = false;

			// configura la GUI
			InitializeComponent();

			Myowner.modo = 0;
			Myowner.parent = null;
			idioma = Idioma.Esp;
		}


		public void Setup(string[] argv)
		{
			// OJO en el caso de modo==0 PanelParent mete el GranParent_Closing.
			ParentForm.Closing+=new CancelEventHandler(GranParent_Closing);

			// Through the setter this also sets mensaje_estado to "". cuando_puedas_cierrate is
			// still false here, so nothing is posted.
			ahora_no_se_puede_cerrar = 0;
			cuando_puedas_cierrate = false;
			cerrando = false;

			// para poder notificar al propietario mis sometimientos
			P_mensaje_estado = IntPtr.Zero;

			// AppPath ends with the separator, so file names are appended to it directly.
			AppPath = Application.StartupPath + Path.DirectorySeparatorChar;

			// El MessageBoxAT por defecto.!!
			MessageBoxAT = new IxvaLin.MessageBoxAT();
			// Created before inizializeb so the subclass can show messages while it starts.
			MessageBoxAT.Owner = ParentForm;

			inizializeb(argv);
		}

		// estandars para configuración de los menús
		protected virtual void inizialize_configuracion()
		{
			// idioma por defecto master. Si no pillará el del usuario, o si no, la del sistema.
			__idioma = Idioma.Esp;

			// en si no se establece no se lee la configuración
			// o no es valida.

			// left y top por defecto
			__left = 75;
			__top  = 141;

			__width = 200;
			__height = 240;

			// path por defecto (el directorio de la aplicación)
			__OpenPath = ".";
		}

		/// <summary>
		/// AppData is left to the subclass; if it is null, nombre alone is read, relative to the
		/// current directory.
		/// </summary>
		protected virtual void lee_ficheroConfiguracion(String nombre)
		{
			inizialize_configuracion();

			// ********************** Lee configuracion

			StreamReader fin=null;

			string s = AppData + nombre;
			if(File.Exists( s )) {
				try {
					fin = new StreamReader(s, Encoding.Default);

					while( fin.Peek() > 0 ) {
						String[] words = Basicas._gcVarios.split_cmdline( fin.ReadLine() );
						if(words.Length == 0) continue;

						procesa_linea_config( words[0], words );
					}

					fin.Close();

				} catch(System.Exception) {
					try {
						if(fin!=null) fin.Close();
					} catch(System.Exception) {}
				}
			}

			// In modo 0 the stored position is taken back from the window, so it holds what was
			// actually applied.
			if(Myowner.modo==0) {
				__left = ParentForm.Left;
				__top = ParentForm.Top;
			}
			__width = ClientSize.Width;
			__height = ClientSize.Height;
		}

		/// <summary>
		/// Unknown keys are ignored, and subclasses add their own. A bad value leaves the default:
		/// a non-number or a value above 255 throws and is caught, and a value from NIDIOMAS to 255
		/// gives Esp.
		/// </summary>
		protected virtual void procesa_linea_config(String tipo, String[] palabras)
		{
			// modo 0  independiente, modo 1 parents_respondone
			int l = palabras.Length;

			if(tipo == "Idioma") {
				try {
				if(l>1) {
					Byte actual = Convert.ToByte(palabras[1]);
					if(actual < (byte)Idioma.NIDIOMAS)
						__idioma = (Idioma) actual;
					else
						__idioma = Idioma.Esp;
				}

				// Only a standalone panel applies the language; with an owner it is only
				// remembered.
				if(Myowner.modo==0) idioma = __idioma;
				} catch(System.SystemException) {}
				return;
			}
			
			if(tipo == "Location") {
				// Only standalone panels place their window.
				if(Myowner.modo != 0) return;

				try {
				if(l>1) __left = Convert.ToInt32(palabras[1]);
				if(l>2) __top = Convert.ToInt32(palabras[2]);

				ParentForm.Location = new System.Drawing.Point(__left,__top);
				} catch(System.SystemException) {}
				return;
			}

			if(tipo == "ClientSize") {
				if(sizable==false) return;

				try {
				if(l>1) __width = Convert.ToInt32(palabras[1]);
				if(l>2) __height = Convert.ToInt32(palabras[2]);

				ClientSize = new System.Drawing.Size(__width, __height);
				} catch(System.SystemException) {}
				return;
			}

			if(tipo =="OpenPath") {
				try {
				if(l>1) {
					// GetFullPath only validates; the path stored is the one written, relative or
					// not.
					Path.GetFullPath( palabras[1] );
					// si no salta execption es que la ruta era valida
					__OpenPath = palabras[1];
				}
				} catch(System.SystemException) {}
				return;
		}	}

		protected void guarda_ficheroConfiguracion( String nombre )
		{
			// Overwrites the whole file, in the same folder that lee_ficheroConfiguracion reads.
			StreamWriter fconfig = new StreamWriter( AppData + nombre, false, Encoding.Default );

			escribe_fConfiguracion(fconfig);
			fconfig.Close();
		}

		// para escribir fconfig se necesita t, para no sobreescribir otros parametros de configuración, lado por lado
		protected virtual void escribe_fConfiguracion(StreamWriter fconfig)
		{
			escribe_fConfiguracion_comienzo(fconfig);
		}
		protected void escribe_fConfiguracion_comienzo(StreamWriter fconfig)
		{
			// With an owner, the language read from the file is written back unchanged.
			if(Myowner.modo==0)
				__idioma = idioma;

			fconfig.WriteLine("Idioma " + ((int)__idioma).ToString() );

			// A minimized window reports an off-screen position, so the last known one is kept.
			if(ParentForm.WindowState != FormWindowState.Minimized) {
				__left = ParentForm.Left;
				__top = ParentForm.Top;
			}

			fconfig.Write("Location   " );
			fconfig.Write( __left.ToString() );
			fconfig.Write( "\t" + __top.ToString() );
			fconfig.WriteLine();

			if(sizable) {
				// A zero size, as when minimized, keeps the last saved size.
				if(ClientSize.Width>0) __width = ClientSize.Width;
				if(ClientSize.Height>0) __height = ClientSize.Height;

				fconfig.Write("ClientSize " );
				fconfig.Write( __width.ToString() );
				fconfig.Write( "\t" + __height.ToString() );

				fconfig.WriteLine();
		}	}

		private void InitializeComponent()
		{
			this.PanelMenu1 = new IxvaLin.PanelMenu();
			this.MenuArchivo = new ContextMenu();
			this.ASalir = new MenuItem();
			this.MenuConfiguracion = new ContextMenu();
			this.CIdioma = new MenuItem();
			this.IdEsp = new MenuItem();
			this.IdEng = new MenuItem();
			this.IdIt = new MenuItem();
			this.MenuAyuda = new ContextMenu();
			this.AAcercade = new MenuItem();
			this.AManual = new MenuItem();

			// 
			// MenuArchivo
			//
			this.ASalir.Index = 0;
			this.ASalir.Click += new EventHandler (this.ASalir_Click);

			this.MenuArchivo.MenuItems.AddRange (new MenuItem[] {
				this.ASalir,
			});

			//
			// MenuConfiguracion
			//
			this.MenuConfiguracion.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.CIdioma});

			//Idioma
			this.CIdioma.Index = 0;
			this.CIdioma.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                    this.IdEsp,
                    this.IdEng,
                    this.IdIt});

			this.IdEsp.Index = 0;
			this.IdEsp.Text = "Español";

			this.IdEng.Index = 1;
			this.IdEng.Text = "English";
			
			this.IdIt.Index = 2;
			this.IdIt.Text = "Italiano";
			
			this.IdEsp.Click += new System.EventHandler (this.IdEsp_Click);
			this.IdEng.Click += new System.EventHandler (this.IdEng_Click);
			this.IdIt.Click += new System.EventHandler (this.IdIt_Click);

			// 
			// MenuAyuda
			//
			MenuAyuda.MenuItems.AddRange (new MenuItem[] {this.AAcercade,
                                                       this.AManual});

			// Acerca de...
			this.AAcercade.Index = 0;
			this.AAcercade.Click += new EventHandler (this.AAcercade_Click);

			// Manual
			this.AManual.Index = 1;
			this.AManual.Click += new EventHandler (this.AManual_Click);

			// 
			// panel_Menu
			//
			this.PanelMenu1.TabIndex = 0;
			//

			this.PanelMenu1.AddLabel( "Ayuda", MenuAyuda );
			this.PanelMenu1.AddLabel( "Configuracion", MenuConfiguracion );
			this.PanelMenu1.AddLabel( "Archivo", MenuArchivo );
        
			this.Controls.Add(this.PanelMenu1);

		}


		// devuelve 0 si se cierra el panel, 2 si se espera ok de propietario, 1 si no le dejan cerrar.
		public int cierra_panel()
		{
			// While a box is open the panel cannot close. The request is remembered, and the owner
			// gets 2 and a copy of the current status; the form is told to close once the count
			// drops to 0.
			if(ahora_no_se_puede_cerrar!=0) {
				// hasta que no acabe no me cierro.
				cuando_puedas_cierrate = true;

				if(P_mensaje_estado != IntPtr.Zero)
					Marshal.FreeHGlobal(P_mensaje_estado);
				P_mensaje_estado = Marshal.StringToHGlobalUni(mensaje_estado);

				return 2;
			}

			return cierra_todo();
		}

		
		// *******************
		// * Manejador Menus *
		// *******************
		// For panel resizables.
		private unsafe void GranParent_Closing(object sender, CancelEventArgs e) {
			// Only without an owner window; with one, closing goes through cierra_panel.
			if(Myowner.parent==null) {
				if(cierra_todo()!=0) e.Cancel=true;
		}	}


		#region Metodos

		#region Auxiliares

		#region ManejadoresMULTIIDIOMA

		// To communicate the Panel Title
		protected void NotificaTitulo( string titulo )
		{
			// SendMessage waits for the owner, so the buffer can be freed right after.
			IntPtr param = Marshal.StringToHGlobalUni(titulo);
			SendMessage( varias.MASTERM_TITULO, param );
			Marshal.FreeHGlobal(param);
		}


		#endregion


		private unsafe void ASalir_Click(object sender, System.EventArgs e)
		{
			// With an owner window, Salir only asks the owner to close.
			if(Myowner.parent!=null) {
				// panel meneja el cerrado del Parent.
				PostMessage( varias.MASTERM_CIERRA, IntPtr.Zero );
				return;
			}

			// modo 1 resizable y fixed size.
			if(cierra_todo()!=1)
				Application.Exit();
		}


		protected unsafe void idioma_clicked( Idioma _idioma )
		{
			// The language goes in lParam as its number.
			if(Myowner.parent!=null) {
				// si no esta suspenso, el parent manejara el evento
				PostMessage( varias.MASTERM_IDIOMA, new IntPtr( (int) _idioma ) );
				return;
			}
			// si no esta suspenso, el propietario no enviara el evento
			set_idioma( _idioma );
		}

		private void IdEsp_Click(object sender, System.EventArgs e) { idioma_clicked( Idioma.Esp ); }
		private void IdEng_Click(object sender, System.EventArgs e) { idioma_clicked( Idioma.Eng ); }
		private void IdIt_Click(object sender, System.EventArgs e) { idioma_clicked( Idioma.It ); }

		private void AAcercade_Click(object sender, System.EventArgs e)
		{
			FormAcercade1.ShowDialog();
		}

		private void AManual_Click(object sender, System.EventArgs e)
		{
			// la ruta de los Textos va con '\\': se une con el separador del sistema
			string ManualPath = this.ManualPath.Replace('\\', Path.DirectorySeparatorChar);
			try {
				System.Diagnostics.Process.Start
				(
					AppPath + ManualPath
				);
			}
			catch(System.ComponentModel.Win32Exception) {		
				// Raised while the box is open so that a close request waits for it.
				ahora_no_se_puede_cerrar++;
				MessageBoxAT.Show( get_texto(Textos.Cods.No_se_encuentra_el_manual)
						+ Path.GetFileName(ManualPath) +",\n\n"
						+ get_texto(Textos.Cods.que_debe_estar_en_el_directorio)
						+ AppPath + Path.GetDirectoryName(ManualPath) + Path.DirectorySeparatorChar);
				ahora_no_se_puede_cerrar--;
		}	}


		public int ShowMessageWait(
			String txt, String[] botones,
			int Default)
		{
			return subMessageBox.Show( this, MessageBoxAT, txt, botones, Default); 
		}

		protected virtual void colores()
		{
			BackColor = Colores.NETColor(Colores.cForm);
			PanelMenu1.BackColor = Colores.NETColor(4292729037u);
		}

		protected override void update_idioma()
		{
			PanelMenu1.gLabels("Archivo").Text = get_texto(Textos.Cods.Archivo);
			ASalir.Text = get_texto(Textos.Cods.Salir);

			PanelMenu1.gLabels("Configuracion").Text = get_texto(Textos.Cods.Configuración);
			CIdioma.Text = get_texto(Textos.Cods.Idioma);

			PanelMenu1.gLabels("Ayuda").Text = get_texto(Textos.Cods.Ayuda);
			AManual.Text = get_texto(Textos.Cods.Manual);

			// A status already on show keeps its old language.
			mensaje_pordefecto = get_texto(Textos.Cods.Esperando_respuesta_usuario);
		}
		private String get_texto(Textos.Cods cod)
		{ return Textos.get_texto(cod, idioma); }
		
		// busca el fichero en el path de usuario, y si no lo encuetra lo busca alli donde
		// Application.StartupPath.
		public string GetUserOrDefault_File(string path)
		{
			string s = AppData + path;
			// Falls back to the program folder without checking that the file exists there.
			if(!File.Exists(s))
				s = AppPath + path;
			return s;
		}
		#endregion
		#endregion
	}
}
