/*
 * Static helpers for file dialogs and modal forms: open a FileDialog in a remembered folder, write
 * the chosen folder back through the ref OpenPath, confirm mismatched extensions, and show a form
 * above a control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Descripción breve de Methods.
	/// </summary>
	public class Methods
	{
		/// <summary>
		/// Puts the chosen file into BotAbrir's text box and keeps Tffile's type index in step with
		/// the dialog's 1-based FilterIndex; a filter past Tffile.n leaves the type unchanged. If
		/// OpenPath cannot serve as start folder, OpenPath comes from the text box's path, or the
		/// text box is cleared. Every exception ends the method silently.
		/// </summary>
		public static void BotAbrir_Click(TxtBotAbrir BotAbrir, Labeltf Tffile, FileDialog Open1, ref string OpenPath, string filtro)
		{
			Open1.Filter = filtro;
			Open1.FileName = "";
			try
			{
				try
				{
					Open1.InitialDirectory = OpenPath;
				}
				catch (Exception E)
				{
					try
					{
						OpenPath = Path.GetDirectoryName(BotAbrir.Text1.Text);
					}
					catch (Exception E2)
					{
						BotAbrir.Text1.Text = "";
						OpenPath = Path.GetDirectoryName("");
					}
				}
				Open1.FilterIndex =  Tffile != null ? Tffile.tipof + 1 : 1;
				if (Open1.ShowDialog() == DialogResult.OK)
				{
					BotAbrir.Text1.Text = Open1.FileName;
					if (Tffile != null)
					{
						if (Open1.FileName != "" && Open1.FilterIndex <= Tffile.n)
						{
							Tffile.tipof = (byte)(Open1.FilterIndex - 1);
						}
						Tffile.actualiza();
					}
					OpenPath = Path.GetDirectoryName(Open1.FileName);
				}
			}
			catch (Exception E)
			{
			}
		}
		/// <summary>
		/// Returns the chosen path, or null on cancel or on any exception; a filtroindex of -1
		/// keeps the dialog's current FilterIndex.
		/// </summary>
		public static string AAbrir(FileDialog Open1, ref string OpenPath, string filtro, int filtroindex)
		{
			try
			{
				Open1.FileName = "";
				try
				{
					Open1.InitialDirectory = OpenPath;
				}
				catch (Exception E)
				{
					OpenPath = Path.GetDirectoryName("");
				}
				Open1.Filter = filtro;
				if (filtroindex != -1)
				{
					Open1.FilterIndex = filtroindex;
				}
				if (Open1.ShowDialog() == DialogResult.OK)
				{
					OpenPath = Path.GetDirectoryName(Open1.FileName);
					return Open1.FileName;
				}
				else
				{
					return null;
				}
			}
			catch (Exception E)
			{
				return null;
			}
		}
		public static bool CheckExtension(MessageBoxAT msgbox, string filename, FileTypes.TipoFichero supposed_filetype, FileTypes.TipoFiltro tipofiltro, Idioma idioma)
		{
			string extension;
			string Msg;
			extension = Path.GetExtension(filename);
			Msg = FileTypes.CheckExtension(tipofiltro, supposed_filetype, extension, idioma);
			if (Msg != "")
			{
				// Only the first button counts as acceptance; the second button, or closing the
				// box (returnedButton 0), returns false.
				msgbox.Show(Msg, Globales.Textos.YesNo(idioma), 1);
				if (msgbox.returnedButton != 1)
				{
					return false;
				}
			}
			return true;
		}
		public static DialogResult ShowDialogAboveOf(Control C, Form Form1)
		{
			// Puts the form's bottom edge on the control's top, then clamps it to non-negative
			// screen coordinates.
			Form1.Location = C.PointToScreen(new Point(0, -Form1.Height));
			if (Form1.Left < 0)
			{
				Form1.Left = 0;
			}
			if (Form1.Top < 0)
			{
				Form1.Top = 0;
			}
			return Form1.ShowDialog();
		}
	}
}
