/*
 * Value dialog for the pixel size that rejects any input the numeric parser throws on or reads as
 * zero.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using IxvaLin;
using Globales;

namespace Calibracion
{
    public class Formpixel : FormValue
	{
        public Formpixel(IEntorno _Entorno): base(_Entorno, 'F')
        {

        }

        /// <summary>
        /// Puts the cursor in the value box and captures the mouse for it once the form has loaded.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.LTxtR.T.Focus();
            this.LTxtR.T.Capture = true;
            
        }

        protected override void OnAceptar(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // A zero result is turned into a FormatException so it takes the same path as bad
                // text. The catch handles any SystemException, shows the message and cancels the
                // accept.
                if (Basicas._gcVarios.atodbl(LTxtR.T.Text.ToCharArray())==0) throw new System.FormatException();
            }
            catch (System.SystemException)
            {
                Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_erróneo, this.idioma));
                e.Cancel = true;
                return;
            }
            this.DialogResult = DialogResult.OK;
        }


        protected override void update_idioma()
        {
            base.update_idioma();
            LTxtR.L.Text = Textos.get_texto(Textos.Cods.Tamaño_de_píxel, this.idioma);
        }
	}
}
