/*
 * Keeps the process viewer window: one row per running product thread, with its icon, name, a
 * status text and a close button. annade appends a row, actualiza rewrites a row's status and
 * button mode, quita removes a row and moves the rest up, and pon_nombre renames. A row's button
 * calls cierre_forzado, which passes the thread id and degree to the delegate given at
 * construction. Closing the window only hides it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Globales;

class Administrador : System.Windows.Forms.Form
{
    /// <summary>
    /// Receives the thread id and degree from the close button of any row.
    /// </summary>
    private CerrarProceso_delegate parent_cierra;

    /// <summary>
    /// Only slots below n hold rows. After quita the slot at n is null, and the array keeps its
    /// length.
    /// </summary>
    private grupothread[] grupos;
    private uint n;

    /// <summary>
    /// Bold status font and bold button font, used by __actualiza for codes 3 and above.
    /// </summary>
    private static Font TextoBold, TextoFuerzaBold;

    /// <summary>
    /// Button captions for a normal close and a forced exit, filled in by etiquetas. After a
    /// language change, a row's button gets the new caption only at its next __actualiza.
    /// </summary>
    private string textocierra, textofuerza;

    /////////////////////////////////////////////////////////////////////////

    class grupothread : ContainerControl
    {
        public Label lblicono;
        public Label lblnombre;
        public Label lblestado;
        public Button botcerrar;

        public int ThreadId;

        public CerrarProceso_delegate avisa_cerrar;

        /// <summary>
        /// Degree sent on click: 0 for a normal close, or cerrar minus 2 once __actualiza gets 3 or
        /// more.
        /// </summary>
        public  int grado;

        unsafe public grupothread(HICON__* image, char* nombre)
        {
            lblicono = new Label();
            lblnombre = new Label();
            lblestado = new Label();
            botcerrar = new Button();
            grado = 0;

            lblicono.Image = Bitmap.FromHicon((System.IntPtr)image);
            lblicono.Location = new Point(0, 2);
            lblicono.Size = new Size(20, 20);
            lblicono.TabIndex = 0;

            lblnombre.Location = new Point(28, 0);
            lblnombre.Size = new Size(92, 24);
            lblnombre.TabIndex = 1;
            lblnombre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            if (nombre != null)
                lblnombre.Text = new string(nombre);
            else
                lblnombre.Text = "";

            lblestado.Location = new Point(120, -4);
            lblestado.Size = new Size(220, 34);
            lblestado.TabIndex = 2;
            lblestado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblestado.Text = "";

            botcerrar.Location = new Point(340, 2);
            botcerrar.Size = new Size(80, 20);
            botcerrar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            botcerrar.Text = "Cerrar";
            botcerrar.FlatStyle = FlatStyle.Popup;
            botcerrar.BackColor = Colores.NETColor(Colores.cFlatPopUp);
            botcerrar.TabIndex = 3;
            botcerrar.Click += new EventHandler(botcerrar_Click);
            botcerrar.EnabledChanged += new EventHandler(botcerrar_EnabledChanged);

            Size = new Size(420, 28);
            this.Controls.Add(lblicono);
            this.Controls.Add(lblnombre);
            this.Controls.Add(lblestado);
            this.Controls.Add(botcerrar);
        }

        public void botcerrar_Click(Object sender, EventArgs e)
        {
            if (avisa_cerrar != null)
                avisa_cerrar(ThreadId, grado);
        }

        public void botcerrar_EnabledChanged(Object sender, EventArgs e)
        {
            // A disabled button takes the form colour instead of keeping the popup colour.
            if (!botcerrar.Enabled)
                botcerrar.BackColor = Colores.NETColor(Colores.cForm);
            else
                botcerrar.BackColor = Colores.NETColor(Colores.cFlatPopUp);
        }

    }


    public unsafe Administrador(CerrarProceso_delegate _delegado)
    {
        // If any step throws, finally disposes the half-built form and the exception still
        // propagates.
        bool exito = false;
        try
        {
            parent_cierra = _delegado;
            TextoBold = new Font("Microsoft Sans Serif", 9.25f, FontStyle.Bold);
            TextoFuerzaBold = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);

            InitializeComponent();

            Icon = Icon.FromHandle((System.IntPtr)Module1.MasterIcon);

            n = 0;
            AcceptButton = null;

            colores();

            exito = true;
        }
        finally
        {
            if (!exito)
                base.Dispose(true);
        }
    }

    private void InitializeComponent()
    {
        AutoScaleBaseSize = new Size(5, 13);
        ClientSize = new Size(440, 273);
        Name = "Administrador";
        Text = "Visor de procesos";
        Closing += new CancelEventHandler(this.Administrador_Closing);
    }

    /// <summary>
    /// Applies a close code to row j. Code 0 hides the button, 1 shows it disabled, and 2 shows it
    /// enabled with the close caption and degree 0. Code 3 or more makes the status bold, switches
    /// to the force caption and sets degree to cerrar minus 2, so 3 gives 1 and 4 gives 2; from 4
    /// up the button text is bold too. The button font is reset to the default first, so a bold
    /// font from an earlier 4 does not linger.
    /// </summary>
    unsafe private void __actualiza(int j, string estado, uint cerrar)
    {
        grupos[j].lblestado.Text = estado;
        if (cerrar == 0)
            grupos[j].botcerrar.Visible = false;
        else
        {
          grupos[j].botcerrar.Visible = true;
          grupos[j].botcerrar.Font = System.Windows.Forms.Control.DefaultFont;
          if (cerrar == 1)
              grupos[j].botcerrar.Enabled = false;
          else
              grupos[j].botcerrar.Enabled = true;
        }
        if (cerrar < 3)
        {
            grupos[j].lblestado.Font = System.Windows.Forms.Control.DefaultFont;
            grupos[j].grado = 0;
            grupos[j].botcerrar.Text = textocierra;
        }
        else
        {
            grupos[j].lblestado.Font = TextoBold;
            grupos[j].botcerrar.Text = textofuerza;
            grupos[j].grado = (int)(cerrar - 2);
            if (cerrar > 3)
                grupos[j].botcerrar.Font = TextoFuerzaBold;
        }
    }

    /// <summary>
    /// Changes only the close code and keeps the row's current status text.
    /// </summary>
    unsafe public void actualiza(int Id, uint cerrar)
    {
        uint i = 0;
        uint n0 = n;
        // Linear search by thread id. With n 3 and a match in the second row, i stops at 1. With
        // no match, i reaches 3 and the loop stops before reading slots past n, which may be null.
        // An i equal to n, including when n is 0, means not found, and nothing changes.
        if (n0 > 0)
        {
            foreach (grupothread gt in grupos)
            {
                if (gt.ThreadId == Id)
                    break;
                i++;
                if (i >= n0) break;
            }

        }
        if (i != n0)
            __actualiza((int)i, grupos[i].lblestado.Text, cerrar);
    }

    /// <summary>
    /// Same search as above. The status is copied out of the native string, so the caller's buffer
    /// only has to last through this call.
    /// </summary>
    unsafe public void actualiza(int Id, char* estado, uint cerrar)
    {
        uint i = 0;
        uint n0 = n;
        if (n0 > 0)
        {
            foreach (grupothread gt in grupos)
            {
                if (gt.ThreadId == Id)
                    break;
                i++;
                if (i >= n0) break;
            }

        }
        if (i != n0)
            __actualiza((int)i, new string(estado), cerrar);
    }


    // la fila de un producto que arranca
    unsafe public void annade(int Id, HICON__* image, char* nombre)
    {
        grupothread gt = new grupothread(image, nombre);
        gt.ThreadId = Id;
        gt.avisa_cerrar = new CerrarProceso_delegate(cierre_forzado);
        // Rows stack 30 pixels apart from y 10, so the third row (n 2) goes at 70.
        gt.Location = new Point(10, 10 + 30 * (int)n);
        // Grows by one slot only when every slot is taken, so slots freed by quita get reused.
        if (grupos == null || grupos.Length <= n)
            Array.Resize(ref grupos, (int)n + 1);
        grupos[n] = gt;
        n++;
        Controls.Add(gt);
        // A new row starts with an empty status and an enabled close button, as code 2.
        __actualiza((int)n - 1, "", 2);
    }

    // fuera la fila de un producto que ha acabado; las de debajo suben
    public void quita(int Id)
    {
        int i = 0;
        while (i < n && grupos[i].ThreadId != Id) i++;
        // An unknown id returns with nothing changed.
        if (i == n) return;
        Controls.Remove(grupos[i]);
        grupos[i].Dispose();
        n--;
        // Each later row moves up one slot and 30 pixels. Removing the first of three rows puts
        // the old second row at Top 10 and the old third at 40, and clears slot 2.
        for (; i < n; i++)
        {
            grupos[i] = grupos[i + 1];
            grupos[i].Top = 10 + 30 * i;
        }
        grupos[n] = null;
    }

    public void pon_nombre(int Id, string nombre)
    {
        for (int i = 0; i < n; i++)
            if (grupos[i].ThreadId == Id)
                grupos[i].lblnombre.Text = nombre;
    }

    ///////////////////////////////////////////////////////////////////////////

    private void Administrador_Closing(Object sender, CancelEventArgs e)
    {
        // Cancelled and hidden, so the form survives and HAdministrador_Click can show the same
        // instance again.
        e.Cancel = true;
        this.Hide();
    }

    unsafe private void cierre_forzado(int Id, int grado)
    {
        parent_cierra(Id, grado);
    }

    public delegate void CerrarProceso_delegate(int Id, int grado);


    /////////////////////////////////////////////////////////////////////////

    private void colores()
    {
        this.BackColor = Colores.NETColor(Colores.cForm);
    }

    public void etiquetas(uint _idioma)
    {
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

    private void etiquetas_esp()
    {
        Text = "Visor de procesos";

        textocierra = "Cerrar";
        textofuerza = "Forzar salida";
    }

    private void etiquetas_eng()
    {
        Text = "Process viewer";

        textocierra = "Close";
        textofuerza = "Force exit";
    }

    private void etiquetas_it()
    {
        Text = "Visore di processi";

        textocierra = "Uscita";
        textofuerza = "Forza l'uscita";
    }

}
