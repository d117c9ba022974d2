// Sustituto de kernel32.dll (GetLongPathName), que no existe fuera de Windows: da la ruta completa.
using System.IO;
using System.Text;

namespace Aerotri
{
    internal static class kernel32
    {
        public static int GetLongPathName(string name, StringBuilder longname, int length)
        {
            string s;
            try {
                s = Path.GetFullPath(name);
            }
            catch (System.Exception) {
                return 0;
            }
            if (s.Length >= length)
                return s.Length + 1;
            longname.Length = 0;
            longname.Append(s);
            return s.Length;
        }
    }
}
