using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Globales;
using PanelesSub;

// Un producto del Manager: su nombre, el tipo de su panel y, mientras corre, su hilo, su ventana y su panel.
class Producto
{
    public string nombre;
    // PrincipalSubordinadoInfo.getTypePanel() del producto
    public Type tipo;
    // nombre del enlace con que le ven los demás paneles (EditordeTexto, EditordeDatos), o null
    public string enlace;
    // el icono que lleva el ensamblado del producto (Espacio.IconEspacio.ico), o null
    public readonly Icon icono;

    public Thread hilo;
    public int ThreadId;
    public FormProducto host;
    public PanelSubordinado panel;
    private ManualResetEvent mostrado = new ManualResetEvent(false);

    public Producto(string _nombre, Type _tipo, string _enlace)
    {
        nombre = _nombre;
        tipo = _tipo;
        enlace = _enlace;
        Stream s = tipo.Assembly.GetManifestResourceStream(tipo.Namespace + ".Icon" + tipo.Namespace + ".ico");
        if (s != null) icono = new Icon(s);
    }

    // lanza el producto en su propio hilo; si ya corre, trae su ventana al frente
    public unsafe void arranca(FormMaster master, string[] argv)
    {
        if (hilo != null) {
            if (host != null)
                host.BeginInvoke(new MethodInvoker(host.al_frente));
            return;
        }

        Duenno d = new Duenno();
        d.modo = 1;
        d.parent = master.hwnd;
        Idioma idioma = (Idioma)master.idioma;

        hilo = new Thread(delegate () { corre(master, d, idioma, argv); });
        hilo.SetApartmentState(ApartmentState.STA);
        mostrado.Reset();
        hilo.Start();
        // Mono (X11) no deja que otro hilo lea los eventos de X mientras se crea la ventana del producto:
        // se le espera hasta que se muestre
        mostrado.WaitOne(20000);
    }

    private unsafe void corre(FormMaster master, Duenno d, Idioma idioma, string[] argv)
    {
        ThreadId = Thread.CurrentThread.ManagedThreadId;
        d.ThreadId = ThreadId;

        FormProducto f = new FormProducto(this, master);
        f.Text = nombre;

        IntPtr _enlaces = SubordinadaForms.get_enlaces();
        panel = (PanelSubordinado)Activator.CreateInstance(tipo, d, idioma, _enlaces);
        Marshal.FreeHGlobal(_enlaces);

        f.Controls.Add(panel);
        panel.Setup(argv);

        if (panel.icono != null) f.Icon = panel.icono;
        f.ClientSize = panel.Size;
        if (panel.sizable)
            panel.Dock = DockStyle.Fill;
        else {
            f.FormBorderStyle = FormBorderStyle.FixedSingle;
            f.MaximizeBox = false;
        }
        host = f;
        f.Shown += delegate (object s, EventArgs e) { mostrado.Set(); };

        if (enlace != null)
            SubordinadaForms.pon_enlace(enlace, f.Handle.ToPointer(), panel);
        master.BeginInvoke(new MethodInvoker(delegate () { master.producto_arrancado(this); }));

        Application.Run(f);

        if (enlace != null)
            SubordinadaForms.quita_enlace(enlace);
        master.BeginInvoke(new MethodInvoker(delegate () { master.producto_terminado(this); }));
    }
}

// La ventana de un producto, en el hilo del producto: se cierra a través de cierra_panel() del panel.
class FormProducto : Form
{
    private Producto producto;
    private FormMaster master;
    // se cierra sin preguntar al panel (forzar salida)
    public bool forzado;

    public FormProducto(Producto _producto, FormMaster _master)
    {
        producto = _producto;
        master = _master;
        Closing += new CancelEventHandler(FormProducto_Closing);
    }

    public void al_frente()
    {
        if (WindowState == FormWindowState.Minimized)
            WindowState = FormWindowState.Normal;
        Activate();
    }

    public void fuerza_salida()
    {
        forzado = true;
        Close();
    }

    protected override void WndProc(ref Message m)
    {
        // la orden del panel para que se cierre la ventana (WM_USER + 1; Mono usa el mismo número para sí)
        if (m.Msg == 1025 && User32.entregando) {
            Close();
            return;
        }
        base.WndProc(ref m);
    }

    private void FormProducto_Closing(object sender, CancelEventArgs e)
    {
        if (forzado) return;

        int Id = producto.ThreadId;
        string estado;
        uint cerrar;

        // 0 se cierra, 1 no le dejan cerrar, 2 se cerrará cuando acabe lo que hace
        switch (producto.panel.cierra_panel()) {
            case 0:
                return;
            case 2:
                producto.panel.cerrando = true;
                estado = Marshal.PtrToStringUni(producto.panel.P_mensaje_estado);
                cerrar = 3;
                break;
            default:
                estado = "";
                cerrar = 2;
                break;
        }
        e.Cancel = true;
        master.BeginInvoke(new MethodInvoker(delegate () { master.estado_producto(Id, estado, cerrar); }));
    }
}
