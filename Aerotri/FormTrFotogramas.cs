/*
 * Form that sends a source photo-frame file and a target file, each with a chosen format, to the
 * external routine InterComAerotri.Trficheros_fotogramas. The user picks both paths with the
 * browse buttons, and the Labeltf selectors next to them hold the format of each file. The
 * Transformar button validates names and extensions, copies the paths into unmanaged Unicode
 * buffers, makes the call and reports the result code. While a dialog or the call is running, the
 * parent's ahora_no_se_puede_cerrar flag is raised.
 */
using System;
using System.IO;	//Path

using Runtime = System.Runtime.InteropServices.Marshal;

using Globales;

using IxvaLin;

namespace Aerotri
{
	public class FormTrFotogramas : DependentForm
	{
	    ///<summary>
	    ///Required designer variable.
	    ///</summary>
		private IxvaLin.BaseLabel Label1;
		private IxvaLin.BaseLabel Label2;
		private IxvaLin.Labeltf Tffot1;
		private IxvaLin.Labeltf Tffot2;
		private IxvaLin.BotAceptar Transformar;
		private System.Windows.Forms.OpenFileDialog Open1;
		private System.Windows.Forms.SaveFileDialog Save1;
		private IxvaLin.TxtBotAbrir TxtBotfot1;
		private IxvaLin.TxtBotAbrir TxtBotfot2;

		/// <summary>
		/// Parent panel, used for the shared open path, the message box, the status message and the
		/// close-lock flag.
		/// </summary>
		private PanelAerotri PanelPadre;
	    public FormTrFotogramas(PanelAerotri Form1)
	        :base(Form1)
	    {
			PanelPadre=Form1;
	        InitializeComponent();
			// Pressing Enter anywhere in the form runs the transformation.
			this.AcceptButton=Transformar;
			// Must come after InitializeComponent, because the selectors are created there; these
			// are the default source and target formats.
			Tffot1.Indice=Globales.FileTypes.TipoFichero.AerotriFotos;
			Tffot2.Indice=Globales.FileTypes.TipoFichero.PATBFotos;
			colores();
	    }

	    #region Código generado por el Diseñador de Windows Forms
	    /// <summary>
	    /// Required method for Designer support - do not modify
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent()
	    {
            this.TxtBotfot1 = new TxtBotAbrir();
            this.TxtBotfot2 = new TxtBotAbrir();
            this.Label1 = new BaseLabel();
            this.Label2 = new BaseLabel();
            this.Tffot1 = new Labeltf(FileTypes.Filtros[FileTypes.TipoFiltro.FotogramasLeer]);
            this.Tffot2 = new Labeltf(FileTypes.Filtros[FileTypes.TipoFiltro.FotogramasEscribir]);
            this.Transformar = new BotAceptar();
            this.Save1 = new System.Windows.Forms.SaveFileDialog();
            this.Open1 = new System.Windows.Forms.OpenFileDialog();

			////
			Label1.RefLocation=new System.Drawing.Point(12, 10);
			Label1.TabIndex=2;
			Label2.RefLocation=new System.Drawing.Point(240, 10);
			Label2.TabIndex=3;
			Label1.Font=new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold);
			Label2.Font=Label1.Font;
			////
			TxtBotfot1.Location=new System.Drawing.Point(8, 32);
			TxtBotfot1.TabIndex=0;
			TxtBotfot2.Location=new System.Drawing.Point(236, 32);
			TxtBotfot2.TabIndex=1;
			TxtBotfot1.Bot.Click+=new EventHandler(TxtBotfot1_Click);
			TxtBotfot2.Bot.Click+=new EventHandler(TxtBotfot2_Click);
			////
			Tffot1.Location=new System.Drawing.Point(8, 60);
			Tffot1.Width=92;
			Tffot1.TabIndex=4;
			Tffot2.Location=new System.Drawing.Point(236, 60);
			Tffot2.Width=92;
			Tffot2.TabIndex=5;
            //
			Transformar.Location=new System.Drawing.Point(172, 100);
			Transformar.Size=new System.Drawing.Size(84, 24);
			Transformar.TabIndex=6;
			Transformar.Click+=new EventHandler(Transformar_Click);

			////
	        this.ClientSize = new System.Drawing.Size(430, 143);
			this.Controls.Add(Transformar);
			this.Controls.Add(Tffot1);
			this.Controls.Add(Tffot2);
			this.Controls.Add(TxtBotfot1);
			this.Controls.Add(TxtBotfot2);
			this.Controls.Add(Label1);
			this.Controls.Add(Label2);

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
	    }
	    #endregion

	    /// <summary>
	    /// Cancelling the close and hiding instead keeps this instance and the chosen paths for the
	    /// next time it is shown.
	    /// </summary>
	    protected override void OnClosing (System.ComponentModel.CancelEventArgs e)
	    {
	        e.Cancel=true;
	        this.Hide();
	    }
		private void TxtBotfot1_Click(object sender, System.EventArgs e)
		{
			// Raised around the modal dialog and lowered afterwards, so nested raises from
			// elsewhere are kept.
			PanelPadre.ahora_no_se_puede_cerrar++;
			IxvaLin.Methods.BotAbrir_Click(TxtBotfot1,Tffot1,Open1,ref PanelPadre.ConfigPrograma.OpenPath,
				FileTypes.buildfiltro(FileTypes.TipoFiltro.FotogramasLeer,this.idioma));
			PanelPadre.ahora_no_se_puede_cerrar--;
		}
		void TxtBotfot2_Click(object sender, EventArgs e)
		{
			PanelPadre.ahora_no_se_puede_cerrar++;
			// The target uses the save dialog but shares OpenPath by reference with the source
			// button and with the GPS form, so the last folder used carries over.
			IxvaLin.Methods.BotAbrir_Click(TxtBotfot2,Tffot2,Save1,ref PanelPadre.ConfigPrograma.OpenPath,
				FileTypes.buildfiltro(FileTypes.TipoFiltro.FotogramasEscribir,this.idioma));
			PanelPadre.ahora_no_se_puede_cerrar--;
		}
		private void Transformar_Click(object sender, System.EventArgs e)
		{
			//Esto se hace después de la preparación del fichero y antes de la llamada a motor
			if (this.TxtBotfot1.Text1.Text=="" ||this.TxtBotfot2.Text1.Text=="")
			{
				// Checks run in order: both names present, source extension, the reserved .ftm
				// case, then target extension; the first failure shows its message and stops.
				PanelPadre.MessageBoxAT.Show(get_texto(Textos.Cods.Debe_indicar_ambos_ficheros));
				return;
			}
			if (!IxvaLin.Methods.CheckExtension(PanelPadre.MessageBoxAT,this.TxtBotfot1.Text,Tffot1.Indice,FileTypes.TipoFiltro.FotogramasLeer,idioma))
			{
				return;
			}
			// A target named with .ftm is accepted only when its format is AerotriFotos; this is
			// tested before the generic target check so the specific message wins.
			if (Path.GetExtension(this.TxtBotfot2.Text)==".ftm" && Tffot2.Indice!=Globales.FileTypes.TipoFichero.AerotriFotos)
			{
				PanelPadre.MessageBoxAT.Show(get_texto(Textos.Cods.La_extensión_ftm_está_reservada));
				return;
			}
			if (!IxvaLin.Methods.CheckExtension(PanelPadre.MessageBoxAT,this.TxtBotfot2.Text,Tffot2.Indice,FileTypes.TipoFiltro.FotogramasEscribir,idioma))
			{
				return;
			}

			// Set to 1, not incremented; the end of this method resets it to 0.
			PanelPadre.ahora_no_se_puede_cerrar=1;
			int error;

			// Receives the routine's error text as UTF-16, which is read back with PtrToStringUni
			// when the result is a positive or other error code.
			IntPtr MsgError=Runtime.AllocHGlobal(1024);
			//llamada
			IntPtr cbuf;
			IntPtr cbuf2;
			cbuf=Runtime.StringToHGlobalUni(this.TxtBotfot1.Text1.Text);
			cbuf2=Runtime.StringToHGlobalUni(this.TxtBotfot2.Text1.Text);

			// The aerotri byte from FileTypeInfos is the format code the external routine
			// understands.
			Byte tipobd1=FileTypes.FileTypeInfos[Tffot1.Indice].aerotri;
			Byte tipobd2=FileTypes.FileTypeInfos[Tffot2.Indice].aerotri;

			try
			{
				error=InterComAerotri.Trficheros_fotogramas(
                   cbuf,
                   tipobd1,
                   cbuf2,
                   tipobd2,
                   MsgError,(byte)(int)this.idioma);
			}
			catch (System.DllNotFoundException)
			{
				// A missing library is mapped to -2 so it is reported with its own message.
				error=-2;
			}
			PanelPadre.set_message(PanelPadre.mensaje_pordefecto);

			// A result of -1 shows no message; -2 means the library could not be loaded, 0 means
			// success, and any other value shows the text written into MsgError.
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
			// All three buffers are freed on every path that reaches here, after the message has
			// been read.
			Runtime.FreeHGlobal(MsgError);

			PanelPadre.ahora_no_se_puede_cerrar=0;
		}

		void colores()
		{
			this.BackColor=Globales.Colores.NETColor(0xFFE8E5DE);
			Transformar.BackColor=Globales.Colores.NETColor(0xFFDDD8CD);
		}

		protected override void update_idioma()
		{
			this.Text=get_texto(Textos.Cods.Transformación_de_ficheros_de_fotogramas);
			Label1.Text=get_texto(Textos.Cods.Fichero_de_origen);
			Label2.Text=get_texto(Textos.Cods.Fichero_a_generar);
			Transformar.Text=get_texto(Textos.Cods.Transformar);
			// Format names are reloaded in the current language and actualiza then applies them to
			// each selector.
			Tffot1.textos=Globales.FileTypes.GetShortNames(Globales.FileTypes.TipoFiltro.FotogramasLeer,idioma);
			Tffot2.textos=Globales.FileTypes.GetShortNames(Globales.FileTypes.TipoFiltro.FotogramasEscribir,idioma);
			Tffot1.actualiza();
			Tffot2.actualiza();
		}
		private string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod,idioma);
		}
	}
}
