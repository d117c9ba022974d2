/*
 * Builds a fixed-size tool window with six parameter rows, X, Y, Z, Ω, Φ and Κ. Each row has a
 * check box, an approximate-value box and a known-value box. The constructor keeps the rows in
 * three parallel arrays indexed 0 to 5 and lays them out in one loop. Every check box shares one
 * handler, which finds its row from the check box's TabIndex. Checking a row enables its
 * approximate box and disables its known box, and clearing it does the reverse. Closing only hides
 * the window, so the same instance and its typed values survive to be shown again.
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
    public class FormCalExterna : IxvaLin.DependentForm
	{
        private BaseLabel Label3;
        private BaseLabel Label4;

        /// <summary>
        /// Parallel arrays: entry i of ChkExterna, TextExternaapr and TextExternacon belong to the
        /// same row, in the order X, Y, Z, Ω, Φ, Κ, and the handler depends on that order.
        /// </summary>
        internal LabelCheck[] ChkExterna;

        internal LabelCheck ChkExternaX;
        internal LabelCheck ChkExternaY;
        internal LabelCheck ChkExternaZ;
        internal LabelCheck ChkExternaW;
        internal LabelCheck ChkExternaFI;
        internal LabelCheck ChkExternak;

        /// <summary>
        /// Typed as TextBox so the layout loop can treat every row alike; the elements are the
        /// FloatTextBox fields below, which the assignments show derive from TextBox.
        /// </summary>
        internal TextBox[] TextExternaapr;
        internal TextBox[] TextExternacon;

        internal FloatTextBox TextExternaXapr;
        internal FloatTextBox TextExternaXcon;
        internal FloatTextBox TextExternaYapr;
        internal FloatTextBox TextExternaYcon;
        internal FloatTextBox TextExternaZapr;
        internal FloatTextBox TextExternaZcon;
        internal FloatTextBox TextExternaWapr;
        internal FloatTextBox TextExternaWcon;
        internal FloatTextBox TextExternaFIapr;
        internal FloatTextBox TextExternaFIcon;
        internal FloatTextBox TextExternakapr;
        internal FloatTextBox TextExternakcon;
        public FormCalExterna(IEntorno _Entorno) : base(_Entorno)
        {
            Label3 = new IxvaLin.BaseLabel();
            Label4 = new IxvaLin.BaseLabel();

            ChkExternaX = new LabelCheck();
            ChkExternaY = new LabelCheck();
            ChkExternaZ = new LabelCheck(5);
            ChkExternaW = new LabelCheck();
            ChkExternaFI = new LabelCheck(3);
            ChkExternak = new LabelCheck();

            TextExternaXapr = new FloatTextBox();
            TextExternaXcon = new FloatTextBox();
            TextExternaYapr = new FloatTextBox();
            TextExternaYcon = new FloatTextBox();
            TextExternaZapr = new FloatTextBox();
            TextExternaZcon = new FloatTextBox();
            TextExternaWapr = new FloatTextBox();
            TextExternaWcon = new FloatTextBox();
            TextExternaFIapr = new FloatTextBox();
            TextExternaFIcon = new FloatTextBox();
            TextExternakapr = new FloatTextBox();
            TextExternakcon = new FloatTextBox();

            ChkExterna = new LabelCheck[6];

            ChkExterna[0] = this.ChkExternaX;
            ChkExterna[1] = this.ChkExternaY;
            ChkExterna[2] = this.ChkExternaZ;
            ChkExterna[3] = this.ChkExternaW;
            ChkExterna[4] = this.ChkExternaFI;
            ChkExterna[5] = this.ChkExternak;

            TextExternaapr = new TextBox[6];
            TextExternaapr[0] = this.TextExternaXapr;
            TextExternaapr[1] = this.TextExternaYapr;
            TextExternaapr[2] = this.TextExternaZapr;
            TextExternaapr[3] = this.TextExternaWapr;
            TextExternaapr[4] = this.TextExternaFIapr;
            TextExternaapr[5] = this.TextExternakapr;

            TextExternacon = new TextBox[6];
            TextExternacon[0] = this.TextExternaXcon;
            TextExternacon[1] = this.TextExternaYcon;
            TextExternacon[2] = this.TextExternaZcon;
            TextExternacon[3] = this.TextExternaWcon;
            TextExternacon[4] = this.TextExternaFIcon;
            TextExternacon[5] = this.TextExternakcon;

            // Column headers sit at y 20. Rows start 6 px lower and step by 20 px, so the six rows
            // land at y 26, 46, 66, 86, 106 and 126, inside the 152-pixel client height.
            int Top_Label = 20;
            Label3.RefLocation = new Point(90, Top_Label);
            Label3.TabIndex = 0;
            Label3.TextAlign = new TwoDimAlignment(0.5f, 1.0f);
            Label4.RefLocation = new Point(174, Top_Label);
            Label4.TabIndex = 1;
            Label4.TextAlign = new TwoDimAlignment(0.5f, 1.0f);

            Top_Label += 6;
            for (int i = 0; i < 6; i++)
            {
                // The check box caption is lifted 2 px relative to the two text boxes on its row.
                ChkExterna[i].TextLocation = new Point(32, Top_Label - 2);
                TextExternaapr[i].Location = new Point(52, Top_Label);
                TextExternacon[i].Location = new Point(136, Top_Label);

                // Known-value boxes start disabled; after this only the handler switches them,
                // when a check box changes.
                TextExternacon[i].Enabled = false;

                // Tab order is headers 0 and 1, check boxes 2 to 7, approximate boxes 8 to 13 and
                // known boxes 14 to 19. ChkExterna_CheckedChanged subtracts 2 from a check box's
                // TabIndex to get its row, so changing these numbers breaks the lookup. For
                // example, ChkExternaW gets TabIndex 5 and maps back to row 3.
                ChkExterna[i].TabIndex = i + 2;
                TextExternaapr[i].TabIndex = i + 8;
                TextExternacon[i].TabIndex = i + 14;

                ChkExterna[i].CheckedChanged += new EventHandler(this.ChkExterna_CheckedChanged);
                Top_Label += 20;
            }
            ChkExternaX.Text = "X";
            ChkExternaY.Text = "Y";
            ChkExternaZ.Text = "Z";
            // The Ω, Φ and Κ captions share the one Symbol font object created here.
            ChkExternaW.L.Font = new Font("Symbol", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            ChkExternaW.Text = "Ω";
            ChkExternaFI.L.Font = ChkExternaW.L.Font;
            ChkExternaFI.Text = "Φ";
            ChkExternak.L.Font = ChkExternaW.L.Font;
            ChkExternak.Text = "Κ";

            // Only the Ω and Φ approximate values get a starting text, zero.
            TextExternaWapr.Text = "0";
            TextExternaFIapr.Text = "0";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ClientSize = new Size(220, 152);
            this.Controls.AddRange(new Control[] {
				this.Label3,
                this.Label4,
                this.ChkExternaX,
                this.TextExternaXcon,
                this.TextExternaXapr,
                this.ChkExternaY,
                this.TextExternaYcon,
                this.TextExternaYapr,
                this.ChkExternaZ,
                this.TextExternaZcon,
                this.TextExternaZapr,
                this.ChkExternaW,
                this.TextExternaWcon,
                this.TextExternaWapr,
                this.ChkExternaFI,
                this.TextExternaFIcon,
                this.TextExternaFIapr,
                this.ChkExternak,
                this.TextExternakcon,
                this.TextExternakapr});

            // With a manual start position, whoever shows the window decides where it appears.
            StartPosition = FormStartPosition.Manual;

            BackColor = Colores.NETColor(ColorRGB.PaleGoldenrod);
		}

        /// <summary>
        /// Cancelling the close and hiding instead keeps the form and its controls alive, so the
        /// entered values stay readable and the form can be reopened.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        void ChkExterna_CheckedChanged(object sender, System.EventArgs e)
        {
            // The row index is recovered from TabIndex, which the constructor sets to i + 2. The
            // sender must be one of the six check boxes.
            int i = ((LabelCheck)sender).TabIndex - 2;
            if (ChkExterna[i].Checked)
            {
                TextExternacon[i].Enabled = false;
                TextExternaapr[i].Enabled = true;
                // Rows 3 and 4 (Ω and Φ) keep their background colour; the other rows turn light
                // yellow while editable.
                if (!(i == 3 || i == 4)) TextExternaapr[i].BackColor = Colores.NETColor(ColorRGB.LightYellow);
            }
            else
            {
                // Back to the control colour when the row switches to its known value, again
                // skipping Ω and Φ.
                if (!(i == 3 || i == 4)) TextExternaapr[i].BackColor = SystemColors.Control;
                TextExternaapr[i].Enabled = false;
                TextExternacon[i].Enabled = true;
            }
        }
        /// <summary>
        /// Refreshes the title and both column headers in the current language; the parameter
        /// captions are fixed symbols and are not refreshed here.
        /// </summary>
        protected override void update_idioma()
        {
            this.Text = Textos.get_texto(Textos.Cods.Orientación_externa, this.idioma);
            Label3.Text = Textos.get_texto(Textos.Cods.Aproximado, this.idioma);
            Label4.Text = Textos.get_texto(Textos.Cods.Conocido, this.idioma);
        }
	}

}
