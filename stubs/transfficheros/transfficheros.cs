// Sustituto de transfficheros.dll (transformación de ficheros entre formatos). Convierte lo que tienen los
// formatos de Aerotri, como los escribe el editor de datos: lee el fichero de origen y lo reescribe en el
// de destino según las opciones del formulario. Para otro formato contesta, por el búfer de mensajes, que
// este sustituto no lo tiene. Con FicherosAerotri leen también los sustitutos del ajuste y del modelo local.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Aerotri
{
    // Un fichero de Aerotri: bloques que empiezan en una línea "-xx ..." seguidos de líneas de datos
    internal class FicherosAerotri
    {
        internal class Bloque
        {
            public string[] cabecera;
            public List<string[]> lineas = new List<string[]>();
        }
        public List<Bloque> bloques = new List<Bloque>();

        // lee el fichero; los comentarios detrás de ';' se guardan como un campo más que empieza por ';'
        public static FicherosAerotri lee(string fichero)
        {
            var f = new FicherosAerotri();
            Bloque b = null;
            foreach (string linea in File.ReadAllLines(fichero, Encoding.Default)) {
                string l = linea.Trim();
                if (l == "")
                    continue;
                string[] c = l.Replace(";", " ;").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (c[0].StartsWith("-") && c[0].Length > 1 && !char.IsDigit(c[0][1])) {
                    b = new Bloque { cabecera = c };
                    f.bloques.Add(b);
                } else {
                    if (b == null) {
                        b = new Bloque { cabecera = new string[0] };
                        f.bloques.Add(b);
                    }
                    b.lineas.Add(c);
                }
            }
            return f;
        }

        public IEnumerable<Bloque> de(string tipo)
        {
            foreach (Bloque b in bloques)
                if (b.cabecera.Length > 0 && b.cabecera[0] == tipo)
                    yield return b;
        }

        public static double num(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        public void escribe(string fichero)
        {
            var sb = new StringBuilder();
            foreach (Bloque b in bloques) {
                if (b.cabecera.Length > 0)
                    sb.AppendLine(string.Join("\t", b.cabecera));
                foreach (string[] l in b.lineas)
                    sb.AppendLine(string.Join(" ", l).Replace(" ;", "  ;"));
                sb.AppendLine();
            }
            File.WriteAllText(fichero, sb.ToString(), Encoding.Default);
        }
    }

    internal static class transfficheros
    {
        private static readonly string[] sin_formato = {
            "Este sustituto de transfficheros no tiene el formato pedido; sólo convierte ficheros en formato de Aerotri.",
            "This replacement of transfficheros lacks the requested format; it only converts files in Aerotri format.",
            "Questo sostituto di transfficheros non ha il formato richiesto; converte soltanto file in formato di Aerotri." };
        private static readonly string[] no_se_lee = {
            "No se ha podido leer el fichero ", "The file could not be read: ", "Non è stato possibile leggere il file " };

        private static int mensaje(IntPtr buf, uint bytes, string s)
        {
            ATcrt.copia16(buf, bytes / 2, s);
            return 1;
        }

        private static string texto(string[] t, uint idioma)
        {
            return t[idioma < t.Length ? idioma : 0];
        }

        // lee el origen, deja en él sólo los bloques que conservan las opciones y lo escribe en el destino
        private static int convierte(IntPtr f1, IntPtr f2, IntPtr msg, uint bytes, uint idioma, Predicate<FicherosAerotri.Bloque> conserva)
        {
            string origen = Marshal.PtrToStringUni(f1), destino = Marshal.PtrToStringUni(f2);
            FicherosAerotri f;
            try {
                f = FicherosAerotri.lee(origen);
                f.bloques.RemoveAll(b => !conserva(b));
                f.escribe(destino);
            }
            catch (Exception) {
                return mensaje(msg, bytes, texto(no_se_lee, idioma) + origen);
            }
            return 0;
        }

        public static int Trficheros_fotogramas(IntPtr ficherof1, uint mar1, IntPtr ficherof2, uint mar2, IntPtr P_mensaje, uint idioma)
        {
            if (mar1 != 0 || mar2 != 0) // sólo fotocoordenadas de Aerotri
                return mensaje(P_mensaje, 1024, texto(sin_formato, idioma));
            return convierte(ficherof1, ficherof2, P_mensaje, 1024, idioma, b => true);
        }

        // var_formato: 0 sólo los centros de proyección, si no, también los puntos (-pp)
        public static int Trficheros_ccpp(IntPtr ficherof1, uint apr1, uint signoins, IntPtr ficherof2, uint apr2, InterComAerotri.OpcionesFormato opts, IntPtr P_mensaje, uint idioma)
        {
            if (apr1 != 1 || apr2 != 1) // sólo centros de proyección de Aerotri
                return mensaje(P_mensaje, 512, texto(sin_formato, idioma));
            return convierte(ficherof1, ficherof2, P_mensaje, 512, idioma,
                b => b.cabecera.Length > 0 && (b.cabecera[0] == "-ccpp" || b.cabecera[0] == "-pp" && opts.var_formato != 0));
        }

        public static int Trficheros_camara(IntPtr ficherof1, uint inm1, IntPtr ficherof2, uint inm2, IntPtr mensaje, uint idioma)
        {
            if (inm1 != 0 || inm2 != 0) // sólo cámaras de Aerotri
                return transfficheros.mensaje(mensaje, 1024, texto(sin_formato, idioma));
            return convierte(ficherof1, ficherof2, mensaje, 1024, idioma, b => true);
        }
    }
}
