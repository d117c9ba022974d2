using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Globales;

namespace IxvaLin
{
	/// <summary>
	/// Formulario de opciones que edita unos datos por referencia (ref_to_Data).
	/// Crea Aceptar y Cancelar y luego llama a InitializeComponent, que ponen
	/// las subclases. Cada vez que se muestra toma el idioma del Entorno (DependentForm) y
	/// vuelve a leer los datos; al cerrarse sólo se oculta.
	/// </summary>
	public class FormOpcionesAlgo : DependentForm
	{
		protected BotAceptar Aceptar;
		protected BotAceptar Cancelar;
		/// <summary>
		/// Datos que se editan.
		/// </summary>
		protected object ref_to_Data;
		/// <summary>
		/// MessageBoxAT del entorno.
		/// </summary>
		protected MessageBoxAT MessagePadre
		{
			get { return Entorno.MessageBox; }
		}

		public FormOpcionesAlgo(IEntorno _Entorno, Control _Where, object _Data)
			: base(_Entorno)
		{
			ref_to_Data = _Data;
			Aceptar = new BotAceptar();
			Cancelar = new BotAceptar();
			Aceptar.Location = new Point(28, 56);
			Aceptar.TabIndex = 1;
			Aceptar.BackColor = Colores.NETColor(Colores.cBoton);
			Aceptar.Click += new EventHandler(Aceptar_Click);
			Cancelar.Location = new Point(136, 56);
			Cancelar.TabIndex = 2;
			Cancelar.BackColor = Aceptar.BackColor;
			Cancelar.Click += new EventHandler(Cancelar_Click);
			AcceptButton = Aceptar;
			CancelButton = Cancelar;
			BackColor = Colores.NETColor(Colores.cForm);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(224, 100);
			Controls.Add(Aceptar);
			Controls.Add(Cancelar);
			// Called last so overrides can place or size Aceptar and Cancelar, which already
			// exist. It runs before the subclass constructor body.
			InitializeComponent();
		}

		protected virtual void InitializeComponent()
		{
		}

		/// <summary>
		/// Pone en los controles los datos dados.
		/// </summary>
		protected virtual void set_data(object obj)
		{
		}

		/// <summary>
		/// Vuelve a leer los datos de referencia.
		/// </summary>
		public virtual void update_data()
		{
			set_data(ref_to_Data);
		}

		protected virtual void Aceptar_Click(object sender, EventArgs e)
		{
			Hide();
		}

		protected virtual void Cancelar_Click(object sender, EventArgs e)
		{
			Hide();
		}

		/// <summary>
		/// Muestra el formulario en la posición de pantalla dada.
		/// </summary>
		public void ShowAt(int x, int y)
		{
			// Location is kept because StartPosition is Manual.
			Location = new Point(x, y);
			Show();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Controls are refilled from ref_to_Data on every show, so values left by Cancelar do
			// not survive.
			if (Visible)
				update_data();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// The close is cancelled, so the form and its controls stay alive, only hidden, and
			// ShowAt can show them again.
			e.Cancel = true;
			Hide();
		}

		protected override void update_idioma()
		{
			Aceptar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Aceptar, idioma);
			Cancelar.Text = Globales.Textos.get_texto(Globales.Textos.Cods.Cancelar, idioma);
		}
	}
}
