/*
 * Edits two bit masks in the SalidaInf part of a CConfigSalida, plus a shared flag for showing
 * HTML output. set_data unpacks the masks into checkboxes and radio groups. Aceptar_Click packs
 * them back into the object held by ref_to_Data and hides the form. Both methods walk the ChkR and
 * ChkP arrays that InitializeComponent fills, so those arrays set the bit order.
 */
namespace Aerotri {
using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using Globales;
using static Aerotri.InterComAerotri;

public class FormSalidainf:FormOpcionesAlgo {
	private System.Windows.Forms.CheckBox MostrarHtml;
	private BaseLabel Label2;
	private ChkSalida ChkR0;
	private ChkSalida ChkR1;
	private ChkSalida ChkR2;
	private ChkSalida ChkR3;
	private ChkSalida ChkR4;
	private ChkSalida ChkR5;
	private BaseLabel Label3;
	private ChkSalida ChkP0;
	private ChkSalida ChkP1;
	private ChkSalida ChkP2;
	private ChkSalida ChkP3;
	private BaseLabel Label4;
	private ChkSalida ChkP4;
	private ChkSalida ChkP5;
	private ChkSalida ChkP6;
	private AlgunosTodos Preccp;
	private AlgunosTodos Precp;
	/// <summary>
	/// The counts set the mask widths: Residuos uses bits 0-5, and ParamPrec uses bits 0-6 for
	/// checkboxes, then bits 7 and 8 for the two radio groups.
	/// </summary>
	internal const short nR=6,nP=7;
	/// <summary>
	/// Array index equals bit position in the matching mask.
	/// </summary>
	private ChkSalida[] ChkR,ChkP;
	/// <summary>
	/// Held by reference, so the value set in Aceptar_Click is seen by whoever passed it in.
	/// </summary>
	private Cbool muestra_html;
	/// <summary>
	/// Shared loop counter and bit cursor reused by set_data and Aceptar_Click.
	/// </summary>
	private short i;
	private ushort t;
	public FormSalidainf(IEntorno _Entorno,Control _Where,CConfigSalida _c_,Cbool _muestra_html):base(_Entorno,_Where,_c_) {
		muestra_html=_muestra_html;
		}

	protected override void InitializeComponent() {
		Label2=new BaseLabel(); Label3=new BaseLabel(); Label4=new BaseLabel();
		MostrarHtml=new CheckBox();
		ChkR0=new ChkSalida(); ChkR1=new ChkSalida(); ChkR2=new ChkSalida();
		ChkR3=new ChkSalida(); ChkR4=new ChkSalida(); ChkR5=new ChkSalida();
		ChkP0=new ChkSalida(); ChkP1=new ChkSalida(); ChkP2=new ChkSalida();
		ChkP3=new ChkSalida(); ChkP4=new ChkSalida(); ChkP5=new ChkSalida();
		ChkP6=new ChkSalida();
		Preccp=new AlgunosTodos();
		Precp=new AlgunosTodos();
		ChkR=new ChkSalida[nR]; ChkP=new ChkSalida[nP];
		ChkR[0]=ChkR0; ChkR[1]=ChkR1; ChkR[2]=ChkR2;
		ChkR[3]=ChkR3; ChkR[4]=ChkR4; ChkR[5]=ChkR5;
		ChkP[0]=ChkP0; ChkP[1]=ChkP1; ChkP[2]=ChkP2;
		ChkP[3]=ChkP3; ChkP[4]=ChkP4; ChkP[5]=ChkP5;
		ChkP[6]=ChkP6;

		int Top=12,t_idx=2;

		MostrarHtml.Location=new Point(12,Top); Top+=10;
		MostrarHtml.Size=new Size(192,30);
		MostrarHtml.TabIndex=t_idx++;
		Top+=25;

		Label2.RefLocation=new Point(9,Top);
		Label2.TabIndex=t_idx++;
		Top+=17;
		for(i=0;i<nR;i++,Top+=16) {
			ChkR[i].Location=new Point(5,Top);
			ChkR[i].TabIndex=t_idx++;
			}
		Top+=9;
		Label3.RefLocation=new Point(9,Top);
		Label3.TabIndex=t_idx++;
		Top+=17;
		ChkP0.Location=new Point(5,Top);
		ChkP0.TabIndex=t_idx++;
		Top+=16;
		ChkP1.Location=new Point(5,Top);
		ChkP1.TabIndex=t_idx++;
		Top+=16;
		ChkP2.Location=new Point(5,Top);
		ChkP2.TabIndex=t_idx++;
		Top+=16;
		ChkP3.Location=new Point(5,Top);
		ChkP3.TabIndex=t_idx++;
		Top+=25;
		Label4.RefLocation=new Point(9,Top);
		Label4.TabIndex=t_idx++;
		Top+=17;
		ChkP4.Location=new Point(5,Top);
		ChkP4.TabIndex=t_idx++;
		Top+=16;
		Preccp.Location=new Point(32,Top);
		Top+=36;
		ChkP5.Location=new Point(5,Top);
		ChkP5.TabIndex=t_idx++;
		Top+=16;
		Precp.Location=new Point(32,Top);
		Top+=36;
		ChkP6.Location=new Point(5,Top);
		ChkP6.TabIndex=t_idx++;
		Top+=16;
		ChkP4.CheckedChanged+=new EventHandler(ChkP4_CheckedChanged);
		ChkP5.CheckedChanged+=new EventHandler(ChkP5_CheckedChanged);
		Preccp.Enabled=false;
		Precp.Enabled=false;
		Top+=18;
		Aceptar.Location=new Point(28,Top);
		Cancelar.Location=new Point(136,Top);
		AcceptButton=null;
		CancelButton=null;
		ClientSize=new Size(224,Top+44);
		Controls.Add(MostrarHtml);
		Controls.Add(Label4);
		Controls.Add(Label3);
		Controls.Add(Label2);
		Controls.Add(Precp);
		Controls.Add(Preccp);
		Controls.AddRange(new Control[] {ChkP6, ChkP5, ChkP4, ChkP3, ChkP2, ChkP1, ChkP0});
		Controls.AddRange(new Control[] {ChkR5, ChkR4, ChkR3, ChkR2, ChkR1, ChkR0});
		}

	protected override void set_data(object obj) {
		CConfigSalida c=(CConfigSalida)obj;
		t=c.S.SalidaInf.Residuos;
		for(i=0;i<nR;i++) {
			// Bit 0 goes to ChkR[0]; shifting right brings the next bit to position 0.
			ChkR[i].Checked=(t&1)!=0;
			t>>=1;
			}
		t=c.S.SalidaInf.ParamPrec;
		for(i=0;i<nP;i++) {
			ChkP[i].Checked=(t&1)!=0;
			t>>=1;
			}
		if((t&1)!=0)
			Preccp.Todos.Checked=true;
		else
			Preccp.Muestra.Checked=true;
		t>>=1;
		if((t&1)!=0)
			Precp.Todos.Checked=true;
		else
			Precp.Muestra.Checked=true;
		}
	public override void update_data() {
		base.update_data();
		// Loaded on every update, so reopening the form discards an unaccepted change to the box.
		MostrarHtml.Checked=muestra_html.b;
		}
	protected override void  Aceptar_Click(Object sender, System.EventArgs e) {
		CConfigSalida c=(CConfigSalida)ref_to_Data;
		muestra_html.b=MostrarHtml.Checked;
		// Zeroing first keeps bits of unchecked boxes from surviving from the old value.
		c.S.SalidaInf.Residuos=0;
		c.S.SalidaInf.ParamPrec=0;
		for(i=0,t=1;i<nR;i++) {
			if(ChkR[i].Checked) c.S.SalidaInf.Residuos|=t;
			t<<=1;
			}
		for(i=0,t=1;i<nP;i++) {
			if(ChkP[i].Checked) c.S.SalidaInf.ParamPrec|=t;
			t<<=1;
			}
		if(Preccp.Todos.Checked) c.S.SalidaInf.ParamPrec|=t;
		t<<=1;
		if(Precp.Todos.Checked) c.S.SalidaInf.ParamPrec|=t;
		Hide();
		}
	protected void ChkP4_CheckedChanged(object sender,System.EventArgs e) {
		// The radio group for this precision block only accepts input while its checkbox is
		// checked.
		Preccp.Enabled=ChkP4.Checked;
		}
	protected void ChkP5_CheckedChanged(object sender,System.EventArgs e) {
		Precp.Enabled=ChkP5.Checked;
		}
	protected override void update_idioma() {
		base.update_idioma();
		MostrarHtml.Text=get_texto(Textos.Cods.Mostrar_html_al_final);
		Label2.Text=get_texto(Textos.Cods.Residuos);
		ChkR[0].Text=get_texto(Textos.Cods.Fotocoordenadas);
		ChkR[1].Text=get_texto(Textos.Cods.Puntos_de_apoyo);
		ChkR[2].Text=get_texto(Textos.Cods.Observaciones_GPS);
		ChkR[3].Text=get_texto(Textos.Cods.Puntos_de_control);
		ChkR[4].Text=get_texto(Textos.Cods.Estadísticas_de_los_residuos);
		ChkR[5].Text=get_texto(Textos.Cods.Puntos_con_algún_residuo_elevado);
		Label3.Text=get_texto(Textos.Cods.Parámetros_ajustados);
		ChkP[0].Text=get_texto(Textos.Cods.Centros_de_proyección);
		ChkP[1].Text=get_texto(Textos.Cods.Puntos);
		ChkP[2].Text=get_texto(Textos.Cods.Parámetros_GPS);
		ChkP[3].Text=get_texto(Textos.Cods.Matrices_de_rotación_de_los_fotogramas);
		Label4.Text=get_texto(Textos.Cods.Precisiones);
		ChkP[4].Text=get_texto(Textos.Cods.Centros_de_proyección);
		ChkP[5].Text=get_texto(Textos.Cods.Puntos);
		ChkP[6].Text=get_texto(Textos.Cods.Parámetros_GPS);
		Preccp.Muestra.Text=get_texto(Textos.Cods.Muestra);
		Preccp.Todos.Text=get_texto(Textos.Cods.Todos);
		Precp.Muestra.Text=get_texto(Textos.Cods.Muestra);
		Precp.Todos.Text=get_texto(Textos.Cods.Todos);
		}
	string get_texto(Textos.Cods cod) { return Textos.get_texto(cod,idioma); }

	private class AlgunosTodos:ContainerControl {
		public RadioButton Muestra,Todos;
		public AlgunosTodos() {
			Muestra=new RadioButton();
			Todos=new RadioButton();
			Muestra.Location=new Point(0,0);
			Muestra.Size=new Size(80,16);
			Muestra.TabIndex=0;
			Todos.Location=new Point(0,16);
			Todos.Size=new Size(80,16);
			Todos.TabIndex=1;
			ClientSize=new Size(80,32);
			Controls.Add(Todos);
			Controls.Add(Muestra);
			}
		}
	}
}
