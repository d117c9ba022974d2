/*
 * Panel with a 3D border holding a borderless text box, a one-pixel strip along the top and a
 * button on the right; it forwards Text to the inner box and re-raises text changes, validation
 * and button clicks with the panel as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Descripción breve de TxtBotAbrir.
	/// </summary>
	public class TxtBotAbrir : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Botón de [...]
		/// </summary>
		public IxvaLin.Botonppp Bot;

		/// <summary>
		/// Caja de texto sin borde.
		/// </summary>
		public TextBox Text1;
		private System.Windows.Forms.Label label1;

		public TxtBotAbrir()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Text1 is added first so it fills the space left once label1 and Bot have docked.
		/// </summary>
		private void InitializeComponent()
		{
			Bot = new IxvaLin.Botonppp(false);
			Text1 = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			// 
			// Bot
			// 
			Bot.Dock = System.Windows.Forms.DockStyle.Right;
			Bot.BackColor = Globales.Colores.NETColor(Globales.Colores.cBoton);
			Bot.Location = new System.Drawing.Point(164, 0);
			Bot.TabIndex = 2;
			Bot.Click += new EventHandler(internalClick);
			// 
			// Text1
			// 
			Text1.AutoSize = false;
			Text1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			Text1.Dock = System.Windows.Forms.DockStyle.Fill;
			Text1.Location = new System.Drawing.Point(0, 0);
			Text1.Size = new System.Drawing.Size(164, 17);
			Text1.TabIndex = 1;
			Text1.GotFocus += new EventHandler(Text1_GotFocus);
			Text1.BackColorChanged += new EventHandler(Text1_BackColorChanged);
			Text1.EnabledChanged += new EventHandler(Text1_EnabledChanged);
			Text1.TextChanged += new System.EventHandler(internalTextChanged);
			Text1.Validated += new System.EventHandler(internalTextValidated);
			// 
			// label1
			// 
			label1.BackColor = SystemColors.Window;
			label1.Dock = System.Windows.Forms.DockStyle.Top;
			label1.Location = new System.Drawing.Point(0, 2);
			label1.Size = new System.Drawing.Size(160, 1);
			label1.TabIndex = 0;
			// 
			// TxtBotAbrir
			// 
			BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			Controls.Add(Text1);
			Controls.Add(label1);
			Controls.Add(Bot);
			TextValidated += new System.EventHandler(Text1_TrimStart);
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(184, 21);
			}
		}

		public override string Text
		{
			get
			{return Text1.Text;}
			set
			{Text1.Text=value;}
		}

		private void Text1_BackColorChanged(Object sender, EventArgs e)
		{label1.BackColor=Text1.BackColor;}
		private void Text1_EnabledChanged(Object sender, EventArgs e)
		{label1.Enabled=Text1.Enabled;}
		private void Text1_GotFocus(Object sender, EventArgs e)
		{Text1.SelectAll();}
		/// <summary>
		/// Hooked to the panel's own TextValidated, so leading spaces are trimmed after each
		/// validation.
		/// </summary>
		private void Text1_TrimStart(Object sender, EventArgs e)
		{Text1.Text=Text1.Text.TrimStart();}

		public event EventHandler TextChanged;
		public event EventHandler TextValidated;
		public event EventHandler Click;
		void internalTextChanged(object sender, EventArgs e)
		{if (TextChanged!=null) TextChanged(this,e);}
		void internalTextValidated(object sender, EventArgs e)
		{if (TextValidated!=null) TextValidated(this,e);}
		void internalClick(object sender, EventArgs e)
		{if (Click!=null) Click(this,e);}
	}
}
