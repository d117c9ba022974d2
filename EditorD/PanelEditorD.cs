using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Globales;
using IxvaLin;
using PanelesSub;
using EditorD.InterComEditorD;

namespace EditorD
{
	/// <summary>
	/// Editor de datos: los ficheros de entrada de Aerotri (fotogramas, aproximadas, apoyo y GPS/INS)
	/// y los residuos del último ajuste, en las pestañas de un DataGridTab.
	/// </summary>
	public class PanelEditorD : PanelSubordinado
	{
		public DataGridTab Datos;

		// para que Aerotri pase los resultados del ajuste (Invoke con el puntero al FicheroBnf)
		public EventSender dRemuestra;

		internal ConfiguracionPrograma ConfigPrograma;
		private bool idioma_read;

		// Archivo: abrir cada fichero de entrada y guardar todos
		private MenuItem AAbrirFotogramas, AAbrirAproximadas, AAbrirApoyo, AAbrirGPS, AGuardarTodo;
		private OpenFileDialog Open1;

		// tablas, en el orden de las pestañas y de Tabinfo
		static readonly string[] nombres = { "fotogramas", "aproximadas_ccpp", "aproximadas_pp", "apoyo", "GPS",
											   "res_porfotos", "porpuntos", "res_apoyo", "res_GPS" };
		/// <summary>
		/// nombres, tipos and titulos run in parallel: index i is DS table i, tab i and Tabinfo[i].
		/// Indices 0-4 are input data and 5-8 are results, and these numbers are used directly
		/// below. nombres names the DataTable, its style and its tab, while tipos picks the columns
		/// and the menu, so the two may differ, as at index 6.
		/// </summary>
		static readonly string[] tipos = { "fotogramas", "aproximadas_ccpp", "aproximadas_pp", "apoyo", "GPS",
											 "res_porfotos", "res_porpuntos", "res_apoyo", "res_GPS" };
		static readonly Textos.Cods[] titulos = { Textos.Cods.Fotogramas, Textos.Cods.Aproximadas_ccpp, Textos.Cods.Aproximadas_pp,
													Textos.Cods.Apoyo, Textos.Cods.GPS, Textos.Cods.Res_porfotos, Textos.Cods.Res_porpuntos,
													Textos.Cods.Res_apoyo, Textos.Cods.Res_GPS };

		public PanelEditorD(Duenno _owner, Idioma idioma_inicial, IntPtr _enlaces) : base(_owner, idioma_inicial)
		{
			this.sizable = true;
			InitializeComponent();
		}

		public PanelEditorD()
		{
			this.sizable = true;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.Datos = new DataGridTab("EditordeDatos", (short)nombres.Length, idioma, this);
			// 
			// Datos
			// 
			this.Datos.Location = new System.Drawing.Point(0, 18);
			this.Datos.Size = new System.Drawing.Size(DefaultSize.Width, DefaultSize.Height - 18);
			this.Datos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Datos.Splitter1.Visible = false;
			this.Datos.tabControl1.SelectedIndexChanged += new System.EventHandler(this.Pestannas_SelectedIndexChanged);
			// 
			// MenuArchivo
			// 
			this.Open1 = new OpenFileDialog();
			this.AAbrirFotogramas = new MenuItem();
			this.AAbrirAproximadas = new MenuItem();
			this.AAbrirApoyo = new MenuItem();
			this.AAbrirGPS = new MenuItem();
			this.AGuardarTodo = new MenuItem();
			this.AAbrirFotogramas.Click += new EventHandler((s, e) => abre(FileTypes.TipoFiltro.FotogramasLeer, 0, Datos.borra_fotogramas, Datos.inicializa2_fotogramas));
			this.AAbrirAproximadas.Click += new EventHandler((s, e) => abre(FileTypes.TipoFiltro.Aproximadas, 1, Datos.borra_aproximadas, Datos.inicializa2_aproximadas));
			this.AAbrirApoyo.Click += new EventHandler((s, e) => abre(FileTypes.TipoFiltro.Apoyo, 3, Datos.borra_apoyo, Datos.inicializa2_apoyo));
			this.AAbrirGPS.Click += new EventHandler((s, e) => abre(FileTypes.TipoFiltro.GPSLeer, 4, Datos.borra_gps, Datos.inicializa2_gps));
			this.AGuardarTodo.Click += new EventHandler((s, e) => Datos.guardatodo());
			this.MenuArchivo.MenuItems.Remove(this.ASalir);
			this.MenuArchivo.MenuItems.AddRange(new MenuItem[] { this.AAbrirFotogramas, this.AAbrirAproximadas, this.AAbrirApoyo, this.AAbrirGPS,
																  this.AGuardarTodo, this.ASalir });
			// 
			// altura del menú
			//
			this.PanelMenu1.Height = 18;
			this.Size = DefaultSize;

			this.Controls.Add(this.Datos);

			crea_tablas();
		}

		/// <summary>
		/// Tamaño del panel
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get { return new System.Drawing.Size(560, 360); }
		}

		protected override void inizializeb(string[] argv)
		{
			// Carpeta de la aplicación, en el perfil del usuario
			AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Aerotri") + Path.DirectorySeparatorChar;
			if (!Directory.Exists(AppData))
			{
				Directory.CreateDirectory(AppData);
			}

			icono = new System.Drawing.Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("EditorD.IconEditorD.ico"));

			MessageBoxAT.MinWidth = 160;
			ParentForm.MinimumSize = new System.Drawing.Size(180, 140);

			FormAcercade1 = new FormAcercade(typeof(PanelEditorD), idioma);
			FormAcercade1.Icon = icono;
			FormAcercade1.LabelIcono.Image = icono.ToBitmap();
			FormAcercade1.Owner = ParentForm;

			dRemuestra = new EventSender(remuestra);

			idioma_read = false;
			lee_ficheroConfiguracion("EditordeDatos.config");
			// The registry is consulted only when the config file had no Idioma line and modo is
			// 0.
			if (!idioma_read && Myowner.modo == 0)
			{
				idioma_read = varias.read_reg_language("Aerotri", "InstallLanguage", ref idioma);
			}

			update_idioma();
			colores();

			// ficheros de la línea de órdenes: fotogramas, aproximadas, apoyo y GPS
			string[] f = { "", "", "", "" };
			// Arguments beyond four are ignored; missing ones stay empty, and lee_ficheros skips
			// them.
			for (int i = 0; i < argv.Length && i < 4; i++) f[i] = argv[i];
			lee_datos(f[0], f[1], f[2], f[3]);
		}

		// la primera pestaña, cuando la rejilla ya puede mostrarla
		protected override void OnLoad(EventArgs e)
		{
			Datos.SeleccionaIndice(0);
			base.OnLoad(e);
		}

		protected override void lee_ficheroConfiguracion(String nombre)
		{
			base.lee_ficheroConfiguracion(nombre);
			ConfigPrograma.OpenPath = __OpenPath;
		}

		protected override void procesa_linea_config(String tipo, string[] palabras)
		{
			if (!idioma_read && tipo == "Idioma")
			{
				idioma_read = true;
			}
			base.procesa_linea_config(tipo, palabras);
		}

		protected override void escribe_fConfiguracion(StreamWriter fconfig)
		{
			escribe_fConfiguracion_comienzo(fconfig);
			fconfig.WriteLine("OpenPath \"" + ConfigPrograma.OpenPath + "\"");
		}

		/// <summary>
		/// Pregunta por las tablas modificadas antes de cerrar; 1 si se cancela el cierre.
		/// </summary>
		protected override int cierra_todo()
		{
			// The config file is saved only when the close goes ahead.
			if (Datos.cierra())
			{
				return 1;
			}
			guarda_ficheroConfiguracion("EditordeDatos.config");
			return 0;
		}

		// menú 1 (edición, guardar) en los datos, menú 2 (ordenar) en los resultados
		private void Pestannas_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i = Datos.tabControl1.SelectedIndex;
			if (i < 0) return;
			// Relies on Tabinfo[i].tipo set in crea_tablas; only result tables have a tipo
			// starting with "res_".
			Datos.ActivaMenu(Datos.Tabinfo[i].tipo.StartsWith("res_") ? (byte)2 : (byte)1);
		}

		#region Tablas

		// añade una columna a la tabla y su estilo a la rejilla
		private static void columna(DataTable DT, DataGridTableStyle TS, string nombre, Type tipo, object defecto, int ancho)
		{
			DataColumn DC = DT.Columns.Add(nombre, tipo);
			DC.DefaultValue = defecto;
			DataGridTextBoxColumn CS = new DataGridTextBoxColumn();
			CS.MappingName = nombre;
			CS.Width = ancho;
			// Doubles are displayed with three decimals; the cell value itself is not rounded.
			if (tipo == typeof(double)) CS.Format = "F3";
			TS.GridColumnStyles.Add(CS);
		}
		private static void columnas_texto(DataTable DT, DataGridTableStyle TS, int n, int ancho)
		{
			for (int i = 0; i < n; i++) columna(DT, TS, "c" + i.ToString(), typeof(string), "", ancho);
		}
		// índice para el orden por defecto (la última columna en las tablas con índice)
		private static void columna_orden(DataTable DT, DataGridTableStyle TS, string nombre)
		{
			// Width 0 hides the column; it holds the row's original position.
			columna(DT, TS, nombre, typeof(uint), 0u, 0);
		}

		private void crea_tablas()
		{
			DataTable DT;
			DataGridTableStyle TS;
			for (int i = 0; i < nombres.Length; i++)
			{
				DT = new DataTable(nombres[i]);
				TS = new DataGridTableStyle();
				TS.MappingName = nombres[i];
				switch (tipos[i])
				{
					case "fotogramas":	// fotograma | focal/punto | marca/x | y | marca | precisión
						columnas_texto(DT, TS, 6, 80);
						break;
					case "aproximadas_ccpp":	// nombre X Y Z ω φ κ marca
						columna(DT, TS, "nombre", typeof(string), "???", 80);
						for (int j = 0; j < 6; j++) columna(DT, TS, "v" + j.ToString(), typeof(double), 0.0, 90);
						columna(DT, TS, "marca", typeof(string), "0", 50);
						columna_orden(DT, TS, "sort_def");
						break;
					case "aproximadas_pp":	// nombre X Y Z marca
						columna(DT, TS, "nombre", typeof(string), "???", 80);
						for (int j = 0; j < 3; j++) columna(DT, TS, "v" + j.ToString(), typeof(double), 0.0, 90);
						columna(DT, TS, "marca", typeof(string), "0", 50);
						columna_orden(DT, TS, "sort_def");
						break;
					case "apoyo":	// nombre X Y Z código ;precisión ;precisión
						columna(DT, TS, "nombre", typeof(string), "???", 80);
						for (int j = 0; j < 3; j++) columna(DT, TS, "v" + j.ToString(), typeof(double), 0.0, 90);
						columna(DT, TS, "codigo", typeof(string), "0", 50);
						columna(DT, TS, "prec1", typeof(string), "", 70);
						columna(DT, TS, "prec2", typeof(string), "", 70);
						columna_orden(DT, TS, "sort_def");
						break;
					case "GPS":	// grupo | nombre | X Y Z (offset) | Ω Φ Κ (tipos) | t | inicial GPS, INS | ;GPS ;GPS ;INS ;INS
						columnas_texto(DT, TS, 15, 70);
						break;
					case "res_porfotos":	// fotograma punto residuos x y, ord x y
						columnas_texto(DT, TS, 6, 80);
						// "sort_res" is not a table type but a shared tail that adds the three
						// order columns. These must stay the last three columns, because llena
						// writes them at Count-3, Count-2 and Count-1.
						goto case "sort_res";
					case "res_porpuntos":	// punto | tipo/fotograma | aviso/residuo x | residuo y | ord x | ord y
						columnas_texto(DT, TS, 6, 80);
						goto case "sort_res";
					case "res_apoyo":	// punto tipo residuos X Y Z, ord X Y Z
						columnas_texto(DT, TS, 8, 70);
						goto case "sort_res";
					case "res_GPS":	// grupo nombre residuos X Y Z Ω Φ Κ, ord X Y Z
						columnas_texto(DT, TS, 11, 70);
						// res_GPS gets only sort_def, as llena gives it no ranking.
						columna_orden(DT, TS, "sort_def");
						break;
					case "sort_res":
						columna_orden(DT, TS, "sort_def");
						columna_orden(DT, TS, "sort_res");
						columna_orden(DT, TS, "sort_res_norm");
						break;
				}
				Datos.DS.Tables.Add(DT);
				Datos.DataGrid1.TableStyles.Add(TS);
				Datos.Tabinfo[i].tipo = tipos[i];
				TabPage TP = new TabPage();
				TP.Name = nombres[i];
				Datos.tabControl1.TabPages.Add(TP);
			}
			Datos.inicializa1();
		}

		// cabeceras de las columnas (en las tablas por grupos, las de la fila de grupo, que es la primera)
		private void cabeceras()
		{
			GridColumnStylesCollection g;
			string X = "- X -", Y = "- Y -", Z = "- Z -";
			string R = get_texto(Textos.Cods.Residuo) + " ", O = get_texto(Textos.Cods.Residuo_normalizado) + " ";
			for (int i = 0; i < nombres.Length; i++)
			{
				Datos.tabControl1.TabPages[i].Text = get_texto(titulos[i]);
				g = Datos.DataGrid1.TableStyles[nombres[i]].GridColumnStyles;
				switch (tipos[i])
				{
					case "fotogramas":
						cabecera(g, get_texto(Textos.Cods.Fotograma), "- " + get_texto(Textos.Cods.Focal) + " -", "- " + get_texto(Textos.Cods.Marca) + " -");
						break;
					case "aproximadas_ccpp":
						cabecera(g, get_texto(Textos.Cods.Fotograma), X, Y, Z, "- ω -", "- φ -", "- κ -", get_texto(Textos.Cods.Marca));
						break;
					case "aproximadas_pp":
						cabecera(g, get_texto(Textos.Cods.Punto), X, Y, Z, get_texto(Textos.Cods.Marca));
						break;
					case "apoyo":
						cabecera(g, get_texto(Textos.Cods.Punto), X, Y, Z, get_texto(Textos.Cods.Tipo),
							get_texto(Textos.Cods.PrecisiónParticular) + " XY", get_texto(Textos.Cods.PrecisiónParticular) + " Z");
						break;
					case "GPS":
						cabecera(g, get_texto(Textos.Cods.Grupo), "", "- " + get_texto(Textos.Cods.OffsetX) + " -", "- " + get_texto(Textos.Cods.OffsetY) + " -",
							"- " + get_texto(Textos.Cods.OffsetZ) + " -", "", "- " + get_texto(Textos.Cods.tipogps) + " -", "- " + get_texto(Textos.Cods.tipoins) + " -", "");
						break;
					case "res_porfotos":
						cabecera(g, get_texto(Textos.Cods.Fotograma), get_texto(Textos.Cods.Punto), get_texto(Textos.Cods.Residuox),
							get_texto(Textos.Cods.Residuoy), get_texto(Textos.Cods.Ordx), get_texto(Textos.Cods.Ordy));
						break;
					case "res_porpuntos":
						cabecera(g, get_texto(Textos.Cods.Punto), "- " + get_texto(Textos.Cods.Tipo) + " -", "- " + get_texto(Textos.Cods.Aviso) + " -");
						break;
					case "res_apoyo":
						cabecera(g, get_texto(Textos.Cods.Punto), get_texto(Textos.Cods.Tipo), R + "X", R + "Y", R + "Z", O + "X", O + "Y", O + "Z");
						break;
					case "res_GPS":
						cabecera(g, get_texto(Textos.Cods.Grupo), get_texto(Textos.Cods.Nombre), R + "X", R + "Y", R + "Z",
							R + "Ω", R + "Φ", R + "Κ", O + "X", O + "Y", O + "Z");
						break;
				}
			}
		}
		private static void cabecera(GridColumnStylesCollection g, params string[] textos)
		{
			// With fewer texts than columns, the rest keep their header. In grouped tables these
			// headers are the ones for the first row of a group.
			for (int i = 0; i < textos.Length; i++) g[i].HeaderText = textos[i];
		}

		#endregion

		#region Lectura de los ficheros de Aerotri

		static readonly char[] blancos = { ' ', '\t' };
		static readonly CultureInfo invariante = CultureInfo.InvariantCulture;

		private static string[] palabras(string linea)
		{
			return linea.Split(blancos, StringSplitOptions.RemoveEmptyEntries);
		}
		// las palabras desde la k-ésima, en una
		private static string resto(string[] w, int k)
		{
			// Example: resto({"a","b","c"}, 1) gives "b c"; past the end it gives "".
			return k < w.Length ? string.Join(" ", w, k, w.Length - k) : "";
		}
		private static string palabra(string[] w, int k)
		{
			return k < w.Length ? w[k] : "";
		}
		private static double numero(string[] w, int k)
		{
			// A missing word reads as 0; a word that is not a number throws FormatException, which
			// lee_fichero catches.
			return k < w.Length ? double.Parse(w[k], invariante) : 0.0;
		}

		/// <summary>
		/// Borra las tablas y lee los ficheros de entrada (los que no estén vacíos).
		/// </summary>
		public void lee_datos(string fotos, string aproximadas, string apoyo, string GPS)
		{
			Datos.borra_tablas();
			lee_ficheros(ref fotos, ref aproximadas, ref apoyo, ref GPS);
			Datos.inicializa2(fotos, aproximadas, apoyo, GPS);
		}
		/// <summary>
		/// Archivo > Abrir: el diálogo con los filtros de Aerotri para ese fichero; vacía sus tablas y lo lee en ellas.
		/// </summary>
		private void abre(FileTypes.TipoFiltro filtro, int a, Action borra, Action<string> inicializa2)
		{
			Open1.Filter = FileTypes.buildfiltro(filtro, idioma);
			Open1.FileName = "";
			Open1.InitialDirectory = ConfigPrograma.OpenPath;
			if (subOpen.ShowDialog(this, Open1) != DialogResult.OK) return;
			ConfigPrograma.OpenPath = Path.GetDirectoryName(Open1.FileName);
			borra();
			// OpenPath is kept even when the read fails; in that case the table is initialised
			// with an empty name.
			inicializa2(lee_fichero(Open1.FileName, a) ? Open1.FileName : "");
		}

		// el nombre de un fichero que no se ha podido leer queda vacío
		private void lee_ficheros(ref string fotos, ref string aproximadas, ref string apoyo, ref string GPS)
		{
			if (fotos != "" && !lee_fichero(fotos, 0)) fotos = "";
			if (aproximadas != "" && !lee_fichero(aproximadas, 1)) aproximadas = "";
			if (apoyo != "" && !lee_fichero(apoyo, 3)) apoyo = "";
			if (GPS != "" && !lee_fichero(GPS, 4)) GPS = "";
		}

		// lee un fichero en su(s) tabla(s); false si no se ha podido leer
		private bool lee_fichero(string fichero, int a)
		{
			StreamReader fin;
			try
			{
				// FileNotFoundException must be caught before SystemException, which also covers
				// it.
				fin = new StreamReader(fichero, Encoding.Default);
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBoxAT.Show(Textos.get_texto(16, fichero, idioma));
				return false;
			}
			catch (System.SystemException)
			{
				MessageBoxAT.Show(Textos.get_texto(15, fichero, idioma));
				return false;
			}
			try
			{
				// a is the table index. Aproximadas fills tables 1 and 2, so there is no case 2.
				switch (a)
				{
					case 0: lee_fotogramas(fin, Datos.DS.Tables[0]); break;
					case 1: lee_aproximadas(fin, Datos.DS.Tables[1], Datos.DS.Tables[2]); break;
					case 3: lee_apoyo(fin, Datos.DS.Tables[3]); break;
					case 4: lee_gps(fin, Datos.DS.Tables[4]); break;
				}
			}
			catch (System.FormatException)
			{
				// sin las filas leídas antes de la mala
				Datos.DS.Tables[a].Clear();
				// Aproximadas may already have filled table 2 before the bad line.
				if (a == 1) Datos.DS.Tables[2].Clear();
				MessageBoxAT.Show(Textos.get_texto(15, fichero, idioma));
				return false;
			}
			finally
			{
				fin.Close();
			}
			return true;
		}

		// -ff nombre focal marca, y luego los puntos: nombre x y marca [;precisión]
		private static void lee_fotogramas(StreamReader fin, DataTable DT)
		{
			string linea;
			string[] w, s;
			while ((linea = fin.ReadLine()) != null)
			{
				w = palabras(linea);
				if (w.Length == 0) continue;
				if (w[0] == "-ff")
				{
					// Frame rows put the name in the first column; point rows leave it empty,
					// which is how the two kinds of row are told apart.
					DT.Rows.Add(new object[] { palabra(w, 1), palabra(w, 2), palabra(w, 3), "", "", "" });
				}
				else
				{
					// The line is split on ';' first so that the precision after it stays in one
					// cell. "P1 10.5 20.3 0 ;0.002" gives "", P1, 10.5, 20.3, 0, 0.002.
					s = linea.Split(';');
					w = palabras(s[0]);
					if (w.Length == 0) continue;
					DT.Rows.Add(new object[] { "", w[0], palabra(w, 1), palabra(w, 2), resto(w, 3), s.Length > 1 ? s[1].Trim() : "" });
				}
			}
		}

		// -ccpp: nombre X Y Z ω φ κ marca; -pp: nombre X Y Z marca
		private static void lee_aproximadas(StreamReader fin, DataTable ccpp, DataTable pp)
		{
			string linea;
			string[] w;
			// Lines before any marker go to ccpp.
			DataTable DT = ccpp;
			while ((linea = fin.ReadLine()) != null)
			{
				w = palabras(linea);
				if (w.Length == 0) continue;
				if (w[0] == "-ccpp") { DT = ccpp; continue; }
				if (w[0] == "-pp") { DT = pp; continue; }
				if (DT == ccpp)
					DT.Rows.Add(new object[] { w[0], numero(w, 1), numero(w, 2), numero(w, 3), numero(w, 4), numero(w, 5), numero(w, 6),
						resto(w, 7), (uint)DT.Rows.Count });
				else
					DT.Rows.Add(new object[] { w[0], numero(w, 1), numero(w, 2), numero(w, 3), resto(w, 4), (uint)DT.Rows.Count });
			}
		}

		// -pp: nombre X Y Z código [;precisión [;precisión]]
		private static void lee_apoyo(StreamReader fin, DataTable DT)
		{
			string linea;
			string[] w, s;
			while ((linea = fin.ReadLine()) != null)
			{
				s = linea.Split(';');
				w = palabras(s[0]);
				// Marker lines are skipped; all points go to the single table.
				if (w.Length == 0 || w[0] == "-pp") continue;
				DT.Rows.Add(new object[] { w[0], numero(w, 1), numero(w, 2), numero(w, 3), resto(w, 4),
					s.Length > 1 ? s[1].Trim() : "", s.Length > 2 ? s[2].Trim() : "", (uint)DT.Rows.Count });
			}
		}

		// grupos -gps/-ins/-gpsins [gpsoffset= x y z] [tipogps= t] [tipoins= t] iniciales [;...],
		// y sus instantes: nombre [X Y Z] [Ω Φ Κ] t iniciales [;...]
		private static void lee_gps(StreamReader fin, DataTable DT)
		{
			string linea;
			string[] w, s;
			object[] o;
			int i, k;
			bool GPS = true, INS = false;
			while ((linea = fin.ReadLine()) != null)
			{
				s = linea.Split(';');
				w = palabras(s[0]);
				if (w.Length == 0) continue;
				o = new object[15];
				for (i = 0; i < 15; i++) o[i] = "";
				k = 1;
				if (w[0].StartsWith("-"))
				{
					// Es el testigo común de GPS e INS
					o[0] = w[0];
					// The match is case-sensitive: "-gpsins" sets both flags and "-GPS" neither.
					// The flags carry over to the instant lines that follow.
					GPS = w[0].IndexOf("gps") != -1;
					INS = w[0].IndexOf("ins") != -1;
					// Stops at the first word that is not an option, leaving k at the initial
					// values.
					while (k < w.Length)
					{
						switch (w[k])
						{
							case "gpsoffset=":
								o[2] = palabra(w, k + 1); o[3] = palabra(w, k + 2); o[4] = palabra(w, k + 3);
								k += 4;
								continue;
							case "tipogps=":
								o[6] = palabra(w, k + 1);
								k += 2;
								continue;
							case "tipoins=":
								o[7] = palabra(w, k + 1);
								k += 2;
								continue;
						}
						break;
					}
				}
				else
				{
					o[1] = w[0];
					// Instant rows reuse columns 2-7, which hold the offset and the types on group
					// rows.
					if (GPS) { o[2] = palabra(w, k); o[3] = palabra(w, k + 1); o[4] = palabra(w, k + 2); k += 3; }
					if (INS) { o[5] = palabra(w, k); o[6] = palabra(w, k + 1); o[7] = palabra(w, k + 2); k += 3; }
					o[8] = palabra(w, k++);
				}
				// fotogramas iniciales (fullcampos)
				if (GPS) o[9] = palabra(w, k++);
				if (INS) o[10] = palabra(w, k++);
				// puntos no finales: los dos de GPS y los dos de INS
				i = GPS ? 11 : 13;
				for (k = 1; k < s.Length && i < 15; k++, i++) o[i] = s[k].Trim();
				DT.Rows.Add(o);
			}
		}

		#endregion

		#region Resultados del ajuste

		private unsafe void remuestra(object sender)
		{
			// The pointer is only valid during this call, which is why Call_remuestra copies
			// everything it needs.
			Call_remuestra((FicheroBnf*)((IntPtr)sender).ToPointer());
		}

		private static unsafe string cadena(Byte* p)
		{
			return p == null ? "" : Marshal.PtrToStringAnsi((IntPtr)p);
		}
		private static unsafe string cadena(char* p)
		{
			return p == null ? "" : new string(p);
		}

		// puestos de orden de mayor a menor clave (a igual clave, el orden original)
		private static uint[] rangos(double[] clave)
		{
			int n = clave.Length;
			int[] indices = new int[n];
			for (int i = 0; i < n; i++) indices[i] = i;
			// Array.Sort is not stable, so ties fall back to the index to keep the original order.
			// Example: keys {2, 5, 2} give ranks {1, 0, 2}.
			Array.Sort(indices, delegate (int a, int b)
			{
				int c = clave[b].CompareTo(clave[a]);
				return c != 0 ? c : a.CompareTo(b);
			});
			uint[] r = new uint[n];
			for (int i = 0; i < n; i++) r[indices[i]] = (uint)i;
			return r;
		}

		// llena una tabla de resultados con sus filas y sus columnas de orden
		private static void llena(DataTable DT, List<object[]> filas, List<double> res, List<double> norm)
		{
			// res and norm must be both given or both null, each with one value per row; the row
			// arrays must already hold placeholders for the order columns.
			uint[] r1 = res != null ? rangos(res.ToArray()) : null;
			uint[] r2 = norm != null ? rangos(norm.ToArray()) : null;
			int n = DT.Columns.Count;
			for (int i = 0; i < filas.Count; i++)
			{
				object[] o = filas[i];
				if (r1 != null)
				{
					// Written in the order sort_def, sort_res, sort_res_norm, matching the columns
					// added in crea_tablas.
					o[n - 3] = (uint)i;
					o[n - 2] = r1[i];
					o[n - 1] = r2[i];
				}
				else o[n - 1] = (uint)i;
				DT.Rows.Add(o);
			}
		}

		private static double max(double a, double b) { return a > b ? a : b; }

		/// <summary>
		/// Muestra los resultados de un ajuste: vuelve a leer los ficheros de entrada que nombra
		/// BnfVarios y llena las tablas de residuos. Todo se copia aquí, porque el que llama
		/// libera el FicheroBnf nada más volver.
		/// </summary>
		public unsafe void Call_remuestra(FicheroBnf* datos)
		{
			string fotos = "", aproximadas = "", apoyo = "", GPS = "";
			DecimalesResiduos dec;
			dec.Photo = 4; dec.Point = 3; dec.gps = 3; dec.ins = 5;
			float[] limites = null;
			BnfTabla_ResporFoto* tf = null;
			BnfTabla_ResporPunto* tp = null;
			BnfTabla_ResApoyo* ta = null;
			BnfTabla_ResGPS* tg = null;

			if (datos->varios != null)
			{
				fotos = cadena(datos->varios->ficherof);
				aproximadas = cadena(datos->varios->ficheroapr);
				apoyo = cadena(datos->varios->ficheroapy);
				GPS = cadena(datos->varios->ficherogps);
				Datos.UnitMode = datos->varios->Units;
			}
			if (datos->punteros != null)
			{
				for (NamedPointer* p = datos->punteros; p->name != null; p++)
				{
					switch (cadena(p->name))
					{
						case "res_porfotos": tf = (BnfTabla_ResporFoto*)p->Data; break;
						case "res_porpuntos": tp = (BnfTabla_ResporPunto*)p->Data; break;
						case "res_apoyo": ta = (BnfTabla_ResApoyo*)p->Data; break;
						case "res_GPS": tg = (BnfTabla_ResGPS*)p->Data; break;
						case "decimales": dec = *(DecimalesResiduos*)p->Data; break;
						case "limites":
							limites = new float[p->Count];
							// Copied now, since the block at Data is not kept once this call
							// returns.
							for (int j = 0; j < p->Count; j++) limites[j] = ((float*)p->Data)[j];
							break;
					}
				}
			}
			if (limites != null && limites.Length > 0)
			{
				// The same limits apply to all four result tables.
				for (int j = 5; j < nombres.Length; j++) Datos.Tabinfo[j].format_Lnorm.limits.set_limits(limites);
			}

			// copiar las filas
			string fi = "F" + dec.Photo.ToString(), fp = "F" + dec.Point.ToString();
			string fg = "F" + dec.gps.ToString(), fn = "F" + dec.ins.ToString();
			FormatResNorm L;
			uint i, n;
			List<object[]> f1 = new List<object[]>(), f2 = new List<object[]>(), f3 = new List<object[]>(), f4 = new List<object[]>();
			List<double> r1 = new List<double>(), n1 = new List<double>(), r2 = new List<double>(), n2 = new List<double>();
			List<double> r3 = new List<double>(), n3 = new List<double>();

			L = Datos.Tabinfo[5].format_Lnorm;
			n = tf != null ? tf->RowCount : 0;
			for (i = 0; i < n; i++)
			{
				BnfFila_ResporFoto* q = tf->filas + i;
				f1.Add(new object[] { cadena(q->fotograma), cadena(q->punto), q->ResX.ToString(fi, invariante), q->ResY.ToString(fi, invariante),
					L.Format(null, q->NormX, null), L.Format(null, q->NormY, null), null, null, null });
				// The key is the length of the residual: ResX 3 and ResY 4 give 5.
				r1.Add(Math.Sqrt(q->ResX * q->ResX + q->ResY * q->ResY));
				n1.Add(max(Math.Abs(q->NormX), Math.Abs(q->NormY)));
			}

			// por puntos: una fila con el punto y luego una por fotograma; se ordena por grupos,
			// todas las filas del grupo con la clave mayor del grupo
			L = Datos.Tabinfo[6].format_Lnorm;
			n = tp != null ? tp->RowCount : 0;
			List<int> grupo = new List<int>();
			int g = 0;
			string punto = null;
			for (i = 0; i < n; i++)
			{
				BnfFila_ResporPunto* q = tp->filas + i;
				string s = cadena(q->punto);
				// Grouping relies on the rows of a point being consecutive; a point that appears
				// again later starts a new group.
				if (s != punto)
				{
					punto = s;
					// g is the index in f2 of the group's point row, where the group maximum
					// accumulates.
					g = f2.Count;
					f2.Add(new object[] { s, cadena(q->tipo), cadena(q->aviso), "", "", "", null, null, null });
					grupo.Add(g);
					r2.Add(0.0);
					n2.Add(0.0);
				}
				f2.Add(new object[] { "", cadena(q->fotograma), q->ResX.ToString(fi, invariante), q->ResY.ToString(fi, invariante),
					L.Format(null, q->NormX, null), L.Format(null, q->NormY, null), null, null, null });
				grupo.Add(g);
				r2[g] = max(r2[g], Math.Sqrt(q->ResX * q->ResX + q->ResY * q->ResY));
				n2[g] = max(n2[g], max(Math.Abs(q->NormX), Math.Abs(q->NormY)));
				// One key per f2 row, kept aligned with f2; the loop below replaces it with the
				// group maximum.
				r2.Add(0.0);
				n2.Add(0.0);
			}
			for (int j = 0; j < f2.Count; j++)
			{
				// Every row of a group gets the group's key, and ties keep the original order. A
				// ranking sort therefore keeps each group together, with its point row first.
				r2[j] = r2[grupo[j]];
				n2[j] = n2[grupo[j]];
			}

			L = Datos.Tabinfo[7].format_Lnorm;
			n = ta != null ? ta->RowCount : 0;
			for (i = 0; i < n; i++)
			{
				BnfFila_ResApoyo* q = ta->filas + i;
				f3.Add(new object[] { cadena(q->punto), cadena(q->tipo), q->Residuo.X.ToString(fp, invariante), q->Residuo.Y.ToString(fp, invariante),
					q->Residuo.Z.ToString(fp, invariante), L.Format(null, q->NormX, null), L.Format(null, q->NormY, null), L.Format(null, q->NormZ, null),
					null, null, null });
				r3.Add(Math.Sqrt(q->Residuo.X * q->Residuo.X + q->Residuo.Y * q->Residuo.Y + q->Residuo.Z * q->Residuo.Z));
				n3.Add(max(Math.Abs(q->NormX), max(Math.Abs(q->NormY), Math.Abs(q->NormZ))));
			}

			L = Datos.Tabinfo[8].format_Lnorm;
			n = tg != null ? tg->RowCount : 0;
			for (i = 0; i < n; i++)
			{
				BnfFila_ResGPS* q = tg->filas + i;
				f4.Add(new object[] { cadena(q->grupo), cadena(q->nom), q->Residuo.X.ToString(fg, invariante), q->Residuo.Y.ToString(fg, invariante),
					q->Residuo.Z.ToString(fg, invariante), q->ResiduoGiros.X.ToString(fn, invariante), q->ResiduoGiros.Y.ToString(fn, invariante),
					q->ResiduoGiros.Z.ToString(fn, invariante), L.Format(null, q->NormX, null), L.Format(null, q->NormY, null),
					L.Format(null, q->NormZ, null), null });
			}

			// volver a leer los datos y llenar los resultados
			int activa = Datos.tabControl1.SelectedIndex;
			// Everything from the FicheroBnf is already in lists here, because the tables are
			// cleared next and the input files are read again from the names in BnfVarios.
			Datos.borra_tablas();
			Datos.DataGrid1.SetDataBinding(null, "");	// la rejilla, suelta mientras se llenan las tablas
			lee_ficheros(ref fotos, ref aproximadas, ref apoyo, ref GPS);
			llena(Datos.DS.Tables[5], f1, r1, n1);
			llena(Datos.DS.Tables[6], f2, r2, n2);
			llena(Datos.DS.Tables[7], f3, r3, n3);
			llena(Datos.DS.Tables[8], f4, null, null);
			Datos.inicializa2(fotos, aproximadas, apoyo, GPS);
			// Keeps the tab that was open; when none was, the first result tab is shown.
			Datos.SeleccionaIndice(activa < 0 ? 5 : activa);
		}

		#endregion

		protected override void update_idioma()
		{
			base.update_idioma();

			Datos.set_idioma(idioma);
			cabeceras();

			ParentForm.Text = get_texto(Textos.Cods.Caption);
			MessageBoxAT.Caption = get_texto(Textos.Cods.MsgCaption);

			AAcercade.Text = get_texto(Textos.Cods.Acercade);
			AAbrirFotogramas.Text = get_texto(Textos.Cods.Abrir_fotogramas);
			AAbrirAproximadas.Text = get_texto(Textos.Cods.Abrir_aproximadas);
			AAbrirApoyo.Text = get_texto(Textos.Cods.Abrir_apoyo);
			AAbrirGPS.Text = get_texto(Textos.Cods.Abrir_GPS);
			AGuardarTodo.Text = get_texto(Textos.Cods.Guardar_todo);
			ManualPath = get_texto(Textos.Cods.Manualpath);

			FormAcercade1.titulo = get_texto(Textos.Cods.Acercade);
			FormAcercade1.cabecera = get_texto(Textos.Cods.FullTitle);
		}

		private string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod, idioma);
		}
	}
}
