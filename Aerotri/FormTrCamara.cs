/*
 * Converts a camera file from one format to another through a native routine. The user picks a
 * source file with an open dialog and a target file with a save dialog, each with a file-type
 * selector. Transformar_Click checks both paths and extensions, turns them into unmanaged Unicode
 * strings, calls InterComAerotri.Trficheros_camara and reports its result. While a dialog or the
 * conversion runs, the parent panel's ahora_no_se_puede_cerrar counter is raised. Closing only
 * hides the form, so it and its chosen paths can be shown again.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IxvaLin;
using Basicas;
using Globales;

namespace Aerotri
{
	public class FormTrCamara : DependentForm
	{
		private IxvaLin.BaseLabel Label1;
		private IxvaLin.BaseLabel Label2;
		private Labeltf Tffot1;
		private Labeltf Tffot2;
		private BotAceptar Transformar;
		private OpenFileDialog Open1;
		private SaveFileDialog Save1;
		private TxtBotAbrir TxtBotfot1;
		private TxtBotAbrir TxtBotfot2;
		private PanelAerotri PanelPadre;

		public FormTrCamara(PanelAerotri Form1) : base(Form1)
		{
			//
			// Required for Windows Form Designer support
			//
			PanelPadre = Form1;
			// The type selectors only exist after InitializeComponent, so their default types are
			// set after it: the source is AerotriCamara and the target is ImasterCamara.
			InitializeComponent();
			AcceptButton = Transformar;
			Tffot1.Indice = FileTypes.TipoFichero.AerotriCamara;
			Tffot2.Indice = FileTypes.TipoFichero.ImasterCamara;
			colores();
		}

		private void InitializeComponent()
		{
			TxtBotfot1=new TxtBotAbrir();
			TxtBotfot2=new TxtBotAbrir();
			Label1=new BaseLabel();
			Label2=new BaseLabel();
			Tffot1=new Labeltf(FileTypes.Filtros[FileTypes.TipoFiltro.InternaLeer]);
			Tffot2=new Labeltf(FileTypes.Filtros[FileTypes.TipoFiltro.InternaEscribir]);
			Transformar=new BotAceptar();
			Save1=new SaveFileDialog();
			Open1=new OpenFileDialog();

			Label1.RefLocation=new System.Drawing.Point(12, 10);
			Label1.TabIndex=2;
			Label2.RefLocation=new System.Drawing.Point(240, 10);
			Label2.TabIndex=3;
			Label1.Font=new System.Drawing.Font("Microsoft Sans Serif",8.25f,System.Drawing.FontStyle.Bold);
			Label2.Font=Label1.Font;
			TxtBotfot1.Location=new System.Drawing.Point(8, 32);
			TxtBotfot1.TabIndex=0;
			TxtBotfot2.Location=new System.Drawing.Point(236, 32);
			TxtBotfot2.TabIndex=1;
			TxtBotfot1.Bot.Click+=TxtBotfot1_Click;
			TxtBotfot2.Bot.Click+=TxtBotfot2_Click;
			
			Tffot1.Location=new System.Drawing.Point(8, 60);
			Tffot1.Width=92;
			Tffot1.TabIndex=4;
			Tffot2.Location=new System.Drawing.Point(236, 60);
			Tffot2.Width=92;
			Tffot2.TabIndex=5;
			Transformar.Location=new System.Drawing.Point(172, 100);
			Transformar.Size=new System.Drawing.Size(84, 24);
			Transformar.TabIndex=6;
			Transformar.Click+=Transformar_Click;

			ClientSize = new System.Drawing.Size(430, 143);
			Controls.Add(Transformar);
			Controls.Add(Tffot1);
			Controls.Add(Tffot2);
			Controls.Add(TxtBotfot1);
			Controls.Add(TxtBotfot2);
			Controls.Add(Label1);
			Controls.Add(Label2);

			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the close and hiding keeps this instance alive for reuse instead of
			// disposing it.
			e.Cancel=true;
			Hide();
		}

		private void TxtBotfot1_Click(object sender, System.EventArgs e)
		{
			// The counter is raised around the modal dialog and lowered afterwards. OpenPath is
			// passed by ref so the dialog can update the shared folder.
			PanelPadre.ahora_no_se_puede_cerrar++;
			Methods.BotAbrir_Click(TxtBotfot1, Tffot1, Open1, ref PanelPadre.ConfigPrograma.OpenPath, FileTypes.buildfiltro (FileTypes.TipoFiltro.InternaLeer, idioma));
			PanelPadre.ahora_no_se_puede_cerrar--;
		}

		private void TxtBotfot2_Click(object sender, System.EventArgs e)
		{
			PanelPadre.ahora_no_se_puede_cerrar++;
			// The target uses the save dialog but shares the same OpenPath as the source.
			Methods.BotAbrir_Click(TxtBotfot2, Tffot2, Save1, ref PanelPadre.ConfigPrograma.OpenPath, FileTypes.buildfiltro (FileTypes.TipoFiltro.InternaEscribir, idioma));
			PanelPadre.ahora_no_se_puede_cerrar--;
		}

		private void Transformar_Click(object sender, System.EventArgs e)
		{
			int ret;
			IntPtr ptr1, ptr2, ptr3;
			string texto_salida;

			// The empty check reads Text1.Text, while the extension checks below read the
			// control's Text.
			if(TxtBotfot1.Text1.Text == "" || TxtBotfot2.Text1.Text == "")
			{
				PanelPadre.MessageBoxAT.Show(get_texto(Textos.Cods.Debe_indicar_ambos_ficheros));
				return;
			}
			if (!Methods.CheckExtension(PanelPadre.MessageBoxAT, TxtBotfot1.Text, Tffot1.Indice, FileTypes.TipoFiltro.InternaLeer, idioma))
			{
				return;
			}
			if (!Methods.CheckExtension(PanelPadre.MessageBoxAT, TxtBotfot2.Text, Tffot2.Indice, FileTypes.TipoFiltro.InternaEscribir, idioma))
			{
				return;
			}
			// The counter is set to 1 here rather than incremented.
			PanelPadre.ahora_no_se_puede_cerrar = 1;
			// This is a 1024-byte buffer where the native routine can write message text. It is
			// read as Unicode, so it holds at most 512 UTF-16 characters.
			IntPtr StrFich = Marshal.AllocHGlobal(1024);
			ptr1=Marshal.StringToHGlobalUni(TxtBotfot1.Text1.Text);
			ptr2=Marshal.StringToHGlobalUni(TxtBotfot2.Text1.Text);
			try
			{
				// Each selected type's aerotri code and the language, cast to a byte, are passed
				// along. A missing native library is mapped to -2, so it shows the same message as
				// a file-open failure.
				ret=InterComAerotri.Trficheros_camara(ptr1, FileTypes.FileTypeInfos[Tffot1.Indice].aerotri, ptr2, FileTypes.FileTypeInfos[Tffot2.Indice].aerotri, StrFich, (byte)idioma);
			}
			catch (DllNotFoundException)
			{ ret = -2; }
			PanelPadre.set_message(PanelPadre.mensaje_pordefecto);
			// For return code -1 no message is shown. For -2 the open-failure text is shown, and
			// for 0 "task finished". Any other code shows the text the native routine wrote into
			// StrFich.
			if(ret!=-1)
			{
				if(ret==-2)
					texto_salida = get_texto(Textos.Cods.No_se_ha_podido_abrir_el_fichero_transfficheros);
				else if(ret==0)
					texto_salida = get_texto(Textos.Cods.Tarea_terminada);
				else
				{
					texto_salida = Marshal.PtrToStringUni(StrFich);
				}
				PanelPadre.MessageBoxAT.Show(texto_salida);
			}
			Marshal.FreeHGlobal(ptr1);
			Marshal.FreeHGlobal(ptr2);
			Marshal.FreeHGlobal(StrFich);
			// Resetting the counter to 0 lets the parent close again.
			PanelPadre.ahora_no_se_puede_cerrar = 0;
		}

		private void colores()
		{
			BackColor = Colores.NETColor(0xffe8e5de);
			Transformar.BackColor = Colores.NETColor(0xffddd8cd);
		}

		protected override void update_idioma()
		{
			// These are called on language change; actualiza refreshes each selector after its
			// short type names are replaced.
			Text = get_texto(Textos.Cods.Transformación_de_ficheros_de_camara);
			Label1.Text = get_texto(Textos.Cods.Fichero_de_origen);
			Label2.Text = get_texto(Textos.Cods.Fichero_a_generar);
			Transformar.Text = get_texto(Textos.Cods.Transformar);
			Tffot1.textos = FileTypes.GetShortNames(FileTypes.TipoFiltro.InternaLeer, idioma);
			Tffot2.textos = FileTypes.GetShortNames(FileTypes.TipoFiltro.InternaEscribir, idioma);
			Tffot1.actualiza();
			Tffot2.actualiza();
		}
		private string get_texto(Textos.Cods cod)
		{
			return Textos.get_texto(cod, idioma);
		}
	}
}
