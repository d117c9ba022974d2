using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Textbox sin apenas borde.
	/// </summary>
	public class TextBoxPlano : TextBoxFocus
	{
		/// <summary>
		/// Control interno para pintar trocito de borde.
		/// </summary>
		protected NoControl Label1 = new NoControl();
		
		/// <summary>
		/// Control interno para pintar trocito de borde.
		/// </summary>
		protected NoControl Label2 = new NoControl();

		/// <summary>
		/// Constructor por defecto.
		/// </summary>
		public TextBoxPlano(): base()
		{
			// initializeb para poder tener varios constructores
			initializeb();
		}
		/// <summary>
		/// Constructor con tipo.
		/// </summary>
		/// <param name="type">
		/// Tipo de textbox: I entero, F flotante, D con decimales, T texto.
		/// </param>
		public TextBoxPlano(char type): base(type)
		{
			initializeb();
		}

		/// <summary>
		/// Constructor con método de Validación incluído.
		/// </summary>
		/// <param name="p">
		/// Puntero validador.
		/// </param>
		public TextBoxPlano(KeyPressEventHandler p): base(p)
		{
			initializeb();
		}

		/// <summary>
		/// Both strips are created here again, replacing the field initializers. Label1 is a 2 px
		/// strip above the box and Label2 a 3 px strip to its right.
		/// </summary>
		protected void initializeb()
		{
			Label1 = new NoControl();
			Label2 = new NoControl();
			
			Label1.Height = 2;
			Label2.Width = 3;
			BorderStyle = BorderStyle.None;
		}

		protected override Size DefaultSize
		{
			get
			{
				// Default size is 36 x 15.
				return new Size(36, 15);
			}
		}

		/// <summary>
		/// The strips sit outside the box's own bounds, so they must be siblings in the parent and
		/// not children of the box. When the box is detached, they are detached too.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (Parent != null)
			{
				Parent.Controls.Add(Label1);
				Parent.Controls.Add(Label2);
			}
			else
				Label1.Parent = Label2.Parent = null;
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			// Label1 starts 2 px above Top, which equals its height, so it ends exactly at the
			// box's top edge.
			Label1.Location = new Point(Left, Top-2);
			Label2.Location = new Point(Right, Top);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// Width + 3 lets the top strip also cover the right strip's column. For example, a
			// width of 36 gives 39.
			Label1.Width = Width + 3;
			Label2.Left = Right;
			Label2.Height = Height;
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			// The strips take the box color so they read as extra margin.
			Label2.BackColor = Label1.BackColor = BackColor;
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Label2.Enabled = Label1.Enabled = Enabled;
			// While disabled, the strips use the system control color instead of BackColor.
			if(Enabled)
				Label2.BackColor = Label1.BackColor = BackColor;
			else
				Label2.BackColor = Label1.BackColor = SystemColors.Control;
		}
	}
}
