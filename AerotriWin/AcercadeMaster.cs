/*
 * Builds the about box: a fixed header with the manager's icon, title, version and date, then one
 * row per loaded product. Each row shows the product's icon and name, the version of the assembly
 * that defines its type, and that assembly file's last write date. The window title and header
 * captions are only filled in by etiquetas, so they stay empty until a language is chosen.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Globales;
using IxvaLin;

class AcercadeMaster : System.Windows.Forms.Form
{
    private Label LblFecha;
    private Label LblVersion;
    private IxvaLin.BaseLabel label2;
    /// <summary>
    /// Shared by every product row of every about box.
    /// </summary>
    public static Font FontProducto = new Font("Verdana", 8.25f);

    private IxvaLin.BaseLabel label3;
    private Label LblTitulo0;
    private Label LblIcono;
    private ContainerControl GBox1;

    private Label LblTitulo1;

    /////////////////////////////////////////////////////////////////////////

    class grupoproducto : ContainerControl
    {
        public Label lblicono;
        public IxvaLin.BaseLabel lblproducto;
        public IxvaLin.BaseLabel lblversion;
        public IxvaLin.BaseLabel lblfecha;

        // icono, nombre, versión del ensamblado y su fecha
        public grupoproducto(Producto p)
        {
            lblicono = new Label();
            lblproducto = new IxvaLin.BaseLabel();
            lblversion = new IxvaLin.BaseLabel();
            lblfecha = new IxvaLin.BaseLabel();

            // A product without an icon leaves an empty 20-pixel slot, and its name, version and
            // date keep their columns.
            if (p.icono != null)
                lblicono.Image = p.icono.ToBitmap();
            lblicono.Location = new Point(0, 2);
            lblicono.Size = new Size(20, 20);

            lblproducto.Font = FontProducto;
            lblproducto.RefLocation = new Point(28, 4);
            lblproducto.Text = p.nombre;

            // Version and date come from the assembly that holds p.tipo, not from the product
            // itself, so products that share an assembly show the same values.
            System.Reflection.Assembly a = p.tipo.Assembly;
            lblversion.RefLocation = new Point(150, 4);
            lblversion.Text = a.GetName().Version.ToString();
            lblfecha.RefLocation = new Point(220, 4);
            lblfecha.Text = File.GetLastWriteTime(a.Location).ToShortDateString();

            Size = new Size(310, 24);
            Controls.Add(lblicono);
            Controls.Add(lblproducto);
            Controls.Add(lblversion);
            Controls.Add(lblfecha);
        }
    }

    /////////////////////////////////////////////////////////////////////////

    // una fila por producto bajo "Programas cargados"
    unsafe public AcercadeMaster(Producto[] productos)
    {
        // Set before InitializeComponent, which builds LblIcono's 32x32 image from this.Icon.
        Icon = Icon.FromHandle((System.IntPtr)Module1.MasterIcon);
        InitializeComponent();
        colores();

        for (int i = 0; i < productos.Length; i++)
        {
            grupoproducto g = new grupoproducto(productos[i]);
            // Rows start at y 160, below the caption at 132, and are 28 pixels apart, so the third
            // row (i 2) sits at 216. They take the place of the hidden label3 caption at 172.
            g.Location = new Point(24, 160 + 28 * i);
            Controls.Add(g);
        }
    }

    /////////////////////////////////////////////////////////////////////////

    private void InitializeComponent()
    {
        this.LblTitulo0 = new System.Windows.Forms.Label();
        this.LblIcono = new System.Windows.Forms.Label();
        this.LblTitulo1 = new System.Windows.Forms.Label();
        this.LblFecha = new System.Windows.Forms.Label();
        this.LblVersion = new System.Windows.Forms.Label();
        this.label2 = new IxvaLin.BaseLabel();
        this.label3 = new IxvaLin.BaseLabel();
        this.GBox1 = new System.Windows.Forms.ContainerControl();
        this.GBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // LblTitulo0
        // 
        this.LblTitulo0.Font = new System.Drawing.Font("Sylfaen", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.LblTitulo0.Location = new System.Drawing.Point(0, 8);
        this.LblTitulo0.Size = new System.Drawing.Size(342, 24);
        this.LblTitulo0.TabIndex = 0;
        this.LblTitulo0.Text = "Aerotri Manager";
        this.LblTitulo0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // LblIcono
        // 
        this.LblIcono.Image = new System.Drawing.Icon(this.Icon, 32, 32).ToBitmap();
        this.LblIcono.Location = new System.Drawing.Point(48, 64);
        this.LblIcono.Size = new System.Drawing.Size(44, 40);
        this.LblIcono.TabIndex = 1;
        // 
        // LblTitulo1
        // 
        this.LblTitulo1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.LblTitulo1.Location = new System.Drawing.Point(0, 28);
        this.LblTitulo1.Size = new System.Drawing.Size(342, 23);
        this.LblTitulo1.TabIndex = 2;
        this.LblTitulo1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // LblFecha
        // 
        this.LblFecha.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.LblFecha.Location = new System.Drawing.Point(100, 88);
        this.LblFecha.Size = new System.Drawing.Size(160, 16);
        this.LblFecha.TabIndex = 3;
        this.LblFecha.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // LblVersion
        // 
        this.LblVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.LblVersion.Location = new System.Drawing.Point(100, 64);
        this.LblVersion.Size = new System.Drawing.Size(160, 16);
        this.LblVersion.TabIndex = 4;
        this.LblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // label2
        // 
        this.label2.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
        this.label2.RefLocation = new Point(20, 132);
        this.label2.TabIndex = 5;
        // 
        // label3
        // 
        this.label3.RefLocation = new Point(20, 172);
        this.label3.TabIndex = 6;
        this.label3.Font = this.label2.Font;
        this.label3.Visible = false;
        // 
        // GBox1
        // 
        this.GBox1.Controls.Add(this.LblFecha);
        this.GBox1.Controls.Add(this.LblVersion);
        this.GBox1.Controls.Add(this.LblIcono);
        this.GBox1.Controls.Add(this.LblTitulo1);
        this.GBox1.Controls.Add(this.LblTitulo0);
        this.GBox1.Location = new System.Drawing.Point(0, 0);
        this.GBox1.Size = new System.Drawing.Size(342, 120);
        this.GBox1.TabIndex = 34;
        // 
        // AcercadeMaster
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(342, 415);
        this.Controls.Add(this.GBox1);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label3);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.GBox1.ResumeLayout(false);
        this.ResumeLayout(false);
    }


    ///////////////////////////////////////////////////////////////////////////

    private void colores()
    {
        // The header box keeps a fixed colour whatever colour the palette gives the form.
        this.BackColor = Colores.NETColor(Colores.cForm);
        this.GBox1.BackColor = Color.FromArgb(221, 216, 205);
    }


    /// <summary>
    /// Any value other than English or Italian falls back to Spanish. Only texts change here; the
    /// layout stays as it is.
    /// </summary>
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
        Text = "Acerca de Aerotri Manager";
        this.LblTitulo1.Text = "Ejecución simultánea de Aerotri y otros productos";
        this.LblVersion.Text = "Versión 1.3";
        this.LblFecha.Text = "28 de agosto de 2014";

        label2.Text = "Programas cargados";
        label3.Text = "Otras componentes instaladas";
    }


    private void etiquetas_eng()
    {
        this.Text = "About Aerotri Manager";
        this.LblTitulo1.Text = "Simultaneous execution of Aerotri and other products";
        this.LblVersion.Text = "Version 1.3";
        this.LblFecha.Text = "28th August, 2014";

        this.label2.Text = "Loaded programs";
        this.label3.Text = "Other installed products";
    }


    private void etiquetas_it()
    {
        this.Text = "Su Aerotri Manager";
        this.LblTitulo1.Text = "Esecuzione simultanea di Aerotri e altri prodotti";
        this.LblVersion.Text = "Versione 1.2.2";
        this.LblFecha.Text = "28 agosto 2014";

        this.label2.Text = "Programmi caricati";
        this.label3.Text = "Altri componenti installati";
    }

}
