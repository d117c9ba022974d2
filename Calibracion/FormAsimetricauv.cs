/*
 * Parameter dialog for one series of the rotating-vector asymmetric distortion: twelve term check
 * boxes in two columns, each with a letter and a formula, plus a summary line. The panel sets
 * modelo before showing it. update_idioma loads the localized sine and cosine words, then formulas
 * builds every text from them.
 */
using System;
using IxvaLin;
using Globales;
using System.Windows.Forms;
using System.Drawing;
using PanelesSub;

namespace Calibracion
{
    // Distorsión asimétrica con el modelo de vector giratorio: serie 1 (u) o serie 2 (v) de 12 términos
    public class FormAsimetricauv : FormDistorsiones
    {
        protected override byte get_nparametros() { return nparametros; }
        /// <summary>
        /// Terms are indexed 1 to 12 in checkboxes, which is how the panel's masks number them.
        /// </summary>
        public const byte nparametros = 12;

        private Label Label1, Label3, Label4;

        public readonly byte serie;
        private string ssen, scos;

        public FormAsimetricauv(IEntorno _Entorno, byte serie, string letra, bool simple)
            : base(_Entorno, letra)
        {
            InitializeComponent();

            // Terms 5 and 6 start checked, which is mask bits 4 and 5, value 48.
            checkboxes[5].Checked = true;
            checkboxes[6].Checked = true;

            PanelParams.Height = checkboxes[12].Bottom + 12;

            this.serie = serie;
        }

        /// <summary>
        /// Boxes go two per row, odd terms at x 52 and even terms at x 240, with rows 20 pixels
        /// apart from y 32. i advances twice per row, so the count must be even.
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
            for (int i = 1; i <= nparametros; )
            {
                checkboxes[i++].Location = new Point(52, _top);
                checkboxes[i++].Location = new Point(240, _top);
                _top += 20;
            }
        }

        protected override void update_idioma()
        {
            this.Text = get_texto(Textos.Cods.DistorsiónAsimétrica) + ": " + get_texto(Textos.Cods.Vector_giratorio)
                + get_texto(Textos.Cods.Serie) + serie.ToString();
            Label1.Text = get_texto(Textos.Cods.El_modelo_de_vector_giratorio);

            switch (modelo)
            {
                case 1:
                    Label1.Text += get_texto(Textos.Cods.con_poli_impares); break;
                case 2:
                    Label1.Text += get_texto(Textos.Cods.con_poli_completos); break;
            }

            LabelParams.Text = get_texto(Textos.Cods.Parámetros);

            // These are set before formulas() runs, since it substitutes them for the #sen and
            // #cos markers.
            ssen = get_texto(Textos.Cods.sen);
            scos = get_texto(Textos.Cods.cos);

            Aceptar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Aceptar, idioma);
            Cancelar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Cancelar, idioma);
            formulas();
        }

        private string get_texto(Textos.Cods cod) { return Textos.get_texto(cod, idioma); }

        protected override void formulas()
        {
            for (int i = 1; i <= nparametros; ++i) checkboxes[i].letter = letra + i.ToString();
            checkboxes[1].formula = "s #cosA"; checkboxes[2].formula = "s #senA";
            checkboxes[5].formula = "s^2 #cos2A"; checkboxes[6].formula = "s^2 #sen2A";
            checkboxes[9].formula = "s^3 #cos3A"; checkboxes[10].formula = "s^3 #sen3A";
            checkboxes[11].formula = "s^4 #cos4A"; checkboxes[12].formula = "s^4 #sen4A";
            // Series 2 is labeled v, any other series u.
            string v = (serie == 2) ? "v= " : "u= ";
            // Only terms 3, 4, 7 and 8 change with modelo, and odd polynomials use one power more.
            // For example, term 3 is s^3 cosA for modelo 1 and s^2 cosA for modelo 2.
            switch (modelo)
            {
                //Con polinomios de grado impar
                case 1:
                    Label3.Text = v + "s·(#b1#cosA+#b2#senA) + s^3·(#b3#cosA+#b4#senA) + s^2·(#b5#cos2A+#b6#sen2A) + ...";
                    checkboxes[3].formula = "s^3 #cosA"; checkboxes[4].formula = "s^3 #senA";
                    checkboxes[7].formula = "s^4 #cos2A"; checkboxes[8].formula = "s^4 #sen2A"; break;
                //Con polinomios completos
                case 2:
                    Label3.Text = v + "s·(#b1#cosA+#b2#senA) + s^2·(#b3#cosA+#b4#senA) + s^2·(#b5#cos2A+#b6#sen2A) + ...";
                    checkboxes[3].formula = "s^2 #cosA"; checkboxes[4].formula = "s^2 #senA";
                    checkboxes[7].formula = "s^3 #cos2A"; checkboxes[8].formula = "s^3 #sen2A"; break;
            }
            // With letter c, #b1 becomes c1, matching the letter plus index each check box got.
            Label3.Text = Label3.Text.Replace("#b", letra);
            Label3.Text = Label3.Text.Replace("#cos", scos);
            Label3.Text = Label3.Text.Replace("#sen", ssen);
            for (int i = 1; i <= nparametros; ++i)
            {
                checkboxes[i].formula = checkboxes[i].formula.Replace("#cos", scos);
                checkboxes[i].formula = checkboxes[i].formula.Replace("#sen", ssen);
            }
        }
    }
}
