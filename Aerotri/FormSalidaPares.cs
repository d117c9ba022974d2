/*
 * Edits the pair and strip generation options of a CConfigSalida: the minimum number of common
 * points, one of four generation modes, and whether strips are oriented the same way. set_data
 * loads them into the controls, and Aceptar_Click writes them back after checking the count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using static Aerotri.InterComAerotri;

namespace Aerotri
{
	// Opciones de la generación de pares y pasadas (ConfigSalida.ParesPasadas)
	public class FormSalidaPares : FormOpcionesAlgo
	{
		public FormSalidaPares(IEntorno _Entorno, Control _Where, CConfigSalida _c_)
			: base(_Entorno, _Where, _c_)
		{
		}

		#region variables Form
		private BaseLabel Labelnmin;
		private IntegerTextSingle Txtnmin;
		private GroupBox GBoxModo;
		private RadioButton[] OptModo;
		private GroupBox GBoxPasadas;
		private CheckBox Chkbrev;
		private const int nmodos = 4;
		#endregion

		protected override void InitializeComponent()
		{
			Labelnmin = new BaseLabel();
			Txtnmin = new IntegerTextSingle();
			GBoxModo = new GroupBox();
			OptModo = new RadioButton[nmodos];
			GBoxPasadas = new GroupBox();
			Chkbrev = new CheckBox();

			int Tp = 12;

			Labelnmin.RefLocation = new Point(8, Tp);
			Labelnmin.MaxWidth = 260;
			Labelnmin.TabIndex = 2;
			Txtnmin.Location = new Point(280, Tp);
			Txtnmin.Size = new Size(32, 20);
			Txtnmin.TabIndex = 3;
			Tp += 36;

			// modo: 0 pares principales, 1 pasadas principales, 2 también secundarias, 3 todos
			GBoxModo.Location = new Point(6, Tp);
			GBoxModo.Size = new Size(316, 24 + 20 * nmodos);
			GBoxModo.TabIndex = 4;
			for (int i = 0; i < nmodos; i++) {
				OptModo[i] = new RadioButton();
				OptModo[i].Location = new Point(10, 18 + 20 * i);
				OptModo[i].Size = new Size(300, 18);
				OptModo[i].TabIndex = i;
				GBoxModo.Controls.Add(OptModo[i]);
			}
			Tp += GBoxModo.Height + 6;

			GBoxPasadas.Location = new Point(6, Tp);
			GBoxPasadas.Size = new Size(316, 44);
			GBoxPasadas.TabIndex = 5;
			Chkbrev.Location = new Point(10, 18);
			Chkbrev.Size = new Size(300, 18);
			Chkbrev.TabIndex = 0;
			GBoxPasadas.Controls.Add(Chkbrev);
			Tp += GBoxPasadas.Height + 14;

			Aceptar.Location = new Point(72, Tp);
			Cancelar.Location = new Point(184, Tp);

			AcceptButton = null;
			CancelButton = null;
			ClientSize = new Size(328, Tp + 44);
			Controls.Add(Labelnmin);
			Controls.Add(Txtnmin);
			Controls.Add(GBoxModo);
			Controls.Add(GBoxPasadas);
		}

		protected override void set_data(Object obj)
		{
			CConfigSalida c = (CConfigSalida)obj;

			Txtnmin.Text = c.S.ParesPasadas.nmin.ToString();
			// A stored mode of 4 or more has no button, so option 0 is shown instead.
			if (c.S.ParesPasadas.modo < nmodos)
				OptModo[c.S.ParesPasadas.modo].Checked = true;
			else
				OptModo[0].Checked = true;
			Chkbrev.Checked = (c.S.ParesPasadas.brev != 0);
		}

		protected override void Aceptar_Click(object sender, EventArgs e)
		{
			CConfigSalida c = (CConfigSalida)ref_to_Data;
			byte nmin;

			try
			{
				// Convert.ToByte rejects empty text, non-digits and anything outside 0 to 255,
				// such as 300. In that case a message is shown and nothing is written.
				nmin = Convert.ToByte(Txtnmin.Text);
			}
			catch (Exception)
			{
				MessagePadre.Show(get_texto(Textos.Cods.Valor_mínimo_puntos_comunes_modelo_erróneo));
				return;
			}

			c.S.ParesPasadas.nmin = nmin;
			// If no mode button is checked, modo keeps its previous value.
			for (byte i = 0; i < nmodos; i++)
				if (OptModo[i].Checked)
					c.S.ParesPasadas.modo = i;
			// brev becomes 1 when the box is checked and 0 otherwise.
			c.S.ParesPasadas.brev = Convert.ToByte(Chkbrev.Checked);
			Hide();
		}

		protected override void update_idioma()
		{
			base.update_idioma();
			Labelnmin.Text = get_texto(Textos.Cods.Mínimo_puntos_comunes_formar_modelo) + ":";
			GBoxModo.Text = get_texto(Textos.Cods.Generación_de_pares);
			OptModo[0].Text = get_texto(Textos.Cods.Solo_pares_principales);
			OptModo[1].Text = get_texto(Textos.Cods.Solo_pasadas_principales);
			OptModo[2].Text = get_texto(Textos.Cods.También_pasadas_secundarias);
			OptModo[3].Text = get_texto(Textos.Cods.Todos_con_minimo_puntos_comunes);
			GBoxPasadas.Text = get_texto(Textos.Cods.Orientación_de_las_pasadas);
			Chkbrev.Text = get_texto(Textos.Cods.Orientar_las_pasadas_en_el_mismo_sentido);
		}

		string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod, idioma);
		}
	}
}
