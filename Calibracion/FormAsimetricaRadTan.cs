/*
 * Dialog for choosing which terms of an asymmetric distortion model to fit, in a radial (serie 1)
 * or tangential (serie 2) variant. The constructor lays out twelve parameter checkboxes, numbered
 * 1 to 12, and records the series and the simple flag. update_idioma fills every caption for the
 * current language and then calls formulas, which writes each checkbox's name and term. The
 * polynomials in terms 3, 4, 9 and 10 and in q_3 depend on the inherited modelo.
 */
using System;
using IxvaLin;
using Globales;
using System.Windows.Forms;
using System.Drawing;
using PanelesSub;

namespace Calibracion
{
    public class FormAsimetricaRadTan : FormDistorsiones
    {
        protected override byte get_nparametros() { return nparametros; }
        /// <summary>
        /// The layout loop and formulas both walk checkboxes 1 through this count; the layout loop
        /// places two per pass.
        /// </summary>
        public const byte nparametros = 4 + 8;

        private Label Label1, Label3, Label4, Label2;
        private BaseLabel Labelq3;

        /// <summary>
        /// 1 selects the radial texts and 2 the tangential ones; for any other value update_idioma
        /// adds no title suffix and leaves Label2 and the info height as they were.
        /// </summary>
        public readonly byte serie;
        protected readonly bool simple;
        private string ssen, scos;

        public FormAsimetricaRadTan(IEntorno _Entorno, byte serie, string letra, bool simple)
            : base(_Entorno,letra)
        {
            InitializeComponent();

            // Terms 5 and 6 (s cos2A and s sen2A) start selected.
            checkboxes[5].Checked = true;
            checkboxes[6].Checked = true;

            // Must follow InitializeComponent, which places Labelq3 below the last checkbox row;
            // the panel ends 16 px under it.
            PanelParams.Height = Labelq3.Top + 16;

            this.serie = serie;
            this.simple = simple;

            if ((serie == 1) & simple) //Radial simple no se permiten términos de 4º orden
            {
                checkboxes[1].Enabled = false;
                checkboxes[2].Enabled = false;
            }
        }

        /// <summary>
        /// Checkboxes go two per row, odd numbers at x 52 and even at x 240, with rows 20 px apart
        /// from y 32; for 12 parameters the rows are 32 to 132, so Labelq3 lands at 152 + 12 = 164.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label1 = new Label();
            this.Label2 = new Label();
            this.Label3 = new Label();
            this.Label4 = new Label();
            this.Labelq3 = new BaseLabel();

            ContainerInfo.Controls.Add(this.Label1);
            ContainerInfo.Controls.Add(this.Label2);
            ContainerInfo.Controls.Add(this.Label3);
            ContainerInfo.Controls.Add(this.Label4);
            ContainerInfo.Height = 108;
            
            // 
            // Label1
            // 
            Label1.FlatStyle = FlatStyle.System;
            Label1.Location = new Point(4, 0);
            Label1.Size = new Size(436, 28);
            Label1.TabIndex = 0;
            // 
            // Label3
            // 
            Label3.FlatStyle = FlatStyle.System;
            Label3.Location = new Point(12, 32);
            Label3.Size = new Size(420, 16);
            Label3.TabIndex = 1;
            // 
            // Label4
            // 
            Label4.FlatStyle = FlatStyle.System;
            Label4.Location = new Point(364, 52);
            Label4.Size = new Size(72, 16);
            Label4.TabIndex = 2;
            Label4.Text = "s= r/semidiag.";
            // 
            // Label2
            // 
            Label2.FlatStyle = FlatStyle.System;
            Label2.Location = new Point(4, 72);
            Label2.Size = new Size(436, 32);
            Label2.TabIndex = 3;
            


            int _top = 32;
            for (int i = 1; i <= nparametros; )
            {
                checkboxes[i++].Location = new Point(52, _top);
                checkboxes[i++].Location = new Point(240, _top);
                _top += 20;
            }
            _top += 12;
            Labelq3.RefLocation = new Point(44, _top);
            this.PanelParams.Controls.Add(Labelq3);


        }




        /// <summary>
        /// ssen and scos must be set before formulas runs, because formulas substitutes them for
        /// the #cos and #sen placeholders.
        /// </summary>
        protected override void update_idioma()
        {
            this.Text = get_texto(Textos.Cods.DistorsiónAsimétrica);
            if (serie == 1)
            {
                this.Text += get_texto(Textos.Cods.Radial);
                Label1.Text = get_texto(Textos.Cods.El_modelo_de_distorsión_radasim);

                if(!simple)Label2.Text = get_texto(Textos.Cods.ExplicaciónAsimétrica_radial);
                else Label2.Text = get_texto(Textos.Cods.ExplicaciónAsimétrica_radial_simple);

                // The info area ends below the explanation label, at 72 + 32 = 104 px.
                ContainerInfo.Height = Label2.Bottom;
            }
            else if (serie == 2)
            {
                this.Text += get_texto(Textos.Cods.Tangencial);
                Label1.Text = get_texto(Textos.Cods.El_modelo_de_distorsión_tanasim);
                
                // Tangential has no explanation, so the info area is cut off below Label4, at 52 +
                // 16 = 68 px.
                Label2.Text = "";
                ContainerInfo.Height = Label4.Bottom;
            }

            switch (modelo)
            {
                case 1:
                    Label1.Text += get_texto(Textos.Cods.con_poli_impares); break;
                case 2:
                    Label1.Text += get_texto(Textos.Cods.con_poli_completos); break;
            }

            LabelParams.Text = get_texto(Textos.Cods.Parámetros);

            ssen = get_texto(Textos.Cods.sen);
            scos = get_texto(Textos.Cods.cos);

            Aceptar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Aceptar,idioma);
            Cancelar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Cancelar,idioma);
            formulas();
        }

        private string get_texto(Textos.Cods cod) { return Textos.get_texto(cod, idioma); }

        /// <summary>
        /// Each checkbox letter is letra followed by its index, so checkbox 7 shows letra + "7".
        /// </summary>
        protected override void formulas()
        {
            checkboxes[1].letter = letra + "1"; checkboxes[1].formula = "s^2 #cosA";
            checkboxes[2].letter = letra + "2"; checkboxes[2].formula = "s^2 #senA";
            checkboxes[3].letter = letra + "3";
            checkboxes[4].letter = letra + "4";
            checkboxes[5].letter = letra + "5"; checkboxes[5].formula = "s #cos2A";
            checkboxes[6].letter = letra + "6"; checkboxes[6].formula = "s #sen2A";
            checkboxes[7].letter = letra + "7"; checkboxes[7].formula = "q_3 #cosA";
            checkboxes[8].letter = letra + "8"; checkboxes[8].formula = "q_3 #senA";
            checkboxes[9].letter = letra + "9";
            checkboxes[10].letter = letra + "10";
            checkboxes[11].letter = letra + "11"; checkboxes[11].formula = "s^2 #cos3A";
            checkboxes[12].letter = letra + "12"; checkboxes[12].formula = "s^2 #sen3A";
            switch (modelo)
            {
                //Con polinomios de grado impar
                case 1:
                    Label3.Text = "s^2·(#b1#cosA+#b2#senA) + (2.5s^4-1.5s^2)·(#b3#cosA+#b4#senA)+s·(#b5#cos2A+#b6#sen2A)...";
                    checkboxes[3].formula = "(2.5s^4-1.5s^2) #cosA"; checkboxes[4].formula = "(2.5s^4-1.5s^2) #senA";
                    checkboxes[9].formula="(2s^3-s) #cos2A"; checkboxes[10].formula = "(2s^3-s) #sen2A";

                    Labelq3.Text = "q_3= 6.4s^6-7.2s^4+1.8s^2"; break;
                //Con polinomios completos
                case 2:
                    Label3.Text = " s^2·(#b1#cosA+#b2#senA) + (4s^3-3s^2)·(#b3#cosA+#b4#senA) + s·(#b5#cos2A+#b6#sen2A) + ...";
                    checkboxes[3].formula= "(4s^3-3s^2) #cosA"; checkboxes[4].formula= "(4s^3-3s^2) #senA";
                    checkboxes[9].formula="(3s^2-2s) #cos2A"; checkboxes[10].formula = "(3s^2-2s) #sen2A";
                    Labelq3.Text = "q_3= 14.5s^4-20.3s^3+6.8s^2"; break;
            }
            // #b goes first so that #b1 to #b6 become the same names the checkboxes carry. Then
            // #cos and #sen become the localized words, so #cos2A reads scos + "2A".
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
