/*
 * Parameter dialog for symmetric distortion, radial for serie 1 and tangential for serie 2, with
 * five polynomial terms in one column. The panel sets modelo before showing it. update_idioma
 * picks the title and explanation by serie and modelo, then formulas writes the term powers and
 * the summary line.
 */
using System;
using IxvaLin;
using Globales;
using System.Windows.Forms;
using System.Drawing;
using PanelesSub;

namespace Calibracion
{
    // Distorsión simétrica, radial (serie 1) o tangencial (serie 2): un polinomio en s de 5 términos
    public class FormSimetrica : FormDistorsiones
    {
        protected override byte get_nparametros() { return nparametros; }
        public const byte nparametros = 5;

        private Label Label1, Label3, Label4;

        public readonly byte serie;

        public FormSimetrica(IEntorno _Entorno, byte serie, string letra, bool simple)
            : base(_Entorno, letra)
        {
            InitializeComponent();

            // Terms 1 to 3 start checked, mask value 7 for the panel.
            checkboxes[1].Checked = true;
            checkboxes[2].Checked = true;
            checkboxes[3].Checked = true;

            // The parameter panel ends 12 pixels below the fifth box.
            PanelParams.Height = checkboxes[5].Bottom + 12;

            this.serie = serie;
        }

        /// <summary>
        /// Boxes are stacked at x 52 from y 32, 20 pixels apart.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label1 = new Label();
            this.Label3 = new Label();
            this.Label4 = new Label();

            ContainerInfo.Controls.Add(this.Label1);
            ContainerInfo.Controls.Add(this.Label3);
            ContainerInfo.Controls.Add(this.Label4);
            ContainerInfo.Height = 72;

            Label1.FlatStyle = FlatStyle.System;
            Label1.Location = new Point(4, 0);
            Label1.Size = new Size(436, 28);
            Label1.TabIndex = 0;

            Label3.FlatStyle = FlatStyle.System;
            Label3.Location = new Point(12, 32);
            Label3.Size = new Size(420, 16);
            Label3.TabIndex = 1;

            Label4.FlatStyle = FlatStyle.System;
            Label4.Location = new Point(364, 52);
            Label4.Size = new Size(72, 16);
            Label4.TabIndex = 2;
            Label4.Text = "s= r/semidiag.";

            int _top = 32;
            for (int i = 1; i <= nparametros; i++)
            {
                checkboxes[i].Location = new Point(52, _top);
                _top += 20;
            }
        }

        protected override void update_idioma()
        {
            this.Text = get_texto(Textos.Cods.DistorsiónSimétrica);
            // Serie 1 selects the radial texts and serie 2 the tangential ones.
            if (serie == 1)
            {
                this.Text += get_texto(Textos.Cods.Radial);
                Label1.Text = get_texto(Textos.Cods.El_modelo_de_distorsión_radsim);
            }
            else if (serie == 2)
            {
                this.Text += get_texto(Textos.Cods.Tangencial);
                Label1.Text = get_texto(Textos.Cods.El_modelo_de_distorsión_tansim);
            }

            // modelo 1 appends the odd-polynomial note, modelo 2 the complete one.
            switch (modelo)
            {
                case 1:
                    Label1.Text += get_texto(Textos.Cods.con_poli_impares); break;
                case 2:
                    Label1.Text += get_texto(Textos.Cods.con_poli_completos); break;
            }

            LabelParams.Text = get_texto(Textos.Cods.Parámetros);

            Aceptar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Aceptar, idioma);
            Cancelar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Cancelar, idioma);
            formulas();
        }

        private string get_texto(Textos.Cods cod) { return Textos.get_texto(cod, idioma); }

        protected override void formulas()
        {
            for (int i = 1; i <= nparametros; ++i) checkboxes[i].letter = letra + i.ToString();
            // Series 2 is labeled dt, any other series dr.
            string d = (serie == 2) ? "dt= " : "dr= ";
            // Box i shows the power of term i: 3, 5, 7, 9 and 11 for the odd model, 2 to 6 for the
            // complete model.
            switch (modelo)
            {
                //Con polinomios de grado impar
                case 1:
                    Label3.Text = d + "#b1·s^3 + #b2·s^5 + #b3·s^7 + #b4·s^9 + #b5·s^11";
                    checkboxes[1].formula = "s^3"; checkboxes[2].formula = "s^5"; checkboxes[3].formula = "s^7";
                    checkboxes[4].formula = "s^9"; checkboxes[5].formula = "s^11"; break;
                //Con polinomios completos
                case 2:
                    Label3.Text = d + "#b1·s^2 + #b2·s^3 + #b3·s^4 + #b4·s^5 + #b5·s^6";
                    checkboxes[1].formula = "s^2"; checkboxes[2].formula = "s^3"; checkboxes[3].formula = "s^4";
                    checkboxes[4].formula = "s^5"; checkboxes[5].formula = "s^6"; break;
            }
            // Only #b is replaced here, so letter a gives dr= a1·s^3 + a2·s^5 + ... for the odd
            // model.
            Label3.Text = Label3.Text.Replace("#b", letra);
        }
    }
}
