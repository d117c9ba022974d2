/*
 * Shows the tables of one DataSet behind a bottom tab strip, binding the grid to the table whose
 * tab is selected and keeping per-table state in Tabinfo at the same index as DS.Tables and the
 * tab pages. Setup runs in a fixed order: the constructor sizes Tabinfo; the tables and their
 * types are then supplied; inicializa1 builds the undo tables before rows exist; and an
 * inicializa2 variant hooks RowChanged after the rows are loaded, so later edits set modificado.
 * Context-menu handlers insert and delete single rows or header-led groups by shifting ItemArrays,
 * recording one level of undo. Save handlers write the active table, or a ccpp/pp pair sharing one
 * file, as fixed-width text and return true on error or cancel.
 */
using System;
using System.Drawing;
using System.Data;
using IxvaLin;
using Globales;

namespace EditorD {
	public class DataGridTab : IdiomaControl {
		/// <summary>
		/// Per-table state, one entry per DS table at the same index. tipo selects the menu layout,
		/// the save format and the insert defaults. fichero is the file the table is saved to, and
		/// both aproximadas tables loaded from one file share it. modificado is set by
		/// Tables_RowChanged and by the edit handlers, and cleared after a successful save.
		/// </summary>
		public struct DGTabInfo {
			public string tipo;
			public string fichero;
			public FormatResNorm format_Lnorm;
			public bool modificado;
			// variables deshacer
			internal bool deshacer;
			/// <summary>
			/// des_lim_ab and des_lim_arr bound the rows touched by the last edit as [ab, arr).
			/// After an insertion both are positive: a row inserted at 4 gives 4 and 5. After a
			/// deletion both are negated: deleting rows 3..5 gives -3 and -6. pop1EDeshacer tests
			/// only des_lim_arr for the sign, because deleting row 0 leaves des_lim_ab at 0 while
			/// des_lim_arr is -1.
			/// </summary>
			internal int des_lim_ab;
			internal int des_lim_arr;
			/// <summary>
			/// Holds copies of the rows removed by the last delete. Its columns are named by
			/// position and typed like the source table, so the ItemArrays can be copied back as
			/// they are.
			/// </summary>
			internal DataTable DT_deshacer;
		}
		public System.Windows.Forms.Splitter Splitter1;
		public System.Windows.Forms.TabControl tabControl1;
		public System.Windows.Forms.DataGrid DataGrid1;
		private System.Windows.Forms.SaveFileDialog Save1;
		public System.Windows.Forms.ContextMenu pop1;
		private System.Windows.Forms.MenuItem pop1Archivo;
		private System.Windows.Forms.MenuItem pop1AGuardar;
		private System.Windows.Forms.MenuItem pop1AGuardarcomo;
		private System.Windows.Forms.MenuItem pop1Ordenar;
		private System.Windows.Forms.MenuItem pop1ODefecto;
		private System.Windows.Forms.ContextMenu pop2;
		private System.Windows.Forms.MenuItem pop2Ordenar;
		private System.Windows.Forms.MenuItem pop2ODefecto;
		private System.Windows.Forms.MenuItem pop2OResiduo;
		private System.Windows.Forms.MenuItem pop2OResiduo_norm;
		private System.Windows.Forms.MenuItem pop1Edicion;
		private System.Windows.Forms.MenuItem pop1EInsertararr;
		private System.Windows.Forms.MenuItem pop1EInsertarab;
		private System.Windows.Forms.MenuItem pop1EEliminar;
		private System.Windows.Forms.MenuItem pop1EInsertarfotoarr;
		private System.Windows.Forms.MenuItem pop1EInsertarfotoab;
		private System.Windows.Forms.MenuItem pop1EDeshacer;
		private System.Windows.Forms.MenuItem pop1EEliminarfoto;
		private PanelEditorD Panel1;
		/// <summary>
		/// Both are set to the constructor's count; the loops over the tables use TabLimit.
		/// </summary>
		internal short TabCount,TabLimit;		// nº de Tablas, Número total de Tablas creadas
		/// <summary>
		/// guardar and guardatodo act on activa, and guardatodo and cierra move it temporarily
		/// across all tables before restoring it.
		/// </summary>
		internal short activa;	// Indice de la Tabla activa (-1 si ninguna)
		public DataSet DS;
		public short MINW;		// Ancho mínimo admitido
		public short MINH;		// Alto mínimo admitido
		/// <summary>
		/// With 0, right-click shows no menu; ActivaMenu sets 1 for pop1 or 2 for pop2.
		/// </summary>
		internal byte menu_actual;		// Indice del menú actual
		public string fotos;		// Nombre del fichero de Fotogramas
		public string aproximadas;	// Nombre del fichero de coordenadas aproximadas
		public string apoyo;		// Nombre del fichero de puntos de apoyo
		public string GPS;			// Nombre del fichero de datos GPS
		public DGTabInfo[] Tabinfo;
		/// <summary>
		/// Records whether the active table had rows when its tab was selected. DataGrid1_MouseDown
		/// restores the delete item from it after disabling that item for header rows.
		/// </summary>
		private bool enabled1;	// Controla si se deben o no habilitar las delete
		private IxvaLin.TresOpciones Tresopciones1;	// _ para añadir filas
		/// <summary>
		/// The last choice made in the GPS group dialog, passed back into the dialog on the next
		/// group insert; it starts at 1.
		/// </summary>
		private short lastgps;

		/// <summary>
		/// Shared by all the save methods; each one opens it, writes one file and closes it.
		/// </summary>
		private System.IO.StreamWriter filew;	// Fichero de texto abierto para escritura

		/// <summary>
		/// Uses '.' as decimal separator and no group separator, so "N" gives plain numbers such as
		/// 1234.500. The save methods change NumberDecimalDigits field by field.
		/// </summary>
		internal System.Globalization.NumberFormatInfo Formato;
		/// <summary>
		/// guardaapr writes its last three numeric columns with 6 decimals in mode 0 and with 4
		/// otherwise.
		/// </summary>
		public byte UnitMode;	// Unidades activadas: 0-milimetros, 1-pulgadas

		/// <summary>
		/// Builds the grid, the bottom tab strip, the splitter and two context menus. pop1 holds
		/// save, default sort and row and group editing; pop2 holds three sort choices. Both
		/// default-sort items share one handler.
		/// </summary>
		private void InitializeComponent() {
			this.DataGrid1 = new System.Windows.Forms.DataGrid();
			this.Splitter1 = new System.Windows.Forms.Splitter();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.pop1 = new System.Windows.Forms.ContextMenu();
			this.pop1Archivo = new System.Windows.Forms.MenuItem();
			this.pop1AGuardar = new System.Windows.Forms.MenuItem();
			this.pop1AGuardarcomo = new System.Windows.Forms.MenuItem();
			this.pop1Ordenar = new System.Windows.Forms.MenuItem();
			this.pop1ODefecto = new System.Windows.Forms.MenuItem();
			this.pop1Edicion = new System.Windows.Forms.MenuItem();
			this.pop1EInsertararr = new System.Windows.Forms.MenuItem();
			this.pop1EInsertarab = new System.Windows.Forms.MenuItem();
			this.pop1EEliminar = new System.Windows.Forms.MenuItem();
			this.pop1EInsertarfotoarr = new System.Windows.Forms.MenuItem();
			this.pop1EInsertarfotoab = new System.Windows.Forms.MenuItem();
			this.pop1EEliminarfoto = new System.Windows.Forms.MenuItem();
			this.pop1EDeshacer = new System.Windows.Forms.MenuItem();
			this.Save1 = new System.Windows.Forms.SaveFileDialog();
			this.pop2 = new System.Windows.Forms.ContextMenu();
			this.pop2Ordenar = new System.Windows.Forms.MenuItem();
			this.pop2ODefecto = new System.Windows.Forms.MenuItem();
			this.pop2OResiduo = new System.Windows.Forms.MenuItem();
			this.pop2OResiduo_norm = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid1)).BeginInit();
			// 
			// DataGrid1
			// 
			this.DataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(221, 216, 205);
			this.DataGrid1.CaptionBackColor = System.Drawing.Color.FromArgb(221, 216, 205);
			this.DataGrid1.CaptionFont = new System.Drawing.Font(Fuentes.FontTitle1, System.Drawing.FontStyle.Bold);
			this.DataGrid1.CaptionForeColor = System.Drawing.SystemColors.WindowText;
			this.DataGrid1.DataMember = "";
			this.DataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.DataGrid1.Location = new System.Drawing.Point(0, 0);
			this.DataGrid1.Size = new System.Drawing.Size(324, 184);
			this.DataGrid1.TabIndex = 0;
			this.DataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGrid1_MouseDown);
			// 
			// Splitter1
			// 
			this.Splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.Splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Splitter1.Location = new System.Drawing.Point(0, 208);
			this.Splitter1.Size = new System.Drawing.Size(324, 4);
			this.Splitter1.TabIndex = 1;
			this.Splitter1.TabStop = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabControl1.Location = new System.Drawing.Point(0, 184);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(324, 24);
			this.tabControl1.TabIndex = 2;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// pop1
			// 
			this.pop1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.pop1Archivo,
																				 this.pop1Ordenar,
																				 this.pop1Edicion});
			// 
			// pop1Archivo
			// 
			this.pop1Archivo.Index = 0;
			this.pop1Archivo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.pop1AGuardar,
																						this.pop1AGuardarcomo});
			// 
			// pop1AGuardar
			// 
			this.pop1AGuardar.Index = 0;
			this.pop1AGuardar.Click += new System.EventHandler(this.AGuardar_Click);
			// 
			// pop1AGuardarcomo
			// 
			this.pop1AGuardarcomo.Index = 1;
			this.pop1AGuardarcomo.Click += new System.EventHandler(this.AGuardarcomo_Click);
			// 
			// pop1Ordenar
			// 
			this.pop1Ordenar.Index = 1;
			this.pop1Ordenar.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.pop1ODefecto});
			// 
			// pop1ODefecto
			// 
			this.pop1ODefecto.Index = 0;
			this.pop1ODefecto.Click += new System.EventHandler(this.ODefecto_Click);
			// 
			// pop1Edicion
			// 
			this.pop1Edicion.Index = 2;
			this.pop1Edicion.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.pop1EInsertararr,
																						this.pop1EInsertarab,
																						this.pop1EEliminar,
																						this.pop1EInsertarfotoarr,
																						this.pop1EInsertarfotoab,
																						this.pop1EEliminarfoto,
																						this.pop1EDeshacer});
			// 
			// pop1EInsertararr
			// 
			this.pop1EInsertararr.Index = 0;
			this.pop1EInsertararr.Click += new System.EventHandler(this.pop1EInsertararr_Click);
			// 
			// pop1EInsertarab
			// 
			this.pop1EInsertarab.Index = 1;
			this.pop1EInsertarab.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			this.pop1EInsertarab.Click += new System.EventHandler(this.pop1EInsertarab_Click);
			// 
			// pop1EEliminar
			// 
			this.pop1EEliminar.Index = 2;
			this.pop1EEliminar.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
			this.pop1EEliminar.Click += new System.EventHandler(this.pop1EEliminar_Click);
			// 
			// pop1EInsertarfotoarr
			// 
			this.pop1EInsertarfotoarr.Index = 3;
			this.pop1EInsertarfotoarr.Click += new System.EventHandler(this.pop1EInsertarfotoarr_Click);
			// 
			// pop1EInsertarfotoab
			// 
			this.pop1EInsertarfotoab.Index = 4;
			this.pop1EInsertarfotoab.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftI;
			this.pop1EInsertarfotoab.Click += new System.EventHandler(this.pop1EInsertarfotoab_Click);
			// 
			// pop1EEliminarfoto
			// 
			this.pop1EEliminarfoto.Index = 5;
			this.pop1EEliminarfoto.Shortcut = System.Windows.Forms.Shortcut.ShiftDel;
			this.pop1EEliminarfoto.Click += new System.EventHandler(this.pop1EEliminarfoto_Click);
			// 
			// pop1EDeshacer
			// 
			this.pop1EDeshacer.Index = 6;
			this.pop1EDeshacer.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.pop1EDeshacer.Click += new System.EventHandler(this.pop1EDeshacer_Click);
			// 
			// pop2
			// 
			this.pop2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.pop2Ordenar});
			// 
			// pop2Ordenar
			// 
			this.pop2Ordenar.Index = 0;
			this.pop2Ordenar.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.pop2ODefecto,
																						this.pop2OResiduo,
																						this.pop2OResiduo_norm});
			// 
			// pop2ODefecto
			// 
			this.pop2ODefecto.Index = 0;
			this.pop2ODefecto.Click += new System.EventHandler(this.ODefecto_Click);
			// 
			// pop2OResiduo
			// 
			this.pop2OResiduo.Index = 1;
			this.pop2OResiduo.Click += new System.EventHandler(this.pop2OResiduo_Click);
			// 
			// pop2OResiduo_norm
			// 
			this.pop2OResiduo_norm.Index = 2;
			this.pop2OResiduo_norm.Click += new System.EventHandler(this.pop2OResiduo_norm_Click);
			// 
			// DataGridTab
			// 
			this.BackColor = System.Drawing.Color.FromArgb(221, 216, 205);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.DataGrid1,
																		  this.tabControl1,
																		  this.Splitter1});
			this.Size = new System.Drawing.Size(324, 212);
			((System.ComponentModel.ISupportInitialize)(this.DataGrid1)).EndInit();
		}

		/// <summary>
		/// DS starts empty and no tipo is set here, so tables and types must be supplied before
		/// inicializa1 and the tab handlers run. Every Tabinfo entry starts with no file and no
		/// pending undo.
		/// </summary>
		public DataGridTab(string name, short _t, Idioma _idioma, PanelEditorD Form1) {
			this.InitializeComponent();

			Panel1 = Form1;

			BackColor = Colores.NETColor(Colores.cForm);
			MINW = 46;	// 9+8+10+1+10+7+1
			MINH = 61;	// 2+20+24+2+2+11
			TabCount = TabLimit = _t;
			activa = -1;
			lastgps = 1;
			base.idioma = _idioma;
			// Pestañas
			Tabinfo = new DGTabInfo[TabCount];
			GPS = apoyo = aproximadas = fotos = "";
			// DataSet
			DS = new DataSet(name);
			// misceláneos
			menu_actual = 0;
			for(short i = 0; i < TabCount; i++) {
				Tabinfo[i].fichero = "";
				Tabinfo[i].format_Lnorm = new FormatResNorm();
				// deshacer
				Tabinfo[i].deshacer = false;
				Tabinfo[i].des_lim_arr = Tabinfo[i].des_lim_ab = 0;
			}

			Formato = new System.Globalization.NumberFormatInfo();
			Formato.NumberDecimalSeparator = ".";
			Formato.NumberGroupSeparator = "";
		}
		/// <summary>
		/// For each table it builds DT_deshacer with one column per source column, named "0", "1",
		/// ... and of the same type, so a deleted row's ItemArray can be stored and put back. The
		/// tables must already be in DS at indexes 0..TabLimit-1.
		/// </summary>
		public void inicializa1() {	// Hay que usarla después de crear todas las colecciones y sus
			DataTable DT;			// tablas, creándolas y guardándolas con .Add, pero antes de
			int i, j, k;			// crear las filas
			// deshacer
			for(i = 0; i < TabLimit; i++) {
				DT = DS.Tables[i];
				k = DT.Columns.Count;
				Tabinfo[i].DT_deshacer = new DataTable();
				for(j = 0; j < k; j++) {
					Tabinfo[i].DT_deshacer.Columns.Add(j.ToString(), DT.Columns[j].DataType);
				}
				Tabinfo[i].deshacer = false;
				Tabinfo[i].des_lim_arr = Tabinfo[i].des_lim_ab = 0;
			}
		}
		/// <summary>
		/// Tables_RowChanged is hooked only after the rows are loaded, so loading does not mark a
		/// table modified; modificado is then cleared anyway.
		/// </summary>
		public void inicializa2() {	// Hay que usarla después de crear todas las tablas y todas sus filas
			for(short i = 0; i < TabLimit; i++) {
				DS.Tables[i].RowChanged += new DataRowChangeEventHandler(Tables_RowChanged);
				Tabinfo[i].modificado = false;
			}
		}
		/// <summary>
		/// Same as inicializa2, but it first records the four file names and gives each table the
		/// name that matches its tipo. Both aproximadas types get the same name. Tables of any
		/// other tipo keep their fichero.
		/// </summary>
		public void inicializa2(string _fotos, string _aproximadas, string _apoyo, string _GPS) {
			fotos = _fotos;
			aproximadas = _aproximadas;
			apoyo = _apoyo;
			GPS = _GPS;
			for(short i = 0; i < TabLimit; i++) {
				switch(Tabinfo[i].tipo) {
					case "fotogramas":		Tabinfo[i].fichero = fotos;			break;
					case "aproximadas_ccpp":
					case "aproximadas_pp":	Tabinfo[i].fichero = aproximadas;	break;
					case "apoyo":			Tabinfo[i].fichero = apoyo;			break;
					case "GPS":				Tabinfo[i].fichero = GPS;			break;
				}
				DS.Tables[i].RowChanged += new DataRowChangeEventHandler(Tables_RowChanged);
				Tabinfo[i].modificado = false;
			}
		}


		// borrado de tablas y ficheros
		private void clear_table(int i) {
			// RowChanged is unhooked first, and the table stays unhooked until an inicializa2
			// variant hooks it again. Rows loaded in between therefore do not set modificado. The
			// undo state, the modified flag and the file name are reset as well.
			DS.Tables[i].RowChanged -= new DataRowChangeEventHandler(Tables_RowChanged);
			DS.Tables[i].Clear();
			// deshacer
			Tabinfo[i].DT_deshacer.Rows.Clear();
			Tabinfo[i].DT_deshacer.AcceptChanges();
			Tabinfo[i].deshacer = false;
			Tabinfo[i].des_lim_arr = Tabinfo[i].des_lim_ab = 0;
			Tabinfo[i].modificado = false;
			Tabinfo[i].fichero = "";
		}
		/// <summary>
		/// Clears every table and forgets all four file names. It then deselects the tab, so the
		/// tab handler sets activa to -1 and returns without binding.
		/// </summary>
		public void borra_tablas() {
			for(int i = 0; i < TabLimit; i++) {
				clear_table(i);
			}
			fotos = aproximadas = apoyo = GPS = "";
			// reiniciar la vista
			tabControl1.SelectedIndex = -1;
		}
		/// <summary>
		/// Names and hooks every fotogramas table, clears its modified flag and selects the first
		/// one; vd ensures that only the first match is selected.
		/// </summary>
		public void inicializa2_fotogramas(string nombre) {
			fotos = nombre;
			int i;
			bool vd = false;
			for(i = 0; i < TabLimit; i++) {
				if(Tabinfo[i].tipo == "fotogramas") {
					Tabinfo[i].fichero = fotos;
					DS.Tables[i].RowChanged += new DataRowChangeEventHandler(Tables_RowChanged);
					Tabinfo[i].modificado = false;
					if(!vd) {
						SeleccionaIndice(i);
						vd = true;
					}
				}
			}
		}
		public void inicializa2_aproximadas(string nombre) {
			aproximadas = nombre;
			int i;
			bool vd = false;
			for(i = 0; i < TabLimit; i++) {
				// Matches both aproximadas_ccpp and aproximadas_pp by prefix; the length test
				// keeps Substring from throwing on shorter types.
				if(Tabinfo[i].tipo.Length >= 11 &&
				   Tabinfo[i].tipo.Substring(0,11) == "aproximadas") {
					Tabinfo[i].fichero = aproximadas;
					DS.Tables[i].RowChanged += new DataRowChangeEventHandler(Tables_RowChanged);
					Tabinfo[i].modificado = false;
					if(!vd) {
						SeleccionaIndice(i);
						vd = true;
					}
				}
			}
		}
		/// <summary>
		/// Works like inicializa2_fotogramas, but for apoyo tables.
		/// </summary>
		public void inicializa2_apoyo(string nombre) {
			apoyo = nombre;
			int i;
			bool vd = false;
			for(i = 0; i < TabLimit; i++) {
				if(Tabinfo[i].tipo == "apoyo") {
					Tabinfo[i].fichero = apoyo;
					DS.Tables[i].RowChanged += new DataRowChangeEventHandler(Tables_RowChanged);
					Tabinfo[i].modificado = false;
					if(!vd) {
						SeleccionaIndice(i);
						vd = true;
					}
				}
			}
		}
		/// <summary>
		/// Works like inicializa2_fotogramas, but for GPS tables.
		/// </summary>
		public void inicializa2_gps(string nombre) {
			GPS = nombre;
			int i;
			bool vd = false;
			for(i = 0; i < TabLimit; i++) {
				if(Tabinfo[i].tipo == "GPS") {
					Tabinfo[i].fichero = GPS;
					DS.Tables[i].RowChanged += new DataRowChangeEventHandler(Tables_RowChanged);
					Tabinfo[i].modificado = false;
					if(!vd) {
						SeleccionaIndice(i);
						vd = true;
					}
				}
			}
		}
		/// <summary>
		/// Clears every table saved to the given name, so both aproximadas tables go together. It
		/// then empties the caller's field through ref; for example, borra_aproximadas resets
		/// aproximadas.
		/// </summary>
		public void borra_fichero(ref string fichero) {
			for(int i = 0; i < TabLimit; i++) {
				if(Tabinfo[i].fichero == fichero) {
					clear_table(i);
				}
			}
			fichero = "";
		}
		public void borra_fotogramas() {
			borra_fichero(ref fotos);
		}
		public void borra_aproximadas() {
			borra_fichero(ref aproximadas);
		}
		public void borra_apoyo() {
			borra_fichero(ref apoyo);
		}
		public void borra_gps() {
			borra_fichero(ref GPS);
		}



		protected override void OnLoad(EventArgs e) {
			update_idioma();

			base.OnLoad(e);
		}

		/// <summary>
		/// Clamps the control to MINW by MINH. Assigning Width or Height raises a new size change,
		/// and that one passes the checks.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e) {
			if(Width < MINW) Width = MINW;
			if(Height < MINH) Height = MINH;
			base.OnSizeChanged(e);
		}

		// vista
		public void SeleccionaIndice(int i) {
			// Assigning the index that is already selected does not raise SelectedIndexChanged, so
			// the handler is called directly to rebind the grid and refresh the menus.
			if(tabControl1.SelectedIndex == i) tabControl1_SelectedIndexChanged(this, EventArgs.Empty);
			else tabControl1.SelectedIndex = i;
		}
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
			bool hayfilas;

			// ¿Son válidos los índices de TabControl pasados como parámetro? ¿La pestaña i existe?
			try {
				// activa follows the tab index, while the grid binds by the tab page's Name. Tab
				// pages must therefore be in the same order as DS.Tables and Tabinfo, and both
				// lookups must reach the same table.
				activa = (short)tabControl1.SelectedIndex;
				if(activa < 0) return;
				DataGrid1.SetDataBinding(DS.Tables[tabControl1.SelectedTab.Name].DefaultView, "");

				// Counts the rows of the underlying table, not of the view.
				if(((DataView)(DataGrid1.DataSource)).Table.Rows.Count == 0) hayfilas = false; else hayfilas = true;
			}
			catch(Exception) {	// si no es válido, salimos
				// Any failure in the lookup or the binding leaves the menus as they were, while
				// activa already holds the new index.
				return;
			}

			// opciones del menú
			switch(Tabinfo[activa].tipo) {
				case "fotogramas":	// sólo pegar
				case "GPS":
					pop1Ordenar.Visible = false;
					pop1EInsertarfotoarr.Visible = true;
					pop1EInsertarfotoab.Visible = true;
					pop1EEliminarfoto.Visible = true;
					pop1EInsertararr.Enabled = hayfilas;
					pop1EInsertarab.Enabled = hayfilas;
					goto case "Enabled1";
				case "aproximadas_ccpp":		// pegar y ordenar
				case "aproximadas_pp":
				case "apoyo":		// pegar y ordenar
					pop1Ordenar.Visible = true;
					pop1EInsertarfotoarr.Visible = false;
					pop1EInsertarfotoab.Visible = false;
					pop1EEliminarfoto.Visible = false;
					pop1EInsertararr.Enabled = true;
					pop1EInsertarab.Enabled = true;
					goto case "Enabled1";
				case "Enabled1":
					pop1Ordenar.Enabled = hayfilas;
					enabled1 = pop1EEliminar.Enabled = hayfilas;
					pop1EEliminarfoto.Enabled = hayfilas;
					break;
				case "res_porfotos":	// sólo ordenar
					pop2Ordenar.Visible = pop2Ordenar.Enabled = true;
					goto case "Enabled2";
				case "res_porpuntos":	// sólo ordenar
					pop2Ordenar.Visible = pop2Ordenar.Enabled = true;
					goto case "Enabled2";
				case "res_apoyo":		// sólo ordenar
					pop2Ordenar.Visible = pop2Ordenar.Enabled = true;
					goto case "Enabled2";
				case "res_GPS":			// no editable
					pop2Ordenar.Visible = pop2Ordenar.Enabled = false;
					goto case "Enabled2";
				case "Enabled2":
					pop2Ordenar.Enabled = hayfilas;
					break;
			}
			// Undo is tracked per table, so switching tabs shows the pending undo of the newly
			// selected table.
			pop1EDeshacer.Enabled = Tabinfo[activa].deshacer;

			// opciones de DataGrid
			// Llamar al evento de cambio de celda activa de la tabla de fotogramas para echarle un cable
			if(Tabinfo[activa].tipo == "fotogramas" ||
			   Tabinfo[activa].tipo == "GPS" ||
			   Tabinfo[activa].tipo == "res_porpuntos") {
				// Removing before adding keeps exactly one subscription however often the tab is
				// reselected. Other types drop the handler, so header relabelling runs only for
				// these three layouts.
				DataGrid1.CurrentCellChanged -= new System.EventHandler(this.DataGrid1_CurrentCellChanged);
				DataGrid1.CurrentCellChanged += new System.EventHandler(this.DataGrid1_CurrentCellChanged);
			}
			else {
				DataGrid1.CurrentCellChanged -= new System.EventHandler(this.DataGrid1_CurrentCellChanged);
			}
		}
		/// <summary>
		/// Any value other than 1 or 2 stores 0, which turns right-click menus off; the grid's
		/// ContextMenu is left as it was.
		/// </summary>
		public void ActivaMenu(byte i) {
			switch(i) {
				case 1: DataGrid1.ContextMenu = pop1; break;
				case 2: DataGrid1.ContextMenu = pop2; break;
				default: i = 0; break;
			}
			menu_actual = i;
		}
		private void DataGrid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if(e.Button != System.Windows.Forms.MouseButtons.Right) return;
			if(menu_actual == 0) return;
			System.Windows.Forms.DataGrid.HitTestInfo hti = DataGrid1.HitTest(e.X, e.Y);
			// habilitar o deshabilitar opciones
			if(hti.Row != -1) {
				// Only a click on a data row shows Edicion and moves the current cell there, so
				// the edit handlers act on the clicked row.
				pop1Edicion.Visible = true;
				DataGrid1.CurrentCell = new System.Windows.Forms.DataGridCell(hti.Row, hti.Column);
				pop1EEliminar.Enabled = enabled1;
				if(Tabinfo[activa].tipo == "fotogramas" ||
				   Tabinfo[activa].tipo == "GPS") {
					// In fotogramas and GPS, a non-empty first column marks a group header row,
					// and single-row delete is not offered for it.
					if((string)(DataGrid1[DataGrid1.CurrentRowIndex,0]) != "")	// fila de foto
						pop1EEliminar.Enabled = false;							// no permitir borrar
					// Row 0 does not offer insert-above, which would put a point before the first
					// header.
					if(hti.Row < 1) pop1EInsertararr.Enabled = false;			// no permitir insertar arriba
					else pop1EInsertararr.Enabled = enabled1;					// si hay foto, sí
				}
			}
			DataGrid1.ContextMenu.Show(DataGrid1, new System.Drawing.Point(e.X, e.Y));
		}

		// GUARDAR
		private void AGuardar_Click(object sender, System.EventArgs e) {
			if(Panel1 != null) {
				// The counter is raised before saving and lowered in finally, so it stays balanced
				// even if guardar throws.
				Panel1.ahora_no_se_puede_cerrar++;
				Panel1.set_message(Textos.get_texto(Textos.Cods.Guardando_un_fichero_podria, idioma));
			}
			try { guardar(); }
			finally { if(Panel1 != null) Panel1.ahora_no_se_puede_cerrar--; }
		}
		/// <summary>
		/// Saves the active table to its file and opens Save As when the table has none; it returns
		/// true on error. The aproximadas partner is found by the shared file name. If no partner
		/// matches, j ends at TabLimit, which guardaapr treats as absent and skips.
		/// </summary>
		private bool guardar() {
			string fichero = Tabinfo[activa].fichero;
			if(fichero == "") return guardarcomo();
			short j;
			switch(Tabinfo[activa].tipo) {
				case "fotogramas":	// Guardamos la tabla de fotogramas en su fichero
					return guardaf(fichero, activa);
				case "aproximadas_ccpp":	// en ascendente
					for(j = 0; j < TabLimit; j++) if(Tabinfo[j].tipo == "aproximadas_pp" && Tabinfo[j].fichero == fichero) break;
					// hemos encontrado la única -pp
					return guardaapr(fichero, activa, j);
				case "aproximadas_pp":		// en descendente
					for(j = 0; j < TabLimit; j++) if(Tabinfo[j].tipo == "aproximadas_ccpp" && Tabinfo[j].fichero == fichero) break;
					// hemos encontrado la única -ccpp
					return guardaapr(fichero, j, activa);
				case "apoyo":	// Guardamos la tabla de apoyo en su fichero
					return guardaapy(fichero, activa);
				case "GPS":
					return guardagps(fichero, activa);
				// Other types still return true, so guardatodo and cierra count them as failed
				// saves.
				default: 	// si no estamos en una de estas tablas no hay nada que guardar
					Panel1.MessageBoxAT.Show(get_texto(Textos.Cods.Los_datos_de_esta_tabla_no));
					return true;
			}
		}
		private void AGuardarcomo_Click(object sender, System.EventArgs e) {
			if(Panel1 != null) {
				Panel1.ahora_no_se_puede_cerrar++;
				Panel1.set_message(Textos.get_texto(Textos.Cods.Guardando_un_fichero_podria, idioma));
			}
			try { guardarcomo(); }
			finally { if(Panel1 != null) Panel1.ahora_no_se_puede_cerrar--; }
		}
		/// <summary>
		/// Returns true both on a write failure and when the dialog is not confirmed, so callers
		/// treat a cancelled dialog like a failed save.
		/// </summary>
		private bool guardarcomo() {
			byte i;
			string fichero = Tabinfo[activa].fichero;
			if(fichero != "") Save1.FileName = fichero;
			else Save1.FileName = tabControl1.TabPages[activa].Text;
			if(PanelesSub.subSave.ShowDialog(Panel1, Save1) != System.Windows.Forms.DialogResult.OK) return true;
			fichero = Save1.FileName;
			short j = -1;
			bool err;
			switch(Tabinfo[activa].tipo) {
				case "fotogramas":	// Guardamos la tabla de fotogramas en su fichero
					err = guardaf(fichero, activa);
					break;
				case "aproximadas_ccpp":	// en ascendente
					// The partner is found by the active table's old file name, because fichero
					// now holds the new one.
					for(j = 0; j < TabLimit; j++) if(Tabinfo[j].tipo == "aproximadas_pp" && Tabinfo[j].fichero == Tabinfo[activa].fichero) break;
					// hemos encontrado la única -pp
					err = guardaapr(fichero, activa, j);
					break;
				case "aproximadas_pp":		// en descendente
					for(j = 0; j < TabLimit; j++) if(Tabinfo[j].tipo == "aproximadas_ccpp" && Tabinfo[j].fichero == Tabinfo[activa].fichero) break;
					// hemos encontrado la única -ccpp
					err = guardaapr(fichero, j, activa);
					break;
				case "apoyo":	// Guardamos la tabla de apoyo en su fichero
					err = guardaapy(fichero, activa);
					break;
				case "GPS":		// Guardamos la tabla de GPS en su fichero
					err = guardagps(fichero, activa);
					break;
				default: 	// si no estamos en una de estas tablas no hay nada que guardar
					Panel1.MessageBoxAT.Show(get_texto(Textos.Cods.Los_datos_de_esta_tabla_no));
					return true;
			}
			if(!err) {
				// las tablas del fichero (sin nombre, sólo la activa y su pareja de aproximadas) y el nombre de su clase
				string viejo = Tabinfo[activa].fichero;
				for(i = 0; i < TabLimit; i++)
					if(Tabinfo[i].fichero == viejo && (viejo != "" || i == activa || i == j))
						Tabinfo[i].fichero = fichero;
				switch(Tabinfo[activa].tipo) {
					case "fotogramas":	fotos = fichero;		break;
					case "apoyo":		apoyo = fichero;		break;
					case "GPS":			GPS = fichero;			break;
					default:			aproximadas = fichero;	break;
				}
			}
			return err;
		}
		public bool guardatodo() {
			short oldactiva;
			bool err = false;

			oldactiva = activa;
			activa = 0;
			while(activa < TabLimit) {
				// guardar is evaluated before err, so every modified table is saved even after an
				// earlier failure. guardar acts on activa, which is moved across all tables and
				// restored afterwards.
				if(Tabinfo[activa].modificado) err = guardar() || err;
				activa++;
			}
			activa = oldactiva;
			return err;
		}
		/// <summary>
		/// Returns true when closing should stop. ch holds the last answer to the per-table
		/// question. After 2 or 4 the remaining tables are not asked about; 2 saves each of them
		/// and 4 saves none. 1 saves this table and the next one is asked about again. 5 stops at
		/// once. Any other answer saves nothing for this table and the next one is asked about. ch
		/// starts at 1, so the first modified table is always asked about.
		/// </summary>
		public bool cierra() {
			FormSiNo formSiNo1;
			short ch=1;
			short oldactiva, nc;

			oldactiva = activa;
			nc = 0;
			activa = 0;
			while(activa < TabLimit) {
				if(Tabinfo[activa].modificado) {
					switch(ch) {
						case 2: break;
						case 4: break;
						default:
							formSiNo1 = new FormSiNo(get_texto(Textos.Cods.Desea_guardar_los_cambios)+Tabinfo[activa].fichero+get_texto(Textos.Cods.Desea_guardar_cierre), base.idioma);
							ch = (short)formSiNo1.ShowDialog(base.ParentForm);
							formSiNo1.Dispose();
							break;
					}
					switch(ch) {
						case 1:	// Sí
						case 2:	// Siempre
							// A failed or cancelled save leads to a second question; a result of 1
							// stops closing and restores activa.
							if(guardar() && Panel1.ShowMessageWait(get_texto(Textos.Cods.Desea_continuar_cerrando)+Tabinfo[activa].fichero+get_texto(Textos.Cods.se_perderán), Textos.YesNo(idioma), 2) == 1) {
								// ha habido errores y quiere parar
								activa = oldactiva;
								return true;
							}
							break;
						case 5:	// para en seco
							activa = oldactiva;
							return true;
					}
				}
				activa++;
			}
			activa = oldactiva;
			return false;
		}
		// Guardar las clases en sus ficheros //
		private bool guardaf(string fichero, short a) { // guardamos la tabla de fotogramas
			// Each header row (column 0 not empty) is written as a blank line, then "-ff" and
			// columns 0, 1 and 2 separated by tabs. Each point row is written as columns 1 to 3
			// right-aligned in 9, 10 and 10 characters, three spaces, column 4 and, if present, "
			// ;" and column 5. modificado is cleared only after the file is closed.
			int i, j;
			DataRow DR;
			string str;
			try {
				try {
					filew = new System.IO.StreamWriter(fichero, false, System.Text.Encoding.Default);
				}
				catch(System.SystemException) {
					Panel1.MessageBoxAT.Show(Textos.get_texto((short)Textos.Cods.CTfopen, fichero, base.idioma));
					return true;
				}
				DataTable DT = DS.Tables[a];
				for(j = DT.Rows.Count, i = 0; i < j; i++) {
					DR = DT.Rows[i];
					str = (string)(DR.ItemArray[0]);
					if(str != "") {
						filew.WriteLine();
						filew.Write("-ff\t");
						filew.Write(str);
						filew.Write('\t');
						filew.Write(DR.ItemArray[1]);
						filew.Write('\t');
						filew.Write(DR.ItemArray[2]);
						filew.WriteLine();
					}
					else {
						filew.Write(((string)(DR.ItemArray[1])).PadLeft(9));
						filew.Write(' ');
						filew.Write(((string)(DR.ItemArray[2])).PadLeft(10));
						filew.Write(' ');
						filew.Write(((string)(DR.ItemArray[3])).PadLeft(10));
						filew.Write("   ");
						filew.Write(DR.ItemArray[4]);
						if((string)(DR.ItemArray[5]) != "") {
							filew.Write("  ;");
							filew.Write(DR.ItemArray[5]);
						}
						filew.WriteLine();
					}
				}
				filew.Close();
				Tabinfo[a].modificado = false;
			}
			catch(System.IO.IOException) {
				try { filew.Close(); } catch(System.IO.IOException) {}
				Panel1.MessageBoxAT.Show(Textos.get_texto((short)Textos.Cods.CTfwrite, fichero, base.idioma));
				return true;
			}
			return false;
		}
		/// <summary>
		/// Writes the ccpp table (a1) and then the pp table (a2) into one file. Each section is
		/// written only if its index is in range and the table has rows, and the pp header is
		/// preceded by a blank line. Either index may be out of range, such as TabLimit when
		/// guardar found no partner, and that section is then skipped.
		/// </summary>
		private bool guardaapr(string fichero, short a1, short a2) { // guardamos la tabla de coordenadas aproximadas
			int i, j;
			DataTable DT;
			DataRow DR;
			try {
				try {
					filew = new System.IO.StreamWriter(fichero, false, System.Text.Encoding.Default);
				}
				catch(System.SystemException) {
					Panel1.MessageBoxAT.Show(Textos.get_texto((short)Textos.Cods.CTfopen, fichero, base.idioma));
					return true;
				}
				if(0 <= a1 && a1 < TabLimit) {
					DT = DS.Tables[a1];
					j = DT.Rows.Count;
					if(j != 0) {
						filew.WriteLine("-ccpp");
						for(i = 0; i < j; i++) {
							DR = DT.Rows[i];
							filew.Write(((string)(DR.ItemArray[0])).PadLeft(9));
							filew.Write(' ');
							// Reset to 3 on every row, because the previous row left it at 6 or 4.
							// The first three numbers always get 3 decimals, so 1234.5 becomes
							// "1234.500" right-aligned in 13 characters.
							Formato.NumberDecimalDigits = 3;
							filew.Write(((double)(DR.ItemArray[1])).ToString("N", Formato).PadLeft(13));
							filew.Write(' ');
							filew.Write(((double)(DR.ItemArray[2])).ToString("N", Formato).PadLeft(13));
							filew.Write(' ');
							filew.Write(((double)(DR.ItemArray[3])).ToString("N", Formato).PadLeft(13));
							filew.Write(' ');
							// The next three numbers get 6 decimals when UnitMode is 0 and 4
							// otherwise, right-aligned in 10 characters.
							if(UnitMode == 0) Formato.NumberDecimalDigits = 6; else Formato.NumberDecimalDigits = 4;
							filew.Write(((double)(DR.ItemArray[4])).ToString("N", Formato).PadLeft(10));
							filew.Write(' ');
							filew.Write(((double)(DR.ItemArray[5])).ToString("N", Formato).PadLeft(10));
							filew.Write(' ');
							filew.Write(((double)(DR.ItemArray[6])).ToString("N", Formato).PadLeft(10));
							filew.Write("   ");
							filew.Write(DR.ItemArray[7]);
							filew.WriteLine();
						}
					}
				}
				if(0 <= a2 && a2 < TabLimit) {
					DT = DS.Tables[a2];
					j = DT.Rows.Count;
					if(j != 0) {
						filew.WriteLine();
						filew.WriteLine("-pp");
						for(i = 0; i < j; i++) {
							DR = DT.Rows[i];
							filew.Write(((string)(DR.ItemArray[0])).PadLeft(9));
							filew.Write(' ');
							Formato.NumberDecimalDigits = 3;
							filew.Write(((double)(DR.ItemArray[1])).ToString("N", Formato).PadLeft(13));
							filew.Write(' ');
							filew.Write(((double)(DR.ItemArray[2])).ToString("N", Formato).PadLeft(13));
							filew.Write(' ');
							filew.Write(((double)(DR.ItemArray[3])).ToString("N", Formato).PadLeft(13));
							filew.Write("   ");
							filew.Write(DR.ItemArray[4]);
							filew.WriteLine();
						}
					}
				}
				filew.Close();
				if(0 <= a1 && a1 < TabLimit) Tabinfo[a1].modificado = false;
				if(0 <= a2 && a2 < TabLimit) Tabinfo[a2].modificado = false;
			} 
			catch(System.IO.IOException) {
				try { filew.Close(); } catch(System.IO.IOException) {}
				Panel1.MessageBoxAT.Show(Textos.get_texto((short)Textos.Cods.CTfwrite, fichero, base.idioma));
				return true;
			}
			return false;
		}
		/// <summary>
		/// Writes a single "-pp" section, omitted for an empty table, with the same 9/13-character
		/// layout as guardaapr's pp section. Up to two ";" fields from columns 5 and 6 follow.
		/// </summary>
		private bool guardaapy(string fichero, short a) { // guardamos la tabla de puntos de apoyo
			int i, j;
			DataTable DT;
			DataRow DR;
			string str1, str2;
			try {
				try {
					filew = new System.IO.StreamWriter(fichero, false, System.Text.Encoding.Default);
				}
				catch(System.SystemException) {
					Panel1.MessageBoxAT.Show(Textos.get_texto((short)Textos.Cods.CTfopen, fichero, base.idioma));
					return true;
				}
				DT = DS.Tables[a];
				j = DT.Rows.Count;
				if(j > 0) filew.WriteLine("-pp");
				for(i = 0; i < j; i++) {
					DR = DT.Rows[i];
					filew.Write(((string)(DR.ItemArray[0])).PadLeft(9));
					filew.Write(' ');
					Formato.NumberDecimalDigits = 3;
					filew.Write(((double)(DR.ItemArray[1])).ToString("N", Formato).PadLeft(13));
					filew.Write(' ');
					filew.Write(((double)(DR.ItemArray[2])).ToString("N", Formato).PadLeft(13));
					filew.Write(' ');
					filew.Write(((double)(DR.ItemArray[3])).ToString("N", Formato).PadLeft(13));
					filew.Write("   ");
					filew.Write(DR.ItemArray[4]);
					str2 = (string)(DR.ItemArray[6]);
					// When column 5 is empty but column 6 is not, "  ;" is still written with
					// nothing after it, so column 6 stays the second field: "  ; ;x".
					if((str1 = (string)(DR.ItemArray[5])) != "" || str2 != "") {
						filew.Write("  ;");
						filew.Write(str1);
						if(str2 != "") {
							filew.Write(" ;");
							filew.Write(str2);
						}
					}
					filew.WriteLine();
				}
				filew.Close();
				Tabinfo[a].modificado = false;
			} 
			catch(System.IO.IOException) {
				try { filew.Close(); } catch(System.IO.IOException) {}
				Panel1.MessageBoxAT.Show(Textos.get_texto((short)Textos.Cods.CTfwrite, fichero, base.idioma));
				return true;
			}
			return false;
		}
		/// <summary>
		/// GPS and INS carry over from the last header row to the point rows below it; before any
		/// header they are true and false. A header name containing "gps" and/or "ins" sets them,
		/// so "-gpsins" sets both, and its points get both coordinate triples and both start
		/// fields.
		/// </summary>
		private bool guardagps(string fichero, short a) { // guardamos la tabla de GPS
			int i, j, m;
			DataTable DT;
			DataRow DR;
			string str, str1, str2;
			bool GPS=true, INS=false;
			try {
				try {
					filew = new System.IO.StreamWriter(fichero, false, System.Text.Encoding.Default);
				}
				catch(System.SystemException) {
					Panel1.MessageBoxAT.Show(Textos.get_texto((short)Textos.Cods.CTfopen, fichero, base.idioma));
					return true;
				}
				DT = DS.Tables[a];
				for(j = DT.Rows.Count, i = 0; i < j; i++) {
					DR = DT.Rows[i];
					str = (string)(DR.ItemArray[0]);
					if(str != "") {
						// Es el testigo común de GPS e INS
						GPS = str.IndexOf("gps") != -1;
						INS = str.IndexOf("ins") != -1;
						filew.WriteLine();
						// nombre
						filew.Write(str);
						filew.Write(' ');
						// offsetGPS en XYZ
						str = (string)(DR.ItemArray[2]);
						str1 = (string)(DR.ItemArray[3]);
						str2 = (string)(DR.ItemArray[4]);
						// The offset block is written only if at least one of the three offsets is
						// not empty.
						if(str != "" || str1 != "" || str2 != "") {
							filew.Write("gpsoffset= ");
							filew.Write(str.PadLeft(9));
							filew.Write(' ');
							filew.Write(str1.PadLeft(9));
							filew.Write(' ');
							filew.Write(str2.PadLeft(9));
							filew.Write("   ");
						}
						// Tipo de GPS
						str = (string)(DR.ItemArray[6]);
						if(str != "") {
							filew.Write("tipogps= "+str);
							filew.Write("   ");
						}
						// Tipo de INS
						str = (string)(DR.ItemArray[7]);
						if(str != "") {
							filew.Write("tipoins= "+str);
							filew.Write("   ");
						}
						if(GPS) {
							// Fotograma inicial GPS (fullcampos)
							str = (string)(DR.ItemArray[9]);
							// An empty start value is written as 0.
							if(str == "") str = "0";
							filew.Write(str);
							filew.Write(' ');
						}
						if(INS) {
							// Fotograma inicial INS (fullcampos)
							str = (string)(DR.ItemArray[10]);
							if(str == "") str = "0";
							filew.Write(str);
							filew.Write(' ');
						}
						// m counts the ';' fields written so far: GPS fields take slots 1-2 and
						// INS fields take slots 3-4. If INS has values, the missing GPS slots are
						// filled with " ;" first. For example, GPS with only column 11 = a and INS
						// column 13 = b gives "  ;a ;  ;b". Without GPS, m starts at 2 and no
						// padding is written.
						m = 0;
						if(GPS) {
							str2 = (string)(DR.ItemArray[12]);
							if((str1 = (string)(DR.ItemArray[11])) != "" || str2 != "") {	// hay algún punto no final
								m = 1;	// de gps
								filew.Write("  ;");
								filew.Write(str1);
								if(str2 != "") {			// y está el dos
									m = 2;
									filew.Write(" ;");
									filew.Write(str2);
								}
							}
						}
						else m = 2;
						if(INS) {
							str2 = (string)(DR.ItemArray[14]);
							if((str1 = (string)(DR.ItemArray[13])) != "" || str2 != "") {	// hay algún punto no final
								for(; m < 2; m++) filew.Write(" ;");	// de gps si no se ha escrito o de ins
								m = 3;
								filew.Write("  ;");
								filew.Write(str1);
								if(str2 != "") {			// y está el dos
									m = 4;
									filew.Write(" ;");
									filew.Write(str2);
								}
							}
						}
						filew.WriteLine();
					}
					else {
						// A point row writes its name, then the GPS and/or INS coordinate triples
						// chosen by the current header, then column 8, each right-aligned. The
						// start and ';' fields follow the same rules as for header rows.
						filew.Write(((string)(DR.ItemArray[1])).PadLeft(9));
						filew.Write(' ');
						if(GPS) {
							filew.Write(((string)(DR.ItemArray[2])).PadLeft(13));
							filew.Write(' ');
							filew.Write(((string)(DR.ItemArray[3])).PadLeft(13));
							filew.Write(' ');
							filew.Write(((string)(DR.ItemArray[4])).PadLeft(13));
							filew.Write(' ');
						}
						if(INS) {
							filew.Write(((string)(DR.ItemArray[5])).PadLeft(13));
							filew.Write(' ');
							filew.Write(((string)(DR.ItemArray[6])).PadLeft(13));
							filew.Write(' ');
							filew.Write(((string)(DR.ItemArray[7])).PadLeft(13));
							filew.Write(' ');
						}
						filew.Write(((string)(DR.ItemArray[8])).PadLeft(13));
						filew.Write("   ");
						if(GPS) {
							// Fotograma inicial GPS (fullcampos)
							str = (string)(DR.ItemArray[9]);
							if(str == "") str = "0";
							filew.Write(str);
							filew.Write(' ');
						}
						if(INS) {
							// Fotograma inicial INS (fullcampos)
							str = (string)(DR.ItemArray[10]);
							if(str == "") str = "0";
							filew.Write(str);
							filew.Write(' ');
						}
						m = 0;
						if(GPS) {
							str2 = (string)(DR.ItemArray[12]);
							if((str1 = (string)(DR.ItemArray[11])) != "" || str2 != "") {	// hay algún punto no final
								m = 1;	// de gps
								filew.Write("  ;");
								filew.Write(str1);
								if(str2 != "") {			// y está el dos
									m = 2;
									filew.Write(" ;");
									filew.Write(str2);
								}
							}
						}
						else m = 2;
						if(INS) {
							str2 = (string)(DR.ItemArray[14]);
							if((str1 = (string)(DR.ItemArray[13])) != "" || str2 != "") {	// hay algún punto no final
								for(; m < 2; m++) filew.Write(" ;");	// de gps si no se ha escrito o de ins
								m = 3;
								filew.Write("  ;");
								filew.Write(str1);
								if(str2 != "") {			// y está el dos
									m = 4;
									filew.Write(" ;");
									filew.Write(str2);
								}
							}
						}
						filew.WriteLine();
					}
				}
				filew.Close();
				Tabinfo[a].modificado = false;
			} 
			catch(System.IO.IOException) {
				try { filew.Close(); } catch(System.IO.IOException) {}
				Panel1.MessageBoxAT.Show(Textos.get_texto((short)Textos.Cods.CTfwrite, fichero, base.idioma));
				return true;
			}
			return false;
		}
		// ORDENAR
		private void ODefecto_Click(object sender, System.EventArgs e) { // Ordenar por defecto
			((DataView)(DataGrid1.DataSource)).Sort = "sort_def";
		}
		/// <summary>
		/// The sort handlers set the bound view's Sort to a column by name, so the active table
		/// must have that column. Sorting reorders only the view, not the table's rows.
		/// </summary>
		private void pop2OResiduo_Click(object sender, System.EventArgs e) { // Ordenar por residuo
			((DataView)(DataGrid1.DataSource)).Sort = ("sort_res");
		}
		private void pop2OResiduo_norm_Click(object sender, System.EventArgs e) { // Ordenar por residuo
			((DataView)(DataGrid1.DataSource)).Sort = ("sort_res_norm");
		}
		/// <summary>
		/// Relabels the column headers to suit the current row. In these grouped tables a non-empty
		/// column 0 marks a header row, whose columns mean something different from a point row's.
		/// The table styles named fotogramas, GPS and porpuntos must exist in the grid.
		/// </summary>
		private void DataGrid1_CurrentCellChanged(object sender, System.EventArgs e) {
			System.Windows.Forms.GridColumnStylesCollection gcsc;

			// Activar los encabezados de grupo de la tabla de fotogramas
			switch(Tabinfo[activa].tipo) {
				case "fotogramas":
					gcsc = DataGrid1.TableStyles["fotogramas"].GridColumnStyles;
					// ¿la fila activa es un fotograma o es un punto?
					if((string)(DataGrid1[DataGrid1.CurrentRowIndex,0]) != "") {
						gcsc[1].HeaderText = "- " + get_texto(Textos.Cods.Focal) + " -";
						gcsc[2].HeaderText = "- " + get_texto(Textos.Cods.Marca) + " -";
						gcsc[3].HeaderText = "";
						gcsc[4].HeaderText = "";
						gcsc[5].HeaderText = "";
					}
					else {
						gcsc[1].HeaderText = "- " + get_texto(Textos.Cods.Punto) + " -";
						gcsc[2].HeaderText = "- x -";
						gcsc[3].HeaderText = "- y -";
						gcsc[4].HeaderText = "- " + get_texto(Textos.Cods.Marca) + " -";
						gcsc[5].HeaderText = "- " + get_texto(Textos.Cods.PrecisiónParticular) + " -";
					}
					DataGrid1.Refresh();
					break;

				case "GPS":
					gcsc = DataGrid1.TableStyles["GPS"].GridColumnStyles;
					// ¿la fila activa es un instante o un rótulo?
					if((string)(DataGrid1[DataGrid1.CurrentRowIndex,0]) != "") {
						gcsc[1].HeaderText = "";
						gcsc[2].HeaderText = "- " + get_texto(Textos.Cods.OffsetX) + " -";
						gcsc[3].HeaderText = "- " + get_texto(Textos.Cods.OffsetY) + " -";
						gcsc[4].HeaderText = "- " + get_texto(Textos.Cods.OffsetZ) + " -";
						gcsc[5].HeaderText = "";
						gcsc[6].HeaderText = "- " + get_texto(Textos.Cods.tipogps) + " -";
						gcsc[7].HeaderText = "- " + get_texto(Textos.Cods.tipoins) + " -";
						gcsc[8].HeaderText = "";
					}
					else {
						gcsc[1].HeaderText = "- " + get_texto(Textos.Cods.Nombre) + " -";
						gcsc[2].HeaderText = "- X -";
						gcsc[3].HeaderText = "- Y -";
						gcsc[4].HeaderText = "- Z -";
						gcsc[5].HeaderText = "- Ω -";
						gcsc[6].HeaderText = "- Φ -";
						gcsc[7].HeaderText = "- Κ -";
						gcsc[8].HeaderText = "- t -";
					}
					DataGrid1.Refresh();
					break;

				case "res_porpuntos":
					gcsc = DataGrid1.TableStyles["porpuntos"].GridColumnStyles;
					// ¿la fila activa es un punto o una referencia?
					if((string)(DataGrid1[DataGrid1.CurrentRowIndex,0]) != "") {
						gcsc[1].HeaderText = "- " + get_texto(Textos.Cods.Tipo) + " -";
						gcsc[2].HeaderText = "- " + get_texto(Textos.Cods.Aviso) + " -";
						gcsc[3].HeaderText = "";	// Sin título para grupos verticales
						gcsc[4].HeaderText = "";
						gcsc[5].HeaderText = "";
					}
					else {
						gcsc[1].HeaderText = "- " + get_texto(Textos.Cods.Fotograma) + " -";
						gcsc[2].HeaderText = "- " + get_texto(Textos.Cods.Residuox) + " -";
						gcsc[3].HeaderText = "- " + get_texto(Textos.Cods.Residuoy) + " -";
						gcsc[4].HeaderText = "- " + get_texto(Textos.Cods.Ordx) + " -";
						gcsc[5].HeaderText = "- " + get_texto(Textos.Cods.Ordy) + " -";
					}
					DataGrid1.Refresh();
					break;
			}
		}
		/// <summary>
		/// Finds the sending table's Tabinfo entry by the table's position in DS.
		/// </summary>
		private void Tables_RowChanged(object sender, System.Data.DataRowChangeEventArgs e) {
			Tabinfo[DS.Tables.IndexOf((DataTable)sender)].modificado = true;
		}

		// deshacer
		private void pop1EInsertararr_Click(object sender, System.EventArgs e) { // Insertar
			// x marks indexed tables: every type except fotogramas and GPS keeps each row's table
			// position in its last column.
			int i, j;
			bool x;
			DataTable DT;
			// averiguar si se trata de tablas con indice o no
			x = Tabinfo[activa].tipo != "fotogramas" &&
				Tabinfo[activa].tipo != "GPS";
			DT = DS.Tables[activa];
			j = DT.Columns.Count;	// real
			i = DataGrid1.CurrentRowIndex;
			// With no current row, the handler inserts below instead, which places the row at 0.
			if(i == -1) {
				pop1EInsertarab_Click(sender, e);
				return;
			}
			// Maps the grid row, which may be in a sorted view, back to its table row; if grid row
			// 0 holds 7 in its last column, table row 7 is edited.
			if(x) i = (int)(uint)DataGrid1[i,j-1];
			insertafila(DT, activa, i, x);
		}
		private void pop1EInsertarab_Click(object sender, System.EventArgs e) { // Insertar después
			int i, j;
			bool x;
			DataTable DT;
			// averiguar si se trata de tablas con indice o no
			x = Tabinfo[activa].tipo != "fotogramas" &&
				Tabinfo[activa].tipo != "GPS";
			DT = DS.Tables[activa];
			j = DT.Columns.Count;	// real
			i = DataGrid1.CurrentRowIndex;
			// Inserting below means inserting at the mapped position plus one; with no current
			// row, -1 becomes 0.
			if(x && i != -1) i = (int)(uint)DataGrid1[i,j-1];
			i++;
			insertafila(DT, activa, i, x);
		}
		/// <summary>
		/// Inserts a row at table position l. It appends an empty row, shifts rows l..N-1 down one
		/// (renumbering the index column when b is set) and writes defaults into row l. The range
		/// [l, l+1) replaces any pending undo.
		/// </summary>
		private void insertafila(DataTable DT, short tabla, int l, bool b) {
			int i, ncampos, N;
			string str;

			// memorizar deshacer
			Tabinfo[tabla].deshacer = true;
			pop1EDeshacer.Enabled = true;
			Tabinfo[tabla].des_lim_ab = l;
			Tabinfo[tabla].des_lim_arr = l+1;
			// Insertar la nueva fila
			ncampos = DT.Columns.Count;
			N = DT.Rows.Count;
			DT.Rows.Add(DT.NewRow());
			// Desplazar hacia abajo las filas necesarias
			for(i = N; i > l; i--) {
				// The loop walks from the end so that no row is overwritten before it is copied;
				// with N=5 and l=2, rows 4, 3 and 2 move to 5, 4 and 3.
				object[] oi = DT.Rows[i-1].ItemArray;
				if(b) oi[ncampos-1] = (uint)i;
				DT.Rows[i].ItemArray = oi;
			}
			N++;
			// Rellenar la fila insertada con los datos deseados
			object[] oa = DT.NewRow().ItemArray;
			// oa starts from a fresh row's defaults rather than from row l, which still holds its
			// old content.
			switch(Tabinfo[tabla].tipo) {
				case "fotogramas":
					oa[1] = "???";
					oa[2] = oa[3] = "0";
					oa[4] = "11";
					break;
				// The loop scans upward for the nearest header above l. The header's name decides
				// which GPS and INS fields get zeros and start values.
				case "GPS":
					// ¿en qué bloque se encuentra?
					for(i = l; i > 0; ) {
						i--;
						if(((string)(DT.Rows[i].ItemArray[0])) != "") break;
					}
					// i es el último título de bloque antes de l
					str = (string)(DT.Rows[i].ItemArray[0]);
					oa[1] = "???";
					oa[8] = "0";
					if(str == "-gps" || str == "-gpsins") {
						oa[2] = oa[3] = oa[4] = "0";
						oa[9] = "1";
					}
					if(str == "-ins" || str == "-gpsins") {
						oa[5] = oa[6] = oa[7] = "0";
						oa[10] = "1";
					}
					break;
			}
			if(b) oa[ncampos-1] = l;
			DT.Rows[l].ItemArray = oa;
			// Commits the shifted rows so they are not left as pending changes.
			DT.AcceptChanges();
			// Actualizar el estado de la tabla
			Tabinfo[tabla].modificado = true;
			pop1EEliminar.Enabled = true;
			pop1ODefecto.Enabled = true;
		}
		private void pop1EEliminar_Click(object sender, System.EventArgs e) { // Eliminar
			// Deletes the current row. A copy goes to DT_deshacer, the later rows shift up one and
			// the duplicated last row is removed.
			int i, j, k, m;
			DataTable DT, DT2;
			bool x;
			// averiguar si se trata de tablas con indice o no
			x = Tabinfo[activa].tipo != "fotogramas" &&
				Tabinfo[activa].tipo != "GPS";
			DT = DS.Tables[activa];
			m = DT.Columns.Count;	// real
			j = DataGrid1.CurrentRowIndex;
			if(x) j = (int)(uint)DataGrid1[j,m-1];
			k = DT.Rows.Count;
			// copia + puntero a la nueva
			DT2 = Tabinfo[activa].DT_deshacer;
			DT2.Rows.Clear();
			DT2.AcceptChanges();
			DT2.Rows.Add(DT.Rows[j].ItemArray);	// copiamos la fila a eliminar
			// memorizar deshacer
			Tabinfo[activa].deshacer = true;
			pop1EDeshacer.Enabled = true;
			// Stored negated to mark a deletion: deleting row 3 stores -3 and -4.
			Tabinfo[activa].des_lim_ab = -j;
			Tabinfo[activa].des_lim_arr = -(j+1);
			// Desplazar hacia arriba todas las filas posteriores a la eliminada y actualizar el indice
			for(i = j+1; i < k; i++) {
				object[] oi = DT.Rows[i].ItemArray;
				if(x) oi[m-1] = (uint)(i-1);
				DT.Rows[i-1].ItemArray = oi;
			}
			// Eliminar la última fila (que está duplicada)
			k--;
			DT.Rows.RemoveAt(k);
			DT.AcceptChanges();
			// desbloquear todo
			Tabinfo[activa].modificado = true;
			// Modificar opciones según el número de filas que quedan
			if(k == 0) {
				// With no rows left, delete and default sort are disabled, and non-indexed tables
				// also lose single-row insert.
				pop1EEliminar.Enabled = false;
				pop1ODefecto.Enabled = false;
				if(!x) {
					pop1EInsertararr.Enabled = false;
					pop1EInsertarab.Enabled = false;
				}
			}
		}
		private void pop1EInsertarfotoarr_Click(object sender, System.EventArgs e) {	// Insertar grp arriba
			int i, j;
			bool x;
			DataTable DT;
			// averiguar si se trata de tablas con indice o no
			x = Tabinfo[activa].tipo != "fotogramas" &&
				Tabinfo[activa].tipo != "GPS";
			DT = DS.Tables[activa];
			j = DT.Columns.Count;	// real
			i = DataGrid1.CurrentRowIndex;
			if(i == -1) {
				pop1EInsertarfotoab_Click(sender, e);
				return;
			}
			if(x) i = (int)(uint)DataGrid1[i,j-1];
			// bloque de arriba
			for(; i > 0; i--) if(((string)(DT.Rows[i].ItemArray[0])) != "") break;
			// The loop above moved i up to the nearest header at or above the current row,
			// stopping at 0. The new group therefore goes just before the current group.
			insertagrupo(DT, activa, i, x);
		}
		private void pop1EInsertarfotoab_Click(object sender, System.EventArgs e) {	// Insertar grp abajo
			int i, j, n;
			bool x;
			DataTable DT;
			// averiguar si se trata de tablas con indice o no
			x = Tabinfo[activa].tipo != "fotogramas" &&
				Tabinfo[activa].tipo != "GPS";
			DT = DS.Tables[activa];
			n = DT.Columns.Count;	// real
			i = DataGrid1.CurrentRowIndex;
			if(x && i != -1) i = (int)(uint)DataGrid1[i,n-1];
			// bloque de abajo
			j = DT.Rows.Count;
			i++;
			// Starting after the current row, i advances to the next header or to the row count.
			// The new group therefore goes after the current group, or at the end.
			for(; i < j; i++) if(((string)(DT.Rows[i].ItemArray[0])) != "") break;
			insertagrupo(DT, activa, i, x);
		}
		private void insertagrupo(DataTable DT, short tabla, int l, bool b) {
			// Inserts a header row at l and one point row at l+1, shifting the rows from l down by
			// two from the end. The range [l, l+2) is recorded for undo.
			int i, ncampos, N;

			// memorizar deshacer
			Tabinfo[tabla].deshacer = true;
			pop1EDeshacer.Enabled = true;
			Tabinfo[tabla].des_lim_ab = l;
			Tabinfo[tabla].des_lim_arr = l+2;
			// Insertar 2 filas nuevas
			ncampos = DT.Columns.Count;
			N = DT.Rows.Count;
			DT.Rows.Add(DT.NewRow());
			DT.Rows.Add(DT.NewRow());
			// Desplazar hacia abajo las filas necesarias
			for(i = N; i > l; ) {
				i--;
				object[] oi = DT.Rows[i].ItemArray;
				if(b) oi[ncampos-1] = (uint)(i+2);
				DT.Rows[i+2].ItemArray = oi;
			}
			N += 2;
			// Rellenar la fila insertada con los datos deseados
			object[] oa = DT.Rows[l].ItemArray;
			// oa starts from the values row l holds after the shift, which are those of the row
			// moved to l+2, or an empty row when l was the row count. Only the fields set below
			// are overwritten.
			switch(Tabinfo[tabla].tipo) {	// fila del bloque
				case "fotogramas":
					oa[0] = "???";
					oa[1] = "100.000";
					oa[2] = "1";
					break;
				case "GPS":
					// The dialog result picks the block kind: 1, 2 or 3 give -gps, -ins or -gpsins
					// together with the matching start fields. Any other result leaves column 0 as
					// it was.
					Tresopciones1 = new IxvaLin.TresOpciones(lastgps, base.idioma);
					lastgps = (short)Tresopciones1.ShowDialog(base.ParentForm);
					Tresopciones1.Dispose();
					switch(lastgps) {
						case 1:	// L, apoyo, GPS
							oa[0] = "-gps";
							oa[9] = "1";
							break;
						case 2:	// L, apoyo, INS
							oa[0] = "-ins";
							oa[10] = "1";
							break;
						case 3:	// L, apoyo, GPSINS
							oa[0] = "-gpsins";
							oa[9] = "1";
							oa[10] = "1";
							break;
					}
					break;
				default:
					oa[ncampos-1] = l;
					break;
			}
			DT.Rows[l].ItemArray = oa;
			oa = DT.Rows[l+1].ItemArray;
			switch(Tabinfo[tabla].tipo) {	// fila del punto
				case "fotogramas":
					oa[1] = "???";
					oa[2] = oa[3] = "0";
					oa[4] = "11";
					break;
				case "GPS":
					oa[1] = "???";
					oa[8] = "0";
					// The point row gets zeroed coordinates for the triples the chosen kind uses,
					// as insertafila does from its header.
					if(lastgps == 1 || lastgps == 3) {
						oa[2] = oa[3] = oa[4] = "0";
						oa[9] = "1";
					}
					if(lastgps == 2 || lastgps == 3) {
						oa[5] = oa[6] = oa[7] = "0";
						oa[10] = "1";
					}
					break;
				default:
					oa[ncampos-1] = l;
					break;
			}
			DT.Rows[l+1].ItemArray = oa;

			// Actualizar el estado de la tabla
			Tabinfo[tabla].modificado = true;
			pop1EEliminarfoto.Enabled = true;
			pop1EEliminar.Enabled = true;
			pop1EInsertararr.Enabled = true;
			pop1EInsertarab.Enabled = true;
		}
		private void pop1EEliminarfoto_Click(object sender, System.EventArgs e) { // Eliminar grp
			// Deletes the whole group holding the current row. j moves up to its header (or to 0)
			// and k moves forward to the next header (or to the row count), so rows [j, k) are
			// removed. With headers at 0 and 3 in five rows and the cursor on 2, rows 0-2 are
			// saved, rows 3-4 move to 0-1 and the last three rows are removed; undo gets 0 and -3.
			int i, j, k, l, h, n;
			DataTable DT, DT2;
			object[] oi;
			bool x;
			// averiguar si se trata de tablas con indice o no
			x = Tabinfo[activa].tipo != "fotogramas" &&
				Tabinfo[activa].tipo != "GPS";
			DT = DS.Tables[activa];
			h = DT.Columns.Count;
			j = DataGrid1.CurrentRowIndex;
			if(x) j = (int)(uint)DataGrid1[j,h-1];
			// Encontrar el grupo de arriba y el de abajo
			k = j;
			n = DT.Rows.Count;
			// copia + puntero a la nueva
			DT2 = Tabinfo[activa].DT_deshacer;
			// grupo de arriba
			for(; j > 0; j--) if(((string)(DT.Rows[j].ItemArray[0])) != "") break;
			// grupo de abajo
			k++;
			for(; k < n; k++) if(((string)(DT.Rows[k].ItemArray[0])) != "") break;
			l = k-j;
			DT2.Rows.Clear();
			for(i = j; i < k; i++) DT2.Rows.Add(DT.Rows[i].ItemArray);
			DT2.AcceptChanges();
			// memorizar deshacer
			Tabinfo[activa].deshacer = true;
			pop1EDeshacer.Enabled = true;
			Tabinfo[activa].des_lim_ab = -j;
			Tabinfo[activa].des_lim_arr = -k;
			// Desplazar hacia arriba todas las filas y actualizar el indice
			for(i = k; i < n; i++) {
				oi = DT.Rows[i].ItemArray;
				if(x) oi[h-1] = (uint)(i-l);
				DT.Rows[i-l].ItemArray = oi;
			}
			// Borrar las últimas filas duplicadas
			for(i = 0; i < l; i++) DT.Rows.RemoveAt(n-1-i);
			DT.AcceptChanges();
			// desbloquear todo
			Tabinfo[activa].modificado = true;
			// Modificar opciones según el número de filas que quedan
			n -= l;
			if(n == 0) {
				pop1EEliminarfoto.Enabled = false;
				pop1EEliminar.Enabled = false;
				pop1EInsertararr.Enabled = false;
				pop1EInsertarab.Enabled = false;
			}
		}
		private void pop1EDeshacer_Click(object sender, System.EventArgs e) {
			// Reverts the single recorded edit on the active table and then disables undo, so only
			// one step can be undone.
			int i, j, k, l, n;
			DataTable DT = DS.Tables[activa];
			DataTable DT2;
			object[] oi;
			// b decides whether the last column is renumbered; it is true only when the table has
			// a sort_def column.
			bool b;
			// averiguar si la última ordenación fue por defecto y si las etiquetas son con indice
			b = DT.Columns.Contains("sort_def");
			k = DT.Rows.Count;
			l = DT.Columns.Count;
			DT2 = Tabinfo[activa].DT_deshacer;
			// A negative des_lim_arr marks a deletion. n empty rows are appended, rows from j on
			// are shifted down n starting from the end, and the saved rows are written back at j.
			// After deleting group rows 0-2 (0, -3), j is 0 and n is 3.
			if(Tabinfo[activa].des_lim_arr < 0) {
				// la anterior deshacer fue una eliminación
				j = -Tabinfo[activa].des_lim_ab;	// fila primera eliminada por deshacer
				// número de filas a insertar
				n = -Tabinfo[activa].des_lim_arr-j;
				// insertar líneas vacías al final
				for(i = 0; i < n; i++) DT.Rows.Add(DT.NewRow());
				// desplazarlas a su sitio
				for(i = k; i > j; ) {
					i--;
					oi = DT.Rows[i].ItemArray;
					if(b) oi[l-1] = (uint)(i+n);
					DT.Rows[i+n].ItemArray = oi;
				}
				// insertar las antiguamente eliminadas
				for(i = 0; i < n; i++) DT.Rows[j+i].ItemArray = DT2.Rows[i].ItemArray;
				// vaciar la tabla de deshacer
				DT2.Rows.Clear();
				DT.AcceptChanges();
				DT2.AcceptChanges();
				// cerrar deshacer
				Tabinfo[activa].deshacer = false;
				pop1EDeshacer.Enabled = false;
			}
			else {
				// última deshacer fue una inserción
				// eliminar
				j = Tabinfo[activa].des_lim_ab;	// fila primera eliminada por deshacer
				// An insertion is undone by moving the rows from des_lim_arr on up by n and
				// removing the last n rows; a group inserted at 4 (4, 6) removes rows 4 and 5.
				i = Tabinfo[activa].des_lim_arr;	// fila última eliminada por deshacer
				n = i-j;
				// desplazarlas a su sitio
				for(; i < k; i++) {
					oi = DT.Rows[i].ItemArray;
					if(b) oi[l-1] = (uint)(i-n);
					DT.Rows[i-n].ItemArray = oi;
				}
				// borrar las que sobran al final
				for(i = 0; i < n; i++) DT.Rows.RemoveAt(k-1-i);
				DT.AcceptChanges();
				// cerrar deshacer
				Tabinfo[activa].deshacer = false;
				pop1EDeshacer.Enabled = false;
			}
		}

		/// <summary>
		/// Sets every menu caption from the current language; OnLoad calls it before the base load.
		/// </summary>
		protected override void update_idioma() {
			// MenuItems
			pop1Archivo.Text = Textos.get_texto(Textos.Cods.Archivo_M, idioma);
			pop1AGuardar.Text = get_texto(Textos.Cods.Guardar);
			pop1AGuardarcomo.Text = get_texto(Textos.Cods.GComo);
			pop1Ordenar.Text = get_texto(Textos.Cods.Ordenar_por);
			pop1ODefecto.Text = get_texto(Textos.Cods.Orden_por_defecto);
			pop1Edicion.Text = get_texto(Textos.Cods.Edición);
			pop1EInsertararr.Text = get_texto(Textos.Cods.Insertar_punto_arriba);
			pop1EInsertarab.Text = get_texto(Textos.Cods.Insertar_punto_abajo);
			pop1EEliminar.Text = get_texto(Textos.Cods.Eliminar_punto);
			pop1EInsertarfotoarr.Text = get_texto(Textos.Cods.Insertar_fg_arriba);
			pop1EInsertarfotoab.Text = get_texto(Textos.Cods.Insertar_fg_abajo);
			pop1EEliminarfoto.Text = get_texto(Textos.Cods.Eliminar_fg);
			pop1EDeshacer.Text = get_texto(Textos.Cods.Deshacer);
			
			pop2Ordenar.Text = get_texto(Textos.Cods.Ordenar_por);
			pop2ODefecto.Text = get_texto(Textos.Cods.Orden_por_defecto);
			pop2OResiduo.Text = get_texto(Textos.Cods.Residuo);
			pop2OResiduo_norm.Text = get_texto(Textos.Cods.Residuo_normalizado);
		}
		private string get_texto(Textos.Cods cod) {
			return Textos.get_texto(cod, idioma);
		}
	}
}
