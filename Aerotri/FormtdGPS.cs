/*
 * Lets the user pick the systematic error model for GPS and for INS stored in the parent panel's
 * datosgps, with one radio button per entry of valores. OnVisibleChanged checks the buttons
 * matching tdgps and tdins each time the form appears, and Aceptar_Click writes the checked
 * entries back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IxvaLin;
using Globales;

namespace Aerotri
{
	// Modelo de los errores sistemáticos del GPS y del INS (datosgps.tdgps / tdins):
	// sin errores 0, permanente (offset) 255, constante 1, lineal 2
	public class FormtdGPS : FormLabelMove
	{
		private Label LblTitulo;
		private GroupBox GBoxGPS;
		private GroupBox GBoxINS;
		private RadioButton[] OptGPS;
		private RadioButton[] OptINS;

		// valor de tdgps/tdins de cada opción
		private static readonly byte[] valores = new byte[] { 0, 255, 1, 2 };

		private PanelAerotri PanelPadre;

		public FormtdGPS(PanelAerotri Form1): base(Form1)
		{
			PanelPadre = Form1;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LblTitulo = new Label();
			GBoxGPS = new GroupBox();
			GBoxINS = new GroupBox();
			OptGPS = new RadioButton[valores.Length];
			OptINS = new RadioButton[valores.Length];

			LblTitulo.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			LblTitulo.Location = new System.Drawing.Point(12, 12);
			LblTitulo.Size = new System.Drawing.Size(200, 40);
			LblTitulo.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			GBoxGPS.Location = new System.Drawing.Point(8, 56);
			GBoxGPS.Size = new System.Drawing.Size(208, 104);
			GBoxGPS.TabIndex = 3;
			GBoxGPS.Text = "GPS";
			GBoxINS.Location = new System.Drawing.Point(8, 166);
			GBoxINS.Size = new System.Drawing.Size(208, 104);
			GBoxINS.TabIndex = 4;
			GBoxINS.Text = "INS";

			for (int i = 0; i < valores.Length; i++)
			{
				OptGPS[i] = new RadioButton();
				OptGPS[i].FlatStyle = System.Windows.Forms.FlatStyle.System;
				OptGPS[i].Location = new System.Drawing.Point(8, 20 + 20 * i);
				OptGPS[i].Size = new System.Drawing.Size(192, 16);
				OptGPS[i].TabIndex = i;
				GBoxGPS.Controls.Add(OptGPS[i]);

				OptINS[i] = new RadioButton();
				OptINS[i].FlatStyle = System.Windows.Forms.FlatStyle.System;
				OptINS[i].Location = new System.Drawing.Point(8, 20 + 20 * i);
				OptINS[i].Size = new System.Drawing.Size(192, 16);
				OptINS[i].TabIndex = i;
				GBoxINS.Controls.Add(OptINS[i]);
			}

			Aceptar.Location = new System.Drawing.Point(28, 288);
			Cancelar.Location = new System.Drawing.Point(132, 288);

			ClientSize = new System.Drawing.Size(224, 332);
			Controls.Add(LblTitulo);
			Controls.Add(GBoxGPS);
			Controls.Add(GBoxINS);
		}

		// cada vez que se muestra toma los valores del panel
		protected override void OnVisibleChanged(System.EventArgs e)
		{
			if (Visible)
			{
				Top = PanelPadre.ParentForm.Top;
				// Puts the form level with the top of the main window, with its right edge 20 px
				// beyond that window's right edge.
				Left = PanelPadre.ParentForm.Left + PanelPadre.ParentForm.Width - Width + 20;
				InterComAerotri.DatosGPS d = PanelPadre.datosgps;
				for (int i = 0; i < valores.Length; i++)
				{
					// A stored code outside valores leaves that group with no button checked.
					OptGPS[i].Checked = (d.tdgps == valores[i]);
					OptINS[i].Checked = (d.tdins == valores[i]);
				}
			}
			base.OnVisibleChanged(e);
		}

		protected override void Aceptar_Click(object sender, System.EventArgs e)
		{
			// A group with no checked button leaves its stored code unchanged.
			for (int i = 0; i < valores.Length; i++)
			{
				if (OptGPS[i].Checked)
					PanelPadre.datosgps.tdgps = valores[i];
				if (OptINS[i].Checked)
					PanelPadre.datosgps.tdins = valores[i];
			}
			Hide();
		}

		protected override void update_idioma()
		{
			LblTitulo.Text = get_texto(Textos.Cods.Errores_sistemáticos_GPS);
			for (int i = 0; i < 2; i++)
			{
				RadioButton[] Opt = (i == 0) ? OptGPS : OptINS;
				Opt[0].Text = get_texto(Textos.Cods.Sin_errores_0);
				Opt[1].Text = get_texto(Textos.Cods.Permanente_Offset);
				Opt[2].Text = get_texto(Textos.Cods.Constante_1);
				Opt[3].Text = get_texto(Textos.Cods.Lineal_2);
			}
			// The base update_idioma is not called, so the button captions are set here.
			Aceptar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Aceptar, idioma);
			Cancelar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Cancelar, idioma);
		}

		private string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod, idioma);
		}
	}
}
