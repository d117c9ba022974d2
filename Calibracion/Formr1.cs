/*
 * Small borderless popup with one r1 value field and an OK button. Pressing Enter triggers OK
 * through AcceptButton, and OK only hides the form, so Textr1 stays readable afterwards.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using IxvaLin;
using Globales;

namespace Calibracion
{
    public class Formr1: FormAerotri
    {
        protected PanelMoving Panel1;
        protected BotAceptar Aceptar;
        public LTFloatPosPlano Textr1;
        public Formr1()
        {
            Panel1 = new IxvaLin.PanelMoving();
            Panel1.BorderStyle = BorderStyle.FixedSingle;
            Panel1.Dock = DockStyle.Fill;

            Textr1 = new LTFloatPosPlano(4);
            Textr1.TextLocation = new Point(52, 16);
            Textr1.L.Text = "r1";

            Aceptar = new BotAceptar();
            Aceptar.Location = new Point(52, 48);
            Aceptar.Size = new Size(39, 21);
            Aceptar.Text = "OK";

            Panel1.Controls.Add(this.Textr1);
            Panel1.Controls.Add(this.Aceptar);

            // Panel1 fills this client area, so its single border frames the whole popup.
            this.ClientSize = new Size(136, 80);

            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            // With no taskbar entry and a manual start position, Location must be set by whoever
            // shows the popup.
            this.StartPosition = FormStartPosition.Manual;

            this.Controls.Add(Panel1);
            this.AcceptButton = this.Aceptar;

            this.BackColor = Colores.NETColor(ColorRGB.LightYellow2);
            this.Aceptar.BackColor = Colores.NETColor(ColorRGB.GoldenrodYellow);
            Aceptar.Click += new EventHandler(Aceptar_Click);
        }

        protected void Aceptar_Click(object sender, EventArgs a)
        {
            this.Hide();
        }
    }
}
