using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Globales;
using PanelesSub;

// Un producto del Manager: su nombre, el tipo de su panel y, mientras corre, su ventana y su panel.
class Producto
{
    public string nombre;
    // PrincipalSubordinadoInfo.getTypePanel() del producto
    public Type tipo;
    // nombre del enlace con que le ven los demás paneles (EditordeTexto, EditordeDatos), o null
    public string enlace;
    // el icono que lleva el ensamblado del producto (Espacio.IconEspacio.ico), o null
    public readonly Icon icono;

    // el número con que sus mensajes y su fila del visor encuentran al producto (su lugar entre ellos, más uno)
    public int ThreadId;
    public FormProducto host;
    public PanelSubordinado panel;

    public unsafe Producto(string _nombre, Type _tipo, string _enlace)
    {
        nombre = _nombre;
        tipo = _tipo;
        enlace = _enlace;
        // For namespace Calibracion this looks for "Calibracion.IconCalibracion.ico". If that
        // resource is missing, icono stays null.
        using (Stream s = tipo.Assembly.GetManifestResourceStream(tipo.Namespace + ".Icon" + tipo.Namespace + ".ico"))
            if (s != null) icono = new Icon(s);
        // el enlace existe desde el arranque del Manager, vacío mientras el producto no corre
        if (enlace != null)
            SubordinadaForms.pon_enlace(enlace, null, null);
    }

    // abre el producto en su ventana, en el hilo del Manager (Mono sólo atiende bien un hilo de ventanas);
    // si ya corre, trae su ventana al frente
    public unsafe void arranca(FormMaster master, string[] argv)
    {
        // A product runs at most once. A second start only brings its window to the front.
        if (host != null) {
            host.al_frente();
            return;
        }

        Duenno d = new Duenno();
        d.modo = 1;
        d.parent = master.hwnd;
        // The panel gets the product's number, so its messages reach this product.
        d.ThreadId = ThreadId;
        Idioma idioma = (Idioma)master.idioma;

        FormProducto f = new FormProducto(this, master);
        f.Text = nombre;

        IntPtr _enlaces = SubordinadaForms.get_enlaces();
        // The panel type must have a constructor taking (Duenno, Idioma, IntPtr).
        panel = (PanelSubordinado)Activator.CreateInstance(tipo, d, idioma, _enlaces);
        // The link table is freed as soon as the constructor returns, so it is only valid during
        // construction.
        Marshal.FreeHGlobal(_enlaces);

        f.Controls.Add(panel);
        panel.Setup(argv);

        if (panel.icono != null) f.Icon = panel.icono;
        // The client area takes the panel's size before docking. A fixed panel gets a
        // non-resizable window with no maximize.
        f.ClientSize = panel.Size;
        if (panel.sizable)
            panel.Dock = DockStyle.Fill;
        else {
            f.FormBorderStyle = FormBorderStyle.FixedSingle;
            f.MaximizeBox = false;
        }
        host = f;
        // On close, the link is emptied again so other panels see the product as stopped.
        f.Closed += delegate (object s, EventArgs e) {
            if (enlace != null)
                SubordinadaForms.pon_enlace(enlace, null, null);
            master.producto_terminado(this);
        };

        // The link is published only after the panel exists. Handle creates the window if needed.
        if (enlace != null)
            SubordinadaForms.pon_enlace(enlace, f.Handle.ToPointer(), panel);
        f.Show();
        master.producto_arrancado(this);
    }
}

// La ventana de un producto: se cierra a través de cierra_panel() del panel.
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
        // A forced close never asks the panel.
        if (forzado) return;

        // These values are captured now, because the deferred call runs after this handler
        // returns.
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
        // Every answer but 0 cancels this close. The master then decides through estado_producto,
        // with 3 for busy and 2 for refused.
        e.Cancel = true;
        // BeginInvoke queues the call instead of running it inside the Closing event.
        master.BeginInvoke(new MethodInvoker(delegate () { master.estado_producto(Id, estado, cerrar); }));
    }
}
