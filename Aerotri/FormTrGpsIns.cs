/*
 * Form that sends a source and a target GPS point file, each with a chosen format, to the external
 * routine InterComAerotri.Trficheros_ccpp. It follows the same browse, validate, marshal and
 * report path as FormTrFotogramas. It also has a format-options group whose content depends on the
 * target format. Tffot2_IndexChanged shows the matching option panel, and Transformar_Click turns
 * the checked radio button of that same panel into OpcionesFormato.var_formato. Both methods test
 * Tffot2.Indice against the same three file types, so a format with options has to be handled in
 * both.
 */
using System;
using System.IO;	//Path

using Runtime = System.Runtime.InteropServices.Marshal;

using Globales;

using IxvaLin;

namespace Aerotri
{
	public class FormTrGpsIns : DependentForm
	{
	    ///<summary>
	    ///Required designer variable.
	    ///</summary>
		private IxvaLin.BaseLabel Label1;
		private IxvaLin.BaseLabel Label2;
		private IxvaLin.TxtBotAbrir TxtBotfot1;
		private IxvaLin.TxtBotAbrir TxtBotfot2;
		private IxvaLin.Labeltf Tffot1;
		private IxvaLin.Labeltf Tffot2;
		private IxvaLin.BotAceptar Transformar;
		private System.Windows.Forms.OpenFileDialog Open1;
		private System.Windows.Forms.SaveFileDialog Save1;
		/// <summary>
		/// Holds the three stacked option panels placed at the same spot; at most one is visible.
		/// </summary>
		private System.Windows.Forms.GroupBox GBoxOpcionesFormato;
		private System.Windows.Forms.Panel PanelAerotri;
		private System.Windows.Forms.Panel Panelori;
		private System.Windows.Forms.Panel PanelIMaster;
		private System.Windows.Forms.RadioButton OptSinMarcar;
		private System.Windows.Forms.RadioButton OptMarcadoprm;
		private System.Windows.Forms.RadioButton OptMarcadopym;
		private System.Windows.Forms.RadioButton Optori0;
		private System.Windows.Forms.RadioButton Optori1;
		private IxvaLin.BaseLabel labelPares;
		private System.Windows.Forms.RadioButton OptPairsOne;
		private System.Windows.Forms.RadioButton OptPairsBoth;

		/// <summary>
		/// Parent panel giving access to the shared open path, the message box, the status message
		/// and the close-lock flag.
		/// </summary>
		private PanelAerotri PanelPadre;
	    public FormTrGpsIns(PanelAerotri Form1)
	        :base(Form1)
	    {
			PanelPadre=Form1;
	        InitializeComponent();
			this.AcceptButton=Transformar;
			Tffot1.Indice=Globales.FileTypes.TipoFichero.PATBori;
			Tffot2.Indice=Globales.FileTypes.TipoFichero.AerotriGps;
			// Called here so the option group already matches the preset target format when the
			// form first opens.
			Tffot2_IndexChanged();
			colores();
	    }

	    #region Código generado por el Diseñador de Windows Forms
	    /// <summary>
	    /// Required method for Designer support - do not modify
	    /// the contents of this method with the code editor.
	    /// </summary>
		private void InitializeComponent() {
			this.Label1=new IxvaLin.BaseLabel();
			this.Label2=new IxvaLin.BaseLabel();
			this.TxtBotfot1=new IxvaLin.TxtBotAbrir();
			this.TxtBotfot2=new IxvaLin.TxtBotAbrir();
			this.Tffot1=new IxvaLin.Labeltf(Globales.FileTypes.Filtros[Globales.FileTypes.TipoFiltro.GPSTodosLeer]);
			this.Tffot2=new IxvaLin.Labeltf(Globales.FileTypes.Filtros[Globales.FileTypes.TipoFiltro.GPSTodosEscribir]);
			this.GBoxOpcionesFormato=new System.Windows.Forms.GroupBox();
			this.PanelAerotri=new System.Windows.Forms.Panel();
			this.OptSinMarcar=new System.Windows.Forms.RadioButton();
			this.OptMarcadoprm=new System.Windows.Forms.RadioButton();
			this.OptMarcadopym=new System.Windows.Forms.RadioButton();
			this.Panelori=new System.Windows.Forms.Panel();
			this.Optori0=new System.Windows.Forms.RadioButton();
			this.Optori1=new System.Windows.Forms.RadioButton();
			this.PanelIMaster=new System.Windows.Forms.Panel();
			this.labelPares=new IxvaLin.BaseLabel();
			this.OptPairsOne=new System.Windows.Forms.RadioButton();
			this.OptPairsBoth=new System.Windows.Forms.RadioButton();
			this.Save1=new System.Windows.Forms.SaveFileDialog();
			this.Open1=new System.Windows.Forms.OpenFileDialog();
			this.Transformar=new IxvaLin.BotAceptar();

			////
			Label1.RefLocation=new System.Drawing.Point(12, 10);
			Label1.TabIndex=2;
			Label2.RefLocation=new System.Drawing.Point(248, 10);
			Label2.TabIndex=3;
			Label1.Font=new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold);
			Label2.Font=Label1.Font;
			////
			TxtBotfot1.Location=new System.Drawing.Point(8, 32);
			TxtBotfot1.TabIndex=0;
			TxtBotfot2.Location=new System.Drawing.Point(244, 32);
			TxtBotfot2.TabIndex=1;
			TxtBotfot1.Bot.Click+=new EventHandler(TxtBotfot1_Click);
			TxtBotfot2.Bot.Click+=new EventHandler(TxtBotfot2_Click);
			////
			Tffot1.Location=new System.Drawing.Point(8, 60);
			Tffot1.Width=144;
			Tffot1.TabIndex=4;
			Tffot2.Location=new System.Drawing.Point(244, 60);
			Tffot2.Width=144;
			Tffot2.TabIndex=5;
			this.Tffot2.IndexChanged+=new IxvaLin.EventVoid(this.Tffot2_IndexChanged);
            //
			PanelAerotri.Size=new System.Drawing.Size(140, 68);
			PanelAerotri.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.OptSinMarcar,
			this.OptMarcadoprm,
			this.OptMarcadopym});
			OptSinMarcar.Location=new System.Drawing.Point(11, 4);
			OptSinMarcar.Size=new System.Drawing.Size(120, 18);
			OptSinMarcar.TabIndex=0;
			OptMarcadoprm.Location=new System.Drawing.Point(11, 24);
			OptMarcadoprm.Size=new System.Drawing.Size(120, 18);
			OptMarcadoprm.TabIndex=1;
			OptMarcadopym.Location=new System.Drawing.Point(11, 44);
			OptMarcadopym.Size=new System.Drawing.Size(120, 18);
			OptMarcadopym.TabIndex=2;
			OptMarcadoprm.Checked=true;
			Panelori.Size=new System.Drawing.Size(140, 48);
			Panelori.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.Optori0,
			this.Optori1});
			Optori0.Location=new System.Drawing.Point(11, 4);
			Optori0.Size=new System.Drawing.Size(120, 18);
			Optori0.TabIndex=0;
			Optori1.Location=new System.Drawing.Point(11, 24);
			Optori1.Size=new System.Drawing.Size(120, 18);
			Optori1.TabIndex=1;
			Optori0.Checked=true;
			PanelIMaster.Size=new System.Drawing.Size(160, 68);
			PanelIMaster.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.labelPares,
			this.OptPairsOne,
			this.OptPairsBoth});
			labelPares.RefLocation=new System.Drawing.Point(11, 5);
			labelPares.TabIndex=0;
			OptPairsOne.Location=new System.Drawing.Point(11, 24);
			OptPairsOne.Size=new System.Drawing.Size(120, 18);
			OptPairsOne.TabIndex=1;
			OptPairsBoth.Location=new System.Drawing.Point(11, 44);
			OptPairsBoth.Size=new System.Drawing.Size(140, 18);
			OptPairsBoth.TabIndex=2;
			OptPairsOne.Checked=true;
			// El tamaño se ajusta en función del tamaño de los paneles
			PanelAerotri.Location=(PanelIMaster.Location=(Panelori.Location=new System.Drawing.Point(2, 16)));
			PanelAerotri.Visible=false;
			Panelori.Visible=false;
			PanelIMaster.Visible=false;
			GBoxOpcionesFormato.Location=new System.Drawing.Point(244, 88);
			GBoxOpcionesFormato.TabIndex=10;
			GBoxOpcionesFormato.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.PanelAerotri,
			this.Panelori,
			this.PanelIMaster});
            //
			Transformar.Location=new System.Drawing.Point(80, 144);
			Transformar.Size=new System.Drawing.Size(84, 24);
			Transformar.TabIndex=11;
			Transformar.Click+=new EventHandler(Transformar_Click);

			////
	        this.ClientSize = new System.Drawing.Size(436, 192);
			this.Controls.Add(Transformar);
			this.Controls.Add(Tffot1);
			this.Controls.Add(Tffot2);
			this.Controls.Add(TxtBotfot1);
			this.Controls.Add(TxtBotfot2);
			this.Controls.Add(Label1);
			this.Controls.Add(Label2);
			this.Controls.Add(this.GBoxOpcionesFormato);

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
	    }
	    #endregion

	    protected override void OnClosing (System.ComponentModel.CancelEventArgs e)
	    {
	        e.Cancel=true;
	        this.Hide();
	    }
		private void TxtBotfot1_Click(object sender, System.EventArgs e)
		{
			// Set to 1 and back to 0 rather than counted as in the photo-frame form, so any
			// earlier raise is cleared when the dialog closes.
			PanelPadre.ahora_no_se_puede_cerrar=1;
			IxvaLin.Methods.BotAbrir_Click(TxtBotfot1,Tffot1,Open1,ref PanelPadre.ConfigPrograma.OpenPath,
				FileTypes.buildfiltro(FileTypes.TipoFiltro.GPSTodosLeer,this.idioma));
			PanelPadre.ahora_no_se_puede_cerrar=0;
		}
		void TxtBotfot2_Click(object sender, EventArgs e)
		{
			PanelPadre.ahora_no_se_puede_cerrar=1;
			IxvaLin.Methods.BotAbrir_Click(TxtBotfot2,Tffot2,Save1,ref PanelPadre.ConfigPrograma.OpenPath,
				FileTypes.buildfiltro(FileTypes.TipoFiltro.GPSTodosEscribir,this.idioma));
			PanelPadre.ahora_no_se_puede_cerrar=0;

			// Refreshes the option group in case browsing changed the target format held by
			// Tffot2.
			Tffot2_IndexChanged();
		}
		/// <summary>
		/// Hides every option panel first, then shows at most one. For example, with PATBori the
		/// 140x48 Panelori is shown and the group becomes 144x66; a format without options hides
		/// the whole group.
		/// </summary>
		private void Tffot2_IndexChanged()
		{
			PanelAerotri.Visible=false;
			Panelori.Visible=false;
			PanelIMaster.Visible=false;
			System.Windows.Forms.Panel role=null;
			if (Tffot2.Indice ==Globales.FileTypes.TipoFichero.Aerotriccpp)	//aerotri
				role=this.PanelAerotri;
			else if (Tffot2.Indice ==Globales.FileTypes.TipoFichero.PATBori)	//ori
				role=this.Panelori;
			else if (Tffot2.Indice ==Globales.FileTypes.TipoFichero.IMasterpairlist)	//ImageMaster
				role=this.PanelIMaster;

			if (role==null)
			{
				GBoxOpcionesFormato.Visible=false;
				return;
			}
			GBoxOpcionesFormato.Visible=true;
			// The extra 4 by 18 leaves room for the group's border and caption, since the panels
			// sit at (2,16) inside it.
			this.GBoxOpcionesFormato.Size=role.Size+new System.Drawing.Size(4,18);
			role.Visible=true;
		}
		private void Transformar_Click(object sender, System.EventArgs e)
		{
			//Esto se hace después de la preparación del fichero y antes de la llamada a motor
			if (this.TxtBotfot1.Text1.Text=="" ||this.TxtBotfot2.Text1.Text=="")
			{
				PanelPadre.MessageBoxAT.Show(get_texto(Textos.Cods.Debe_indicar_ambos_ficheros));
				return;
			}
			if (!IxvaLin.Methods.CheckExtension(PanelPadre.MessageBoxAT,this.TxtBotfot1.Text,Tffot1.Indice,FileTypes.TipoFiltro.GPSTodosLeer,idioma))
			{
				return;
			}
			if (!IxvaLin.Methods.CheckExtension(PanelPadre.MessageBoxAT,this.TxtBotfot2.Text,Tffot2.Indice,FileTypes.TipoFiltro.GPSTodosEscribir,idioma))
			{
				return;
			}

			int error;

            // var_formato is assigned on every branch below, and its meaning depends on the target
            // format.
            InterComAerotri.OpcionesFormato op;
            if (Tffot2.Indice == Globales.FileTypes.TipoFichero.Aerotriccpp)//aerotri
            {
                // 0 means unmarked, 1 means prm-marked and 2 means pym-marked; if nothing is
                // checked, the last value, 2, is used.
                if (OptSinMarcar.Checked) op.var_formato = 0;
                else if (OptMarcadoprm.Checked) op.var_formato = 1;
                else op.var_formato = 2;
            }
            else if (Tffot2.Indice == Globales.FileTypes.TipoFichero.PATBori)//ori
            {
                if (Optori0.Checked) op.var_formato = 0;
                else op.var_formato = 1;
            }
            else if (Tffot2.Indice == Globales.FileTypes.TipoFichero.IMasterpairlist)	//ImageMaster
            {
                if (OptPairsOne.Checked) op.var_formato = 0;
                else op.var_formato = 1;
            }
            else
            {
                // Formats without an options panel always send 0.
                op.var_formato = 0;
            }

            PanelPadre.ahora_no_se_puede_cerrar = 1;
			// Receives the routine's error text as UTF-16 when the result is neither -1, -2 nor 0.
			IntPtr MsgError=Runtime.AllocHGlobal(512);
			//llamada
			IntPtr cbuf;
			IntPtr cbuf2;
			cbuf=Runtime.StringToHGlobalUni(this.TxtBotfot1.Text1.Text); 
			cbuf2=Runtime.StringToHGlobalUni(this.TxtBotfot2.Text1.Text);

			try
			{//no se pasa tipo de estereopar para el pto de vuelo
				error=InterComAerotri.Trficheros_ccpp(
                    cbuf,
                    Globales.FileTypes.FileTypeInfos[Tffot1.Indice].aerotri,
                    0,
                    cbuf2,
                    Globales.FileTypes.FileTypeInfos[Tffot2.Indice].aerotri,
                    op,
                    MsgError, (byte)(int)this.idioma);
			}
			catch (System.DllNotFoundException)
			{
				// A missing library is mapped to -2 so it is reported with its own message.
				error=-2;
			}
			PanelPadre.set_message(PanelPadre.mensaje_pordefecto);

			// A result of -1 shows no message; -2 means the library could not be loaded, 0 means
			// success, and any other value shows the text from MsgError.
			if (error!=-1)
			{
				String msg;
				if (error==-2)
				{
					msg=get_texto(Textos.Cods.No_se_ha_podido_abrir_el_fichero_transfficheros);
				}
				else if (error==0)
				{
					msg=get_texto(Textos.Cods.Tarea_terminada);
				}
				else
					msg=Runtime.PtrToStringUni(MsgError);
				PanelPadre.MessageBoxAT.Show(msg);
			}

			//liberamos memoria no manejada
			Runtime.FreeHGlobal(cbuf);
			Runtime.FreeHGlobal(cbuf2);
			Runtime.FreeHGlobal(MsgError);
			// Cleared only after the buffers have been freed, so the parent stays locked for the
			// whole call.
			PanelPadre.ahora_no_se_puede_cerrar = 0;
		}

		void colores()
		{
			this.BackColor=Globales.Colores.NETColor(0xFFE8E5DE);
			Transformar.BackColor=Globales.Colores.NETColor(0xFFDDD8CD);
		}

		/// <summary>
		/// Refreshes every caption, including those of the hidden option panels, so switching
		/// format later shows text in the current language.
		/// </summary>
		protected override void update_idioma()
		{
			this.Text=get_texto(Textos.Cods.Transformación_de_ficheros_de_ccpp);
			Label1.Text=get_texto(Textos.Cods.Fichero_de_origen);
			Label2.Text=get_texto(Textos.Cods.Fichero_a_generar);
			Transformar.Text=get_texto(Textos.Cods.Transformar);
			
			GBoxOpcionesFormato.Text=get_texto(Textos.Cods.Opciones_del_formato);
			OptSinMarcar.Text=get_texto(Textos.Cods.Sin_marcar);
			OptMarcadoprm.Text=get_texto(Textos.Cods.Marcado_prm);//variable aerotri
			OptMarcadopym.Text=get_texto(Textos.Cods.Marcado_pym);//variable aerotri
			Optori0.Text=get_texto(Textos.Cods.Tipo0);//variable ori
			Optori1.Text=get_texto(Textos.Cods.Tipo1);//variable ori

			labelPares.Text=get_texto(Textos.Cods.Pares_a_generar);
			OptPairsOne.Text=get_texto(Textos.Cods.Pairs_one);//imagemaster
			OptPairsBoth.Text=get_texto(Textos.Cods.Pairs_both);//imagemaster
			// The format lists of both selectors are rebuilt in the current language before
			// actualiza applies them.
			Tffot1.textos=Globales.FileTypes.GetShortNames(Globales.FileTypes.TipoFiltro.GPSTodosLeer,idioma);
			Tffot2.textos=Globales.FileTypes.GetShortNames(Globales.FileTypes.TipoFiltro.GPSTodosEscribir,idioma);
			Tffot1.actualiza();
			Tffot2.actualiza();
		}
		private string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod,idioma);
		}
	}
}
