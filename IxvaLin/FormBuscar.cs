/*
 * Shows a small tool window with two text boxes and three buttons. Each button only raises its
 * event: busca, reemplaza or reemplazatodo. The subscriber then reads Tbuscar and Treemplazar and
 * does the searching or replacing itself. The texts are filled in by update_idioma, which
 * DependentForm calls with the Entorno's language each time the form becomes visible. Estado
 * changes nothing but the window title, which shows whether the request is for every file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Buscar y reemplazar texto: avisa con los eventos busca, reemplaza y
	/// reemplazatodo; Estado indica si es en todos los ficheros.
	/// </summary>
	public class FormBuscar : DependentForm
	{
		private Label LabelBuscar, LabelReemplazar;
		private TextBoxFocus TxtBuscar, TxtReemplazar;
		private BotAceptar BotBuscar, BotReemplazar, BotReemplazartodo;
		private bool estado;

		public event EventVoid busca;
		public event EventVoid reemplaza;
		public event EventVoid reemplazatodo;

		public FormBuscar(IEntorno _Entorno) : base(_Entorno)
		{
			LabelBuscar = new Label();
			LabelReemplazar = new Label();
			TxtBuscar = new TextBoxFocus();
			TxtReemplazar = new TextBoxFocus();
			BotBuscar = new BotAceptar();
			BotReemplazar = new BotAceptar();
			BotReemplazartodo = new BotAceptar();
			LabelBuscar.Location = new Point(8, 14);
			LabelBuscar.Size = new Size(100, 16);
			TxtBuscar.Location = new Point(108, 12);
			TxtBuscar.Width = 180;
			TxtBuscar.TabIndex = 0;
			LabelReemplazar.Location = new Point(8, 42);
			LabelReemplazar.Size = new Size(100, 16);
			TxtReemplazar.Location = new Point(108, 40);
			TxtReemplazar.Width = 180;
			TxtReemplazar.TabIndex = 1;
			BotBuscar.Location = new Point(8, 74);
			BotBuscar.Width = 88;
			BotBuscar.TabIndex = 2;
			BotBuscar.Click += new EventHandler(BotBuscar_Click);
			BotReemplazar.Location = new Point(104, 74);
			BotReemplazar.Width = 88;
			BotReemplazar.TabIndex = 3;
			BotReemplazar.Click += new EventHandler(BotReemplazar_Click);
			BotReemplazartodo.Location = new Point(200, 74);
			BotReemplazartodo.Width = 88;
			BotReemplazartodo.TabIndex = 4;
			BotReemplazartodo.Click += new EventHandler(BotReemplazartodo_Click);
			BotBuscar.BackColor = BotReemplazar.BackColor = BotReemplazartodo.BackColor = Colores.NETColor(Colores.cBoton);
			// Because the find button is the AcceptButton, pressing Enter in either text box
			// raises busca, just as a click would.
			AcceptButton = BotBuscar;
			BackColor = Colores.NETColor(Colores.cForm);
			ClientSize = new Size(296, 108);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Controls.AddRange(new Control[] { LabelBuscar, TxtBuscar, LabelReemplazar, TxtReemplazar,
				BotBuscar, BotReemplazar, BotReemplazartodo });
		}

		/// <summary>
		/// Texto a buscar.
		/// </summary>
		public string Tbuscar
		{
			get { return TxtBuscar.Text; }
		}

		/// <summary>
		/// Texto con el que se reemplaza.
		/// </summary>
		public string Treemplazar
		{
			get { return TxtReemplazar.Text; }
		}

		/// <summary>
		/// true: buscar/reemplazar en todos los ficheros.
		/// </summary>
		public bool Estado
		{
			get { return estado; }
			set
			{
				estado = value;
				pon_titulo();
			}
		}

		/// <summary>
		/// The event carries no arguments. If nothing is subscribed, the click does nothing.
		/// </summary>
		private void BotBuscar_Click(object sender, EventArgs e)
		{
			if (busca != null) busca();
		}

		private void BotReemplazar_Click(object sender, EventArgs e)
		{
			if (reemplaza != null) reemplaza();
		}

		private void BotReemplazartodo_Click(object sender, EventArgs e)
		{
			if (reemplazatodo != null) reemplazatodo();
		}

		private void pon_titulo()
		{
			// This uses the idioma field as it stands. If Estado is set before the form has first
			// been shown, the title is built from whatever language was stored then. The next time
			// the form is shown, update_idioma replaces it.
			Text = Textos.get_texto(estado ? Textos.Cods.BR_entodos : Textos.Cods.BuscarReemplazar, idioma);
		}

		protected override void update_idioma()
		{
			pon_titulo();
			LabelBuscar.Text = Textos.get_texto(Textos.Cods.Buscar, idioma);
			LabelReemplazar.Text = Textos.get_texto(Textos.Cods.Reemplazar_con, idioma);
			// The find button reuses the label's text, so this line must come after
			// LabelBuscar.Text has been set.
			BotBuscar.Text = LabelBuscar.Text;
			BotReemplazar.Text = Textos.get_texto(Textos.Cods.Reemplazar, idioma);
			BotReemplazartodo.Text = Textos.get_texto(Textos.Cods.Reemplazar_todo, idioma);
		}
	}
}
