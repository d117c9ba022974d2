/*
 * Resizes a string array while keeping its leading items, and declares small shared types: two
 * untyped pointers, a delegate mapping an index to a string, and two path strings.
 */
using Globales;
using System.Windows.Forms;

namespace Calibracion
{
    internal class Varias
    {
        public static void redim(ref string[] cadenas, int n)
        {
            int m = cadenas.Length;
            string[] temporal = new string[m];
            for (int i = 0; i < m; i++)
            {
                temporal[i] = cadenas[i];
            }
            cadenas = new string[n];
            // Shrinking drops trailing items; growing leaves new slots null.
            if (n < m) m = n;
            for (int i = 0; i < m; i++)
            {
                cadenas[i] = temporal[i];
            }
        }
    }
	
    public unsafe struct Enlaces
	{
		public void *EnlaceGrafico;
		public void *EnlaceEdTexto;
	}

	public delegate string GetFromArray(int i);

	internal struct ConfiguracionPrograma
	{
		public string OpenPath;
		public string OpenConfigPath;
	}

}
