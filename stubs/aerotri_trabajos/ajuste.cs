// Sustituto del motor fotogramétrico de aerotri_trabajos.dll (calcula_relativa: orientación relativa;
// calcula_absoluta: ajuste de bloque por haces). No se rehace: lee los ficheros de fotogramas, aproximadas,
// apoyo y GPS del trabajo (formatos de Aerotri), informa del avance al panel, escribe los ficheros que sus
// llamadores usan después (.pro y .prm; .inf, y .ajs si se pide) y llena el FicheroBnf con una fila de
// resultados por punto medido, fotograma, punto de apoyo y evento GPS leídos, con residuos 0. Cada salida dice
// que es un sustituto y que no se ha calculado ningún ajuste.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using EditorD.InterComEditorD;

namespace Aerotri
{
    internal static unsafe partial class aerotri_trabajos
    {
        private static readonly string[][] avisos = {
            new[] { "Sustituto del motor de Aerotri: no se ha calculado ningún ajuste.", "No se ha podido leer el fichero ", "Hay menos de dos fotogramas",
                    "Leyendo ", "Fotogramas: {0}, puntos medidos: {1}, aproximadas: {2} centros y {3} puntos, apoyo: {4}, eventos GPS: {5}" },
            new[] { "Replacement of the Aerotri engine: no adjustment was computed.", "The file could not be read: ", "There are fewer than two photographs",
                    "Reading ", "Photographs: {0}, measured points: {1}, approximations: {2} centres and {3} points, control: {4}, GPS events: {5}" },
            new[] { "Sostituto del motore di Aerotri: non è stato calcolato nessun aggiustamento.", "Non è stato possibile leggere il file ", "Ci sono meno di due fotogrammi",
                    "Leggendo ", "Fotogrammi: {0}, punti misurati: {1}, approssimati: {2} centri e {3} punti, appoggio: {4}, eventi GPS: {5}" } };

        // Lo que se lee de los ficheros de un trabajo
        internal class Bloque
        {
            public List<string> fotos = new List<string>();
            public List<string[]> medidas = new List<string[]>();      // foto, punto, x, y
            public List<string[]> ccpp = new List<string[]>(), pp = new List<string[]>(), apoyo = new List<string[]>(), gps = new List<string[]>();
            public List<string> gruposgps = new List<string>();         // testigo del grupo de cada evento GPS
        }

        private static string aviso(uint idioma, int k)
        {
            return avisos[idioma < 3 ? idioma : 0][k];
        }

        // lee los ficheros indicados; devuelve el código de error del fichero que no se puede leer
        private static int lee_bloque(DatosCalculo d, IntPtr hwnd, int log_code, uint idioma, Bloque b, out string malo)
        {
            malo = d.fotos;
            int codigo = 2;
            try {
                avance(hwnd, log_code, aviso(idioma, 3) + d.fotos);
                if (d.trabajo.tipoficheros.tffot != 0)
                    return 2;
                foreach (var f in FicherosAerotri.lee(d.fotos).de("-ff")) {
                    b.fotos.Add(f.cabecera[1]);
                    foreach (string[] l in f.lineas)
                        b.medidas.Add(new[] { f.cabecera[1], l[0], l[1], l[2] });
                }
                if (b.fotos.Count == 0)
                    return 2;
                if (d.camara != null) {
                    malo = d.camara; codigo = 3;
                    File.ReadAllText(d.camara);
                }
                if (d.aproximadas != null) {
                    malo = d.aproximadas; codigo = 4;
                    avance(hwnd, log_code, aviso(idioma, 3) + d.aproximadas);
                    var apr = FicherosAerotri.lee(d.aproximadas);
                    foreach (var f in apr.de("-ccpp"))
                        b.ccpp.AddRange(f.lineas);
                    foreach (var f in apr.de("-pp"))
                        b.pp.AddRange(f.lineas);
                }
                if (d.apoyo != null) {
                    malo = d.apoyo; codigo = 5;
                    avance(hwnd, log_code, aviso(idioma, 3) + d.apoyo);
                    foreach (var f in FicherosAerotri.lee(d.apoyo).bloques)
                        b.apoyo.AddRange(f.lineas.Where(l => l.Length >= 4));
                }
                if (d.gpsins != null) {
                    malo = d.gpsins; codigo = 6;
                    avance(hwnd, log_code, aviso(idioma, 3) + d.gpsins);
                    foreach (var f in FicherosAerotri.lee(d.gpsins).bloques)
                        if (f.cabecera.Length > 0 && f.cabecera[0].StartsWith("-"))
                            foreach (string[] l in f.lineas) {
                                b.gps.Add(l);
                                b.gruposgps.Add(f.cabecera[0]);
                            }
                }
            }
            catch (Exception) {
                return codigo;
            }
            return 0;
        }

        private static string resumen(Bloque b, uint idioma)
        {
            return string.Format(aviso(idioma, 4), b.fotos.Count, b.medidas.Count, b.ccpp.Count, b.pp.Count, b.apoyo.Count, b.gps.Count);
        }

        public static int calcula_relativa(IntPtr hwnd_main, int log_code, IntPtr P_rparams, void* pinfomalos, IntPtr mensaje, uint idioma)
        {
            DatosCalculo d = datos(P_rparams);
            var b = new Bloque();
            string malo;
            if (lee_bloque(d, hwnd_main, log_code, idioma, b, out malo) != 0) {
                ATcrt.copia16(mensaje, 512, aviso(idioma, 1) + malo);
                return (int)InterComAerotri.ATCalculaRelativaCodes.error_ficherof;
            }
            if (b.fotos.Count < 2) {
                ATcrt.copia16(mensaje, 512, aviso(idioma, 2));
                return (int)InterComAerotri.ATCalculaRelativaCodes.unafoto;
            }
            // aproximadas nulas: un centro por fotograma y un punto por punto medido
            var prm = new StringBuilder("-ccpp" + Environment.NewLine);
            foreach (string f in b.fotos)
                prm.AppendLine(f.PadLeft(9) + "         0.000         0.000         0.000     0.0000     0.0000     0.0000");
            prm.AppendLine().AppendLine("-pp");
            foreach (string p in b.medidas.Select(m => m[1]).Distinct())
                prm.AppendLine(p.PadLeft(9) + "         0.000         0.000         0.000");
            try {
                File.WriteAllText(Path.ChangeExtension(d.fotos, ".prm"), prm.ToString(), Encoding.Default);
                File.WriteAllText(Path.ChangeExtension(d.fotos, ".pro"), aviso(idioma, 0) + Environment.NewLine + resumen(b, idioma) + Environment.NewLine, Encoding.Default);
            }
            catch (Exception) {
                ATcrt.copia16(mensaje, 512, aviso(idioma, 0));
                return (int)InterComAerotri.ATCalculaRelativaCodes.minorerr_write;
            }
            ATcrt.copia16(mensaje, 512, aviso(idioma, 0) + "\n" + resumen(b, idioma));
            return 0;
        }

        public static int calcula_absoluta(IntPtr hwnd_main, int log_code, InterComAerotri.Buffer_to* log_file, IntPtr P_aparams, FicheroBnf* fichbnf, IntPtr mensaje, uint idioma)
        {
            DatosCalculo d = datos(P_aparams);
            var b = new Bloque();
            string malo;
            int m = lee_bloque(d, hwnd_main, log_code, idioma, b, out malo);
            if (m != 0) {
                ATcrt.copia16(mensaje, 512, aviso(idioma, 1) + malo);
                return m;
            }
            if (b.fotos.Count < 2) {
                ATcrt.copia16(mensaje, 512, aviso(idioma, 2));
                return (int)InterComAerotri.CalculaAbsoluta.fewpoints;
            }
            string texto = aviso(idioma, 0) + Environment.NewLine + resumen(b, idioma) + Environment.NewLine;
            if (log_file != null) {
                IntPtr s = Marshal.StringToHGlobalAnsi(texto);
                ATcrt.towrite_string(log_file, (sbyte*)s);
                Marshal.FreeHGlobal(s);
            }
            var inf = new StringBuilder(texto).AppendLine();
            foreach (string f in b.fotos)
                inf.AppendLine(f + ": " + b.medidas.Count(x => x[0] == f));
            try {
                File.WriteAllText(Path.ChangeExtension(d.fotos, ".inf"), inf.ToString(), Encoding.Default);
                if ((d.trabajo.configsalida.SalidaF0 & 0x100) != 0) // valores ajustados: los aproximados, sin ajustar
                    File.Copy(d.aproximadas, Path.ChangeExtension(d.fotos, ".ajs"), true);
            }
            catch (Exception) {
                ATcrt.copia16(mensaje, 512, aviso(idioma, 0));
                return (int)InterComAerotri.CalculaAbsoluta.minorerr_write;
            }
            llena_bnf(fichbnf, d, b);
            ATcrt.copia16(mensaje, 512, aviso(idioma, 0) + "\n" + resumen(b, idioma));
            return 0;
        }

        private static void avance(IntPtr hwnd, int log_code, string s)
        {
            IntPtr t = Marshal.StringToHGlobalUni(s);
            PanelesSub.User32.SendMessageW((void*)hwnd, (uint)log_code, UIntPtr.Zero, t);
            Marshal.FreeHGlobal(t);
        }

        // cadenas y tablas del FicheroBnf, en memoria de la lista k que libera free_plist
        private static byte* ansi(uint k, string s)
        {
            byte[] b = Encoding.Default.GetBytes(s);
            byte* p = (byte*)ATcrt.reserva(k, b.Length + 1);
            Marshal.Copy(b, 0, (IntPtr)p, b.Length);
            return p;
        }

        private static char* uni(uint k, string s)
        {
            if (s == null)
                return null;
            char* p = (char*)ATcrt.reserva(k, 2 * (s.Length + 1));
            ATcrt.copia16((IntPtr)p, (uint)s.Length + 1, s);
            return p;
        }

        private static void llena_bnf(FicheroBnf* fichbnf, DatosCalculo d, Bloque b)
        {
            uint k = ATcrt.nueva_lista();
            fichbnf->plist = k;
            fichbnf->enes = null;
            fichbnf->varios = (BnfVarios*)ATcrt.reserva(k, sizeof(BnfVarios));
            fichbnf->varios->ficherof = uni(k, d.fotos);
            fichbnf->varios->ficheroapr = uni(k, d.aproximadas);
            fichbnf->varios->ficheroapy = uni(k, d.apoyo);
            fichbnf->varios->ficherogps = uni(k, d.gpsins);
            fichbnf->varios->ficheroint = uni(k, d.camara);
            fichbnf->varios->Units = d.trabajo.opciones.unigiros;

            var apoyo = new HashSet<string>(b.apoyo.Select(l => l[0]));
            var porpuntos = b.medidas.OrderBy(x => x[1], StringComparer.Ordinal).ToList();

            var tf = (BnfTabla_ResporFoto*)ATcrt.reserva(k, sizeof(BnfTabla_ResporFoto));
            tf->RowCount = (uint)b.medidas.Count;
            tf->filas = (BnfFila_ResporFoto*)ATcrt.reserva(k, b.medidas.Count * sizeof(BnfFila_ResporFoto));
            var tp = (BnfTabla_ResporPunto*)ATcrt.reserva(k, sizeof(BnfTabla_ResporPunto));
            tp->RowCount = (uint)porpuntos.Count;
            tp->filas = (BnfFila_ResporPunto*)ATcrt.reserva(k, porpuntos.Count * sizeof(BnfFila_ResporPunto));
            for (int i = 0; i < b.medidas.Count; i++) {
                tf->filas[i].fotograma = ansi(k, b.medidas[i][0]);
                tf->filas[i].punto = ansi(k, b.medidas[i][1]);
                tp->filas[i].punto = ansi(k, porpuntos[i][1]);
                tp->filas[i].tipo = ansi(k, apoyo.Contains(porpuntos[i][1]) ? "apoyo" : "paso");
                tp->filas[i].fotograma = ansi(k, porpuntos[i][0]);
            }
            var ta = (BnfTabla_ResApoyo*)ATcrt.reserva(k, sizeof(BnfTabla_ResApoyo));
            ta->RowCount = (uint)b.apoyo.Count;
            ta->filas = (BnfFila_ResApoyo*)ATcrt.reserva(k, b.apoyo.Count * sizeof(BnfFila_ResApoyo));
            for (int i = 0; i < b.apoyo.Count; i++) {
                ta->filas[i].punto = ansi(k, b.apoyo[i][0]);
                ta->filas[i].tipo = ansi(k, b.apoyo[i].Length > 4 && !b.apoyo[i][4].StartsWith(";") ? b.apoyo[i][4] : "");
            }
            var tg = (BnfTabla_ResGPS*)ATcrt.reserva(k, sizeof(BnfTabla_ResGPS));
            tg->RowCount = (uint)b.gps.Count;
            tg->filas = (BnfFila_ResGPS*)ATcrt.reserva(k, b.gps.Count * sizeof(BnfFila_ResGPS));
            for (int i = 0; i < b.gps.Count; i++) {
                tg->filas[i].grupo = ansi(k, b.gruposgps[i]);
                tg->filas[i].nom = ansi(k, b.gps[i][0]);
            }

            string[] nombres = { "res_porfotos", "res_porpuntos", "res_apoyo", "res_GPS" };
            void*[] tablas = { tf, tp, ta, tg };
            var p = (NamedPointer*)ATcrt.reserva(k, (nombres.Length + 1) * sizeof(NamedPointer));
            for (int i = 0; i < nombres.Length; i++) {
                p[i].name = ansi(k, nombres[i]);
                p[i].Count = 1;
                p[i].Data = tablas[i];
            }
            fichbnf->punteros = p;
        }
    }
}
