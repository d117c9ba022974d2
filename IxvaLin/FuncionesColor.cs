/*
 * Turns a uint holding red, green and blue in its three low bytes into an opaque Color.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IxvaLin
{
	public class FuncionesColor
	{
		public static Color color_to_Color(uint color)
		{
			return Color.FromArgb((int)color & 0xff, (int)((color >> 8) & 0xff), (int)((color >> 16) & 0xff));
		}
	}
}
