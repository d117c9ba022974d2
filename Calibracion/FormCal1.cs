/*
 * Tool window for the measured photo-coordinate transformation. It offers a handedness choice
 * (dextrogiro or levogiro), a pixel x/y ratio entered as two integers around a slash, and six
 * parameters: x and y translation, rotation, scale, x/y scales and axis angle. Each parameter has
 * a checkbox, an approximate-value box and a known-value box, held in parallel arrays under one
 * index so they can be handled in loops. Ticking a checkbox moves that parameter from its known
 * box to its approximate box. Closing only hides the window, so the instance and its entries can
 * be shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IxvaLin;
using Globales;
using PanelesSub;

namespace Calibracion
{
    public class FormCal1 : DependentForm
    {

        internal ContainerControl PanelSistema;
        internal ControlDextrogiro Lbldext;
        ControlLevogiro Lbllevo;
        internal RadioButton Optdext;
        internal RadioButton Optlevo;
        internal LabelRight Labelpixel_xy;
        internal BaseLabel Label7;
        internal IntegerTextPlano Txtpixel_x;
        internal IntegerTextPlano Txtpixel_y;
        BaseLabel Label1;
        BaseLabel Label2;
        internal LabelCheck Chk1Tx;
        internal LabelCheck Chk1Ty;
        internal LabelCheck Chk1k;
        internal LabelCheck Chk1esc;
        internal LabelCheck Chk1escy;
        internal LabelCheck Chk1delta;
        internal FloatTextBox Text1Txapr;
        internal FloatTextBox Text1Txcon;
        internal FloatTextBox Text1Tyapr;
        internal FloatTextBox Text1Tycon;
        internal FloatTextBox Text1kapr;
        internal FloatTextBox Text1kcon;
        internal FloatTextBox Text1escapr;
        internal FloatTextBox Text1esccon;
        internal FloatTextBox Text1escyapr;
        internal FloatTextBox Text1escycon;
        internal FloatTextBox Text1deltaapr;
        internal FloatTextBox Text1deltacon;
        /// <summary>
        /// Permiten iterar por los controles de un checkbox y su grupo con el mismo índice
        /// </summary>
        internal LabelCheck[] Chk1;
        /// <summary>
        /// Approximate-value and known-value boxes, indexed the same as Chk1.
        /// </summary>
        internal TextBox[] Text1apr, Text1con;

        public FormCal1(IEntorno _Entorno)
            : base(_Entorno)
        {
            PanelSistema = new ContainerControl();
            Lbldext = new ControlDextrogiro();
            Lbllevo = new ControlLevogiro();
            Optdext = new RadioButton();
            Optlevo = new RadioButton();
            Labelpixel_xy = new LabelRight();
            Label7 = new BaseLabel();
            Txtpixel_x = new IntegerTextPlano();
            Txtpixel_y = new IntegerTextPlano();
            Label1 = new BaseLabel();
            Label2 = new BaseLabel();
            Chk1Tx = new LabelCheck();
            Chk1Ty = new LabelCheck();
            Chk1k = new LabelCheck();
            Chk1esc = new LabelCheck();
            Chk1escy = new LabelCheck();
            Chk1delta = new LabelCheck();
            Text1Txapr = new FloatTextBox();
            Text1Txcon = new FloatTextBox();
            Text1Tyapr = new FloatTextBox();
            Text1Tycon = new FloatTextBox();
            Text1kapr = new FloatTextBox();
            Text1kcon = new FloatTextBox();
            Text1escapr = new FloatTextBox();
            Text1esccon = new FloatTextBox();
            Text1escyapr = new FloatTextBox();
            Text1escycon = new FloatTextBox();
            Text1deltaapr = new FloatTextBox();
            Text1deltacon = new FloatTextBox();

            // All three arrays use the order Tx, Ty, k, esc, escy, delta, so index 3 is always the
            // scale row.
            Chk1 = new LabelCheck[6]; Text1apr = new TextBox[6]; Text1con = new TextBox[6];
            Chk1[0] = Chk1Tx; Chk1[1] = Chk1Ty; Chk1[2] = Chk1k; Chk1[3] = Chk1esc; Chk1[4] = Chk1escy; Chk1[5] = Chk1delta;
            Text1apr[0] = Text1Txapr; Text1apr[1] = Text1Tyapr; Text1apr[2] = Text1kapr; Text1apr[3] = Text1escapr; Text1apr[4] = Text1escyapr; Text1apr[5] = Text1deltaapr;
            Text1con[0] = Text1Txcon; Text1con[1] = Text1Tycon; Text1con[2] = Text1kcon; Text1con[3] = Text1esccon; Text1con[4] = Text1escycon; Text1con[5] = Text1deltacon;
            
            PanelSistema.Controls.AddRange(new Control[] { Optdext, Optlevo, Lbldext, Lbllevo });
            PanelSistema.Location = new Point(20, 14);
            PanelSistema.Size = new Size(71, 27);

            Lbldext.Location = new Point(0, 0);
            Lbldext.TabIndex = 0;

            Lbllevo.Location = new Point(44, 0);
            Lbllevo.TabIndex = 1;

            Optdext.Location = new Point(13, 2);
            Optdext.Size = new Size(16, 14);
            Optdext.TabIndex = 2;

            Optlevo.Location = new Point(57, 11);
            Optlevo.Size = new Size(16, 14);
            Optlevo.TabIndex = 3;

            Labelpixel_xy.RefLocation = new Point(192, 30);

            Txtpixel_x.Location = new Point(192 + 4, 30 - 10);
            Txtpixel_x.Width = 14;

            Label7.RefLocation = new Point(210, 30);
            Label7.PositionModeY = PositionModeY.Custom;
            Label7.Margins = new Margenes(0, 2, 3, 1);
            Label7.Text = "/";

            Txtpixel_y.Location = new Point(210 + 4, 30 - 10);
            Txtpixel_y.Width = 15;

            // Column headings sit at y 58 with TextAlign (0.5, 1), at x 142 and 226, above the
            // approximate boxes (x 104) and the known boxes (x 188).
            int tapr = 58;
            Label1.RefLocation = new Point(142, tapr);
            Label1.TabIndex = 0;
            Label1.TextAlign = new TwoDimAlignment(0.5f, 1);

            Label2.RefLocation = new Point(226, tapr);
            Label2.TabIndex = 1;
            Label2.TextAlign = new TwoDimAlignment(0.5f, 1);

            // Rows start 6 px below the headings and step by 20 px: 64, 84, ... 164.
            tapr += 6;
            for (int i = 0; i < 6; )
            {
                Chk1[i].TextLocation = new Point(84, tapr - 2);
                Text1apr[i].Location = new Point(104, tapr);
                Text1con[i].Location = new Point(188, tapr);
                // Every approximate box starts disabled; it is enabled only when its checkbox is
                // ticked.
                Text1apr[i].Enabled = false; 
                // Chk1_CheckedChanged recovers the array index by subtracting 2 from the checkbox
                // TabIndex. Renumbering the checkboxes would make it act on the wrong row or index
                // outside the arrays. Approximate boxes take 8 to 13 and known boxes 14 to 19.
                Chk1[i].TabIndex= (2 + i); Text1apr[i].TabIndex=(8 + i); Text1con[i].TabIndex= (14 + i);
                Chk1[i].CheckedChanged += new EventHandler(Chk1_CheckedChanged);
                i++; tapr += 20;
            }
            // Known values default to 0, except the two scales, which default to 1.
            Text1Txcon.Text = "0"; Text1Tycon.Text = "0"; Text1kcon.Text = "0";
            Text1esccon.Text = "1"; Text1escycon.Text = "1"; Text1deltacon.Text = "0";

            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(272, 190);
            this.Controls.AddRange(new Control[] { PanelSistema, Labelpixel_xy, Label7, Txtpixel_x, Txtpixel_y, Label1, Label2, Chk1Tx, Text1Txcon, Text1Txapr, Chk1Ty, Text1Tycon, Text1Tyapr, Chk1esc, Text1esccon, Text1escapr, Chk1k, Text1kcon, Text1kapr, Chk1escy, Text1escycon, Text1escyapr, Chk1delta, Text1deltacon, Text1deltaapr });
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Colores.NETColor(Colores.cForm);
        }

        /// <summary>
        /// The close is cancelled and the form hidden, so the instance and the values typed into it
        /// stay alive for the next time it is shown.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            //El cierre será invisible, sólo interesa esconderla
            e.Cancel = true;
            //Se esconde en lugar de cerrarse
            Hide();
        }

        /// <summary>
        /// Shared handler for all six checkboxes. Ticked means the parameter takes an approximate
        /// value: the known box is disabled and the approximate box is enabled and tinted
        /// cOpcional. Unticking reverses this and restores the default background. The scale row,
        /// index 3, never has its background changed. Example: ticking Chk1k (TabIndex 4) gives i =
        /// 2, which enables Text1kapr and disables Text1kcon.
        /// </summary>
        void Chk1_CheckedChanged(object sender, EventArgs e)
        {
            int i = ((Control)sender).TabIndex - 2; //índice del parámetro
            if (Chk1[i].Checked)
            {
                Text1con[i].Enabled = false;
                Text1apr[i].Enabled = true;
                if (i != 3) Text1apr[i].BackColor = Colores.NETColor(Colores.cOpcional);
            }
            else
            {
                if (i != 3) Text1apr[i].BackColor = Control.DefaultBackColor;
                Text1apr[i].Enabled = false;
                Text1con[i].Enabled = true;
            }
        }
        /// <summary>
        /// Only language-dependent captions are set here; the slash label and the default known
        /// values come from the constructor.
        /// </summary>
        protected override void update_idioma()
        {
            Text = get_texto(Textos.Cods.Coord_medidas_fotocoordenadas);
            Labelpixel_xy.Text = get_texto(Textos.Cods.Relación_pixel_xy);
            Chk1Tx.Text = get_texto(Textos.Cods.Traslación_x);
            Chk1Ty.Text = get_texto(Textos.Cods.Traslación_y);
            Chk1k.Text = get_texto(Textos.Cods.Giro);
            Chk1esc.Text = get_texto(Textos.Cods.Escala);
            Chk1escy.Text = get_texto(Textos.Cods.Escalas_xy);
            Chk1delta.Text = get_texto(Textos.Cods.Ángulo_de_ejes);

            Label1.Text = get_texto(Textos.Cods.Aproximado);
            Label2.Text = get_texto(Textos.Cods.Conocido);
        }
        private string get_texto(Textos.Cods cod) { return Textos.get_texto(cod, idioma); }
    }
}
