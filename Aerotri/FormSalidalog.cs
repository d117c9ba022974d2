/*
 * Edits log options: an adjustment-log checkbox, a PDF-log checkbox and three numeric levels for
 * files, process and other messages. set_data ignores its argument and snapshots the current
 * control values so Cancelar_Click can restore them. get_log_level packs the three text boxes into
 * one number, and process_log_level unpacks one back into them.
 */
namespace Aerotri {
using System;
using System.Drawing;
using System.Windows.Forms;
using IxvaLin;
using Globales;
using static Aerotri.InterComAerotri;

public class FormSalidalog:FormOpcionesAlgo {
	internal System.Windows.Forms.CheckBox Chkajuste;
	internal System.Windows.Forms.CheckBox Chkpdfs;
	private System.Windows.Forms.Label Lblminimo;
	private System.Windows.Forms.Label Lblfiles;
	private System.Windows.Forms.Label Lblproceso;
	private System.Windows.Forms.Label Lblotros;
	internal CheckBox Chkminimo;
	internal IntegerTextBox Txtfiles;
	internal IntegerTextBox Txtproceso;
	internal IntegerTextBox Txtotros;
	private bool chkaj,chkpdf;
	private byte log_files,log_proceso,log_otros;
	public FormSalidalog(IEntorno _Entorno,Control _Where):base(_Entorno,_Where,null) {}

	protected override void InitializeComponent() {
		Chkajuste=new System.Windows.Forms.CheckBox();
		Chkpdfs=new System.Windows.Forms.CheckBox();
		Lblminimo=new System.Windows.Forms.Label();
		Chkminimo=new CheckBox();
		Lblfiles=new System.Windows.Forms.Label();
		Txtfiles=new IntegerTextBox();
		Lblproceso=new System.Windows.Forms.Label();
		Txtproceso=new IntegerTextBox();
		Lblotros=new System.Windows.Forms.Label();
		Txtotros=new IntegerTextBox();
		Lblminimo.FlatStyle=FlatStyle.System;
		Lblfiles.FlatStyle=FlatStyle.System;
		Lblproceso.FlatStyle=FlatStyle.System;
		Lblotros.FlatStyle=FlatStyle.System;
		Chkminimo.Checked=true;
		Chkminimo.Enabled=false;
		Txtfiles.BorderStyle=BorderStyle.None;
		Txtproceso.BorderStyle=BorderStyle.None;
		Txtotros.BorderStyle=BorderStyle.None;

		int Top=12;
		Chkajuste.Location=new Point(12,Top);
		Chkajuste.Size=new Size(180,17);
		Chkajuste.TabIndex=2;
		Top+=20;
		Chkajuste.TextAlign=ContentAlignment.BottomLeft;
		Lblminimo.Location=new Point(24,Top);
		Lblminimo.Size=new Size(120,17);
		Lblminimo.TabIndex=3;
		Chkminimo.Location=new Point(180,Top);
		Chkminimo.Size=new Size(17,16);
		Chkminimo.TabIndex=4;
		Top+=16;
		Lblfiles.Location=new Point(24,Top);
		Lblfiles.Size=new Size(152,17);
		Lblfiles.TabIndex=5;
		Txtfiles.Location=new Point(178,Top);
		Txtfiles.Size=new Size(17,15);
		Txtfiles.TabIndex=6;
		Top+=16;
		Lblproceso.Location=new Point(24,Top);
		Lblproceso.Size=new Size(80,17);
		Lblproceso.TabIndex=7;
		Txtproceso.Location=new Point(178,Top);
		Txtproceso.Size=new Size(17,15);
		Txtproceso.TabIndex=8;
		Top+=16;
		Lblotros.Location=new Point(24,Top);
		Lblotros.Size=new Size(80,17);
		Lblotros.TabIndex=9;
		Txtotros.Location=new Point(178,Top);
		Txtotros.Size=new Size(17,15);
		Txtotros.TabIndex=10;
		Top+=26;
		Chkpdfs.Location=new Point(12,Top);
		Chkpdfs.Width=192;
		Chkpdfs.TabIndex=11;
		Top+=16;
		Top+=18;
		Aceptar.Location=new Point(28,Top);
		Cancelar.Location=new Point(116,Top);
		ClientSize=new Size(206,Top+44);
		Controls.Add(Chkajuste);
		Controls.AddRange(new Control[] {Lblminimo,Chkminimo,Lblfiles,Txtfiles,Lblproceso,Txtproceso,Lblotros,Txtotros});
		Controls.Add(Chkpdfs);
		}
	protected override void  set_data(Object obj) {
		chkaj=Chkajuste.Checked;
		chkpdf=Chkpdfs.Checked;
		try {
			log_files=Convert.ToByte(Txtfiles.Text);
			}
		catch(Exception e) {
			// Unparsable text is remembered as 255, which Cancelar_Click writes back as "255".
			log_files=255;
			}
		try {
			log_proceso=Convert.ToByte(Txtproceso.Text);
			}
		catch(Exception e) {
			log_proceso=255;
			}
		try {
			log_otros=Convert.ToByte(Txtotros.Text);
			}
		catch(Exception e) {
			log_otros=255;
			}
		}
	protected override void  Cancelar_Click(Object sender, System.EventArgs e) {
		Chkajuste.Checked=chkaj;
		Chkpdfs.Checked=chkpdf;
		Txtfiles.Text=log_files.ToString();
		Txtproceso.Text=log_proceso.ToString();
		Txtotros.Text=log_otros.ToString();
		Hide();
		}
	protected override void  Aceptar_Click(Object sender, System.EventArgs e) {
		try {
			log_files=Convert.ToByte(Txtfiles.Text);
			}
		catch(Exception ex) {
			// "-1" cannot be read as a byte, so get_log_level later treats this box as its maximum
			// level.
			Txtfiles.Text="-1";
			}
		try {
			log_proceso=Convert.ToByte(Txtproceso.Text);
			}
		catch(Exception ex) {
			Txtproceso.Text="-1";
			}
		try {
			log_otros=Convert.ToByte(Txtotros.Text);
			}
		catch(Exception ex) {
			Txtotros.Text="-1";
			}
		Hide();
		}
	/// <summary>
	/// Bits 0-1 hold files (clamped to 3), bit 2 holds otros (clamped to 1) and bits 3-4 hold
	/// proceso (clamped to 3); files=2, otros=1, proceso=3 gives 2|4|24=30.
	/// </summary>
	public ushort get_log_level() {
		ushort value;
		try {
			value=Convert.ToByte(Txtfiles.Text);
			}
		catch(Exception e) {
			value=255;
			}
		if(value>3)
			value=3;
		ushort ret=value;
		try {
			value=Convert.ToByte(Txtotros.Text);
			}
		catch(Exception e) {
			value=255;
			}
		if(value>1)
			value=1;
		ret|=(ushort)(value<<2);
		try {
			value=Convert.ToByte(Txtproceso.Text);
			}
		catch(Exception e) {
			value=255;
			}
		if(value>3)
			value=3;
		ret|=(ushort)(value<<3);
		return ret;
		}
	/// <summary>
	/// Reverses get_log_level: 30 gives files 30&amp;3=2, then 7&amp;1=1 for otros, then 3&amp;3=3
	/// for proceso.
	/// </summary>
	public void process_log_level(ushort level) {
		Txtfiles.Text=((level)&3).ToString();
		level>>=2;
		Txtotros.Text=((level)&1).ToString();
		level>>=1;
		Txtproceso.Text=((level)&3).ToString();
		}
	protected override void update_idioma() {
		base.update_idioma();
		Chkajuste.Text=get_texto(Textos.Cods.Log_del_ajuste);
		Lblminimo.Text=get_texto(Textos.Cods.Log_básico);
		Lblfiles.Text=get_texto(Textos.Cods.Lectura_y_escritura_de_ficheros);
		Lblproceso.Text=get_texto(Textos.Cods.Proceso);
		Lblotros.Text=get_texto(Textos.Cods.Otros);
		Chkpdfs.Text=get_texto(Textos.Cods.Logs_de_pdf);
		}
	string get_texto(Textos.Cods cod) { return Textos.get_texto(cod,idioma); }
	}
}
