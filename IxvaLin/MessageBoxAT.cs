/*
 * Shows a reusable modal message box whose buttons are built for each call. Show lays out the
 * message label, sizes it between MinWidth and MaxWidth, arranges the buttons in a centred grid
 * under it and blocks in ShowDialog. A button click stores its 1-based position in returnedButton
 * and closes the form. The Closing handler cancels the close, removes the buttons and hides the
 * form, so the same form and label serve every later call. returnedButton reads 0 when the box is
 * closed without using a button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Esta otra clase se creó porque el MessageBox de .Net no permite crear botones personalizados
	/// </summary>
	public class MessageBoxAT
	{
		protected FormMessageBox Form1;
		public BaseLabel Label1;
		protected ContainerControl PanelBotones;
		public Form Owner
		{
			set
			{
				Form1.Owner = value;
			}
		}
		protected BotAceptar[] Botones;
		public Color BotBackColor;
		public Icon Icono
		{
			set
			{
				Form1.Icon = value;
			}
		}
		public string Caption
		{
			set
			{
				Form1.Text = value;
			}
		}
		public Color BackColor
		{
			get
			{
				return Form1.BackColor;
			}
			set
			{
				Form1.BackColor = value;
			}
		}
		public Color CaptionBackColor
		{
			get
			{
				return Form1.TopBackColor;
			}
			set
			{
				Form1.TopBackColor = value;
			}
		}
		public int MinWidth;
		public int MaxWidth;
		public int returnedButton;
		public MessageBoxAT()
		{
			Form1 = new FormMessageBox();
			Label1 = new BaseLabel();
			Label1.RefLocation = new Point(0, 0);
			Label1.Margins = new Margenes(20, 20, 14, 18);
			Label1.Autoref = false;
			Label1.TextAlign = new TwoDimAlignment(0.5f, 0.0f);
			Label1.InterlineSpace = 1;
			PanelBotones = new ContainerControl();
			MinWidth = 100;
			MaxWidth = 600;
			Form1.Controls.Add(Label1);
			Form1.Controls.Add(PanelBotones);
			Botones = new BotAceptar[0];
			BotBackColor = Colores.NETColor(Colores.cBoton);
			Form1.Activated += new System.EventHandler(Form1_Activated);
			Form1.Closing += new CancelEventHandler(Form1_Closing);
		}
		/// <summary>
		/// Brings the box to the front and focuses the accept button each time it is activated;
		/// both branches of Show set AcceptButton before the dialog opens.
		/// </summary>
		protected void Form1_Activated(Object sender, EventArgs e)
		{
			Form1.TopMost = true;
			((Control)Form1.AcceptButton).Focus();
		}
		protected void Form1_Closing(Object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			Form1.TopMost = false;
			Label1.Text = "";
			Label1.AutoSizex = true;
			for (int i = 0; i < Botones.Length; i++)
			{
				PanelBotones.Controls.Remove(Botones[i]);
			}
			Botones = new BotAceptar[0];
			Form1.Hide();
		}
		/// <summary>
		/// DefaultButton is 1-based and is kept in returnedButton only until Show(string) picks the
		/// accept button. With an empty Buttons array, no buttons are created and PanelTop's close
		/// button stays the default.
		/// </summary>
		public void Show(string Message, string[] Buttons, int DefaultButton)
		{
			int i;
			int n = Buttons.Length;
			if (n != 0)
			{
				Botones = new BotAceptar[n];
				for (i = 0; i < n; i++)
				{
					Botones[i] = new BotAceptar();
					Botones[i].TabIndex = i;
					Botones[i].BackColor = BotBackColor;
					Botones[i].Text = Buttons[i];
					Botones[i].Click += new System.EventHandler(Boton_Click);
				}
				returnedButton = DefaultButton;
			}
			Show(Message);
		}
		
		/// <summary>
		/// Reads a null-terminated UTF-16 string from the pointer.
		/// </summary>
		public unsafe void Show(char* mensaje)
		{
			Show(new string(mensaje));
		}
		public void Show(string Message)
		{
			if (Form1.Visible)
			{
				Form1.Hide();
			}
			Label1.MaxWidth = 240;
			Label1.Text = Message;
			// Long texts are widened in 60-pixel steps up to MaxWidth. Widening stops once the
			// line count fits a budget that starts at 6 and grows by one each step; with MaxWidth
			// 600, the label tops out at 600.
			if (Label1.Lines > 4)
			{
				int Li = 6;
				while (Label1.MaxWidth + 60 <= MaxWidth)
				{
					Label1.MaxWidth += 60;
					if (Label1.Lines <= Li)
					{
						break;
					}
					Li++;
				}
			}
			if (Label1.Width < MinWidth)
			{
				Label1.AutoSizex = false;
				Label1.Width = MinWidth;
			}
			if (Botones.Length != 0)
			{
				// A column is one button width plus 24. At least one column is used, and at least
				// two when there are several buttons; the label is widened if those columns do not
				// fit across it.
				int BWidth = Botones[0].Width + 24;
				int Cols = Label1.Width / BWidth;
				if (Cols == 0)
				{
					Cols = 1;
				}
				if (Cols == 1 && Botones.Length > 1)
				{
					Cols = 2;
				}
				if (Cols > Label1.Width / BWidth)
				{
					Label1.AutoSizex = false;
					Label1.Width = Cols * BWidth;
				}
				float Dx = (float) (Label1.Width) / (float) (Cols);
				// Left offset that centres a button inside its column, rounded up by the added
				// 0.5.
				float Dxb = (float) (Label1.Width - Cols * Botones[0].Width) / (float) (2 * Cols) + 0.5f;
				float FBXi;
				int Dy = 4;
				int Filas,
				Cols2,
				i = 0;
				// Full rows are placed while Filas stays positive. For example, 5 buttons in 2
				// columns give Filas 4, then 2, filling indexes 0 to 3; the fifth button goes to
				// the centred last row below.
				Filas = Botones.Length - Cols + 1;
				while (Filas > 0)
				{
					Cols2 = 0;
					FBXi = Dxb;
					while (Cols2 < Cols)
					{
						Botones[i].Location = new Point((int) (FBXi), Dy);
						Cols2++;
						i++;
						FBXi += Dx;
					}
					Filas -= Cols;
					Dy += 40;
				}
				if (i != Botones.Length)
				{
					Cols = Botones.Length - i;
					FBXi = (Label1.Width - Cols * Dx) * 0.5f + Dxb;
					while (i < Botones.Length)
					{
						Botones[i].Location = new Point((int) (FBXi), Dy);
						i++;
						FBXi += Dx;
					}
					Dy += 40;
				}
				PanelBotones.Location = new Point(0, Label1.Height);
				PanelBotones.Size = new Size(Label1.Width, Dy);
				PanelBotones.Controls.AddRange(Botones);
				Form1.ClientSize = new Size(Label1.Width, PanelBotones.Bottom);
				Form1.AcceptButton = Botones[returnedButton - 1];
			}
			else
			{
				Form1.DefaultCerrar();
				Form1.ClientSize = Label1.Size;
			}
			returnedButton = 0;
			Form1.ShowDialog();
		}
		private void Boton_Click(Object sender, EventArgs e)
		{
			int i;
			// Resivo utiliza proc. B es el objeto
			// que el usuario presiono
			for (i = 0; i < Botones.Length; i++)
			{
				if (sender == Botones[i])
				{
					break;
				}
			}
			returnedButton = i + 1;
			Form1.Close();
		}
		protected class FormMessageBox : FormTools
		{
			public FormMessageBox()
			{
				PanelTop.BotMin.Parent = null;
				TopMost = true;
				StartPosition = FormStartPosition.CenterScreen;
				this.BackColor = Colores.NETColor(4293386452);
				DefaultCerrar();
			}
			public void DefaultCerrar()
			{
				AcceptButton = PanelTop.BotCerrar;
			}
			public Color TopBackColor
			{
				get
				{
					return PanelTop.BackColor;
				}
				set
				{
					PanelTop.BackColor = value;
				}
			}
		}
	}
}
