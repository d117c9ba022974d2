/*
 * Provides a tabbed plain-text editor control: each open file or untitled buffer fills one slot in
 * the parallel arrays pestannas, texts and ptd. The first t slots follow the TabControl1 page
 * order, and activa points at the selected slot or is -1. annade_pestanna loads a file, guessing
 * its encoding, then creates or reloads a tab and hooks the new TextBox's key, drag-and-drop,
 * visibility and text-change events; quita_pestanna removes a slot and shifts the rest down. Menu
 * items and the keyboard handlers drive saving, closing, reloading and formatting, while the
 * FormBuscar1 window calls back into busca, reemplaza and reemplazatodo to search one tab or all
 * of them. Menu entries that need a tab are disabled while t is zero.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Text;
using PanelesSub;
using Globales;
using IxvaLin;

namespace EditorT
{
	/// <summary>
	/// Componente que contiene un estado de edición de textos. tiene tantas pestañas como archivos están abiertos.
	/// Implementa los diálogos de varios idiomas como una funcionalidad añadida
	/// </summary>
	public class TextoFichero : IdiomaControl
	{
		protected const byte
			Esp = 0, Eng = 1, It = 2;

		internal IxvaLin.PanelMenu PanelMenu1;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TabControl TabControl1;
		public System.Windows.Forms.Splitter Splitter1;
		private System.Windows.Forms.OpenFileDialog Open1;
		private System.Windows.Forms.SaveFileDialog Save1;
		private System.Windows.Forms.FontDialog Font1;
		private System.Windows.Forms.ContextMenu MenuArchivo;
		private System.Windows.Forms.ContextMenu MenuEdicion;
		private System.Windows.Forms.MenuItem ANueva;
		private System.Windows.Forms.MenuItem AAbrir;
		private System.Windows.Forms.MenuItem ARecargar;
		private System.Windows.Forms.MenuItem AGuardar;
		private System.Windows.Forms.MenuItem AGuardarcomo;
		private System.Windows.Forms.MenuItem AGuardartodo;
		private System.Windows.Forms.MenuItem ACerrar;
		private System.Windows.Forms.MenuItem EBuscar;
		private System.Windows.Forms.MenuItem EBsiguiente;
		private System.Windows.Forms.MenuItem EBtodos;
		private System.Windows.Forms.MenuItem ESeleccionartodo;
		private System.Windows.Forms.ContextMenu MenuFormato;
		private System.Windows.Forms.MenuItem FAjustelinea;
		private System.Windows.Forms.MenuItem FFuente;
		/// <summary>
		/// Parent panel; may be null, in which case the constructor takes the language from its own
		/// argument and the close-lock counter and status messages are skipped where the code
		/// checks for null.
		/// </summary>
		private PanelesSub.PanelSubordinado Panel1;
		/// <summary>
		/// Language of the parent panel, used for status-bar messages; update_idioma refreshes it
		/// from Panel1 when a parent exists.
		/// </summary>
		private Idioma idiomaPadre;
		/// <summary>
		/// Shown in LabelNombre unless it is a two- or three-word name starting with "Sin nombre"
		/// (see the constructor).
		/// </summary>
		public string nombre;
		/// <summary>
		/// Builds the child controls and the three context menus. The menus are registered on
		/// PanelMenu1 under the keys "Archivo", "Edicion" and "Formato", and o_KeyUp and
		/// update_idioma look them up by those same strings. Menu item captions are left empty here
		/// and filled in by update_idioma.
		/// </summary>
		private void InitializeComponent()
		{
			this.PanelMenu1 = new IxvaLin.PanelMenu();
			this.LabelNombre = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.Splitter1 = new System.Windows.Forms.Splitter();
			this.Open1 = new System.Windows.Forms.OpenFileDialog();
			this.Save1 = new System.Windows.Forms.SaveFileDialog();
			this.Font1 = new System.Windows.Forms.FontDialog();
			this.MenuArchivo = new System.Windows.Forms.ContextMenu();
			this.ANueva = new System.Windows.Forms.MenuItem();
			this.AAbrir = new System.Windows.Forms.MenuItem();
			this.ARecargar = new System.Windows.Forms.MenuItem();
			this.AGuardar = new System.Windows.Forms.MenuItem();
			this.AGuardarcomo = new System.Windows.Forms.MenuItem();
			this.AGuardartodo = new System.Windows.Forms.MenuItem();
			this.ACerrar = new System.Windows.Forms.MenuItem();
			this.MenuEdicion = new System.Windows.Forms.ContextMenu();
			this.EBuscar = new System.Windows.Forms.MenuItem();
			this.EBsiguiente = new System.Windows.Forms.MenuItem();
			this.EBtodos = new System.Windows.Forms.MenuItem();
			this.ESeleccionartodo = new System.Windows.Forms.MenuItem();
			this.MenuFormato = new System.Windows.Forms.ContextMenu();
			this.FAjustelinea = new System.Windows.Forms.MenuItem();
			this.FFuente = new System.Windows.Forms.MenuItem();
			this.PanelMenu1.Controls.Add(this.LabelNombre);
			this.PanelMenu1.Controls.Add(this.label2);
			this.PanelMenu1.AddLabel("Formato", MenuFormato);
			this.PanelMenu1.AddLabel("Edicion", MenuEdicion);
			this.PanelMenu1.AddLabel("Archivo", MenuArchivo);
			this.PanelMenu1.Height = 15;
			this.PanelMenu1.TabIndex = 3;
			this.PanelMenu1.LabelsFont = Fuentes.FontTitle2;
			this.Label1.Dock = System.Windows.Forms.DockStyle.Right;
			this.Label1.Image = new Bitmap(Assembly.GetExecutingAssembly().
				GetManifestResourceStream("EditorT.Icono_Cerrar_grueso.bmp"));
			this.Label1.Location = new System.Drawing.Point(249, 0);
			this.Label1.Size = new System.Drawing.Size(15, 16);
			this.Label1.TabIndex = 2;
			this.Label1.Click += new System.EventHandler(this.Label1_Click);
			this.TabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.TabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.TabControl1.Location = new System.Drawing.Point(0, 16);
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(264, 332);
			this.TabControl1.TabIndex = 1;
			this.TabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1_SelectedIndexChanged);
			this.Splitter1.BackColor = System.Drawing.SystemColors.Control;
			this.Splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.Splitter1.Location = new System.Drawing.Point(264, 0);
			this.Splitter1.Size = new System.Drawing.Size(4, 348);
			this.Splitter1.TabIndex = 0;
			this.Splitter1.TabStop = false;
			//
			// MenuArchivo
			//
			this.MenuArchivo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.ANueva,
																						this.AAbrir,
																						this.ARecargar,
																						this.AGuardar,
																						this.AGuardarcomo,
																						this.AGuardartodo,
																						this.ACerrar});
			this.ANueva.Index = 0;
			this.ANueva.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.ANueva.Click += new System.EventHandler(this.ANueva_Click);
			this.AAbrir.Index = 1;
			this.AAbrir.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.AAbrir.Click += new System.EventHandler(this.AAbrir_Click);
			this.ARecargar.Index = 2;
			this.ARecargar.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			this.ARecargar.Click += new System.EventHandler(this.ARecargar_Click);
			this.AGuardar.Index = 3;
			this.AGuardar.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.AGuardar.Click += new System.EventHandler(this.AGuardar_Click);
			this.AGuardarcomo.Index = 4;
			this.AGuardarcomo.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.AGuardarcomo.Click += new System.EventHandler(this.AGuardarcomo_Click);
			this.AGuardartodo.Index = 5;
			this.AGuardartodo.Click += new System.EventHandler(this.AGuardartodo_Click);
			this.ACerrar.Index = 6;
			this.ACerrar.Click += new System.EventHandler(this.ACerrar_Click);
			//
			// MenuEdicion
			//
			this.MenuEdicion.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.EBuscar,
																						this.EBsiguiente,
																						this.EBtodos,
																						this.ESeleccionartodo});
			this.EBuscar.Index = 0;
			this.EBuscar.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.EBuscar.Click += new System.EventHandler(this.EBuscar_Click);
			this.EBsiguiente.Enabled = false;
			this.EBsiguiente.Index = 1;
			this.EBsiguiente.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.EBsiguiente.Click += new System.EventHandler(this.EBsiguiente_Click);
			this.EBtodos.Index = 2;
			this.EBtodos.Click += new System.EventHandler(this.EBtodos_Click);
			this.ESeleccionartodo.Index = 3;
			this.ESeleccionartodo.Click += new System.EventHandler(this.ESeleccionartodo_Click);
			//
			// MenuFormato
			//
			this.MenuFormato.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.FAjustelinea,
																						this.FFuente});
			this.FAjustelinea.Index = 0;
			this.FAjustelinea.Click += new System.EventHandler(this.FAjustelinea_Click);
			this.FFuente.Index = 1;
			this.FFuente.Click += new System.EventHandler(this.FFuente_Click);
			//
			// LabelNombre
			//
			this.LabelNombre.Dock = DockStyle.Fill;
			this.LabelNombre.Font = new System.Drawing.Font("Microsoft Sans Serif",
				8.25f, System.Drawing.FontStyle.Bold,
				System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelNombre.Location = new System.Drawing.Point(156, 0);
			this.LabelNombre.Size = new System.Drawing.Size(93, 15);
			this.LabelNombre.TabIndex = 9;
			this.LabelNombre.TextAlign = ContentAlignment.BottomRight;
			this.label2.Dock = DockStyle.Right;
			this.label2.Font = new Font("Microsoft Sans Serif",
				8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new Point(245, 0);
			this.label2.Size = new Size(4, 15);
			this.label2.TabIndex = 10;
			this.label2.TextAlign = ContentAlignment.BottomRight;
			// 
			// TextoFichero
			// 
			this.Controls.Add(this.PanelMenu1);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.TabControl1);
			this.Controls.Add(this.Splitter1);
		}
		protected override Size DefaultSize
		{
			// 268 is the 264-pixel tab area plus the 4-pixel splitter; 348 is the splitter height
			// set in InitializeComponent.
			get{ return new Size(268, 348); }
		}
		/// <summary>
		/// Handles keyboard shortcuts by hand, calling the same handlers as the menu items.
		/// Commands that act on a tab check their menu item's Enabled flag, so they do nothing
		/// while no tab is open. New and Open run unconditionally because they do not need an
		/// existing tab.
		/// </summary>
		private void o_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Keys keyval = e.Modifiers;
			int intKeyCode;
			switch(keyval)
			{
				case Keys.Control: //ctrl + tecla
					intKeyCode = (int) e.KeyCode; // en Mono, KeyValue lleva también los modificadores
					switch(intKeyCode)
					{
						case (int) Keys.E:
							if(ESeleccionartodo.Enabled)
								ESeleccionartodo_Click(this, EventArgs.Empty);
							break;
						case (int) Keys.F:
							if(EBuscar.Enabled)
								EBuscar_Click(this, EventArgs.Empty);
							break;
						case (int) Keys.N:
							ANueva_Click(this, EventArgs.Empty);
							break;
						case (int) Keys.O:
							AAbrir_Click(this, EventArgs.Empty);
							break;
						case (int) Keys.R:
							if(ARecargar.Enabled)
								ARecargar_Click(this, EventArgs.Empty);
							break;
						case (int) Keys.S:
							if(AGuardar.Enabled)
								AGuardar_Click(this, EventArgs.Empty);
							break;
						// Ctrl+W closes the active tab through the close label, the same path as
						// clicking it.
						case (int) Keys.W:
							if(Label1.Enabled)
								Label1_Click(this, EventArgs.Empty);
							break;
						case (int) Keys.P:
						case (int) Keys.Q:
							/*no assignado*/
							break;
					}
					break;
				case Keys.Control | Keys.Shift: //ctrl + shift + tecla
					intKeyCode = (int) e.KeyCode;
					switch(intKeyCode)
					{
						// Ctrl+Shift+S tests AGuardar.Enabled, which Enabled_true and
						// Enabled_false always set together with AGuardarcomo.Enabled.
						case (int) Keys.S:
							if(AGuardar.Enabled)
								AGuardarcomo_Click(this, EventArgs.Empty);
							break;
					}
					break;
				// Without modifiers KeyValue equals the key code, so the F-keys compare directly.
				case Keys.None:
					intKeyCode = e.KeyValue;
					switch(intKeyCode)
					{
						case (int) Keys.F3: //toques de tecla sin control
							if(activa != -1 && (EBsiguiente.Enabled))
								EBsiguiente_Click(this, EventArgs.Empty);
							break;
						// F4 replaces the current match and selects the next one in the active tab
						// (see reemplaza).
						case (int) Keys.F4:
							if(activa != -1)
								reemplaza();
							break;
					}
					break;
			}
		}
		
		/// <summary>
		/// Alt plus the initial of a menu label triggers that label on PanelMenu1, using the keys
		/// registered in InitializeComponent.
		/// </summary>
		private void o_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Keys keyval = e.Modifiers;

			switch(keyval)
			{
				case Keys.Alt: //Teclas Alt + "inicial"
					switch(e.KeyValue)
					{
						case (int)Keys.A:
							PanelMenu1.gLabels("Archivo").doClick();
							break;
						case (int)Keys.E:
							PanelMenu1.gLabels("Edicion").doClick();
							break;
						case (int)Keys.F:
							PanelMenu1.gLabels("Formato").doClick();
							break;
					}
					break;
			}
		}
		/// <summary>
		/// Texto de las pestañas.
		/// </summary>
		internal TabPage[] pestannas;
		/// <summary>
		/// Texto en las pestañas.
		/// </summary>
		internal TextBox[] texts;
		/// <summary>
		/// Información adicional por pestaña
		/// </summary>
		internal PerTextData[] ptd;

		/// <summary>
		/// Numbers untitled tabs; it only grows, so closing an untitled tab never frees its number
		/// for reuse.
		/// </summary>
		private short nnuevos = 0;
		/// <summary>
		/// Capacity of the three parallel arrays; annade_pestanna doubles it when all slots are
		/// used.
		/// </summary>
		private short n;
		/// <summary>
		/// Number of slots in use, always between 0 and n.
		/// </summary>
		private short t;
		/// <summary>
		/// Pestaña de texto que estamos viendo.
		/// </summary>
		private short activa;
		/// <summary>
		/// El componente de búsqueda y sustitución individual
		/// </summary>
		public FormBuscar FormBuscar1;
		/// <summary>
		/// TextBox sobre el que se efectua cualquier operación.
		/// </summary>
		private TextBox Textaux;
		/// <summary>
		/// Indica si el FormBuscar posee el foco
		/// </summary>
		internal bool llamada_busca;
		internal System.Windows.Forms.Label LabelNombre;
		internal System.Windows.Forms.Label label2;
		/// <summary>
		/// Fuente de la última vez que se cambió el formato
		/// </summary>
		internal Font last_font;
		/// <summary>
		/// Última vez que se cambió la opción de ajustelinea
		/// </summary>
		internal bool last_ajlinea;
		//para que no se vuelva a declarar el cambio de texto
		private bool la_proxima_vez_no_hagas_nada;
		//streams de los archivos
		private StreamReader filer;
		/// <summary>
		/// Kept as a field so the IOException handlers in guardar and guardarcomo can close the
		/// writer that failed.
		/// </summary>
		private StreamWriter filew;
		//evento espuesto
		public event DelegadoGrupoIndice MiTextoChanged;
		
		/// <summary>
		/// Raises MiTextoChanged with the slot index of the TextBox that changed, found by
		/// searching texts. This happens unless the one-shot flag is set to suppress a programmatic
		/// reload.
		/// </summary>
		private void Text_Changed(Object sender, EventArgs e)
		{
			if(la_proxima_vez_no_hagas_nada)
			{
				la_proxima_vez_no_hagas_nada = false;
				return;
			}
			MiTextoChanged(this,(short) Array.IndexOf(texts, sender));
		}

		/// <summary>
		/// The TextBox settings for new tabs come from _font, which falls back to Courier New 9.75
		/// pt when null, and from _ajustelinea. The arrays start with room for 4 tabs and activa
		/// starts at -1 (nothing selected).
		/// </summary>
		public TextoFichero(string _nombre, Idioma _idioma, PanelesSub.PanelSubordinado _Panel1, Font _font, bool _ajustelinea)
		{
			this.changing_size = false;
			this.InitializeComponent();
			this.Panel1 = _Panel1;
			if(this.Panel1 != null)//Si no tiene Parent Panel1 es null
				this.idiomaPadre = Panel1.Idioma;
			else
				this.idiomaPadre = _idioma;
			this.nombre = _nombre;
			this.idioma = _idioma; //idioma de este formulario.
			//color de fondo
			this.BackColor = Colores.NETColor(0xFFE8E5DE);
			this.la_proxima_vez_no_hagas_nada = false;
			if(_font!=null)
				this.last_font = _font;
			else
				this.last_font = new Font("Courier New", 9.75f,
					System.Drawing.FontStyle.Regular, GraphicsUnit.Point);
			this.last_ajlinea = _ajustelinea;
			Font1.ScriptsOnly = false;
			n = 4; //num de elems que caben en los vectores cuando se inicializa
			t = 0; //pestañas actuales
			activa = -1;
			nnuevos = 0; //por defecto no se ha creado ningún fichero
			pestannas = new TabPage[n];
			texts = new TextBox[n];
			ptd = new PerTextData[n];
			this.FormBuscar1 = new FormBuscar(Panel1);
			if(this.Panel1 != null)
				this.FormBuscar1.Owner = Panel1.ParentForm;
			this.FormBuscar1.busca+=new EventVoid(this.busca);
			this.FormBuscar1.reemplaza+=new EventVoid(this.reemplaza);
			this.FormBuscar1.reemplazatodo+=new EventVoid(this.reemplazatodo);
			this.FormBuscar1.Closing +=new System.ComponentModel.CancelEventHandler(this.FormBuscar1_Closing);
			// Only the controls created by InitializeComponent exist at this point; each TextBox
			// added later gets the same key handlers in annade_pestanna.
			foreach(Control a in this.Controls)
			{
				a.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.o_KeyDown);
				a.KeyUp+=new System.Windows.Forms.KeyEventHandler(this.o_KeyUp);
			}
			// Hides placeholder names: "Sin nombre" or "Sin nombre 2" leave LabelNombre empty,
			// while "Sin nombre de x y" (five words) or any other name is shown.
			string[] x = nombre.Split(' ');
			if(!(x.Length==3 || x.Length==2) || !(x[0]=="Sin" && x[1]=="nombre"))
				LabelNombre.Text = nombre;
			this.TabControl1.AllowDrop = true;
			this.TabControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.TextoFichero_DragEnter);
			this.TabControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.TextoFichero_DragDrop);
		}
		/// <summary>
		/// Captions are set before the control is shown. If no tab was opened before loading, the
		/// menu commands that need a tab start disabled.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			this.update_idioma();
			this.FormBuscar1.Location = new Point((this.TabControl1.Left + this.TabControl1.Width), this.TabControl1.Top);
			if(t<=0)
				this.Enabled_false();
			llamada_busca = false;
			base.OnLoad(e);
		}

		protected bool changing_size;

		/// <summary>
		/// Reentrancy guard: setting Width or Height below raises SizeChanged again, and the flag
		/// makes that nested call return at once.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			if(this.changing_size){
				return;
			}
			this.changing_size = true;
			if (this.Width < 46)
				this.Width = 46;
			if (this.Height < 61)
				this.Height = 61;
			// Leaves 15 pixels at the top for PanelMenu1, whose height is 15.
			this.TabControl1.Height = this.Height - 15;
			this.changing_size = false;
			base.OnSizeChanged(e);
		}
		/// <summary>
		/// Opens fichero in a new tab, or creates an empty untitled tab when fichero is "". If the
		/// file is already open and its tab is unmodified, the tab is reloaded in place. If the tab
		/// is modified and nuevo is true, the old tab is renamed to
		/// "&lt;name&gt;&lt;Antiguo&gt;&lt;ext&gt;" and offered to the Save As dialog, and the disk
		/// file opens in a new tab. If the tab is modified and nuevo is false, the user is asked to
		/// confirm; on yes the edits are discarded by reloading in place.
		/// </summary>
		public void annade_pestanna(string fichero, bool nuevo)
		{
			int i;
			string aux = "";
			Encoding encoding = new UTF8Encoding(false); //codificación del fichero, con la que se guardará
			bool no_carga_fichero = false;
			short indfichero = 0;
			/*Se busca salvar datos al fallar*/
			no_carga_fichero = false;
			if(fichero!="")
			{
				indfichero = busca_fichero(fichero);
				if(indfichero!=-1)
				{//si estaba abierto se cierra (o desmarca) ya que es lo mas comodo para todos
					if(!ptd[indfichero].modificado)
						no_carga_fichero = true;
					else if(nuevo)
					{ // se abre el nuevo. El antiguo (en disco) continuará existiendo con otro nombre
						string mznv = this.get_texto(Textos.Cods.Elfichero_antiguo)+fichero+this.get_texto(Textos.Cods.ha_sido_modificado);
						Panel1.MessageBoxAT.Show(mznv);
						no_carga_fichero = false;
						string aux1 = System.IO.Path.GetFileNameWithoutExtension(fichero) + get_texto(Textos.Cods.Antiguo) + System.IO.Path.GetExtension(fichero);
						this.pestannas[indfichero].Text = aux1;
						// The renamed path becomes the tab's Name, so guardarcomo preloads it in
						// the Save As dialog.
						this.pestannas[indfichero].Name = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fichero), aux1);
						this.guardarcomo(indfichero);
					}
					else
					{ //nuevo == false
						string mzn = this.get_texto(Textos.Cods.Elfichero) + fichero + this.get_texto(Textos.Cods.está_abierto_y_modificado);
						if(Panel1.ShowMessageWait(mzn, Globales.Textos.YesNo(idioma), 1) != 1)
							return;
						no_carga_fichero = true;
					}
				}
			}
			/*se carga el fichero, otra vez.*/
			if(fichero != "")
			{
				try
				{
					encoding = new UTF8Encoding(false);
					filer = new StreamReader(fichero, encoding);
					// Reads up to 2000 characters as UTF-8. A replacement character U+FFFD (65533)
					// means the bytes were not valid UTF-8, so the encoding falls back to code
					// page 1252.
					for(int i3 = 0 ; i3 < 2000 ; i3++)
					{
						if(filer.EndOfStream)
							break;
						if((filer.Read() & 0xffff) == 65533) // carácter no válido: no es Utf8
						{
							encoding = Encoding.GetEncoding(1252); // ANSI
							break;
						}
					}
					// In code page 1252, bytes 0xFE and 0xFF decode to characters 254 and 255. So
					// "FE FF" at the start selects big-endian UTF-16 and "FF FE" selects
					// little-endian UTF-16.
					if(encoding.CodePage == 1252){ // no es utf8, comprueba si es utf16
						filer.Close();
						filer = new StreamReader(fichero, encoding);
						byte a = (byte) filer.Read();
						if(a == 254 ) // valor del byte 11111110
						{
							if(filer.Read() == 255) // valor del byte 11111111
								encoding = Encoding.BigEndianUnicode;
						}
						else if( a == 255 && filer.Read() == 254) // a es 11111111
						{
							encoding = Encoding.Unicode;
						}
					}
					filer.Close();
					// The final reader is opened with the chosen encoding. CurrentEncoding is read
					// after ReadToEnd so that an encoding the reader detects from a byte-order
					// mark is the one kept for saving.
					filer = new StreamReader(fichero, encoding);
					aux = filer.ReadToEnd();
					encoding = filer.CurrentEncoding;
					filer.Close();
				}
				catch(System.ArgumentException)
				{
					Panel1.MessageBoxAT.Show("'"+fichero+this.get_texto(Textos.Cods.nombre_no_válido));
					return;
				}
				catch(System.IO.FileNotFoundException)
				{
					Panel1.MessageBoxAT.Show(Globales.Textos.get_texto(16, fichero, this.idioma));
					return;
				}
				catch(System.SystemException)
				{
					Panel1.MessageBoxAT.Show(Globales.Textos.get_texto(15, fichero, this.idioma));
					return;
				}

			}
			// Reload in place: the new text replaces the old and the caret is moved to the same
			// paragraph, line and column. A paragraph here is a block separated by runs of two or
			// more "\r\n", and the caret is not kept at the same absolute offset.
			if(no_carga_fichero)
			{
				// Passing through index 0 makes SelectedIndexChanged fire, and so refresh activa,
				// even when indfichero is already selected and is not 0.
				TabControl1.SelectedIndex = 0; //0 siempre existe
				TabControl1.SelectedIndex = indfichero;
				/*Es necesario este truco porque se lanza un evento al cambiar el texto.*/
				la_proxima_vez_no_hagas_nada = true; 
				/*END OF TRUCO*/
				int aux2, aux3, aux4, aux5, inicio;
				aux2 = texts[indfichero].SelectionStart;
				if(aux2==-1)
					aux2 = 0;
				// A caret at the very start or end maps to the start or end of the new text
				// directly.
				if(aux2==0)//estamos al principio
					inicio = 0;
				else if(aux2 == texts[indfichero].Text.Length)//al final
					inicio = aux.Length;
				else
				{//cualquier punto intermedio
					// Copies the text up to the caret and puts a '\0' sentinel at the caret
					// position; the scans below stop at that sentinel. Example: old
					// "ab\r\n\r\ncd\r\nef" with the caret at 10 (before 'e') gives one blank-line
					// group (aux3=1), one line break after it (aux5=1) and column 0.
					char[] cs;
					cs = texts[indfichero].Text.ToCharArray(0, aux2+1);
					cs[aux2] = '\0';
					//salto los saltos de línea del principio
					inicio = 0;
					while(cs[inicio] == '\n' || cs[inicio] == '\r')
						inicio++;
					//cuento los grupos de varios \r\n seguidos antes del cursor
					aux3 = 0;
					// Counts runs of two or more consecutive "\r\n" before the caret and leaves
					// inicio just after the last run. A single "\r\n" is skipped, so it does not
					// count as a paragraph break.
					do
					{
						for(aux4 = inicio; cs[aux4] != '\0'; )
						{
							if(cs[aux4] == '\r' && cs[aux4+1] == '\n')
							{
								aux4 += 2;
								if(cs[aux4] != '\r' || cs[aux4+1] != '\n')
									continue;
								do
								{
									aux4 += 2;
								} while(cs[aux4] == '\r' && cs[aux4+1] == '\n');
								aux3++;
								inicio = aux4;
								break;
							}
							aux4++;
						}
					} while(cs[aux4] != '\0');
					//busco los \n
					aux5 = 0;
					// Counts the '\n' between the last paragraph break and the caret, leaving
					// inicio at the start of the caret's line; aux2 then becomes the column.
					while(true)
					{
						for(aux4 = inicio; cs[aux4] != '\0' && cs[aux4] != '\n'; aux4++)
						{
						}
						if(cs[aux4] == '\0')
							break;
						aux5++;
						inicio = aux4 + 1;
					}
					aux2 = aux2 - inicio;
					// Repeats the same walk on the new text. In the example,
					// "XYZab\r\n\r\ncd\r\nef" places the caret before 'e' again.
					cs = aux.ToCharArray();
					for(inicio = 0 ; inicio < cs.Length; inicio++)//salto los principios
					{
						if(cs[inicio] != '\n' && cs[inicio] != '\r')
							break;
					}
					//busco el mismo grupo de \r\n en el texto nuevo
					while(aux3 != 0)
					{
						for(aux4 = inicio; aux4 + 3 < cs.Length; )
						{
							if(cs[aux4] == '\r' && cs[aux4+1] == '\n')
							{
								aux4 += 2;
								if(cs[aux4] != '\r' || cs[aux4+1] != '\n')
									continue;
								do
								{
									aux4 += 2;
								} while(aux4 + 1 < cs.Length && cs[aux4] == '\r' && cs[aux4+1] == '\n');
								aux3--;
								inicio = aux4;
								break;
							}
							aux4++;
						}
						// If the new text has fewer paragraph groups, the loop stops and inicio
						// moves to the end of the text.
						if(aux4 + 3 >= cs.Length)//el texto no tiene más grupos de \r\n
							aux4 = cs.Length;
						if(aux4 == cs.Length)
							break;
					}
					if(aux3 != 0)
						inicio = cs.Length;
					//busco la n esima linea
					while(aux5 != 0)
					{
						for(aux4 = inicio; aux4 < cs.Length && cs[aux4] != '\n'; aux4++)
						{
						}
						if(aux4 == cs.Length)
							break;
						aux5--;
						inicio = aux4 + 1;
					}
					// Likewise, if the paragraph has fewer lines now, the caret goes to the end;
					// the column is then added and clamped to the text length.
					if(aux5 != 0)
						inicio = cs.Length;
					inicio += aux2;
					if(inicio>cs.Length)
						inicio = cs.Length;
				}
				// Marks a pending scroll so the caret is brought into view once the box is shown
				// or focused.
				ptd[indfichero].cursor_onfocus = true;
				texts[indfichero].Text = aux;
				// The flag must be cleared here; otherwise, when the text did not change, it would
				// swallow the next real edit.
				la_proxima_vez_no_hagas_nada = false; //si el texto no cambió, no se lanzó el evento
				ptd[indfichero].modificado = false;
				ptd[indfichero].codificacion = encoding;
				texts[indfichero].SelectionStart = inicio;
				
				// control ends as null only when this tab is active and every ancestor is visible.
				// Then the caret can be scrolled now. Otherwise focusing the box lets the GotFocus
				// handler do the pending scroll.
				Control control = texts[indfichero];
				if(activa==indfichero)
					while( control != null)
					{
						if(!control.Visible)
							break;
						control = control.Parent;
					}
				if(control==null)
				{
					texts[indfichero].ScrollToCaret();
					ptd[indfichero].cursor_onfocus = false;
				}
				else
					texts[indfichero].Focus();
				return ;
			}
			// The counter is raised only on the path that creates a tab and is lowered at the end
			// of this method.
			if(Panel1!=null)
			{
				this.Panel1.ahora_no_se_puede_cerrar++;
				this.Panel1.set_message(Globales.Textos.get_texto(Globales.Textos.Cods.Abriendo_un_fichero, this.idiomaPadre));
			}
			// When all n slots are used, copies into temporaries, reallocates at double size and
			// copies back. The shifts restore n to the old size for the copy loop and then double
			// it for good, so 4 slots grow to 8.
			if(t == n)
			{
				TabPage[] t_auxs = new TabPage[n];
				TextBox[] t_auxst = new TextBox[n];
				PerTextData[] t_auxstd = new PerTextData[n];
				for(i = 0 ; i < n ; i++)
				{
					t_auxs[i] = this.pestannas[i];
					t_auxst[i] = this.texts[i];
					t_auxstd[i] = this.ptd[i];
				}
				n<<=1;
				this.pestannas = new TabPage[n];
				this.texts = new TextBox[n];
				this.ptd = new PerTextData[n];
				n>>=1;
				for(i = 0 ; i < n ; i++)
				{
					this.pestannas[i] = t_auxs[i];
					this.texts[i] = t_auxst[i];
					this.ptd[i] = t_auxstd[i];
				}
				n<<=1;
			}
			//pestaña nueva
			pestannas[t] = new TabPage();
			pestannas[t].Name = fichero;
			pestannas[t].Text = Path.GetFileName(fichero);
			//texto de la pestaña nueva
			texts[t]=new TextBox();
			// MaxLength 0 removes the TextBox's default length limit so large files fit.
			texts[t].MaxLength = 0;
			texts[t].BorderStyle = BorderStyle.None;
			texts[t].Dock = System.Windows.Forms.DockStyle.Fill;
			texts[t].Font = last_font;
			texts[t].Location = new System.Drawing.Point(0, 0);
			texts[t].Multiline = true;
			texts[t].ScrollBars = System.Windows.Forms.ScrollBars.Both;
			texts[t].WordWrap = last_ajlinea;
			texts[t].HideSelection = false;
			texts[t].AcceptsTab = true;
			if(fichero!="")
				texts[t].Text = aux;
			texts[t].SelectionLength = 0;
			texts[t].SelectionStart = 0;
			// Only tabs with no file path get a number; the third untitled tab is captioned with
			// the Sintítulo text followed by 3.
			if(pestannas[t].Name == "")
			{
				nnuevos++;
				pestannas[t].Text += this.get_texto(Textos.Cods.Sintítulo) + nnuevos.ToString();
			}
			//informacion adicional de control
			ptd[t].modificado = false;
			ptd[t].cursor_onfocus = false;
			ptd[t].codificacion = encoding;
			//añadimos el texto a su pestaña
			pestannas[t].Controls.Add(texts[t]);
			FAjustelinea.Checked = texts[t].WordWrap;
			//añadimos la pestaña a TabControl1
			TabControl1.TabPages.Add(pestannas[t]);
			//actualizamos la referencia a la pestaña actual
			TabControl1.SelectedIndex = t;
			// Hooked after the initial Text assignment, so loading the file does not raise
			// MiTextoChanged.
			texts[t].TextChanged +=new EventHandler(this.Text_Changed);
			//codigo para añadir texto desde drag-and-drop
			texts[t].AllowDrop = true;
			texts[t].DragEnter += new System.Windows.Forms.DragEventHandler(this.TextoFichero_DragEnter);
			texts[t].DragDrop += new System.Windows.Forms.DragEventHandler(this.TextoFichero_DragDrop);
			texts[t].VisibleChanged += new System.EventHandler(this.TextoFichero_FirstTimeVisibleChanged);
			//las teclas (F3, F4, Ctrl+...) también desde el texto
			texts[t].KeyDown += new System.Windows.Forms.KeyEventHandler(this.o_KeyDown);
			texts[t].KeyUp += new System.Windows.Forms.KeyEventHandler(this.o_KeyUp);
			//se pone la pestaña recien visitada
			activa = t;
			t++;
			// The first tab re-enables the commands that Enabled_false turned off.
			if(t==1)
				Enabled_true();
			if(this.Panel1!=null)
				this.Panel1.ahora_no_se_puede_cerrar--;
		}
		
		/// <summary>
		/// Removes slot i from the TabControl and shifts the later slots down one place, keeping
		/// the arrays in step with the page order. An out-of-range index is ignored by the catch.
		/// When the last tab goes, the tab-dependent commands are disabled and the find window is
		/// hidden.
		/// </summary>
		private void quita_pestanna(short i)
		{
			TabControl1.Focus(); //en Mono, quitar la página que tiene el foco deja mal el índice seleccionado
			try
			{
				TabControl1.TabPages.Remove(TabControl1.TabPages[i]);
			}
			catch(System.ArgumentOutOfRangeException){}
			for(i++;i<t;i++)
			{
				texts[i-1]=texts[i];
				pestannas[i-1]=pestannas[i];
				ptd[i-1]=ptd[i];
			}
			t--;
			texts[t]=null;
			pestannas[t]=null;
			if(t==0)
			{
				Enabled_false();
				FormBuscar1.Hide();
			}
		}
		/// <summary>
		/// Información adicional a un TextBox<br></br>
		/// Se usa para operar en Text
		/// </summary>
		internal struct PerTextData
		{
			internal bool modificado;
			internal bool cursor_onfocus;
			internal Encoding codificacion;
		}
		/// <summary>
		/// Runs once per TextBox: it swaps its VisibleChanged subscription for GotFocus, so later
		/// pending scrolls happen when the box gains focus, and it handles the first showing right
		/// away.
		/// </summary>
		private void TextoFichero_FirstTimeVisibleChanged(object sender, System.EventArgs e) 
		{
			TextBox T_Box = (TextBox) sender;
			T_Box.VisibleChanged -= new System.EventHandler(this.TextoFichero_FirstTimeVisibleChanged);
			T_Box.GotFocus += new System.EventHandler(this.TextoFichero_VisibleChanged);
			TextoFichero_VisibleChanged(sender, e);
		}
		/// <summary>
		/// Acts on the active tab whatever the sender is, scrolling to the caret only when a scroll
		/// is pending and the box is visible.
		/// </summary>
		private void TextoFichero_VisibleChanged(object sender, System.EventArgs e) 
		{
			if(this.activa==-1)
				return;
			if(this.texts[this.activa].Visible)
				if(this.ptd[this.activa].cursor_onfocus)
				{
					this.ptd[this.activa].cursor_onfocus = false;
					this.texts[this.activa].ScrollToCaret();
				}
		}
		
		private void TabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when there are no pages, and activa mirrors that.
			this.activa = (short)TabControl1.SelectedIndex;
			if(activa == -1)return;
			FAjustelinea.Checked = texts[activa].WordWrap;
			if(this.ptd[this.activa].cursor_onfocus)
			{
				this.ptd[this.activa].cursor_onfocus = false;
				this.texts[this.activa].ScrollToCaret();
			}
		}
		/// <summary>
		/// Accepts only dropped files, shown as a copy.
		/// </summary>
		private void TextoFichero_DragEnter( object sender, System.Windows.Forms.DragEventArgs e )
		{
			if(e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;
			else
				e.Effect = System.Windows.Forms.DragDropEffects.None;
		}

		/// <summary>
		/// Opens every dropped file as a tab, in order. Any exception stops the remaining files
		/// without a message.
		/// </summary>
		internal void TextoFichero_DragDrop( object sender, System.Windows.Forms.DragEventArgs e )
		{
			try
			{
				string[] filenames = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
				int colim = filenames.Length;
				for(int cont = 0 ; cont < colim ; cont++)
					annade_pestanna(filenames[cont],false);
			}
			catch (System.Exception){}
		}
		//métodos del menu Archivo
		private void ANueva_Click(object sender, System.EventArgs e)
		{
			annade_pestanna("", false);
		}

		private void AAbrir_Click(object sender, System.EventArgs e)
		{
			// Starts the open dialog in the active file's folder. If deriving the folder throws,
			// for example for an untitled tab, the previous directory is kept.
			try
			{
				if(this.activa != -1)
					Open1.InitialDirectory = System.IO.Path.GetDirectoryName(pestannas[this.activa].Name);
			}catch(System.Exception){}
			if(PanelesSub.subOpen.ShowDialog(Panel1, Open1) == DialogResult.OK)
				annade_pestanna(Open1.FileName, false);
		}

		/// <summary>
		/// Untitled tabs have nothing to reload. Otherwise annade_pestanna with nuevo false reloads
		/// in place, asking for confirmation first if the tab is modified.
		/// </summary>
		private void ARecargar_Click(object sender, System.EventArgs e)
		{
			if(pestannas[activa].Name == "")
				return;
			annade_pestanna(pestannas[this.activa].Name, false);
		}

		private void AGuardar_Click(object sender, System.EventArgs e)
		{
			if(Panel1!=null)
			{
				this.Panel1.ahora_no_se_puede_cerrar++;
				this.Panel1.set_message(Globales.Textos.get_texto(Globales.Textos.Cods.Guardando_un_fichero, this.idiomaPadre));
			}
			guardar(this.activa);
			if(Panel1!=null)
				Panel1.ahora_no_se_puede_cerrar--;
		}
		
		private bool guardar(int a)
		{
			return guardar(a, false);
		}

		/// <summary>
		/// Returns true when the save did not happen and false on success. Untitled tabs go through
		/// Save As. nombra is true when called from guardartodo, and then the failure message names
		/// the file.
		/// </summary>
		private bool guardar(int a, bool nombra)
		{
			if(pestannas[a].Name == "")
				return guardarcomo(a, nombra);
			try
			{
				try
				{
					filew = new StreamWriter(pestannas[a].Name, false, ptd[a].codificacion);
				}
				catch(System.SystemException)
				{
					Panel1.MessageBoxAT.Show(Globales.Textos.get_texto(14, pestannas[a].Name, idioma));
					return true; //no se pudo guardar así que no se sigue
				}
				filew.Write(texts[a].Text);
				filew.Close();
				ptd[a].modificado = false;
			}
			catch(System.IO.IOException)
			{
				try { filew.Close(); } catch(System.IO.IOException) {}
				if(nombra)
					Panel1.MessageBoxAT.Show(Globales.Textos.get_texto(17, pestannas[a].Name, idioma));
				else
					Panel1.MessageBoxAT.Show(Globales.Textos.get_texto(Globales.Textos.Cods.Noseha_podido_guardar, idioma));
				return true; //no se pudo guardar así que no se sigue
			}
			return false; //no hubo problemas :D
		}

		private void AGuardarcomo_Click(object sender, System.EventArgs e)
		{
			if(Panel1 != null)
			{
				this.Panel1.ahora_no_se_puede_cerrar++;
				this.Panel1.set_message(Globales.Textos.get_texto(Globales.Textos.Cods.Guardando_un_fichero, this.idiomaPadre));
			}
			guardarcomo(activa);
			if(Panel1!=null)
				Panel1.ahora_no_se_puede_cerrar--;
		}

		private bool guardarcomo(int a)
		{
			return guardarcomo(a, false);
		}
		/// <summary>
		/// Nos guarda la pestaña en un fichero nuevo.
		/// </summary>
		/// <param name="a">Número de la pestaña.</param>
		/// <param name="nombra">Indica si se utiliza este método por necesitar
		/// un nombre de archivo.</param>
		/// <returns></returns>
		private bool guardarcomo(int a, bool nombra)
		{
			string nombre = pestannas[a].Name;
			if(nombre!="")
				Save1.FileName = nombre;
			else
				Save1.FileName = pestannas[a].Text;
			if (PanelesSub.subSave.ShowDialog(Panel1, Save1) != DialogResult.OK)
				return true; /*El usuario no a guardado nada*/
			nombre = Save1.FileName;
			try
			{
				try
				{
					filew = new StreamWriter(nombre, false, ptd[a].codificacion);
				}
				catch(System.SystemException)
				{
					Panel1.MessageBoxAT.Show(Globales.Textos.get_texto(14, nombre,idioma));
					return true; //no se pudo guardar así que no se sigue
				}
				filew.Write(texts[a].Text);
				filew.Close();
				pestannas[a].Name = nombre;
				pestannas[a].Text = System.IO.Path.GetFileName(nombre);
				ptd[a].modificado = false;
			}
			catch(System.IO.IOException)
			{
				try { filew.Close(); } catch(System.IO.IOException) {}
				if(nombra)
					Panel1.MessageBoxAT.Show(Globales.Textos.get_texto(17, nombre, idioma));
				else
					Panel1.MessageBoxAT.Show(Globales.Textos.get_texto(Globales.Textos.Cods.Noseha_podido_guardar, idiomaPadre));
				return true; //no se pudo guardar así que no se sigue
			}
			return false; //no hubo problemas :D
		}

		/// <summary>
		/// Closes the active tab, or the whole component when no tab is open. For a modified tab
		/// the buttons give 1 save, 2 don't save, 3 cancel. Any result other than 2 or 3 saves, and
		/// the tab stays open if that save fails.
		/// </summary>
		private void Label1_Click(object sender, System.EventArgs e)//cerrar pestañas
		{
			if(t==0)
			{
				cerrar();
				return;
			}
			bool modvacio = false;//si la pestaña actual está guardada
			if(Panel1!=null)
				this.Panel1.ahora_no_se_puede_cerrar++;
			if(ptd[activa].modificado)
			{
				int resultado;
				string[] botones = {Textos.get_texto(Textos.Cods.Guardar, idioma),
									Textos.get_texto(Textos.Cods.NO_GUARDAR, idioma),
									Globales.Textos.get_texto(Globales.Textos.Cods.Cancelar, idioma)};
				resultado = Panel1.ShowMessageWait(get_texto(Textos.Cods.Desea_guardar_cambios)+
					pestannas[activa].Text+get_texto(Textos.Cods.cambios_cierre), botones, 1);
				if(resultado==3)//cancel
				{
					if(Panel1!=null)
						Panel1.ahora_no_se_puede_cerrar--;
					return;
				}
				else if(resultado!=2)//if para guardar
				{
					if(Panel1!=null)
						Panel1.set_message(Globales.Textos.get_texto(Globales.Textos.Cods.Guardando_un_fichero, this.idiomaPadre));
					modvacio = guardar(activa); //si no hubo problemas pues datos no modificados
				}
			}
			if(!modvacio)
				quita_pestanna(this.activa);
			if(Panel1!=null)
				Panel1.ahora_no_se_puede_cerrar--;
		}

		private void AGuardartodo_Click(object sender, System.EventArgs e)
		{
			if(Panel1!=null)
			{
				this.Panel1.ahora_no_se_puede_cerrar++;
				this.Panel1.set_message(Globales.Textos.get_texto(Globales.Textos.Cods.Guardando_ficheros, this.idiomaPadre));
			}
			guardartodo();
			if(Panel1!=null)
				Panel1.ahora_no_se_puede_cerrar--;
		}

		/// <summary>
		/// Saves every modified tab, using activa as the loop index and restoring it afterwards. A
		/// failed save does not stop the loop.
		/// </summary>
		public void guardartodo()
		{
			short a = activa;//referencia a la pestaña actual
			for(activa = 0; activa< t ; activa++)
				if(ptd[activa].modificado)
					guardar(activa,true);
			activa = a; //la pestaña vuelve a ser la mejor
		}

		private void ACerrar_Click(object sender, System.EventArgs e)
		{
			cerrar();
		}
		/// <summary>
		/// Cierra pestañas.
		/// Pregunta si hubo alguna pestaña que no se guardó.
		/// </summary>
		public void cerrar()
		{
			FormSiNo a = null;//formulario usado en varias ocasiones en el método
			short selec = 1;
			bool error = false;
			while(t>0)
			{
				if(ptd[activa].modificado)
				{
					string mzn;
					// The status message is saved before prompting and restored afterwards.
					string mznant = null;
					if(Panel1!=null)
					{
						this.Panel1.ahora_no_se_puede_cerrar++;
						mznant = Panel1.mensaje_estado;
					}
					if(selec!=2)
					{
						if(Panel1!=null)
							Panel1.set_message(Panel1.mensaje_pordefecto);
						
						mzn = get_texto(Textos.Cods.Desea_guardar_cambios) + pestannas[activa].Text +
							get_texto(Textos.Cods.cambios_cierre);
						// One FormSiNo is created on first need and reused with a new message for
						// later tabs.
						if(a==null)
						{
							a = new FormSiNo(mzn, idioma);
							a.Text = get_texto(Textos.Cods.MsgCaption);
						}
						else
							a.Message = mzn;
						selec = Convert.ToInt16(a.ShowDialog(this.ParentForm));
					}
					if(selec==1 || selec==2)
					{ //si el resultado es sí o guardar_todos
						if(Panel1!=null)
							Panel1.set_message(Globales.Textos.get_texto(Globales.Textos.Cods.Guardando_ficheros, this.idiomaPadre));
						error = guardar(activa);
					}
					if(Panel1!=null)
					{
						Panel1.set_message(mznant);
						Panel1.ahora_no_se_puede_cerrar--;
					}
					if(selec==5)//cancel
						return;
					else if(selec==4)//no a todos
						break;
				}
				if(error)
					return; //no se pudo guardar
				quita_pestanna(activa);
			}
			this.Dispose();
		}

		/// <summary>
		/// Opens the find window in single-tab mode and enables Find Next from then on.
		/// </summary>
		private void EBuscar_Click(object sender, System.EventArgs e)
		{
			FormBuscar1.Estado = false; //un poco incoherente
			FormBuscar1.Show();
			FormBuscar1.Focus();
			if(!EBsiguiente.Enabled)EBsiguiente.Enabled = true;
		}

		private void EBsiguiente_Click(object sender, System.EventArgs e)
		{
			FormBuscar1.Estado = false; //desabilitamos la búsqueda en todas las pestañas
			busca();
		}

		/// <summary>
		/// Opens the find window in all-tabs mode; busca and reemplazatodo reset that mode to false
		/// when they finish.
		/// </summary>
		private void EBtodos_Click(object sender, System.EventArgs e)
		{
			FormBuscar1.Estado = true;
			FormBuscar1.Show();
			FormBuscar1.Focus();
			FormBuscar1.Owner = this.ParentForm;
		}
		
		private void ESeleccionartodo_Click(object sender, System.EventArgs e)
		{
			texts[activa].Select(0, texts[activa].Text.Length);
		}

		/// <summary>
		/// Finds the search text from the caret onward, wrapping to the start. With a selection,
		/// the search starts one past its start so the current match is not found again. In
		/// all-tabs mode each tab gets its next match selected and there is no "not found" message.
		/// </summary>
		private void busca()
		{
			int aux;
			int rango;
			int i;
			string str = FormBuscar1.Tbuscar;
			if(str == "")
				return;
			bool todos = FormBuscar1.Estado;

			if(todos)
			{
				i = 0;
				rango = t;
			}
			else
			{
				i=activa;
				rango = i+1;
			}
			for( ; i < rango; i++)
			{
				Textaux = texts[i];
				aux = Textaux.SelectionStart;
				if(Textaux.SelectionLength>0)
					aux++;
				// el índice desde donde se comienza a buscar
				int indi;
				indi = Textaux.Text.IndexOf(str, aux);
				if(indi==-1)
				{
					// The wrap-around searches only the first aux-1+len characters, so it finds
					// matches starting before aux. Example: "abcabc" with "abc" selected at 3
					// gives aux=4, no match from 4, count 6, found at 0.
					indi = aux - 1 + str.Length;
					if(indi>Textaux.Text.Length)
						indi = Textaux.Text.Length;
					indi = Textaux.Text.IndexOf(str, 0, indi);
				}
				if(indi==-1&&!todos)//después de buscar. si no hubo resultados
				{
					if(Panel1!=null)
						Panel1.ahora_no_se_puede_cerrar++;
					this.Panel1.MessageBoxAT.Show(this.get_texto(Textos.Cods.No_se_encontró_texto)+str+this.get_texto(Textos.Cods.wasnt_found));
					if(Panel1!=null)
						Panel1.ahora_no_se_puede_cerrar--;
					return;
				}
				if(indi!=-1)
				{
					Textaux.Select(indi,str.Length);
					Textaux.ScrollToCaret();
				}
			}
			FormBuscar1.Estado = false;
		}

		/// <summary>
		/// If the current selection equals the search text, replaces it with the replacement text.
		/// Then it selects the next occurrence in the active tab, using the same start and wrap
		/// rule as busca, so repeated F4 presses walk through the matches.
		/// </summary>
		private void reemplaza()
		{//pillar el texto Treemplazar desde FormBuscar1
			int indi, actual;
			string afuera = FormBuscar1.Tbuscar;
			if(afuera == "")
				return;
			Textaux = texts[activa];
			if(Textaux.SelectedText == afuera)
			{
				Textaux.SelectedText = FormBuscar1.Treemplazar;
				Textaux.SelectionStart += Textaux.SelectionLength;
			}
			actual = Textaux.SelectionStart;
			if(Textaux.SelectionLength>0)
				actual++;
			indi = Textaux.Text.IndexOf(afuera, actual);
			if(indi==-1)
			{
				indi = actual - 1 + afuera.Length;
				if(indi>Textaux.Text.Length)
					indi = Textaux.Text.Length;
				indi = Textaux.Text.IndexOf(afuera, 0, indi);
				if(indi==-1)
				{
					Panel1.MessageBoxAT.Show(this.get_texto(Textos.Cods.No_se_encontró_texto)+
						afuera+this.get_texto(Textos.Cods.wasnt_found));
					return;
				}
			}
			Textaux.Select(indi,afuera.Length);
			Textaux.ScrollToCaret();
		}

		/// <summary>
		/// Replaces every occurrence in the active tab, or in all tabs after a confirmation whose
		/// default button is 2. Each search resumes from the caret, which assigning SelectedText
		/// leaves after the inserted text, so a replacement containing the search text is not
		/// matched again.
		/// </summary>
		private void reemplazatodo()
		{//pillar el texto Treemplazar desde FormBuscar1
			int indi; //el índice del texto a buscar
			int rango, aux, i;
			string str = FormBuscar1.Tbuscar; //texto a buscar
			bool todos = FormBuscar1.Estado;
			if(str == "")
				return;
			if(todos)
			{
				aux = Panel1.ShowMessageWait(this.get_texto(Textos.Cods.Seguro), Globales.Textos.YesNo(idioma), 2);
				if(aux != 1)
					return;
			}
			if(todos)
			{
				i = 0;
				rango = t;
			}
			else
			{
				i = activa;
				rango = i+1;
			}
			for( ;  i < rango; i++)
			{
				Textaux = texts[i];
				aux = 0;
				//se comienza a buscar desde el principio
				while((indi = Textaux.Text.IndexOf(str, aux)) !=-1)
				{
					Textaux.Select(indi,str.Length);
					Textaux.SelectedText = FormBuscar1.Treemplazar;
					aux = Textaux.SelectionStart = Textaux.SelectionStart + Textaux.SelectionLength;
				}
				Textaux.ScrollToCaret();
			}
			FormBuscar1.Estado = false;
		}

		/// <summary>
		/// Cancelling the close and hiding the window keeps the same FormBuscar instance, with its
		/// event subscriptions, for reuse.
		/// </summary>
		private void FormBuscar1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			FormBuscar1.Hide();
		}

		private void FAjustelinea_Click(object sender, System.EventArgs e)
		{
			// The check mark flips even with no tab open. With an active tab, its word wrap is
			// toggled and remembered for the next new tab.
			FAjustelinea.Checked = !FAjustelinea.Checked;
			if(activa==-1)
				return;
			last_ajlinea = texts[activa].WordWrap = !texts[activa].WordWrap;
		}
		
		private void FFuente_Click(object sender, System.EventArgs e)
		{
			// The dialog is preloaded with the current font, and its result is not checked. After
			// a cancel Font1.Font still holds the preloaded font, so the assignment below keeps
			// it; the chosen font is also remembered for the next new tab.
			Font1.Font = texts[activa].Font;
			if(Panel1!=null)
				Panel1.ahora_no_se_puede_cerrar++;
			Font1.ShowDialog();
			if(Panel1!=null)
				Panel1.ahora_no_se_puede_cerrar--;
			last_font = texts[activa].Font =  Font1.Font;
		}

		/// <summary>
		/// Returns the slot of the open tab whose full path equals the full path of s, or -1 for
		/// "", an invalid path or no match. Untitled tabs are skipped. The comparison is an exact
		/// string match, so paths differing only in case are treated as different.
		/// </summary>
		public short busca_fichero(string s)
		{
			if(s == "")
				return -1;
			short  i;
			string s_n;
			try
			{
				s_n = System.IO.Path.GetFullPath(s);
			}
			catch(System.ArgumentException)
			{
				return -1;
			}
			for(i = 0 ; i < t ; i++)
			{
				if(pestannas[i].Name == "")
					continue;
				else if(System.IO.Path.GetFullPath(pestannas[i].Name) == s_n)
					break;
			}
			if(i==t)
				i = -1;
			return i;
		}
		
		private void Enabled_false()
		{
			ARecargar.Enabled = false;
			AGuardar.Enabled = false;
			AGuardarcomo.Enabled = false;
			AGuardartodo.Enabled = false;
			EBuscar.Enabled = false;
			EBsiguiente.Enabled = false;
			EBtodos.Enabled = false;
			ESeleccionartodo.Enabled=false;
			FAjustelinea.Enabled = false;
			FFuente.Enabled = false;
		}
		/// <summary>
		/// New, Open and Close are not touched here or in Enabled_false. Find Next is enabled only
		/// once the find window has been created.
		/// </summary>
		private void Enabled_true()
		{
			ARecargar.Enabled = true;
			AGuardar.Enabled = true;
			AGuardarcomo.Enabled = true;
			AGuardartodo.Enabled = true;
			EBuscar.Enabled = true;
			EBsiguiente.Enabled = FormBuscar1.Created;
			EBtodos.Enabled = true;
			ESeleccionartodo.Enabled=true;
			FAjustelinea.Enabled = true;
			FFuente.Enabled = true;
		}
		/// <summary>
		/// Reloads the parent language and every caption. The menu labels are found by the keys
		/// registered in InitializeComponent.
		/// </summary>
		protected override void update_idioma()
		{
			if(Panel1 != null)
				this.idiomaPadre = Panel1.Idioma;
			this.PanelMenu1.gLabels("Archivo").Text = Globales.Textos.get_texto(Globales.Textos.Cods.Archivo,idioma);
			ANueva.Text = this.get_texto(Textos.Cods.NuevaPestaña);
			AAbrir.Text = this.get_texto(Textos.Cods.Abrir);
			ARecargar.Text = this.get_texto(Textos.Cods.Recargar);
			AGuardar.Text = this.get_texto(Textos.Cods.Guardar);
			AGuardarcomo.Text = this.get_texto(Textos.Cods.GuardarComo);
			AGuardartodo.Text = this.get_texto(Textos.Cods.GuardarTodo);
			ACerrar.Text = this.get_texto(Textos.Cods.Cerrar);
			this.PanelMenu1.gLabels("Edicion").Text = this.get_texto(Textos.Cods.Edición);
			EBuscar.Text = this.get_texto(Textos.Cods.BuscarReemplazar);
			EBsiguiente.Text = this.get_texto(Textos.Cods.BuscarSiguiente);
			EBtodos.Text = this.get_texto(Textos.Cods.BR_enTodos);
			ESeleccionartodo.Text = this.get_texto(Textos.Cods.SeleccionarTodo);
			this.PanelMenu1.gLabels("Formato").Text = this.get_texto(Textos.Cods.Formato);
			FAjustelinea.Text = this.get_texto(Textos.Cods.AjustedeLínea);
			FFuente.Text = this.get_texto(Textos.Cods.Fuente);
		}
		/// <summary>
		/// Uses this control's own language, not idiomaPadre.
		/// </summary>
		private string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod, this.idioma);
		}
	}
}
