/*
 * Builds a tool window with three parameter rows, f, x and y, plus a drop-down with three fixed
 * choices. Each row has a check box, an approximate-value box and a known-value box. The rows live
 * in parallel arrays indexed 0 (f), 1 (x) and 2 (y), though on screen f is shown below x and y.
 * Every check box shares one handler, which finds its row from TabIndex. Checking a row enables
 * its approximate box and disables its known box, and clearing it does the reverse. Closing hides
 * the window instead of disposing it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using IxvaLin;
using Globales;

namespace Calibracion
{
    public class FormCalfpp : IxvaLin.DependentForm
	{
        private BaseLabel Label1;
        private BaseLabel Label2;
        private BaseLabel Label14;

        internal LabelCheck[] ChkInterna;

        internal LabelCheck ChkInternaf;
        internal LabelCheck ChkInternax;
        internal LabelCheck ChkInternay;


        internal TextBox[] TextInternaapr;
        internal TextBox[] TextInternacon;

        internal FloatTextBox TextInternafapr;
        internal FloatTextBox TextInternafcon;
        internal FloatTextBox TextInternaxapr;
        internal FloatTextBox TextInternaxcon;
        internal FloatTextBox TextInternayapr;
        internal FloatTextBox TextInternaycon;
        private BaseLabel Label18;
        internal System.Windows.Forms.ComboBox List1;
        public FormCalfpp(IEntorno _Entorno) : base(_Entorno)
        {
            Label1 = new IxvaLin.BaseLabel();
            Label2 = new IxvaLin.BaseLabel();
            Label14 = new IxvaLin.BaseLabel();

            ChkInternaf = new IxvaLin.LabelCheck();
            ChkInternax = new IxvaLin.LabelCheck();
            ChkInternay = new IxvaLin.LabelCheck();

            TextInternafcon = new FloatTextBox();
            TextInternafapr = new FloatTextBox();
            TextInternaxapr = new FloatTextBox();
            TextInternaxcon = new FloatTextBox();
            TextInternayapr = new FloatTextBox();
            TextInternaycon = new FloatTextBox();
            Label18 = new IxvaLin.BaseLabel();
            List1 = new System.Windows.Forms.ComboBox();
            


            ChkInterna = new LabelCheck[3];

            ChkInterna[0] = this.ChkInternaf;
            ChkInterna[1] = this.ChkInternax;
            ChkInterna[2] = this.ChkInternay;


            TextInternaapr = new TextBox[3];
            TextInternaapr[0] = this.TextInternafapr;
            TextInternaapr[1] = this.TextInternaxapr;
            TextInternaapr[2] = this.TextInternayapr;


            TextInternacon = new TextBox[3];
            TextInternacon[0] = this.TextInternafcon;
            TextInternacon[1] = this.TextInternaxcon;
            TextInternacon[2] = this.TextInternaycon;

            // Column headers at y 20. Label14 is right-aligned to x 96 at y 35, just above the
            // first row.
            int Top = 20;
            Label1.RefLocation = new Point(142, Top);
            Label1.TabIndex = 0;
            Label1.TextAlign = new TwoDimAlignment(0.5f, 1f);
            Label2.RefLocation = new Point(226, Top);
            Label2.TabIndex = 1;
            Label2.TextAlign = new TwoDimAlignment(0.5f, 1f);

            Top += 20;
            Label14.RefLocation = new Point(96, 35);
            Label14.TabIndex = 2;
            Label14.TextAlign = new TwoDimAlignment(1f, 1f);

            // Rows start at y 38 (20 + 20 - 2).
            Top -= 2;
            // Lays the rows out as x, y, then f. The loop starts at index 1; at index 3 it wraps
            // to 0 and adds an 8 px gap, places f, then breaks. Trace: x at y 38, y at 58, f at 86
            // (78 + 8).
            for (int i = 1; ; i++)
            {
                if (i == 3)
                {
                    i = 0;
                    Top += 8; 
                }
                ChkInterna[i].TextLocation = new Point(84, Top - 2);
                TextInternaapr[i].Location = new Point(104, Top);
                TextInternacon[i].Location = new Point(188, Top);

                TextInternacon[i].Enabled = false;

                // TabIndex follows array order f, x, y even though f is shown last: check boxes 3
                // to 5, approximate boxes 6 to 8, known boxes 9 to 11. ChkInterna_CheckedChanged
                // subtracts 3 to get the row back, so these numbers must stay in step.
                ChkInterna[i].TabIndex = i + 3;
                TextInternaapr[i].TabIndex = i + 6;
                TextInternacon[i].TabIndex = i + 9;

                ChkInterna[i].CheckedChanged += new EventHandler(this.ChkInterna_CheckedChanged);
                if (i == 0) break;
                Top += 20;
            }
            // The x and y captions are fixed; the f caption is set in update_idioma.
            ChkInternax.Text = "x";
            ChkInternay.Text = "y";


            Label18.RefLocation = new Point(20, 117);
            Label18.TabIndex = 12;

            // These choice texts are fixed strings that update_idioma does not translate, and no
            // item is selected initially.
            List1.Items.AddRange(new object[] { "Ortogonalidad", "dr1=0", "|drmin|=|drmax|" });
            List1.Location = new Point(80, 140);
            List1.Width = 100;
            List1.TabIndex = 13;

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ClientSize = new Size(272, 176);
            this.Controls.AddRange(new Control[] {
				this.Label1,
                this.Label2,
                this.Label14,
                this.ChkInternax,
                this.TextInternaxcon,
                this.TextInternaxapr,
                this.ChkInternay,
                this.TextInternaycon,
                this.TextInternayapr,
                this.ChkInternaf,
                this.TextInternafcon,
                this.TextInternafapr,
                this.Label18,
        		this.List1
                                                                                   });

            StartPosition = FormStartPosition.Manual;

            BackColor = Colores.NETColor(ColorRGB.PaleGoldenrod);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        void ChkInterna_CheckedChanged(object sender, System.EventArgs e)
        {
            // Row from TabIndex - 3; for example, ChkInternay has TabIndex 5 and maps to row 2.
            int i = ((LabelCheck)sender).TabIndex - 3;
            if (ChkInterna[i].Checked)
            {
                TextInternacon[i].Enabled = false;
                TextInternaapr[i].Enabled = true;
                // All three rows get the yellow background while editable, unlike the Ω and Φ rows
                // in FormCalExterna.
                TextInternaapr[i].BackColor = Colores.NETColor(ColorRGB.LightYellow);
            }
            else
            {
                TextInternaapr[i].BackColor = SystemColors.Control;
                TextInternaapr[i].Enabled = false;
                TextInternacon[i].Enabled = true;
            }

        }
        /// <summary>
        /// Refreshes the title, column headers, principal point label, focal caption and focal
        /// adjustment label in the current language.
        /// </summary>
        protected override void update_idioma()
        {
            this.Text = Textos.get_texto(Textos.Cods.focal_y_pp, this.idioma);
            Label1.Text = Textos.get_texto(Textos.Cods.Aproximado, this.idioma);
            Label2.Text = Textos.get_texto(Textos.Cods.Conocido, this.idioma);
            Label14.Text = Textos.get_texto(Textos.Cods.Punto_principal, this.idioma);
            ChkInternaf.Text = Textos.get_texto(Textos.Cods.Focal, this.idioma);
            Label18.Text = Textos.get_texto(Textos.Cods.Ajuste_focal_DRS, this.idioma);
        }
	}

}
