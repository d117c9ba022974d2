/*
 * Runs the manager's main window: a strip of launch buttons, a banner, and a menu for the process
 * viewer, the about box and the manual. After construction, pon_productos binds button i to
 * product i and gives that product thread id i+1. Those ids key the viewer rows and arrive as
 * wParam in the custom messages WndProc takes from product panels. Products report their start and
 * end through producto_arrancado and producto_terminado, which add and drop viewer rows via
 * AppState. Closing the window asks running products to close one at a time, and cerrando makes
 * each finished product retry the close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Diagnostics;
using System.ComponentModel;
using System.IO;

using Globales;
using IxvaLin;
using PanelesSub;

class FormMaster:System.Windows.Forms.Form
{
    public Label label1;
    public Label label2;
    unsafe public HWND__* hwnd;
    public MainMenu mainMenu1;
    public MenuItem Herramientas;
    public MenuItem HAdministrador;
    public MenuItem AAcercade;
    public MenuItem AManual;
    public Button[] OtherButtons;
    public System.Drawing.Size BotSize;
    public ToolTip ToolTip1;

    public Label LblMaster;
    public OpaqueCharBlock240 ApplicationTitle;

    /// <summary>
    /// Smallest client width: 48 pixels per button, and never less than 280.
    /// </summary>
    public int sizemin;

    public Point pressed_point;
    public Size PressedSize;
    public bool moving;
    public byte this_resizing;

    public uint idioma;

    // los productos, uno por botón
    public Producto[] productos;
    // el Manager se cierra en cuanto acaben los productos
    public bool cerrando;

    unsafe public FormMaster(uint notros)
    {
        bool exito = false;
        try
        {
            uint i;
            Icon = Icon.FromHandle((System.IntPtr)Module1.MasterIcon);

            BotSize = new System.Drawing.Size(48, 44);

            // One button per product slot. pon_productos later needs at least as many slots as
            // there are products.
            OtherButtons = new Button[notros];
            for (i = 0; i < notros; i++)
            {
                OtherButtons[i] = new IxvaLin.BotAceptar();
                OtherButtons[i].FlatStyle = FlatStyle.Standard;
                OtherButtons[i].Size = BotSize;
                OtherButtons[i].Top = 10;
                OtherButtons[i].TabIndex = (int)i + 3;
            }

            ToolTip1 = new ToolTip();
            ToolTip1.InitialDelay = 700;
            ToolTip1.ReshowDelay = 300;
            ToolTip1.AutoPopDelay = 5000;
            ToolTip1.ShowAlways = true;

            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.Herramientas = new System.Windows.Forms.MenuItem();
            this.HAdministrador = new System.Windows.Forms.MenuItem();
            this.AAcercade = new System.Windows.Forms.MenuItem();
            this.AManual = new System.Windows.Forms.MenuItem();
            this.LblMaster = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();

            {
                HINSTANCE__* modulo = Module1.GetModuleHandleA(null);
                LblMaster.Image = Image.FromHbitmap((System.IntPtr)Module1.LoadBitmapA(modulo, (sbyte*)2));
                LblMaster.Location = new System.Drawing.Point(100, 6);
                LblMaster.Size = new System.Drawing.Size(316, 48);
                LblMaster.TabIndex = 8;

                label1.BackColor = System.Drawing.SystemColors.ControlDark;
                label1.Location = new System.Drawing.Point(2, 60);
                label1.Size = new System.Drawing.Size(652, 1);
                label1.TabIndex = 9;

                label2.BackColor = System.Drawing.Color.White;
                label2.Location = new System.Drawing.Point(2, 61);
                label2.Size = new System.Drawing.Size(652, 1);
                label2.TabIndex = 10;
            }

            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.Herramientas});
            this.Herramientas.Index = 0;
            this.Herramientas.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.HAdministrador,
        this.AAcercade,
        this.AManual});
            this.HAdministrador.Index = 0;
            this.AAcercade.Index = 1;
            this.AManual.Index = 2;

            sizemin = 48*(int)notros;
            if (sizemin < 280)
                sizemin = 280;

            if (notros > 0)
                this.Controls.AddRange(OtherButtons);

            // The starting width adds a quarter for spacing. Seven buttons give 336 plus 84, which
            // is 420; four buttons give 240, which is raised to 280.
            int sizew = 48 * (int)notros;
            sizew += sizew >> 2;
            sizew = (sizew < 280) ? 280 : sizew;
            ClientSize = new System.Drawing.Size(sizew, 63);
            float m = 12;
            // Buttons sit 48 pixels apart starting at x 12, so with seven buttons the last one
            // spans 300 to 348.
            for (i = 0; i < notros; i++)
            {
                OtherButtons[i].Left = (int)m;
                m += 48;
            }

            AutoScaleBaseSize = new System.Drawing.Size(5, 13);

            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LblMaster);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.HAdministrador.Click += new EventHandler(HAdministrador_Click);
            this.AAcercade.Click += new EventHandler(AAcercade_Click);
            this.AManual.Click += new EventHandler(AManual_Click);
            this.SizeChanged += new EventHandler(FormMaster_SizeChanged);
            this.Closing += new CancelEventHandler(FormMaster_Closing);

            this.MinimumSize = new System.Drawing.Size(sizemin, this.Height);

            this.BackColor = Colores.NETColor(Colores.cForm);
            this.Text = "Aerotri Manager";
            this.ResumeLayout(false);

            moving = false;
            this_resizing = 0;

            // Creates the window handle now, so messages can reach WndProc before the form is
            // first shown.
            this.CreateHandle();

            exito = true;
        }
        finally
        {
            if (!exito)
                base.Dispose(true);
        }

    }


    public void FormMaster_SizeChanged(Object sender, EventArgs e)
    {
        // A minimised window is left alone: no snapping back and no re-layout.
        if (WindowState != FormWindowState.Minimized)
        {
            int i = ClientSize.Width;
            if (i < this.sizemin)
            {
                // Snapping back raises SizeChanged again, and that second pass takes the else
                // branch.
                ClientSize = new Size(sizemin, ClientSize.Height);
            }
            else
            {
                this.SuspendLayout();
                // The separators span the width less 4, and the banner is centred. At 420 wide the
                // banner sits at (420 - 316) / 2, which is 52.
                int j = i - 4;
                label1.Width = j;
                label2.Width = j;
                LblMaster.Left = (i - LblMaster.Width) / 2;
                this.ResumeLayout(false);
            }
        }
    }




    public void set_idioma(uint _idioma)
    {
       uint idiok = idioma;
       // Falso retoque del idioma, porque Aerotri a veces falla
        if (_idioma != idiok)
            etiquetas(idiok);
    }


    public void etiquetas(uint _idioma)
    {
        // Stored so later messages and the manual error text use this language. Unknown values
        // show Spanish.
        idioma = _idioma;
        switch (_idioma)
         {
            case (uint)Idioma.Eng:
                etiquetas_eng();   
                break;
            case (uint)Idioma.It:
                etiquetas_it();
                break; 
            default:
                etiquetas_esp();
                break;
        }

    }

    public void etiquetas_esp()
    {
        Herramientas.Text = "Manager";
        HAdministrador.Text = "Visor de procesos";
        AAcercade.Text = "Acerca de Aerotri Manager";
        AManual.Text = "Manual";
    }

    public void etiquetas_eng()
    {
        Herramientas.Text = "Manager";
        HAdministrador.Text = "Process viewer";
        AAcercade.Text = "About Aerotri Manager";
        AManual.Text = "Manual";
    }

    public void etiquetas_it()
    {
        Herramientas.Text = "Manager";
        HAdministrador.Text = "Visore di processi";
        AAcercade.Text = "Su Aerotri Manager";
        AManual.Text = "Manuale";
    }

    // Productos y mensajes de los paneles

    // un botón por producto: el icono de su panel (o el del Manager), su nombre y lanzarlo
    public void pon_productos(Producto[] _productos)
    {
        productos = _productos;
        for (int i = 0; i < productos.Length; i++)
        {
            // Ids start at 1, so a message whose wParam is 0 never matches a product.
            productos[i].ThreadId = i + 1;
            // Falls back to the manager's own icon when the product has none. A 32x32 copy becomes
            // the button image.
            OtherButtons[i].Image = new Icon(productos[i].icono != null ? productos[i].icono : Icon, 32, 32).ToBitmap();
            ToolTip1.SetToolTip(OtherButtons[i], productos[i].nombre);
            OtherButtons[i].Click += new EventHandler(OtherButtons_Click);
        }
    }

    private void OtherButtons_Click(Object sender, EventArgs e)
    {
        // Button i was bound to product i, so the sender's position in OtherButtons picks the
        // product. The product starts with no arguments.
        productos[Array.IndexOf(OtherButtons, sender)].arranca(this, new string[0]);
    }

    private Producto producto(int Id)
    {
        // Finds only running products, those with a host. Messages for a finished product get null
        // and are dropped.
        foreach (Producto p in productos)
            if (p.host != null && p.ThreadId == Id)
                return p;
        return null;
    }

    // un producto ya corre en su ventana: su fila en el visor de procesos
    unsafe public void producto_arrancado(Producto p)
    {
        Icon ico = p.panel.icono != null ? p.panel.icono : Icon;
        // Pins the name for annade, whose new row copies it into a string before returning.
        fixed (char* nombre = p.nombre)
            AppState.Visor1.annade(p.ThreadId, (HICON__*)ico.Handle.ToPointer(), nombre);
    }

    // un producto ha acabado: fuera su fila; si el Manager se cerraba, sigue con el siguiente o se cierra
    public void producto_terminado(Producto p)
    {
        AppState.Visor1.quita(p.ThreadId);
        // Clearing host makes both producto and FormMaster_Closing treat this product as stopped.
        p.host = null;
        p.panel = null;
        // Close re-enters FormMaster_Closing. That either asks the next running product to close
        // or, with none left, lets the window close.
        if (cerrando)
            Close();
    }

    unsafe public void estado_producto(int Id, string estado, uint cerrar)
    {
        // un panel que no se deja cerrar para el cierre del Manager
        if (cerrar == 2) cerrando = false;
        // actualiza copies the pinned text, so the pin can end after the call.
        fixed (char* s = estado)
            AppState.Visor1.actualiza(Id, s, cerrar);
    }

    // el cierre de un producto (Administrador, Salir del panel): grado 0 pregunta al panel, >= 1 sin preguntar
    public void cierra_producto(int Id, int grado)
    {
        Producto p = producto(Id);
        if (p == null) return;
        // BeginInvoke posts to the thread that owns the host window and returns at once. Any
        // degree above 0 calls fuerza_salida in the same way; the degree value itself goes no
        // further.
        if (grado == 0)
            p.host.BeginInvoke(new MethodInvoker(p.host.Close));
        else
            p.host.BeginInvoke(new MethodInvoker(p.host.fuerza_salida));
    }

    unsafe protected override void WndProc(ref Message m)
    {
        uint msg = (uint)m.Msg;
        // Each of the four custom messages carries the product's thread id in wParam.
        int Id = (int)(long)m.WParam;

        // A non-zero lParam points to the panel's status text, which is shown with code 3: bold
        // text, force-exit caption and degree 1. None of the custom messages handled here reach
        // base.WndProc.
        if (msg == varias.MASTERM_ESTADO)
        {
            // el panel que se está cerrando dice qué le detiene
            if (m.LParam != IntPtr.Zero)
                AppState.Visor1.actualiza(Id, (char*)m.LParam.ToPointer(), 3);
            return;
        }
        if (msg == varias.MASTERM_IDIOMA)
        {
            // lParam carries the language. The manager, viewer and about box switch here, and then
            // each running panel switches on its own thread.
            uint i = (uint)(long)m.LParam;
            etiquetas(i);
            AppState.Visor1.etiquetas(i);
            AppState.Acercade1.etiquetas(i);
            foreach (Producto p in productos)
            {
                // Copied to a local on each pass, so each queued delegate targets its own panel
                // even if producto_terminado clears p.panel in the meantime.
                PanelSubordinado panel = p.panel;
                if (p.host != null)
                    panel.BeginInvoke(new MethodInvoker(delegate () { panel.set_idioma((Idioma)i); }));
            }
            return;
        }
        if (msg == varias.MASTERM_CIERRA)
        {
            // Handled like the viewer's close button at degree 0: the panel is asked to close, not
            // forced.
            cierra_producto(Id, 0);
            return;
        }
        if (msg == varias.MASTERM_TITULO)
        {
            // llega con SendMessage: se copia antes de volver
            string titulo = new string((char*)m.LParam.ToPointer());
            // Unknown or finished ids are ignored, but only after the text has been copied.
            Producto p = producto(Id);
            if (p == null) return;
            AppState.Visor1.pon_nombre(Id, titulo);
            // Captured in a local, so the title is still set on the host's thread even if p.host
            // is cleared before the delegate runs.
            FormProducto host = p.host;
            host.BeginInvoke(new MethodInvoker(delegate () { host.Text = titulo; }));
            return;
        }
        base.WndProc(ref m);
    }

    // cerrar el Manager pide antes a cada producto que se cierre, de uno en uno: mientras uno pregunta
    // (un diálogo modal) las ventanas de los demás no se cierran
    private void FormMaster_Closing(Object sender, CancelEventArgs e)
    {
        // Before pon_productos no product can be running, so the window closes at once.
        if (productos == null) return;
        foreach (Producto p in productos)
            if (p.host != null)
            {
                // Only the first running product is asked, and the close is cancelled and retried
                // from producto_terminado. With none running, e.Cancel stays false and the window
                // closes.
                e.Cancel = true;
                cerrando = true;
                cierra_producto(p.ThreadId, 0);
                return;
            }
    }

    private void HAdministrador_Click(Object sender, EventArgs e)
    {
        // The viewer hides instead of closing, so the same instance is shown and brought to the
        // front.
        AppState.Visor1.Show();
        AppState.Visor1.Activate();
    }

    private void AAcercade_Click(Object sender, EventArgs e)
    {
        AppState.Acercade1.ShowDialog(this);
    }

    private void AManual_Click(Object sender, EventArgs e)
    {
        // An existing manual is handed to Process.Start. Otherwise a message in the current
        // language names the missing file and the folder it is expected in.
        if (File.Exists(AppState.ManualPath))
            Process.Start(AppState.ManualPath);
        else
            AppState.MessageBox.Show(Textos.get_texto(Textos.Cods.No_se_encuentra_el_manual, (Idioma)idioma)
                + Path.GetFileName(AppState.ManualPath) + ",\n\n"
                + Textos.get_texto(Textos.Cods.que_debe_estar_en_el_directorio, (Idioma)idioma)
                + Path.GetDirectoryName(AppState.ManualPath));
    }
}
