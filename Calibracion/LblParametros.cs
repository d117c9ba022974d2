using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;

namespace Calibracion
{
    /// <summary>
    /// Etiqueta y número de parámetros de una serie de distorsión; al pulsar en cualquiera
    /// de los dos llega Click con la pareja como sender (se abre el formulario de la serie).
    /// </summary>
    public class LblParametros : LabelControl
    {
        /// <summary>
        /// Número de parámetros.
        /// </summary>
        public Label T;

        /// <summary>
        /// T is the same Label that was passed to the base constructor as C.
        /// </summary>
        public LblParametros() : base(new Label(), SepActual)
        {
            T = (Label)C;
            T.Size = new Size(24, 16);
            // Underlined blue text with a hand cursor on both parts marks the pair as clickable.
            T.Font = new Font(T.Font, FontStyle.Underline);
            T.ForeColor = Color.Blue;
            T.Cursor = Cursors.Hand;
            L.Cursor = Cursors.Hand;
            L.Click += new EventHandler(Partes_Click);
            T.Click += new EventHandler(Partes_Click);
        }

        void Partes_Click(object sender, EventArgs e) { OnClick(e); }
    }
}
