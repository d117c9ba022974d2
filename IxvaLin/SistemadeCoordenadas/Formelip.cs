/*
 * Edits a user-defined ellipsoid held in a CElipsoide. set_data writes its a and ee into two
 * positive-real boxes as invariant-culture text. Aceptar_Click parses both back through atodbl
 * and, only when both succeed, stores them in k.V and hides the form.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaLin.SistemadeCoordenadas
{
	//**************************Formelip protected

	/// <summary> Formulario para el elipsoide definido por el usuario: semieje mayor y excentricidad </summary>
	public class Formelip : FormOpcionesAlgo
	{
		internal LTFloatPos LTxta, LTxte;

		public Formelip(IEntorno _Entorno, Control _Where, CElipsoide _c_) : 
			base(_Entorno, _Where, _c_)
		{
		}
		protected override void InitializeComponent()
		{
			LTxta=new LTFloatPos();
			LTxte=new LTFloatPos();
			LTxta.TextLocation=new Point(124,20);
			LTxta.TabIndex=3;
			LTxte.TextLocation=new Point(124,50);
			LTxte.TabIndex=4;
			Aceptar.Location=new Point(28,86);
			Cancelar.Location=new Point(136,86);
			ClientSize=new Size(224,130);
			Controls.AddRange(new Control[] {LTxta, LTxte});
		}
		protected override void set_data(object obj)
		{
			CElipsoide k;
			k=(CElipsoide) obj;
			LTxta.T.Text = Convert.ToString(k.V.a, CultureInfo.InvariantCulture);
			LTxte.T.Text = Convert.ToString(k.V.ee, CultureInfo.InvariantCulture);
		}
		protected override void Aceptar_Click(object sender, EventArgs e)
		{
			CElipsoide k = (CElipsoide) ref_to_Data;
			double a, ee;

			// Each box is parsed on its own so the message names the bad field; a failure returns
			// with the form still open and k untouched.
			try
			{
				a=Basicas._gcVarios.atodbl(LTxta.T.Text.ToCharArray());
			}
			catch(SystemException)
			{
				Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_a_erróneo,idioma));
				return;
			}
			try
			{
				ee=Basicas._gcVarios.atodbl(LTxte.T.Text.ToCharArray());
			}
			catch(SystemException)
			{
				Entorno.MessageBox.Show(Textos.get_texto(Textos.Cods.Valor_e_erróneo,idioma));
				return;
			}
			// Values are stored only after both parses succeed, so k never gets a new a with an
			// old ee.
			k.V.a=a;
			k.V.ee=ee;
			this.Hide();
		}
		protected override void update_idioma()
		{
			base.update_idioma();
			LTxta.L.Text=Textos.get_texto(Textos.Cods.Semieje_mayor,idioma);
			LTxte.L.Text=Textos.get_texto(Textos.Cods.Excentricidad,idioma);
		}
	}
}
