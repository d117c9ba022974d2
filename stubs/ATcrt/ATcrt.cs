// Sustituto de ATcrt.dll (la biblioteca de E/S de Aerotri): un fichero de texto con búfer para el log del
// ajuste (toopen/towrite_string/toclose), la ruta relativa de un fichero respecto a la carpeta de un
// trabajo (relative_path16) y la liberación de las tablas que el ajuste deja tras un FicheroBnf (free_plist).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Aerotri
{
    internal static unsafe class ATcrt
    {
        private static readonly Dictionary<int, StreamWriter> abiertos = new Dictionary<int, StreamWriter>();
        private static readonly Dictionary<uint, List<IntPtr>> listas = new Dictionary<uint, List<IntPtr>>();
        private static int siguiente_id = 1;
        private static uint siguiente_lista = 1;

        // carpeta del último trabajo al que se refirieron las rutas; el ajuste resuelve con ella las relativas
        internal static string carpeta_referencia = "";

        public static int toopen(IntPtr fichero, InterComAerotri.Buffer_to* buf)
        {
            StreamWriter w;
            try {
                w = new StreamWriter(Marshal.PtrToStringUni(fichero), false, Encoding.Default);
            }
            catch (Exception) {
                buf->error_code = 1;
                return 1;
            }
            lock (abiertos) {
                abiertos[siguiente_id] = w;
                buf->id = (IntPtr)siguiente_id++;
            }
            buf->error_code = 0;
            return 0;
        }

        public static int towrite_string(InterComAerotri.Buffer_to* buf, sbyte* s)
        {
            StreamWriter w;
            lock (abiertos) {
                if (!abiertos.TryGetValue((int)buf->id, out w))
                    return 1;
            }
            w.Write(Marshal.PtrToStringAnsi((IntPtr)s).Replace("\n", Environment.NewLine));
            return 0;
        }

        public static void toclose(InterComAerotri.Buffer_to* buf)
        {
            StreamWriter w;
            lock (abiertos) {
                if (!abiertos.TryGetValue((int)buf->id, out w))
                    return;
                abiertos.Remove((int)buf->id);
            }
            w.Close();
            buf->id = (IntPtr)(-1);
        }

        // escribe en el búfer de escritura (UTF-16, buf_size caracteres) la ruta del fichero relativa a la carpeta de pathref
        public static void relative_path16(IntPtr relpath, uint buf_size, IntPtr pathref, IntPtr filename)
        {
            string fichero = Path.GetFullPath(Marshal.PtrToStringUni(filename));
            string carpeta = Path.GetDirectoryName(Path.GetFullPath(Marshal.PtrToStringUni(pathref)));
            carpeta_referencia = carpeta;
            string rel = fichero;
            string prefijo = carpeta.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (fichero.StartsWith(prefijo, StringComparison.Ordinal))
                rel = fichero.Substring(prefijo.Length);
            copia16(relpath, buf_size, rel);
        }

        internal static void copia16(IntPtr destino, uint buf_size, string s)
        {
            if (s.Length >= buf_size)
                s = s.Substring(0, (int)buf_size - 1);
            char* p = (char*)destino;
            for (int i = 0; i < s.Length; i++)
                p[i] = s[i];
            p[s.Length] = '\0';
        }

        // la ruta absoluta de un fichero del trabajo: las relativas lo son a la carpeta del trabajo
        internal static string ruta(IntPtr nombre)
        {
            string s = Marshal.PtrToStringUni(nombre);
            return Path.IsPathRooted(s) || carpeta_referencia == "" ? Path.GetFullPath(s) : Path.Combine(carpeta_referencia, s);
        }

        // memoria no gestionada que queda tras un FicheroBnf, liberada junta con free_plist
        internal static uint nueva_lista()
        {
            lock (listas) {
                listas[siguiente_lista] = new List<IntPtr>();
                return siguiente_lista++;
            }
        }

        internal static void* reserva(uint k, int bytes)
        {
            IntPtr p = Marshal.AllocHGlobal(Math.Max(bytes, 1));
            byte* b = (byte*)p;
            for (int i = 0; i < bytes; i++)
                b[i] = 0;
            lock (listas)
                listas[k].Add(p);
            return (void*)p;
        }

        public static void free_plist(uint k)
        {
            List<IntPtr> l;
            lock (listas) {
                if (!listas.TryGetValue(k, out l))
                    return;
                listas.Remove(k);
            }
            foreach (IntPtr p in l)
                Marshal.FreeHGlobal(p);
        }
    }
}
