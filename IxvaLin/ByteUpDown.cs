using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaLin
{
	/// <summary>
	/// NumericUpDown de valores de 0 a 255 (componentes de un color).
	/// ValueChanged se produce también cuando el valor se cambia desde el código.
	/// </summary>
	public class ByteUpDown : NumericUpDown
	{
		public ByteUpDown()
		{
			Minimum = 0;
			Maximum = 255;
		}

		public new byte Value
		{
			get
			{
				// Minimum and Maximum keep base.Value within 0..255, so the cast keeps the number.
				return (byte)base.Value;
			}
			set
			{
				base.Value = value;
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(44, 20);
			}
		}
	}
}
