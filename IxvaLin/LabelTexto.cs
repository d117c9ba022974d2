using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// Base de las parejas etiqueta-control: la etiqueta L queda a la izquierda
	/// del control, separada sep píxeles, y el control en TextLocation.
	/// </summary>
	public class LabelControl : ContainerControl
	{
		/// <summary>
		/// Etiqueta.
		/// </summary>
		public Label L;
		/// <summary>
		/// Control que acompaña a la etiqueta.
		/// </summary>
		protected Control C;
		/// <summary>
		/// Separación entre la etiqueta y el control.
		/// </summary>
		protected int sep;
		private Point textlocation;
		/// <summary>
		/// Shared by all pairs. It is read only when a pair is constructed, so changing it does not
		/// move existing pairs.
		/// </summary>
		private static int defaultsep = 2;

		/// <summary>
		/// Fija la separación por defecto de las que se creen a partir de ahora
		/// y devuelve la que había (para restaurarla después).
		/// </summary>
		public static int DefaultSep(int nueva)
		{
			int anterior = defaultsep;
			defaultsep = nueva;
			return anterior;
		}

		/// <summary>
		/// Separación por defecto actual.
		/// </summary>
		protected static int SepActual { get { return defaultsep; } }

		protected LabelControl(Control c, int _sep)
		{
			sep = _sep;
			C = c;
			L = new Label();
			L.AutoSize = true;
			L.TabIndex = 0;
			C.TabIndex = 1;
			Controls.Add(L);
			Controls.Add(C);
			// Any size change of the label (AutoSize follows its text) or of the control runs the
			// layout again, so the control stays on TextLocation.
			L.SizeChanged += new EventHandler(Partes_SizeChanged);
			C.SizeChanged += new EventHandler(Partes_SizeChanged);
			coloca();
		}

		/// <summary>
		/// Posición del control (la etiqueta queda a su izquierda).
		/// </summary>
		public Point TextLocation
		{
			get { return textlocation; }
			set { textlocation = value; coloca(); }
		}

		/// <summary>
		/// Ancho del control.
		/// </summary>
		public int TextWidth
		{
			get { return C.Width; }
			set { C.Width = value; coloca(); }
		}

		/// <summary>
		/// Coloca la etiqueta y el control, centrados en vertical, y el conjunto
		/// de modo que el control quede en TextLocation.
		/// </summary>
		protected void coloca()
		{
			// Example: label 13 px high and 50 px wide, box 20 px high, sep 2. Then h is 20, the
			// label sits at (0,3) and the box at (52,0). With TextLocation (120,20) the pair is
			// placed at (68,20).
			int h = Math.Max(L.Height, C.Height);
			L.Location = new Point(0, (h - L.Height) / 2);
			C.Location = new Point(L.Width + sep, (h - C.Height) / 2);
			Size = new Size(C.Right, h);
			Location = new Point(textlocation.X - C.Left, textlocation.Y - C.Top);
		}

		void Partes_SizeChanged(object sender, EventArgs e) { coloca(); }

		/// <summary>
		/// Filtro de teclas de un número real positivo.
		/// </summary>
		protected static void TeclasPositivo(object sender, KeyPressEventArgs e)
		{
			// Same as the F filter but also refuses '-', so no sign can be typed.
			if (e.KeyChar == '-' || !TextBoxFocus.TeclaValida('F', e.KeyChar))
				e.Handled = true;
		}
	}

	/// <summary>
	/// Etiqueta y caja de texto. Text es el texto de la caja.
	/// </summary>
	public class LabelTexto : LabelControl
	{
		/// <summary>
		/// Caja de texto.
		/// </summary>
		public TextBox T;

		public LabelTexto() : this(SepActual)
		{
		}

		public LabelTexto(int sep) : this(new TextBoxFocus(), sep)
		{
		}

		protected LabelTexto(TextBox t, int sep) : base(t, sep)
		{
			T = t;
			// A TextBoxPlano keeps its own width. Other boxes start 64 px wide.
			if (!(T is TextBoxPlano))
				T.Width = 64;
		}

		public override string Text
		{
			// T is still null while the base constructor runs, so until then Text falls back to
			// the control's own text.
			get { return T == null ? base.Text : T.Text; }
			set { if (T == null) base.Text = value; else T.Text = value; }
		}
	}

	/// <summary>
	/// Etiqueta y caja de número real.
	/// </summary>
	public class LTFloat : LabelTexto
	{
		public LTFloat() : base(new FloatTextBox(), SepActual)
		{
		}
	}

	/// <summary>
	/// Etiqueta y caja de número real positivo.
	/// </summary>
	public class LTFloatPos : LabelTexto
	{
		public LTFloatPos() : base(new TextBoxFocus(new KeyPressEventHandler(TeclasPositivo)), SepActual)
		{
		}
	}

	/// <summary>
	/// Etiqueta y caja plana de número real positivo.
	/// </summary>
	public class LTFloatPosPlano : LabelTexto
	{
		public LTFloatPosPlano(int sep) : base(new TextBoxPlano(new KeyPressEventHandler(TeclasPositivo)), sep)
		{
		}
	}

	/// <summary>
	/// Etiqueta y caja de número entero con borde sencillo.
	/// </summary>
	public class LTIntegerSingle : LabelTexto
	{
		public LTIntegerSingle() : base(new IntegerTextSingle(), SepActual)
		{
		}
	}

	/// <summary>
	/// Etiqueta y caja de un ángulo en grados, minutos y segundos.
	/// </summary>
	public class LabelTextoGrado : LabelTexto
	{
		public LabelTextoGrado() : base(new TextBoxFocus(), SepActual)
		{
			// Wider than the default 64 px so it holds texts like 40º 30' 15.5".
			T.Width = 80;
		}

		/// <summary>
		/// Ángulo escrito en la caja (FormatException si no es válido).
		/// </summary>
		public Grados Valor
		{
			// Parsed again on every read, so each access reflects the current text and may throw
			// FormatException.
			get { return Grados.Parse(T.Text); }
			// Written in the same form that Grados.Parse reads.
			set { T.Text = value.ToString(); }
		}
	}

	/// <summary>
	/// Etiqueta y casilla de verificación. Text es el texto de la etiqueta y
	/// CheckedChanged llega con la pareja como sender.
	/// </summary>
	public class LabelCheck : LabelControl
	{
		/// <summary>
		/// Casilla.
		/// </summary>
		public CheckBox T;

		public event EventHandler CheckedChanged;

		public LabelCheck() : this(SepActual)
		{
		}

		public LabelCheck(int sep) : base(new CheckBox(), sep)
		{
			T = (CheckBox)C;
			T.Size = new Size(16, 16);
			T.CheckedChanged += new EventHandler(T_CheckedChanged);
			L.Click += new EventHandler(L_Click);
		}

		public override string Text
		{
			// Falls back to the control's own text while L is still null.
			get { return L == null ? base.Text : L.Text; }
			set { if (L == null) base.Text = value; else L.Text = value; }
		}

		public bool Checked
		{
			get { return T.Checked; }
			set { T.Checked = value; }
		}

		void T_CheckedChanged(object sender, EventArgs e)
		{
			// Raised again with the pair as sender, so handlers can tell pairs apart without
			// reaching the inner box.
			if (CheckedChanged != null) CheckedChanged(this, e);
		}

		void L_Click(object sender, EventArgs e)
		{
			// Clicking the label toggles the box, just as clicking the box does.
			T.Checked = !T.Checked;
		}
	}

	/// <summary>
	/// Etiqueta y botón de opción. CheckedChanged llega con la pareja como sender.
	/// </summary>
	public class LabelRadio : LabelControl
	{
		/// <summary>
		/// Botón de opción.
		/// </summary>
		public RadioButton T;

		public event EventHandler CheckedChanged;

		public LabelRadio() : base(new RadioButton(), SepActual)
		{
			T = (RadioButton)C;
			T.Size = new Size(16, 16);
			T.CheckedChanged += new EventHandler(T_CheckedChanged);
			L.Click += new EventHandler(L_Click);
		}

		public bool Checked
		{
			get { return T.Checked; }
			set { T.Checked = value; }
		}

		void T_CheckedChanged(object sender, EventArgs e)
		{
			if (CheckedChanged != null) CheckedChanged(this, e);
		}

		void L_Click(object sender, EventArgs e)
		{
			// Clicking the label only checks the button. A radio button is unchecked by checking
			// another one in the same container.
			T.Checked = true;
		}
	}

	/// <summary>
	/// Etiqueta y botón "[...]"; Click llega con la pareja como sender.
	/// </summary>
	public class LabelBotppp : LabelControl
	{
		/// <summary>
		/// Botón "[...]".
		/// </summary>
		public Botonppp T;

		public LabelBotppp() : base(new Botonppp(), SepActual)
		{
			T = (Botonppp)C;
			T.Click += new EventHandler(T_Click);
		}

		/// <summary>
		/// Raised as the pair's own Click.
		/// </summary>
		void T_Click(object sender, EventArgs e) { OnClick(e); }
	}

	/// <summary>
	/// Etiqueta y caja de fichero con botón de abrir. Text es el texto de la caja,
	/// TextChanged y Click (el del botón) llegan con la pareja como sender.
	/// </summary>
	public class LabelTxtBotAbrir : LabelControl
	{
		/// <summary>
		/// Caja de texto con botón de abrir.
		/// </summary>
		public TxtBotAbrir T;

		public LabelTxtBotAbrir() : this(SepActual)
		{
		}

		public LabelTxtBotAbrir(int sep) : base(new TxtBotAbrir(), sep)
		{
			T = (TxtBotAbrir)C;
			T.TextChanged += new EventHandler(T_TextChanged);
			T.Click += new EventHandler(T_Click);
		}

		public override string Text
		{
			get { return T == null ? base.Text : T.Text; }
			set { if (T == null) base.Text = value; else T.Text = value; }
		}

		/// <summary>
		/// Raised again as the pair's own event, so subscribers to the pair see changes in the box
		/// text.
		/// </summary>
		void T_TextChanged(object sender, EventArgs e) { OnTextChanged(e); }

		void T_Click(object sender, EventArgs e) { OnClick(e); }
	}

	/// <summary>
	/// Etiqueta y selector de una lista (DomainUpDown de solo lectura).
	/// </summary>
	public class LabelSelectorUD : LabelControl
	{
		/// <summary>
		/// Selector.
		/// </summary>
		public DomainUpDown T;

		public LabelSelectorUD(int width, int sep) : base(new DomainUpDown(), sep)
		{
			T = (DomainUpDown)C;
			// ReadOnly limits the user to the listed items.
			T.ReadOnly = true;
			T.Width = width;
		}
	}
}
