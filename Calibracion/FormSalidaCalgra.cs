/*
 * Dialog for the number of points in x and y of a graphic configuration. set_data copies the
 * stored counts into two integer fields, and Aceptar_Click validates them and writes them back.
 * The error texts are filled in by update_idioma.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using IxvaLin;
using Globales;

namespace Calibracion
{
    public class FormSalidaCalgra : FormOpcionesAlgo
    {
        internal LTIntegerSingle Txtx;
        internal LTIntegerSingle Txty;
        private string txt;
        private string txt2;

        public FormSalidaCalgra(IEntorno _Entorno, Control _Where, InterComCalibracion.CConfigGrafico _c_)
            : base(_Entorno, _Where, _c_)
        {
        }

        /// <summary>
        /// Cancelar is placed 40 px from the right edge, mirroring Aceptar's 40 px left margin.
        /// </summary>
        protected override void InitializeComponent()
        {
            this.Txtx = new LTIntegerSingle();
            this.Txty = new LTIntegerSingle();

            this.ClientSize = new System.Drawing.Size(252, 120);

            this.Txtx.TextLocation = new System.Drawing.Point(194, 22);
            this.Txtx.TabIndex = 4;

            this.Txty.TextLocation = new System.Drawing.Point(194, 48);
            this.Txty.TabIndex = 5;

            this.Aceptar.Location = new System.Drawing.Point(40, 78);
            this.Aceptar.Height -= 2;
            this.Cancelar.Location = new System.Drawing.Point(this.ClientSize.Width - 40 - this.Cancelar.Width, 78);
            this.Cancelar.Height -= 2;


            this.Controls.Add(this.Txty);
            this.Controls.Add(this.Txtx);
        }
        protected override void set_data(object obj)
        {
            InterComCalibracion.CConfigGrafico c = (InterComCalibracion.CConfigGrafico)obj;
            this.Txtx.Text = c.S.nx.ToString();
            this.Txty.Text = c.S.ny.ToString();
        }

        protected override void Aceptar_Click(object sender, EventArgs e)
        {
            // Each count must parse as a ushort and be at least 3. Input such as "2", "-1" or
            // "70000" shows a message naming the axis and leaves the dialog open. nx is stored
            // before ny is checked, so a bad y still keeps a valid new x.
            InterComCalibracion.CConfigGrafico c = (InterComCalibracion.CConfigGrafico)ref_to_Data;
            ushort tmp_ushort;
            try
            {
                tmp_ushort = ushort.Parse(Txtx.Text);
                if (tmp_ushort < 3) throw new Exception();
            }
            catch (Exception)
            {
                Entorno.MessageBox.Show(this.txt + ", x. " + this.txt2);
                return;
            }
            c.S.nx = tmp_ushort;
            try
            {
                tmp_ushort = ushort.Parse(Txty.Text);
                if (tmp_ushort < 3) throw new Exception();
            }
            catch (Exception)
            {
                Entorno.MessageBox.Show(this.txt + ", y. " + this.txt2);
                return;
            }
            c.S.ny = tmp_ushort;
            this.Hide();
        }
        protected override void update_idioma()
        {
            base.update_idioma();
            Txtx.L.Text = Textos.get_texto(Textos.Cods.No_de_puntos_x, this.idioma);
            Txty.L.Text = Textos.get_texto(Textos.Cods.No_de_puntos_y, this.idioma);
            txt = Textos.get_texto(Textos.Cods.Valor_erróneo_de_puntos_en_malla, this.idioma);
            txt2 = Textos.get_texto(Textos.Cods.Tiene_que_ser_al_menos_3, this.idioma);
        }
    }
}
