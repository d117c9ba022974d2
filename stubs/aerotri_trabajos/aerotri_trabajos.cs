// Sustituto de aerotri_trabajos.dll (trabajos de Aerotri). Lee y escribe el fichero de trabajo (.art, y la
// configuración por defecto con modo 0) en un formato de texto propio, una línea "campo = valor" por cada
// campo de InterComAerotri.Trabajo; prepara los trabajos de la relativa y del ajuste comprobando lo que
// comprueban los códigos de error de sus llamadores. El cálculo está en ajuste.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Aerotri
{
    internal static unsafe partial class aerotri_trabajos
    {
        private const string CABECERA = "# Trabajo de Aerotri";

        // Datos preparados para un cálculo: los ficheros (rutas completas) y las opciones del trabajo
        internal class DatosCalculo
        {
            public InterComAerotri.Trabajo trabajo;
            public string fotos, aproximadas, apoyo, gpsins, camara;
            public bool arbitrario;
        }

        public static IntPtr get_relativa_params()
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(new DatosCalculo()));
        }

        public static IntPtr get_absoluta_calldata()
        {
            return get_relativa_params();
        }

        public static void ATtrabajos_free(IntPtr p)
        {
            GCHandle.FromIntPtr(p).Free();
        }

        internal static DatosCalculo datos(IntPtr p)
        {
            return (DatosCalculo)GCHandle.FromIntPtr(p).Target;
        }

        public static void change_absparams(IntPtr aparams, uint kind, uint valor)
        {
            if (kind == 1) // calcular en sistema arbitrario
                datos(aparams).arbitrario = valor != 0;
        }

        #region Fichero de trabajo
        // Recorre los campos (hojas) de un tipo de estructura que está en memoria en p
        private static void recorre(Type t, byte* p, string prefijo, Action<string, Type, IntPtr> hoja)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                byte* q = p + (int)Marshal.OffsetOf(t, f.Name);
                string nombre = prefijo + f.Name;
                Type ft = f.FieldType;
                var fijo = f.GetCustomAttribute<FixedBufferAttribute>();
                if (fijo != null) {
                    int n = Marshal.SizeOf(fijo.ElementType);
                    for (int i = 0; i < fijo.Length; i++)
                        hoja(nombre + "[" + i + "]", fijo.ElementType, (IntPtr)(q + i * n));
                } else if (ft.IsPointer) {
                    continue; // punteros de la sesión (ventana, listas de ficheros): no se guardan
                } else if (ft.IsPrimitive) {
                    hoja(nombre, ft, (IntPtr)q);
                } else {
                    recorre(ft, q, nombre + ".", hoja);
                }
            }
        }

        private static string valor(Type t, IntPtr q)
        {
            if (t == typeof(IntPtr)) {
                IntPtr s = *(IntPtr*)q;
                return s == IntPtr.Zero ? "" : "\"" + Marshal.PtrToStringUni(s) + "\"";
            }
            if (t == typeof(float))
                return (*(float*)q).ToString("R", CultureInfo.InvariantCulture);
            if (t == typeof(double))
                return (*(double*)q).ToString("R", CultureInfo.InvariantCulture);
            object o = Marshal.PtrToStructure(q, t);
            return Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        private static void asigna(Type t, IntPtr q, string s)
        {
            if (t == typeof(IntPtr)) {
                *(IntPtr*)q = s.Length < 2 ? IntPtr.Zero : Marshal.StringToHGlobalUni(s.Substring(1, s.Length - 2));
                return;
            }
            var ci = CultureInfo.InvariantCulture;
            if (t == typeof(float)) *(float*)q = float.Parse(s, ci);
            else if (t == typeof(double)) *(double*)q = double.Parse(s, ci);
            else if (t == typeof(byte)) *(byte*)q = byte.Parse(s, ci);
            else if (t == typeof(sbyte)) *(sbyte*)q = sbyte.Parse(s, ci);
            else if (t == typeof(short)) *(short*)q = short.Parse(s, ci);
            else if (t == typeof(ushort)) *(ushort*)q = ushort.Parse(s, ci);
            else if (t == typeof(int)) *(int*)q = int.Parse(s, ci);
            else if (t == typeof(uint)) *(uint*)q = uint.Parse(s, ci);
        }

        // modo 0: configuración por defecto, sin los nombres de los ficheros de entrada
        public static int escribe_trabajoAT(IntPtr ficherot, InterComAerotri.Trabajo* trabajo, uint modo)
        {
            var sb = new StringBuilder();
            sb.AppendLine(CABECERA);
            recorre(typeof(InterComAerotri.Trabajo), (byte*)trabajo, "", (nombre, t, q) => {
                if (modo == 0 && nombre.StartsWith("ficheros.", StringComparison.Ordinal) && t == typeof(IntPtr))
                    return;
                sb.Append(nombre).Append(" = ").AppendLine(valor(t, q));
            });
            try {
                File.WriteAllText(Marshal.PtrToStringUni(ficherot), sb.ToString(), Encoding.UTF8);
            }
            catch (Exception) {
                return 1;
            }
            return 0;
        }

        public static int lee_trabajoAT(IntPtr ficherot, InterComAerotri.Trabajo* trabajo)
        {
            *trabajo = new InterComAerotri.Trabajo();
            trabajo->apriori.f = trabajo->apriori.pXY = trabajo->apriori.pZ = trabajo->apriori.gpsXY = float.NaN;
            trabajo->apriori.gpsZ = trabajo->apriori.insWF = trabajo->apriori.insK = float.NaN;
            // el sistema por defecto, con los valores iniciales de ControlSistema
            trabajo->sistema.nsistema = (uint)IxvaLin.SistemadeCoordenadas.Proyeccion.utm;
            trabajo->sistema.valoressistemas.kUTM = 0.9996;
            trabajo->sistema.valoressistemas.kLambert = 1.0;
            trabajo->sistema.valoressistemas.XUTM = 500e3;
            trabajo->sistema.valoressistemas.XLambert = trabajo->sistema.valoressistemas.YLambert = 600e3;
            trabajo->sistema.valoressistemas.Phi0Lambert = 144000000;
            trabajo->sistema.elip.a = 6378e3;
            trabajo->sistema.tierra.N = trabajo->sistema.tierra.ρ = 6376e3;
            trabajo->sistema.tierra.k = 1.0;

            string[] lineas;
            try {
                lineas = File.ReadAllLines(Marshal.PtrToStringUni(ficherot), Encoding.UTF8);
            }
            catch (Exception) {
                return 1;
            }
            if (lineas.Length == 0 || lineas[0] != CABECERA)
                return 2;

            var valores = new Dictionary<string, string>();
            foreach (string l in lineas) {
                int i = l.IndexOf(" = ", StringComparison.Ordinal);
                if (i > 0)
                    valores[l.Substring(0, i)] = l.Substring(i + 3);
            }
            int m = 0;
            recorre(typeof(InterComAerotri.Trabajo), (byte*)trabajo, "", (nombre, t, q) => {
                string s;
                if (!valores.TryGetValue(nombre, out s))
                    return;
                try {
                    asigna(t, q, s);
                }
                catch (FormatException) {
                    m = 3;
                }
                catch (OverflowException) {
                    m = 3;
                }
            });
            return m;
        }

        public static void libera_trabajoAT(InterComAerotri.Trabajo* trabajo)
        {
            recorre(typeof(InterComAerotri.Trabajo), (byte*)trabajo, "", (nombre, t, q) => {
                if (t == typeof(IntPtr) && *(IntPtr*)q != IntPtr.Zero) {
                    Marshal.FreeHGlobal(*(IntPtr*)q);
                    *(IntPtr*)q = IntPtr.Zero;
                }
            });
        }
        #endregion

        #region Preparación de los cálculos
        // comprueba un nombre de fichero: 0 bien, 1 no indicado, 2 no válido
        private static int nombre(IntPtr p, out string ruta)
        {
            ruta = null;
            if (p == IntPtr.Zero || Marshal.PtrToStringUni(p) == "")
                return 1;
            try {
                ruta = ATcrt.ruta(p);
            }
            catch (ArgumentException) {
                return 2;
            }
            return 0;
        }

        // comprueba una precisión (texto vacío NaN, no número 1e37): 0 bien, 1 vacía, 2 no número, 3 cero, 4 negativa
        private static int sigma(float s)
        {
            if (float.IsNaN(s)) return 1;
            if (s >= 1e37f || float.IsInfinity(s)) return 2;
            if (s == 0) return 3;
            if (s < 0) return 4;
            return 0;
        }

        // los códigos comunes: fotogramas 1-3, cámara 4-5
        private static int prepara_comun(InterComAerotri.Trabajo* t, DatosCalculo d)
        {
            int m;
            if ((m = nombre(t->ficheros.fotos, out d.fotos)) != 0)
                return m;
            if (t->tipoficheros.tffot != 0 && Path.GetExtension(d.fotos).ToLowerInvariant() == ".ftm")
                return 3;
            if (t->sensor == 0 && (m = nombre(t->ficheros.camara, out d.camara)) != 0)
                return 3 + m;
            d.trabajo = *t;
            return 0;
        }

        public static int prepara_trabajo_relativa(InterComAerotri.Trabajo* trabajo, IntPtr P_rparams)
        {
            DatosCalculo d = datos(P_rparams);
            int m = prepara_comun(trabajo, d);
            if (m != 0)
                return m;
            if (trabajo->ficheros.gpsins != IntPtr.Zero && nombre(trabajo->ficheros.gpsins, out d.gpsins) != 0)
                return 6;
            if ((m = sigma(trabajo->apriori.f)) != 0)
                return 6 + m;
            return 0;
        }

        public static int prepara_trabajo_absoluta(InterComAerotri.Trabajo* trabajo, IntPtr P_aparams, uint allow_empty)
        {
            DatosCalculo d = datos(P_aparams);
            int m = prepara_comun(trabajo, d);
            if (m != 0)
                return m;
            if ((m = nombre(trabajo->ficheros.aproximadas, out d.aproximadas)) != 0)
                return 5 + m;
            if (trabajo->ficheros.apoyo != IntPtr.Zero && nombre(trabajo->ficheros.apoyo, out d.apoyo) != 0)
                return 8;
            if (trabajo->ficheros.gpsins != IntPtr.Zero && nombre(trabajo->ficheros.gpsins, out d.gpsins) != 0)
                return 9;
            if ((m = sigma(trabajo->apriori.f)) != 0)
                return 9 + m;
            if (d.apoyo != null) {
                if ((m = sigma(trabajo->apriori.pXY)) != 0)
                    return 13 + m;
                if ((m = sigma(trabajo->apriori.pZ)) != 0)
                    return 17 + m;
            }
            if (d.gpsins != null) {
                if ((m = sigma(trabajo->apriori.gpsXY)) != 0)
                    return 21 + m;
                if ((m = sigma(trabajo->apriori.gpsZ)) != 0)
                    return 25 + m;
                if ((m = sigma(trabajo->apriori.insWF)) != 0)
                    return 29 + m;
                if ((m = sigma(trabajo->apriori.insK)) != 0)
                    return 33 + m;
            }
            if (float.IsNaN(trabajo->sistema.ondulacion) || float.IsInfinity(trabajo->sistema.ondulacion) || trabajo->sistema.ondulacion >= 1e37f)
                return 38;
            return 0;
        }
        #endregion
    }
}
