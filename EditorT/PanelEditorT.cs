using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PanelesSub;
using Globales;
using Basicas;
using IxvaLin;
using System.IO;

namespace EditorT
{
	public class PanelEditorT : PanelSubordinado
	{
		private MenuItem ANuevo;
		private MenuItem AGuardar;

        bool idioma_read;

		public delegado_annade rannade_ficheros;

		internal TextoFicheroCollection grupos = new TextoFicheroCollection();
		/// <summary>
		/// Cumulative right edge of each group as a fraction of the client width, in group order;
		/// the entry of the last group is 1.0. Pixel positions are always rebuilt from these
		/// values.
		/// </summary>
		internal float[] anchos;
		internal float[] anchos_aux;

		//------ splitters
		internal int split_i;
		internal int split_x;
		private bool ss;

        private System.Drawing.Font font;
        private bool ajustelinea;


		public PanelEditorT(Duenno _owner, Idioma idioma_inicial, IntPtr _enlaces) : base(_owner, idioma_inicial)
		{
			this.sizable=true;
			InitializeComponent();
            this.rannade_ficheros = new delegado_annade(annade_ficheros);
		}

		public PanelEditorT()
		{
			this.sizable=true;
			InitializeComponent();
            this.rannade_ficheros = new delegado_annade(annade_ficheros);
		}

		protected override void inizializeb(string[] argv)
        {
            // Carpeta de la aplicación, en el perfil del usuario
            AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Selbelix") + Path.DirectorySeparatorChar;
            // Created at startup so the configuration file can be written when the panel closes.
            if (!System.IO.Directory.Exists(AppData))
            {
                System.IO.Directory.CreateDirectory(AppData);
            }

            icono = new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().
                GetManifestResourceStream("EditorT.IconEditorT.ico"));

            MessageBoxAT.MinWidth = 160;
            ParentForm.MinimumSize = new System.Drawing.Size(180, 140);

            FormAcercade1 = new FormAcercade(typeof(PanelEditorT), idioma);
            FormAcercade1.Icon = icono;
            FormAcercade1.LabelIcono.Image = icono.ToBitmap();
            FormAcercade1.Owner = ParentForm;


            // Defaults are reset before reading the configuration, so values from the file
            // override them.
            this.font = null;
            this.ajustelinea=false;

            this.idioma_read = false;
            this.lee_ficheroConfiguracion("EditordeTexto.config");
            // The registry is consulted only when the configuration file had no Idioma line and
            // modo is 0.
            if (!this.idioma_read && this.Myowner.modo == 0)
            {
                this.idioma_read = varias.read_reg_language("Selbelix", "InstallLanguage", ref this.idioma);
            }

            this.AllowDrop = true;
            // The language is set before any group exists, so the groups created from argv receive
            // it.
            this.update_idioma();
            this.annade_ficheros(argv);

            this.colores();
        }


        protected override void procesa_linea_config(string tipo, string[] palabras)
        {
            int l = palabras.Length;
            // 9.75 is used when the size is missing or cannot be parsed. A font is created only
            // when a name is present.
            float size=9.75f;
            switch (tipo)
            {
                case "Font":
                    if (l > 2)
                    {
                        try
                        {
                            size = Basicas._gcVarios.atofl(palabras[2].ToCharArray());
                        }
                        catch (System.SystemException)
                        { }
                    }

                    if (l > 1)
                    {
                        font = new Font(palabras[1], size);
                    }
                    break;

                case "AjusteLinea":
                    if (l > 1)
                    {
                        // Any value other than "Si" turns line wrapping off.
                        if (palabras[1]=="Si") this.ajustelinea=true;
                        else this.ajustelinea=false;
                    }
                    break;

                case "Idioma":
                    // Marks the language as read so inizializeb skips the registry. The base class
                    // still applies the value.
                    if (!this.idioma_read && tipo == "Idioma")
                    {
                        this.idioma_read = true;
                    }
                    base.procesa_linea_config(tipo, palabras);
                    break;

                default:
                    base.procesa_linea_config(tipo, palabras);
                    break;
            }
        }

        
		private void InitializeComponent()
		{
            this.ANuevo = new System.Windows.Forms.MenuItem();
            this.AGuardar = new System.Windows.Forms.MenuItem();

            // 
            // Menú
            // 
            this.MenuArchivo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                     this.ANuevo,
                                                     this.AGuardar});
            // 
            // menuItem_Nuevo
            // 
            this.ANuevo.Index = 0;
            this.ANuevo.Click += new System.EventHandler(ANuevo_Click);
            // 
            // menuItem_Guardar
            // 
            this.AGuardar.Index = 1;
            this.AGuardar.Click += new System.EventHandler(AGuardar_Click);
            // 
            // common_menu_items()
            // 
            this.ASalir.Index = 2;

            // 
            // altura del menú
            //
            this.PanelMenu1.Height = 18;
		}

		/// <summary>
		/// Tamaño del panel
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size(396,368);
			}
		}


		/// <summary>
		/// ss==true cuando se está arrastrando un splitter
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			this.ss = false;
			base.OnLoad(e);
		}


        /// <summary>
        /// Avisa a todos los paneles subordinados de que se van a cerrar,
        /// en función de que cierre no sea cancelado por alguno de ellos.
        /// </summary>
        protected override int cierra_todo()
        {
            int i;

            //de momento, se guardan los valores de "font" del último grupo
            i = this.grupos.Count;
            if (i != 0)
            {
                // The settings of the last group become the panel defaults, which
                // escribe_fConfiguracion writes out.
                font = grupos[i - 1].last_font;
                ajustelinea = grupos[i - 1].last_ajlinea;
            }

            //se cierran y quitan los grupos
            i = this.grupos.Count;
            // Closing from the end keeps the lower indices valid while Grupos_Disposed removes
            // closed groups from the collection.
            while (i > 0)
            {
                this.grupos[--i].cerrar();
            }

            // A group that refuses to close stays in grupos, so a non-empty collection means the
            // close was cancelled. The configuration is saved only when every group has closed.
            if (this.grupos.Count != 0)
            {
                return 1; //el cierre ha sido cancelado
            }

            //se guarda el fichero de configuración y se abandona este panel
            base.guarda_ficheroConfiguracion("EditordeTexto.config");
            return 0;
        }
        

		
		/// <summary>
		/// Inicializa la escritura del fichero de configuración
		/// </summary>
		/// <param name="fconfig"></param>
		protected override void escribe_fConfiguracion(StreamWriter fconfig)
		{
            this.escribe_fConfiguracion_comienzo(fconfig);

            //Tipografía
            if (this.font != null)
            {
                // Writes the font name in quotes, followed by its size in points.
                fconfig.WriteLine("Font \t\"" + this.font.Name + "\"  " +
                    this.font.SizeInPoints.ToString());
            }

            //Ajuste de línea
            fconfig.Write("AjusteLinea ");
            if (this.ajustelinea) {fconfig.WriteLine("Si");}
            else {fconfig.WriteLine("No");}
		}//escribe_fConfiguracion()
		


        /// <summary>
        /// Argument syntax: file names open as tabs in the current group, "-g name" starts a new
        /// group, and other arguments starting with '-' are ignored. For example,
        /// ["a.txt","-g","G2","b.txt"] puts a.txt in the default group and b.txt in G2.
        /// </summary>
        private void annade_ficheros(string[] argv)
        {
            int i, n_args, k;
            string nombre;
            string grupo="";

            //contar y eliminar nombres vacíos
            n_args=argv.Length;
            for (i=0; i<n_args; i++)
            {
                if (argv[i]=="")
                {
                    // Shifts the remaining names left in place, so the caller's array is changed.
                    // i is decremented so the shifted entry is tested too. Entries past n_args are
                    // stale.
                    for (k=i+1; k<n_args; k++) {argv[k-1]=argv[k];}
                    n_args--;
                    i--;
                }
            }

            //si no hay nombres, al menos se crea un grupo con una ventana para editar
            if (n_args==0 && this.grupos.Count==0)
            {
                this.annade_grupo("");
                grupos[0].annade_pestanna("", false);
                return;
            }
            if (n_args==0) return; //los grupos ya existen y no hay nada que añadir

            //primero, el grupo del primer argumento (o el por defecto)
            if (argv[0][0]!='-')
            {
                try
                {
                    this.annade_grupo(grupos.grupo_default);
                }
                catch (ArgumentException)
                {
                }
                grupo=grupos.grupo_default;
            }

            //vemos los argumentos
            k=0;
            for (i=0; i<n_args; i++)
            {
                nombre=argv[i];
                switch(k)
                {
                    case 0: //se supone que estamos escribiendo un nombre (de fichero o de grupo)
                        if (nombre[0]=='-')
                        {
                            if (nombre=="-g") {k=1;}
                            break;//si el argumento es un botón, sólo cambiamos el estado interno
                        }

                        grupos[grupo].annade_pestanna(nombre, true);
                        break;//si el argumento es un nombre de fichero, ya hemos terminado

                    case 1: //se vuelve a leer el botón; el siguiente argumento es el nombre de grupo
                        // After k becomes 2, the check below treats this same argument as the
                        // group name.
                        k=2;
                        break;

                    case 2: //el argumento es el nombre de un nuevo grupo
                        break;

                    default:
                        k=0; //por si acaso, aunque debe ser innecesario
                        break;
                }
                if (k==2) //se lee un nombre de grupo
                {
                    try
                    {
                        this.annade_grupo(nombre);
                    }
                    catch (ArgumentException)
                    {
                    }

                    // An empty name is replaced by the name of the group just added, taken from
                    // the collection.
                    if (nombre=="") {grupo=grupos[grupos.Count-1].nombre;}
                    else {grupo=nombre;}
                    k=0;
                }//if k=2
            }//for
        }



        /// <summary>
        /// Appends a group on the right and gives it 1/(k+1) of the width. Existing edges are
        /// scaled by k/(k+1): with k=2, [0.5, 1.0] becomes [0.333, 0.667, 1.0]. The last edge is
        /// always 1.0.
        /// </summary>
        private void annade_grupo(string s)
        {
            int i, j, k;

            k=this.grupos.Count;
            // The group is added before anchos is resized, so an exception from Add leaves anchos
            // and the layout unchanged. Callers catch ArgumentException and rely on this.
            this.grupos.Add(s, idioma, this, this.font, this.ajustelinea);

            this.anchos_aux = new float[k];
            for (i=0; i<k; i++)
            {
                this.anchos_aux[i]=this.anchos[i];
            }
            this.anchos = new float[k+1];
            float c=(float)k/(float)(k+1);
            j=0;
            for (i=0; i<k; i++)
            {
                this.anchos[i]=this.anchos_aux[i]*c;
                this.grupos[i].Left=j;
                // j holds the right edge of this group and becomes the Left of the next one, so
                // groups touch without gaps.
                j=(int)(this.ClientSize.Width*this.anchos[i]);
                this.grupos[i].Width=j-this.grupos[i].Left;
            }
            this.anchos[k]=1.0f;

            //splitter activado en el último grupo anterior
            if (k>0)
            {
                // The former last group now has a right neighbour, so its splitter can be dragged.
                this.grupos[k-1].Splitter1.Enabled=true;
            }
            
            this.grupos[k].Location=new Point(j, 18);
            // The group fills the space left of the client area below the 18-pixel menu.
            this.grupos[k].Size=new Size(this.ClientSize.Width-j, this.ClientSize.Height-18);
            this.grupos[k].Dock=DockStyle.None;
            // The rightmost group has no neighbour to resize, so its splitter stays disabled.
            this.grupos[k].Splitter1.Enabled=false;


            this.grupos[k].MiTextoChanged += new DelegadoGrupoIndice(Grupos_MiTextoChanged);
            this.grupos[k].Disposed += new EventHandler(this.Grupos_Disposed);
            this.grupos[k].Splitter1.MouseDown += new MouseEventHandler(this.Splitters_MouseDown);
            this.grupos[k].Splitter1.MouseMove += new MouseEventHandler(this.Splitters_MouseMove);
            this.grupos[k].Splitter1.MouseUp += new MouseEventHandler(this.Splitters_MouseUp);

            this.Controls.Add(this.grupos[k]);
        }



        /// <summary>
        /// Removes the disposed group and closes its gap. The group's share a is taken out of every
        /// later edge, then the edges are scaled by 1/(1-a) so the last one returns to 1.0. For
        /// example, [0.333, 0.667, 1.0] with the middle group removed gives a = 0.333, then [0.333,
        /// 0.667], then [0.5, 1.0].
        /// </summary>
        private void Grupos_Disposed(object sender, EventArgs e)
        {
            int i,n,n1;
            float a=0.0f;

            n=this.grupos.Count;
            for (i=0; i<n; i++)
            {
                if (sender.Equals(this.grupos[i])) {break;}
            }
            this.grupos.Remove(i);

            a=this.anchos[i];
            if (i>0)
            {
                a-=this.anchos[i-1];
            }

            for (++i; i<n; i++)
            {
                this.anchos[i-1]=this.anchos[i]-a;
            }
            n--;//a está el número de grupos
            if (n!=0)
            {
                a=1.0f/(1.0f-a);
                n1=n-1;
                for (i=0; i<n1; i++)
                {
                    this.anchos[i]*=a;
                }
                this.anchos[n1++]=1.0f;

                i=0;
                for (int k=0; k<n1; k++)
                {
                    this.grupos[k].Left=i;
                    i=(int)(this.ClientSize.Width*this.anchos[k]);
                    this.grupos[k].Width=i-this.grupos[k].Left;
                }

                //en el último grupo, desactivamos su splitter
                this.grupos[this.grupos.Count-1].Splitter1.Enabled=false;
            }
        }

  
        /// <summary>
        /// Only the fractions in anchos survive a resize, so pixel bounds are recomputed. 18 is the
        /// height of the menu strip.
        /// </summary>
        protected override void OnResize(EventArgs e)
		{
			int i;
	
			this.SuspendLayout();
		
			int j=0;

			for (i=0; i<this.grupos.Count; i++)
			{
				this.grupos[i].Left=j;
				j=(int)(this.ClientSize.Width*this.anchos[i]);
				this.grupos[i].Width=j-this.grupos[i].Left;
				this.grupos[i].Height=ClientSize.Height-18;
			}			
			this.ResumeLayout(false);

            base.OnResize(e);
		}//OnResize


        private void Splitters_MouseDown(object sender, MouseEventArgs e)
        {
            int i;
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            for (i=0; i<this.grupos.Count; i++)
            {
                if (sender.Equals(this.grupos[i].Splitter1)) {break;}
            }
            this.split_i=i;
            this.split_x=e.X;

            this.ss=true;

            //para no colapsar el ancho: mostramos cuatro caracteres, desde los 36 pixeles,
			//es decir, en rejillas de 9 pixeles. El ancho total se fijará en 46 pixeles.
			if (this.grupos[i].Width < 46 && this.grupos[i+1].Width < 46)
			{
				this.ss=false;
			}
        }


		private void Splitters_MouseMove(object sender, MouseEventArgs e)
		{
			int i,d;

			if (!this.ss) return;
			
			i=this.split_i;
			d=e.X-this.split_x;

			//si el movimiento (izquierda o derecha) haria colapsar a un grupo hasta el límite,
			//entonces no movemos
			if ((d<0 && this.grupos[i].Width<=46) ||
				(d>0 && this.grupos[i+1].Width<=46))
			{
				return;
			}

			// Only the shared edge moves, because anchos[i+1] is unchanged and group i+1 keeps its
			// right edge. With a width of 400, d = +8 adds 0.02 to anchos[i].
			this.anchos[i]+=((float)d/(float)this.ClientSize.Width);
			this.grupos[i].Width=(int)(this.anchos[i]*this.ClientSize.Width)-this.grupos[i].Left;

			this.grupos[i+1].Left+=d;
			this.grupos[i+1].Width=(int)(this.anchos[i+1]*this.ClientSize.Width)-this.grupos[i+1].Left;
		}


        private void Splitters_MouseUp(object sender, MouseEventArgs e)
        {
            this.ss=false;
        }


        protected override void OnDragEnter(DragEventArgs e)
        {
            // Only file lists are accepted, and only as a copy.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
            base.OnDragEnter(e);
        }


        /// <summary>
        /// Each drop opens a new group, which then handles the dropped files.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            //por defecto, crea un nuevo grupo y trata el primer fichero
            this.annade_grupo("");
            this.grupos[this.grupos.Count-1].TextoFichero_DragDrop(this, e);

            base.OnDragDrop(e);
        }
 

        private void Grupos_MiTextoChanged(TextoFichero e, short i)
        {
            // Flags tab i of the group as changed.
            e.ptd[i].modificado=true;
        }


		/// <summary>
		/// Genera un nuevo grupo
		/// </summary>
		/// <param name=""></param>
		/// <param name=""></param>
		private void ANuevo_Click(object sender, EventArgs e)
		{
            this.annade_grupo("");
        }



		/// <summary>
        /// Guarda todos los ficheros de todos los grupos
		/// </summary>
		/// <param name=""></param>
		/// <param name=""></param>
		private void AGuardar_Click(object sender, EventArgs e)
		{
            // Held at 1 while the files are saved and set back to 0 afterwards.
            this.ahora_no_se_puede_cerrar=1;
            this.mensaje_estado=Globales.Textos.get_texto(Globales.Textos.Cods.Guardando_ficheros, idioma);
            for (int i=0; i<grupos.Count; i++)
            {
                this.grupos[i].guardartodo();
            }
            this.ahora_no_se_puede_cerrar=0;
		}


        protected override void update_idioma()
        {
            base.update_idioma();

            this.ParentForm.Text=this.get_texto(Textos.Cods.Caption);
            MessageBoxAT.Caption=this.get_texto(Textos.Cods.MsgCaption);

            this.ANuevo.Text=this.get_texto(Textos.Cods.NuevoGrupo);
			this.AGuardar.Text=this.get_texto(Textos.Cods.GuardarTodo);

            this.AAcercade.Text=this.get_texto(Textos.Cods.Acercade);
			ManualPath=this.get_texto(Textos.Cods.Manualpath);

            this.FormAcercade1.titulo=this.get_texto(Textos.Cods.Acercade);
            this.FormAcercade1.cabecera=this.get_texto(Textos.Cods.FullTitle);
			switch (idioma)
			{
				case Globales.Idioma.Eng:
					FormAcercade1.fecha="18th October 2010";
					break;
				case Globales.Idioma.It:
					FormAcercade1.fecha="18 ottobre 2010";
					break;
				case Globales.Idioma.Esp:
				default:
					FormAcercade1.fecha="18 de octubre de 2010";
					break;
			}

            //el idioma llega a todos los grupos
            for (int i=0; i<this.grupos.Count; i++)
            {
                this.grupos[i].set_idioma(idioma);
            }
        }


        private string get_texto(Textos.Cods cod)
        {
            return Textos.get_texto(cod, this.idioma);
        }


        protected override void colores()
        {
            base.colores();
        }


        #region INVOCACION remota

		/// <summary>
		/// Matches annade_ficheros; rannade_ficheros wraps it for remote invocation.
		/// </summary>
		public delegate void delegado_annade(string[] argv);

		#endregion
    }
}
