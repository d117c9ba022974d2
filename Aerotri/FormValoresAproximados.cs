/*
 * Edits the approximate-value settings held in the parent panel's aproximados. OnLoad reads those
 * fields into the controls. Aceptar_Click converts the controls back and assigns the result to
 * PanelPadre.aproximados, then hides the form. In hacha and mult_contra a zero means "deduce
 * automatically", and mult_contra is stored in hundredths. Choosing the "value" radio button in a
 * group enables that group's text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Basicas;
using IxvaLin;
using Globales;

namespace Aerotri
{
	public class FormValoresAproximados : FormLabelMove
	{
		private Label LblTitulo;
		private ContainerControl panel1;
		private Label label2;
		private CheckBox optMMcc;
		private GroupBox GBoxhacha;
		private RadioButton opthachaDeducir;
		private RadioButton opthachaValor;
		private IntegerTextBox txthacha;
		private GroupBox GBoxcamino;
		private RadioButton optcaminoDeducir;
		private RadioButton optcaminoValor;
		private FloatTextBox txtcamino;
		private GroupBox GBoxGPSINS;
		private RadioButton optGPSsi;
		private RadioButton optGPSno;

		private PanelAerotri PanelPadre;

		public FormValoresAproximados(PanelAerotri Form1): base(Form1)
		{
//
// Required for Windows Form Designer support
//
			PanelPadre = Form1;
			InitializeComponent();
			// Both text boxes start disabled, so they take the form's colour to look inactive.
			txthacha.BackColor = BackColor;
			txtcamino.BackColor = BackColor;
		}

		private void InitializeComponent()
		{
			LblTitulo= new System.Windows.Forms.Label();
			panel1= new System.Windows.Forms.ContainerControl();
			optMMcc=new System.Windows.Forms.CheckBox();
			label2=new System.Windows.Forms.Label();
			GBoxhacha=new GroupBox();
			opthachaDeducir=new System.Windows.Forms.RadioButton();
			opthachaValor=new System.Windows.Forms.RadioButton();
			txthacha=new IxvaLin.IntegerTextBox();
			GBoxcamino=new GroupBox();
			optcaminoDeducir=new System.Windows.Forms.RadioButton();
			optcaminoValor=new System.Windows.Forms.RadioButton();
			txtcamino=new IxvaLin.FloatTextBox();
			GBoxGPSINS=new GroupBox();
			optGPSsi=new System.Windows.Forms.RadioButton();
			optGPSno=new System.Windows.Forms.RadioButton();

			LblTitulo.Font=new System.Drawing.Font("Franklin Gothic Medium",11.25f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			LblTitulo.Location=new System.Drawing.Point(12, 12);
			LblTitulo.Size=new System.Drawing.Size(200, 20);
			LblTitulo.TabIndex=38;
			LblTitulo.TextAlign=System.Drawing.ContentAlignment.TopCenter;

			panel1.Controls.Add(optMMcc);
			panel1.Controls.Add(label2);
			panel1.Location=new System.Drawing.Point(4, 44);
			panel1.Size=new System.Drawing.Size(216, 16);
			panel1.TabIndex=3;

			label2.FlatStyle=System.Windows.Forms.FlatStyle.System;
			label2.Location=new System.Drawing.Point(4, 0);
			label2.Size=new System.Drawing.Size(84, 16);
			label2.TabIndex=0;
			optMMcc.Checked=false;
			optMMcc.Location=new System.Drawing.Point(88, 0);
			optMMcc.Size=new System.Drawing.Size(140, 17);
			optMMcc.TabIndex=1;

			GBoxhacha.Controls.Add (opthachaDeducir);
			GBoxhacha.Controls.Add (opthachaValor);
			GBoxhacha.Controls.Add (txthacha);
			GBoxhacha.Location=new System.Drawing.Point(8, 68);
			GBoxhacha.Size=new System.Drawing.Size(208, 76);
			GBoxhacha.TabIndex=4;

			opthachaDeducir.Checked=true;
			opthachaDeducir.FlatStyle=System.Windows.Forms.FlatStyle.System;
			opthachaDeducir.Location=new System.Drawing.Point(8, 32);
			opthachaDeducir.Size=new System.Drawing.Size(192, 16);
			opthachaDeducir.TabIndex=0;
			opthachaValor.FlatStyle=System.Windows.Forms.FlatStyle.System;
			opthachaValor.Location=new System.Drawing.Point(8, 52);
			opthachaValor.Size=new System.Drawing.Size(104, 16);
			opthachaValor.TabIndex=1;
			opthachaValor.CheckedChanged+=opthachaValor_CheckedChanged;
			txthacha.Enabled=false;
			txthacha.Location=new System.Drawing.Point(112, 51);
			txthacha.Width=40;
			txthacha.TabIndex=4;
			txthacha.Text="6";

			GBoxcamino.Controls.Add (optcaminoDeducir);
			GBoxcamino.Controls.Add (optcaminoValor);
			GBoxcamino.Controls.Add (txtcamino);
			GBoxcamino.Location=new System.Drawing.Point(8, 150);
			GBoxcamino.Size=new System.Drawing.Size(208, 64);
			GBoxcamino.TabIndex=5;

			optcaminoDeducir.Checked=true;
			optcaminoDeducir.FlatStyle=System.Windows.Forms.FlatStyle.System;
			optcaminoDeducir.Location=new System.Drawing.Point(8, 20);
			optcaminoDeducir.Size=new System.Drawing.Size(192, 16);
			optcaminoDeducir.TabIndex=0;
			optcaminoValor.FlatStyle=System.Windows.Forms.FlatStyle.System;
			optcaminoValor.Location=new System.Drawing.Point(8, 40);
			optcaminoValor.Size=new System.Drawing.Size(104, 16);
			optcaminoValor.TabIndex=1;
			optcaminoValor.CheckedChanged+=optcaminoValor_CheckedChanged;
			txtcamino.Enabled=false;
			txtcamino.Location=new System.Drawing.Point(112, 39);
			txtcamino.Width=40;
			txtcamino.TabIndex=5;
			txtcamino.Text="7.9";

			GBoxGPSINS.Controls.Add(optGPSsi);
			GBoxGPSINS.Controls.Add(optGPSno);
			GBoxGPSINS.Location=new System.Drawing.Point(8, 220);
			GBoxGPSINS.Size=new System.Drawing.Size(208, 64);
			GBoxGPSINS.TabIndex=39;
			
			optGPSsi.Checked=true;
			optGPSsi.FlatStyle=System.Windows.Forms.FlatStyle.System;
			optGPSsi.Location=new System.Drawing.Point(8, 40);
			optGPSsi.Size=new System.Drawing.Size(188, 16);
			optGPSsi.TabIndex=1;
			optGPSno.FlatStyle=System.Windows.Forms.FlatStyle.System;
			optGPSno.Location=new System.Drawing.Point(8, 20);
			optGPSno.Size=new System.Drawing.Size(148, 16);
			optGPSno.TabIndex=0;

			Aceptar.Location=new System.Drawing.Point (28, 302);
			Cancelar.Location=new System.Drawing.Point (132, 302);

			ClientSize = new System.Drawing.Size(224, 346);
			Controls.Add (LblTitulo );
			Controls.Add (panel1 );
			Controls.Add (GBoxhacha );
			Controls.Add (GBoxcamino);
			Controls.Add (GBoxGPSINS);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			Top=PanelPadre.ParentForm.Top;
			// With this Left, the dialog's right edge sits 20 pixels past the parent form's right
			// edge, and its top lines up with the parent's top.
			Left=PanelPadre.ParentForm.Left+PanelPadre.ParentForm.Width-Width+20;
			InterComAerotri.ValoresAproximados val = PanelPadre.aproximados;
			// The mapping is inverted: a force_mmcc of 0 means the box is checked.
			optMMcc.Checked = val.force_mmcc == 0;
			if (val.hacha==0)
			{
				opthachaDeducir.Checked=true;
			}
			else
			{
				// Checking this raises CheckedChanged, which enables and recolours the text box.
				opthachaValor.Checked=true;
				txthacha.Text=Convert.ToString(val.hacha);
			}
			if (val.mult_contra==0)
			{
				optcaminoDeducir.Checked=true;
			}
			else
			{
				optcaminoValor.Checked=true;
				// Hundredths become a decimal here, so a stored 790 shows as 7.9.
				txtcamino.Text=Convert.ToString((float)val.mult_contra/100);
			}
			// Any nonzero usa_gps selects "use". Aceptar_Click always writes 2 for that choice.
			if (val.usa_gps == 0)
			{
				optGPSno.Checked=true;
			}
			else
			{
				optGPSsi.Checked=true;
			}
			base.OnLoad(e);
		}
		private void opthachaValor_CheckedChanged(object sender, System.EventArgs e)
		{
			// An enabled box gets the window colour and a disabled one the form colour, matching
			// the constructor.
			txthacha.Enabled=opthachaValor.Checked;
			if(txthacha.Enabled)
				txthacha.BackColor=System.Drawing.SystemColors.Window;
			else
				txthacha.BackColor=BackColor;
		}

		private void optcaminoValor_CheckedChanged(object sender, System.EventArgs e)
		{
			txtcamino.Enabled=optcaminoValor.Checked;

			if (txtcamino.Enabled)
				txtcamino.BackColor=System.Drawing.SystemColors.Window;
			else
				txtcamino.BackColor=BackColor;
		}

		protected override void Aceptar_Click(object sender, System.EventArgs e)
		{
			InterComAerotri.ValoresAproximados val = PanelPadre.aproximados;
			if (optMMcc.Checked)
				val.force_mmcc=0;
			else
				val.force_mmcc=1;

			if (opthachaDeducir.Checked)
				val.hacha=0;
			else
			{
				try
				{
					// Non-numeric text, or a number outside 0..65535 such as "70000", throws. The
					// message is shown and the return keeps the form open without assigning the
					// settings.
					val.hacha=Convert.ToUInt16 (txthacha.Text);
				}
				catch(SystemException)
				{
					PanelPadre.MessageBoxAT.Show(get_texto(Textos.Cods.Valor_mínimo_puntos_comunes_erróneo));
					return;
				}
			}
			if (optcaminoDeducir.Checked)
				val.mult_contra=0;
			else
			{
				try
				{
					// The parsed value is scaled to hundredths and truncated by the cast, so "7.9"
					// gives about 790. Any SystemException raised here shows the path-parameter
					// error and keeps the form open.
					val.mult_contra=(ushort)(_gcVarios.atofl(txtcamino.Text.ToCharArray())*100);
				}
				catch(SystemException)
				{
					PanelPadre.MessageBoxAT.Show(get_texto(Textos.Cods.Valor_parámetro_camino_erróneo));
					return;
				}
			}
			if (optGPSno.Checked)
				val.usa_gps=0;
			else
				val.usa_gps=2;
			// The assignment is reached only after every field has parsed, so the parent sees the
			// full set of new values.
			PanelPadre.aproximados = val;
			Hide();
		}
		protected override void update_idioma()
		{
			label2.Text = get_texto(Textos.Cods.Tipo_de_ajuste) + ":";
			optMMcc.Text= get_texto(Textos.Cods.Fuerza_mmcc);
			LblTitulo.Text=get_texto(Textos.Cods.Valores_aproximados);
			GBoxhacha.Text=get_texto(Textos.Cods.Minimo_número_puntos_comunes);
			opthachaDeducir.Text=get_texto(Textos.Cods.Deduce_automáticamente);
			opthachaValor.Text=get_texto(Textos.Cods.El_siguiente_valor) + ":";
			optcaminoDeducir.Text=opthachaDeducir.Text;
			optcaminoValor.Text=opthachaValor.Text;
			GBoxcamino.Text=get_texto(Textos.Cods.Parámetro_de_camino);
			GBoxGPSINS.Text = get_texto(Textos.Cods.Uso_de_GPS);
			optGPSno.Text = get_texto(Textos.Cods.No_emplear);
			optGPSsi.Text = get_texto(Textos.Cods.Emplear_si_todos);
			// Aceptar and Cancelar come from the base form, so their captions come from the global
			// text table.
			Aceptar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Aceptar, idioma);
			Cancelar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Cancelar, idioma);
			// English captions are longer, so the label is widened and the checkbox moved right.
			if(idioma==Idioma.Eng)
			{
				label2.Width=94;
				optMMcc.Left=102;
			}
			else
			{
				label2.Width=84;
				optMMcc.Left=88;
			}
		}
		private string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod, idioma);
		}
	}
}
