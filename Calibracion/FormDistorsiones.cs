/*
 * Provides a parameter check box paired with a formula label, and an abstract dialog base that
 * shows one such box per parameter. A derived class reports the parameter count and fills in the
 * formulas, which are rebuilt whenever modelo changes. The base keeps npar equal to the number of
 * checked boxes and holds a snapshot of their states. Aceptar saves the snapshot and Cancelar
 * restores it; both then only hide the dialog.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using IxvaLin;
using Globales;

namespace Calibracion
{
    public class ParameterBox : ContainerControl
    {
        CheckBox box;
        BaseLabel label;

        public ParameterBox()
        {
            box = new CheckBox();
            label = new BaseLabel();

            box.Dock = DockStyle.Left;
            label.Dock = DockStyle.Left;

            box.Size = new Size(44, 16);

            this.Size = box.Size;

            this.Controls.Add(label);
            this.Controls.Add(box);

            label.SizeChanged += new EventHandler(label_SizeChanged);
            box.CheckedChanged += new EventHandler(OnBoxChechedChanged);
        }

        /// <summary>
        /// The width tracks the label's right edge, so the control grows with the formula text.
        /// </summary>
        void label_SizeChanged(object sender, EventArgs e)
        {
            this.Width = label.Right;
        }

        public string letter
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public string formula
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public bool Checked
        {
            get { return box.Checked; }
            set { box.Checked = value; }
        }

        /// <summary>
        /// Re-raised with the ParameterBox itself as sender, which the dialog's handler casts back.
        /// </summary>
        public event EventHandler CheckedChanged;

        void OnBoxChechedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null) CheckedChanged(this, e);
        }
    }

    public abstract class FormDistorsiones : IxvaLin.DependentForm
    {
        protected ContainerControl ContainerInfo;
        protected ContainerControl PanelParams;
        protected BaseLabel LabelParams;
        internal BotAceptar Aceptar;
        internal BotAceptar Cancelar;

        protected byte _modelo;
        protected readonly string letra;

        /// <summary>
        /// Snapshot of checked states that Cancelar restores; like checkboxes, slot 0 is unused.
        /// </summary>
        bool[] checkeds;

        public ParameterBox[] checkboxes;

        protected LabelRight[] labelformulas;

        public byte npar;

        /// <summary>
        /// Static and reassigned by each constructor, so all instances share the latest font.
        /// </summary>
        public static Font FormulaeFont;
        /// <summary>
        /// Called from the base constructor before a derived constructor body runs, so it must not
        /// depend on fields that body sets.
        /// </summary>
        protected abstract byte get_nparametros();

        protected abstract void formulas();

        public byte modelo
        {
            get { return _modelo; }
            set
            {
                // An unchanged value does nothing. The constructor sets _modelo directly, so
                // formulas are not built there.
                if (value == _modelo) return;
                _modelo = value;
                formulas();
            }
        }
        
        public FormDistorsiones(IEntorno _Entorno, string letra): base(_Entorno)
        {
            FormulaeFont = new Font("Tahoma", 8.25f);
            // One extra slot lets parameters use indexes 1 to n; slot 0 stays empty.
            checkeds = new bool[this.get_nparametros() + 1];
            checkboxes = new ParameterBox[this.get_nparametros() + 1];

            this.InitializeComponent();

            this.letra = letra;
            _modelo = 0;
            npar = 0;

            this.colores();
        }

        /// <summary>
        /// ContainerInfo is added after PanelParams, so with both docked to the top it takes the
        /// upper edge and PanelParams sits below it.
        /// </summary>
        private void  InitializeComponent()
        {
            this.ContainerInfo = new ContainerControl();
            this.PanelParams = new ContainerControl();
            this.LabelParams = new BaseLabel();
            this.Aceptar = new BotAceptar();
            this.Cancelar = new BotAceptar();
            
            this.ContainerInfo.Dock = DockStyle.Top;
            this.ContainerInfo.Size = new Size(440, 108);
            this.ContainerInfo.TabIndex = 0;
            this.ContainerInfo.Font = new Font("Arial", 8.25f);

            this.ContainerInfo.SizeChanged += new EventHandler(PanelParams_BottomChanged);

            this.PanelParams.Dock = DockStyle.Top;
            this.PanelParams.Controls.Add(this.LabelParams);

            this.PanelParams.Size = new Size(440, 88);
            this.PanelParams.Font = FormulaeFont;

            this.PanelParams.SizeChanged += new EventHandler(PanelParams_BottomChanged);

            this.LabelParams.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.LabelParams.RefLocation = new Point(28, 9);
            this.LabelParams.TabIndex = 0;

            for (int i = 1; i <= get_nparametros(); i++)
            {
                this.checkboxes[i] = new ParameterBox();
                this.checkboxes[i].TabIndex = i;
                this.checkboxes[i].CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
                this.PanelParams.Controls.Add(this.checkboxes[i]);
            }

            this.Aceptar.Location = new Point(88, 212);
            this.Aceptar.TabIndex = 2;

            this.Cancelar.Location = new Point(276, 212);
            this.Cancelar.TabIndex = 3;

            this.Cancelar.Click += new EventHandler(this.Cancelar_Click);
            this.Aceptar.Click += new EventHandler(this.Aceptar_Click);

            this.ClientSize = new Size(440, 252);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Controls.Add(this.PanelParams);
            this.Controls.Add(this.ContainerInfo);

            this.Controls.Add(this.Cancelar);
            this.Controls.Add(this.Aceptar);

            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Recounts npar and snapshots the current check states before the dialog is shown.
            this.npar = 0;
            for (int i = 1; i <= get_nparametros(); i++)
                if (this.checkeds[i] = this.checkboxes[i].Checked)
                    this.npar++;

            base.OnLoad(e);
        }
        private void Aceptar_Click(object sender, EventArgs e)
        {
            for (int i = 1; i <= get_nparametros(); i++) this.checkeds[i] = this.checkboxes[i].Checked;
            this.Hide();
        }

        private void Cancelar_Click(object sender, EventArgs e)
        {
            // Restoring raises CheckedChanged for every box whose state changes, which keeps npar
            // in step.
            for (int i = 1; i <= get_nparametros(); i++) this.checkboxes[i].Checked = this.checkeds[i];
            this.Hide();
        }

        private void PanelParams_BottomChanged(object sender, EventArgs e)
        {
            // Buttons sit 16 px under the two stacked panels, and the client area ends 40 px
            // lower. With the initial heights, 108 + 88 + 16 = 212 and 212 + 40 = 252.
            this.Aceptar.Top = this.Cancelar.Top = this.ContainerInfo.Height + this.PanelParams.Height + 16;
            this.ClientSize = new Size(this.ClientSize.Width, this.Aceptar.Top + 40);
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (((ParameterBox)sender).Checked) this.npar++;
            else this.npar--;
        }

        private void colores()
        {
            this.BackColor = Colores.NETColor(ColorRGB.LightYellow2);
            this.ContainerInfo.BackColor = Colores.NETColor(ColorRGB.White);
            this.Aceptar.BackColor = Colores.NETColor(ColorRGB.GoldenrodYellow);
            this.Cancelar.BackColor = Colores.NETColor(ColorRGB.GoldenrodYellow);
            
        }
    }
}
