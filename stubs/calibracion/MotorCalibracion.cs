// Sustituto del motor de calibración de cámaras (la biblioteca nativa a la que Calibración entregaba el
// trabajo al pulsar Calcular; no queda su nombre): escribe en el informe el trabajo recibido y dice que
// no se ha calculado ninguna calibración.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Globales;

namespace Calibracion.InterComCalibracion
{
    /// <summary>
    /// calibra builds the report in a StringBuilder from the fields of t, using labels from textos
    /// chosen by idioma (any value outside 0 to 2 falls back to the Spanish set) plus
    /// Textos.get_texto, and writes it as UTF-8 with File.WriteAllText. No field of t is ever
    /// assigned, so nothing computed comes back through the ref parameter.
    /// </summary>
    public static class MotorCalibracion
    {
        // 0 bien, 1 no se pudo escribir el informe
        public static int calibra(ref TrabajoCalibracion t, Idioma idioma)
        {
            string[] x = textos[(uint)idioma < 3 ? (uint)idioma : 0];
            Func<Textos.Cods, string> tx = c => Textos.get_texto(c, idioma);
            string[] nmedidas = { "Tx", "Ty", "k", "e", "ey", "δ" };
            string[] ninterna = { "f", "x0", "y0" };
            string[] nexterna = { "X", "Y", "Z", "Ω", "Φ", "Κ" };
            string[] ncondicion = { "Ortogonalidad", "dr1=0", "|drmin|=|drmax|" };
            StringBuilder s = new StringBuilder();

            s.AppendLine(x[0]);
            s.AppendLine(new string('=', x[0].Length));
            s.AppendLine(tx(Textos.Cods.Fichero_medidas) + ": " + t.fich_medidas + lineas(t.fich_medidas, x));
            s.AppendLine(tx(Textos.Cods.Fichero_puntos) + ": " + t.fich_puntos + lineas(t.fich_puntos, x));
            s.AppendLine();
            s.AppendLine(tx(Textos.Cods.Coord_medidas_fotocoordenadas) + ": " + (t.dextrogiro != 0 ? x[1] : x[2]) + ", " + x[3] + " " + t.pixel_x + "/" + t.pixel_y);
            parametros(s, t.medidas, nmedidas, x);
            s.AppendLine(tx(Textos.Cods.focal_y_pp) + ":");
            parametros(s, t.interna, ninterna, x);
            s.Append("  " + x[4] + ": " + ncondicion[t.distorsion.condicion < 3 ? t.distorsion.condicion : 0]);
            if (t.distorsion.condicion == 1) s.Append(", r1 = " + numero(t.r1));
            s.AppendLine();
            s.AppendLine(tx(Textos.Cods.Orientación_externa) + ":");
            parametros(s, t.externa, nexterna, x);
            s.AppendLine(tx(Textos.Cods.Tamaño_de_píxel) + ": " + numero(t.pixel));
            s.AppendLine();
            s.AppendLine(x[5] + ": " + (t.distorsion.modelo_poli == 2 ? x[7] : x[6]));
            serie(s, "  " + tx(Textos.Cods.Radial_simétrica), t.radsim, t.distorsion.param_radsim, "a", 5, x);
            serie(s, "  " + tx(Textos.Cods.Tangencial_simétrica), t.tansim, t.distorsion.param_tansim, "b", 5, x);
            string asim = "  " + tx(Textos.Cods.Asimétricas) + " (" + (t.distorsion.modelo_asim == 2 ? x[9] : x[8]) + ")";
            serie(s, asim + ", 1", t.asimetricas, t.distorsion.param_asim1, "c", 12, x);
            serie(s, asim + ", 2", t.asimetricas, t.distorsion.param_asim2, "d", 12, x);
            s.AppendLine(x[10] + ": " + t.grafico.nx + " x " + t.grafico.ny);
            s.AppendLine();
            s.AppendLine(x[11]);

            try {
                File.WriteAllText(t.fich_informe, s.ToString(), Encoding.UTF8);
            } catch (Exception) {
                return 1;
            }
            return 0;
        }

        static string numero(double v) { return v.ToString("R", CultureInfo.InvariantCulture); }

        static string lineas(string fichero, string[] x)
        {
            try {
                return " (" + File.ReadAllLines(fichero).Length + " " + x[12] + ")";
            } catch (Exception) {
                return "";
            }
        }

        static void parametros(StringBuilder s, Parametro[] p, string[] nombres, string[] x)
        {
            for (int i = 0; i < nombres.Length; i++)
                s.AppendLine("  " + nombres[i].PadRight(3) + " " + (p[i].calcula != 0 ? x[13] : x[14]) + " " + numero(p[i].valor));
        }

        static void serie(StringBuilder s, string nombre, byte calcula, uint mascara, string letra, int n, string[] x)
        {
            s.Append(nombre + ":");
            if (calcula == 0) { s.AppendLine(" " + x[15]); return; }
            for (int i = 1; i <= n; i++)
                if ((mascara & (1u << (i - 1))) != 0) s.Append(" " + letra + i);
            s.AppendLine();
        }

        static readonly string[][] textos = {
            new string[] {
                "Calibración de cámara", "dextrógiro", "levógiro", "relación píxel x/y", "Definición de la focal",
                "Función de distorsión, modelo polinómico", "impar", "completo", "radial / tangencial",
                "vector giratorio", "Malla de la salida gráfica",
                "No se ha calculado ninguna calibración: este motor sustituye al original y sólo escribe el trabajo recibido.",
                "líneas", "a calcular, aproximado", "conocido", "no se calcula" },
            new string[] {
                "Camera calibration", "right-handed", "left-handed", "pixel ratio x/y", "Focal length definition",
                "Distortion function, polynomial model", "odd", "complete", "radial / tangential", "rotating vector",
                "Graphic output grid",
                "No calibration has been computed: this engine stands in for the original one and only writes the job it received.",
                "lines", "to compute, approximate", "known", "not computed" },
            new string[] {
                "Calibrazione della camera", "destrorso", "sinistrorso", "rapporto pixel x/y",
                "Definizione della focale", "Funzione di distorsione, modello polinomiale", "dispari", "completo",
                "radiale / tangenziale", "vettore rotante", "Griglia dell'uscita grafica",
                "Non è stata calcolata nessuna calibrazione: questo motore sostituisce l'originale e scrive solo il lavoro ricevuto.",
                "righe", "da calcolare, approssimato", "noto", "non si calcola" } };
    }
}
