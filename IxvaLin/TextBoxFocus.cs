using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// TextBox que selecciona todo su texto al recibir el foco y que
	/// puede filtrar las teclas según el tipo de dato que admite.
	/// </summary>
	public class TextBoxFocus : TextBox
	{
		/// <summary>
		/// Tipo de textbox: I entero, F flotante, D con decimales, T texto.
		/// </summary>
		protected char tipo = 'T';

		/// <summary>
		/// Constructor por defecto (texto libre).
		/// </summary>
		public TextBoxFocus()
		{
		}

		/// <summary>
		/// Constructor con tipo.
		/// </summary>
		/// <param name="type">
		/// Tipo de textbox: I entero, F flotante, D con decimales, T texto.
		/// </param>
		public TextBoxFocus(char type)
		{
			// Upper-casing lets 'i', 'f' and 'd' pick the same filters as 'I', 'F' and 'D'. Any
			// other letter reaches the default case and accepts every key.
			tipo = char.ToUpperInvariant(type);
		}

		/// <summary>
		/// Constructor con método de Validación incluído.
		/// </summary>
		/// <param name="p">
		/// Puntero validador de las teclas.
		/// </param>
		public TextBoxFocus(KeyPressEventHandler p)
		{
			// The type stays 'T' here, so only the supplied handler can reject keys.
			KeyPress += p;
		}

		/// <summary>
		/// Indica si la tecla se admite en un textbox del tipo dado.
		/// </summary>
		public static bool TeclaValida(char type, char c)
		{
			// Control characters such as backspace always pass, so editing keys work in every
			// type.
			if (char.IsControl(c)) return true;
			switch (type)
			{
				case 'I':
					// Each key is checked alone, not by its position, so a sign is accepted
					// anywhere in the text.
					return char.IsDigit(c) || c == '-' || c == '+';
				case 'D':
					return char.IsDigit(c) || c == '-' || c == '+' || c == '.';
				case 'F':
					return char.IsDigit(c) || c == '-' || c == '+' || c == '.' || c == 'e' || c == 'E';
				default:
					return true;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Handled is set before base raises KeyPress, so handlers added from outside see the
			// key already rejected.
			if (!TeclaValida(tipo, e.KeyChar))
				e.Handled = true;
			base.OnKeyPress(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// The text is selected after base has processed the focus, so typing replaces the
			// whole value.
			SelectAll();
		}
	}

	/// <summary>
	/// TextBox para números reales.
	/// </summary>
	public class FloatTextBox : TextBoxFocus
	{
		public FloatTextBox() : base('F')
		{
		}
	}

	/// <summary>
	/// TextBox para números enteros.
	/// </summary>
	public class IntegerTextBox : TextBoxFocus
	{
		public IntegerTextBox() : base('I')
		{
		}
	}

	/// <summary>
	/// TextBox para números enteros con borde sencillo.
	/// </summary>
	public class IntegerTextSingle : TextBoxFocus
	{
		public IntegerTextSingle() : base('I')
		{
			BorderStyle = BorderStyle.FixedSingle;
		}
	}

	/// <summary>
	/// TextBox plano (sin apenas borde) para números enteros.
	/// </summary>
	public class IntegerTextPlano : TextBoxPlano
	{
		/// <summary>
		/// This derives from TextBoxPlano to get the flat look together with the integer filter.
		/// </summary>
		public IntegerTextPlano() : base('I')
		{
		}
	}
}
