using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Diagnostics;

using IxvaLin;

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

    public int sizemin;

    public Point pressed_point;
    public Size PressedSize;
    public bool moving;
    public byte this_resizing;

    public uint idioma;

    unsafe public FormMaster(uint notros)
    {
        bool exito = false;
        try
        {
            uint i;
            Icon = Icon.FromHandle((System.IntPtr)(void*)Module1.MasterIcon);

            {
                System.Drawing.Size r0 = new System.Drawing.Size(48, 44);
                BotSize = r0;
            }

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
                HINSTANCE__* umaba = Module1.GetModuleHandleA(null);
                LblMaster.Image = Image.FromHbitmap((System.IntPtr)(void*)Module1.LoadBitmapA(umaba, (sbyte*)2));
                LblMaster.Location = new System.Drawing.Point(100, 6);
                System.Drawing.Size r1 = new System.Drawing.Size(316, 48);
                LblMaster.Size = r1;
                LblMaster.TabIndex = 8;

                label1.BackColor = System.Drawing.SystemColors.ControlDark;
                label1.Location = new System.Drawing.Point(2, 60);
                System.Drawing.Size r2 = new System.Drawing.Size(652, 1);
                label1.Size = r2;
                label1.TabIndex = 9;

                label2.BackColor = System.Drawing.Color.White;
                label2.Location = new System.Drawing.Point(2, 61);
                System.Drawing.Size r3 = new System.Drawing.Size(652, 1);
                label2.Size = r3;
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

            int sizew = 48 * (int)notros;
            sizew += sizew >> 2;
            sizew = (sizew < 280) ? 280 : sizew;
            { System.Drawing.Size ry = new System.Drawing.Size(sizew, 63); ClientSize = ry; }
            float m = 12;
            for (i = 0; i < notros; i++)
            {
                OtherButtons[i].Left = (int)m;
                m += 48;
            }

            { System.Drawing.Size re = new System.Drawing.Size(5, 13); AutoScaleBaseSize = re; }

            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LblMaster);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;

            {
                System.Drawing.Size rr = new System.Drawing.Size(sizemin, this.Height);
                this.MinimumSize = rr;
            }

            this.BackColor = System.Drawing.Color.FromArgb(232, 229, 222);
            this.Text = "Aerotri Manager";
            this.ResumeLayout(false);

            moving = false;
            this_resizing = 0;

            this.CreateHandle();

            exito = true;
        }
        finally
        {
            if (!exito)
                base.Dispose(true);
        }

    }


    public void FormMaster_SizeChanged(Object A_0, EventArgs A_1)
    {
        if (WindowState != FormWindowState.Minimized)
        {
            int i = ClientSize.Width;
            if (i < this.sizemin)
            {
                Size r0 = new Size(sizemin, ClientSize.Height);
                ClientSize = r0;
            }
            else
            {
                this.SuspendLayout();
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
        idioma = _idioma;
        switch (_idioma)
         {
            case 1:
                etiquetas_eng();   
                break;
            case 2:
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
}
