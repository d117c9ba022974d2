/*
 * Chooses the PDF output language stored in c.S.General.idioma. The values 0-3 select one of four
 * fixed language buttons, and 255 means the program's own language. The button names are literal
 * text and are not retranslated in update_idioma.
 */
namespace Aerotri {
using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using Globales;
using static Aerotri.InterComAerotri;

public class FormSalidapdf:FormOpcionesAlgo {
	private System.Windows.Forms.Label LabelIdioma;
	private RadioButton Opt255;
	private System.Windows.Forms.Label Label2;
	private RadioButton Opt0;
	private RadioButton Opt1;
	private RadioButton Opt2;
	private RadioButton Opt3;
	private const short nidiomas=4;
	private RadioButton[] OptIdom;
	public FormSalidapdf(IEntorno _Entorno,Control _Where,Object _c_):base(_Entorno,_Where,_c_) {}

	protected override void InitializeComponent() {
		LabelIdioma=new System.Windows.Forms.Label();
		Opt255=new RadioButton();
		Label2=new System.Windows.Forms.Label();
		Opt0=new System.Windows.Forms.RadioButton();
		Opt1=new System.Windows.Forms.RadioButton();
		Opt2=new System.Windows.Forms.RadioButton();
		Opt3=new System.Windows.Forms.RadioButton();
		OptIdom=new RadioButton[nidiomas];
		OptIdom[0]=Opt0;
		OptIdom[1]=Opt1;
		OptIdom[2]=Opt2;
		OptIdom[3]=Opt3;
		Opt0.Text="Español";
		Opt1.Text="English";
		Opt2.Text="Italiano";
		Opt3.Text="Portugues (bra)";
		LabelIdioma.Location=new Point(7,10);
		LabelIdioma.Size=new Size(120,17);
		LabelIdioma.TabIndex=2;
		Opt255.Location=new Point(16,30);
		Opt255.Size=new Size(200,18);
		Opt255.TabIndex=3;
		Label2.Location=new Point(14,50);
		Label2.Size=new Size(120,17);
		Label2.TabIndex=4;
		Opt0.Location=new Point(16,70);
		Opt0.Size=new Size(160,18);
		Opt0.TabIndex=5;
		Opt1.Location=new Point(16,88);
		Opt1.Size=new Size(160,18);
		Opt1.TabIndex=6;
		Opt2.Location=new Point(16,106);
		Opt2.Size=new Size(160,18);
		Opt2.TabIndex=7;
		Opt3.Location=new Point(16,124);
		Opt3.Size=new Size(160,18);
		Opt3.TabIndex=8;
		Aceptar.Location=new Point(28,160);
		Cancelar.Location=new Point(136,160);
		AcceptButton=null;
		CancelButton=null;
		ClientSize=new Size(224,204);
		Controls.Add(Opt3);
		Controls.Add(Opt2);
		Controls.Add(Opt1);
		Controls.Add(Opt0);
		Controls.Add(Label2);
		Controls.Add(Opt255);
		Controls.Add(LabelIdioma);
		}
	/// <summary>
	/// Shared loop index; Aceptar_Click reads its final value after the loop.
	/// </summary>
	short i;
	protected override void set_data(Object obj) {
		CConfigSalida c=(CConfigSalida)obj;
		for(i=0;i<nidiomas;i++)
			OptIdom[i].Checked=false;
		// Any value except 255 is used directly as an index, so it must be 0-3.
		if(c.S.General.idioma!=255)
			OptIdom[c.S.General.idioma].Checked=true;
		else
			Opt255.Checked=true;
		}
	protected override void Aceptar_Click(Object sender, System.EventArgs e) {
		CConfigSalida c=(CConfigSalida)ref_to_Data;
		for(i=0;i<nidiomas;i++)
			if(OptIdom[i].Checked) break;
		// i reaches nidiomas only when none of the four buttons is checked, meaning Opt255 is
		// chosen, which is stored as 255.
		if(i!=nidiomas)
			c.S.General.idioma=(byte)i;
		else
			c.S.General.idioma=255;
		Hide();
		}
	protected override void update_idioma() {
		base.update_idioma();
		LabelIdioma.Text=Globales.Textos.get_texto(Globales.Textos.Cods.Idioma,idioma);
		Opt255.Text=get_texto(Textos.Cods.Igual_que_el_idioma_del_programa);
		Label2.Text=get_texto(Textos.Cods.Otro);
		}
	string get_texto(Textos.Cods cod) { return Textos.get_texto(cod,idioma); }
	}
}
