/*
 * Drives the Modelos window end to end through its panel's private controls. Synthetic Aerotri
 * approximation files go to a temp folder: the reference is moved by a known similarity (scale,
 * rotation about Z in gon, translation) and the file to transform is not, so Transformar must
 * carry one onto the other. Panel builds the window as Main does, Ficheros fills both file boxes,
 * Transformar clicks and returns the shown message, and ComparaConReferencia checks the written
 * _transformado.prm against the same movement applied to every centre and point. The static
 * constructor points XDG_CONFIG_HOME at a temp folder, from which Panel deletes Modelos.config
 * unless told to keep it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Modelos;
using PanelesSub;
using Xunit;
using static Tests.Ayudas;

namespace Tests
{
    public class ModelosTests
    {
        /// <summary>
        /// Numbers are written and parsed with a decimal point whatever the machine's culture.
        /// </summary>
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        static ModelosTests()
        {
            // la configuración (Modelos.config) de las pruebas va a una carpeta temporal
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "ModelosTests_config"));
        }

        // Modelos.exe: la ventana con su panel, como la crea Main (sin la configuración de otra prueba)
        static PanelModelos Panel(out Form f, bool sin_config = true)
        {
            // With sin_config true each test starts from the defaults; the restart in the config
            // test passes false to read what the previous close wrote.
            if (sin_config)
                File.Delete(Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "Aerotri", "Modelos.config"));
            f = Principal.ventana(new string[0]);
            f.Show();
            return (PanelModelos)f.Controls[0];
        }

        // Pulsa Transformar y devuelve el mensaje que muestra el panel (y lo cierra)
        static string Transformar(PanelModelos p)
        {
            // Obtained before the click and read after it, so it covers the message that the click
            // produces.
            Func<string> msg = Mensaje(p);
            Campo<Button>(p, "Transformar").PerformClick();
            return msg();
        }

        static void Ficheros(PanelModelos p, string ref1, string tr2)
        {
            // First the reference (target coordinates), then the file whose transformed copy is
            // written beside it.
            Campo<Control>(p, "TxtBotapr1").Text = ref1;
            Campo<Control>(p, "TxtBotapr2").Text = tr2;
        }

        // centros (X Y Z Κ) y puntos (X Y Z) de un modelo local
        static readonly double[][] cc = {
            new[] { -400.0, -120.0, 1500.0, 10.0 }, new[] { -100.0, 130.0, 1503.0, 20.0 },
            new[] { 200.0, -125.0, 1498.0, 30.0 }, new[] { 500.0, 128.0, 1501.0, 40.0 } };
        /// <summary>
        /// Files take only the first n centres and points, with the same names F&lt;i&gt; and
        /// P&lt;i&gt;, so a shorter reference leaves some items without a match.
        /// </summary>
        static readonly double[][] pp = {
            new[] { -450.0, -300.0, 12.0 }, new[] { -300.0, 280.0, 35.0 }, new[] { -20.0, -310.0, 3.0 }, new[] { 60.0, 20.0, 48.0 },
            new[] { 250.0, 330.0, 22.0 }, new[] { 410.0, -260.0, 17.0 }, new[] { 530.0, 90.0, 40.0 }, new[] { 120.0, 150.0, 9.0 } };

        // X' = T + s Rz(θ) X; los giros Ω = Φ = 0 y Κ' = Κ + θ (grados centesimales)
        static double[] Mueve(double[] x, double s, double th, double[] T)
        {
            // Angles are in gon, where 200 gon is π. Example: th = 100 gives c = 0 and sn = 1, so
            // (1, 0, z) becomes T + s·(0, 1, z).
            double c = Math.Cos(th * Math.PI / 200), sn = Math.Sin(th * Math.PI / 200);
            var y = new List<double> { T[0] + s * (c * x[0] - sn * x[1]), T[1] + s * (sn * x[0] + c * x[1]), T[2] + s * x[2] };
            // Only centres have a fourth value, Κ, which turns with the model.
            if (x.Length > 3) y.Add(x[3] + th);
            return y.ToArray();
        }

        // Fichero de aproximadas de Aerotri con los ncc primeros centros y npp primeros puntos
        static string Escribe(string nombre, int ncc, int npp, Func<double[], double[]> f)
        {
            var sb = new StringBuilder("-ccpp\n");
            for (int i = 0; i < ncc; i++) {
                double[] y = f(cc[i]);
                // Centre line: name, X Y Z to 3 decimals, Ω and Φ as 0, then Κ to 6 decimals;
                // point lines carry X Y Z only.
                sb.AppendFormat(inv, "{0,9} {1,13:F3} {2,13:F3} {3,13:F3} {4,10:F6} {5,10:F6} {6,10:F6}   0\n", "F" + i, y[0], y[1], y[2], 0.0, 0.0, y[3]);
            }
            sb.Append("\n-pp\n");
            for (int i = 0; i < npp; i++) {
                double[] y = f(pp[i]);
                sb.AppendFormat(inv, "{0,9} {1,13:F3} {2,13:F3} {3,13:F3}   1\n", "P" + i, y[0], y[1], y[2]);
            }
            // Files are overwritten on each run, so each test uses its own names.
            string dir = Path.Combine(Path.GetTempPath(), "ModelosTests");
            Directory.CreateDirectory(dir);
            string fichero = Path.Combine(dir, nombre);
            File.WriteAllText(fichero, sb.ToString());
            return fichero;
        }

        // El fichero transformado tiene las coordenadas de la referencia completa (todos los centros y puntos)
        static void ComparaConReferencia(string transformado, Func<double[], double[]> f)
        {
            // Keeping rows with more than three fields drops the section headers and blank lines,
            // leaving centres and points in file order.
            var lineas = File.ReadAllLines(transformado).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Where(l => l.Length > 3).ToList();
            // All 12 items must come out, not only the common ones.
            Assert.Equal(cc.Length + pp.Length, lineas.Count);
            for (int i = 0; i < lineas.Count; i++) {
                double[] esperado = f(i < cc.Length ? cc[i] : pp[i - cc.Length]);
                Assert.Equal(i < cc.Length ? "F" + i : "P" + (i - cc.Length), lineas[i][0]);
                for (int k = 0; k < 3; k++)
                    Assert.InRange(double.Parse(lineas[i][k + 1], inv) - esperado[k], -0.002, 0.002);
                if (i < cc.Length) {
                    Assert.InRange(Math.Abs(double.Parse(lineas[i][4], inv)) + Math.Abs(double.Parse(lineas[i][5], inv)), 0.0, 0.0001);
                    // % keeps the sign, so the absolute value is taken and the shorter way round
                    // the 400 gon circle used: a difference of 399.99995 counts as 0.00005.
                    double dk = (double.Parse(lineas[i][6], inv) - esperado[3]) % 400.0;
                    Assert.InRange(Math.Min(Math.Abs(dk), 400.0 - Math.Abs(dk)), 0.0, 0.0001);
                }
            }
        }

        /// <summary>
        /// Example: dir/tr7.prm gives dir/tr7_transformado.prm.
        /// </summary>
        static string Transformado(string tr) => Path.Combine(Path.GetDirectoryName(tr), Path.GetFileNameWithoutExtension(tr) + "_transformado.prm");

        [Fact]
        public void Al_arrancar_con_coordenadas_fijas_las_precisiones_de_referencia_no_se_editan()
        {
            var p = Panel(out Form f);
            Assert.True(Campo<CheckBox>(p, "Optfijas1").Checked);
            Assert.False(Campo<Control>(p, "Txtsigma1fXY").Enabled);
            Assert.False(Campo<Control>(p, "Txtsigma1pZ").Enabled);
            f.Close();
        }

        [Fact]
        public void Transforma_sobre_la_referencia_con_giro_traslacion_y_escala()
        {
            // The reference lacks P6 and P7, so 6 points are common, yet all 8 are transformed.
            Func<double[], double[]> mueve = x => Mueve(x, 1.0004, 57.3, new[] { 450000.0, 4400000.0, 700.0 });
            string r = Escribe("ref7.prm", 4, 6, mueve), t = Escribe("tr7.prm", 4, 8, x => x);
            var p = Panel(out Form f);
            Ficheros(p, r, t);
            string[] msg = Transformar(p).Split('\n');
            Assert.Equal("Transformados 4 fotogramas y 8 puntos (4 fotogramas y 6 puntos comunes)", msg[0]);
            // The scale follows the "Escala: " prefix and must lie within 0.00001 of 1.0004.
            Assert.InRange(double.Parse(msg[1].Substring("Escala: ".Length), inv), 1.00039, 1.00041);
            Assert.Equal("T: 450000.000 4400000.000 700.000", msg[3]);
            ComparaConReferencia(Transformado(t), mueve);
            f.Close();
        }

        [Fact]
        public void Sin_escala_transforma_con_6_parametros()
        {
            Func<double[], double[]> mueve = x => Mueve(x, 1.0, -130.0, new[] { 1000.0, -2000.0, 50.0 });
            string r = Escribe("ref6.prm", 2, 8, mueve), t = Escribe("tr6.prm", 4, 8, x => x);
            var p = Panel(out Form f);
            // With the scale fixed at 1 and only 2 reference centres, the common points carry the
            // fit.
            Campo<MenuItem>(p, "OEscala").PerformClick();
            Ficheros(p, r, t);
            Assert.Contains("Escala: 1 (fija)", Transformar(p));
            ComparaConReferencia(Transformado(t), mueve);
            f.Close();
        }

        [Fact]
        public void Con_precisiones_igual_que_referencia_e_informacion_de_salida()
        {
            Func<double[], double[]> mueve = x => Mueve(x, 0.9995, 3.0, new[] { 20.0, 30.0, 40.0 });
            string r = Escribe("refp.prm", 4, 8, mueve), t = Escribe("trp.prm", 4, 8, x => x);
            var p = Panel(out Form f);
            Campo<CheckBox>(p, "Optfijas1").Checked = false;
            Campo<Control>(p, "Txtsigma1fXY").Text = "0.05";
            Campo<Control>(p, "Txtsigma1fZ").Text = "0.08";
            Campo<Control>(p, "Txtsigma1pXY").Text = "0.02";
            Campo<Control>(p, "Txtsigma1pZ").Text = "0.03";
            // Checking Optfijas2 copies the reference precisions into the second set, as the 0.03
            // shows.
            Campo<CheckBox>(p, "Optfijas2").Checked = true;
            Assert.Equal("0.03", Campo<Control>(p, "Txtsigma2pZ").Text);

            // Configuración > Información de salida: sin residuos de los puntos
            Cuando(x => x is FormSalida_Mod && x.Owner == p.ParentForm, x => {
                Campo<CheckBox>(x, "ChkR1").Checked = false;
                Campo<Button>(x, "Aceptar").PerformClick();
            });
            Campo<MenuItem>(p, "ConfigSalida").PerformClick();
            Assert.Equal(4, Campo<InterComModelos.CConfigSalida>(p, "CSalida").S.SalidaInf.Residuos);

            Ficheros(p, r, t);
            Assert.StartsWith("Transformados 4 fotogramas y 8 puntos (4 fotogramas y 8 puntos comunes)", Transformar(p));
            ComparaConReferencia(Transformado(t), mueve);
            string inf = File.ReadAllText(Path.ChangeExtension(Transformado(t), ".inf"));
            Assert.Contains("Parámetros de la transformación", inf);
            Assert.Contains("Residuos de los fotogramas", inf);
            Assert.DoesNotContain("Residuos de los puntos", inf);
            f.Close();
        }

        [Fact]
        public void Nombres_vacios_precision_erronea_y_pocos_puntos_comunes_dan_su_mensaje()
        {
            var p = Panel(out Form f);
            Assert.Equal("Debe indicar el fichero de referencia", Transformar(p));
            // The name need not exist: the missing second name is reported before any file is
            // read.
            Campo<Control>(p, "TxtBotapr1").Text = "a.prm";
            Assert.Equal("Debe indicar el fichero a transformar", Transformar(p));

            string r = Escribe("refpocos.prm", 0, 2, x => x), t = Escribe("trpocos.prm", 4, 8, x => x);
            Ficheros(p, r, t);
            Campo<CheckBox>(p, "Optfijas1").Checked = false;
            foreach (string c in new[] { "Txtsigma1fXY", "Txtsigma1fZ", "Txtsigma1pXY", "Txtsigma1pZ", "Txtsigma2fXY", "Txtsigma2fZ", "Txtsigma2pXY", "Txtsigma2pZ" })
                Campo<Control>(p, c).Text = "0.1";
            Campo<Control>(p, "Txtsigma1fXY").Text = "x";
            // The reference's centre planimetry is checked first; a non-number fails.
            Assert.Equal("Precisión errónea\n\nFichero de referencia, fotogramas, planimetría", Transformar(p));
            Campo<Control>(p, "Txtsigma1fXY").Text = "0.1";
            // Zero is rejected as well, and the message names the file, item kind and component.
            Campo<Control>(p, "Txtsigma2pZ").Text = "0";
            Assert.Equal("Precisión errónea\n\nFichero a transformar, puntos, altimetría", Transformar(p));
            Campo<Control>(p, "Txtsigma2pZ").Text = "0.1";
            // Too few common items stop the run before anything is written.
            Assert.StartsWith("Hay 2 fotogramas y puntos comunes", Transformar(p));
            Assert.False(File.Exists(Transformado(t)));
            f.Close();
        }

        [Fact]
        public void Al_salir_escribe_Modelos_config_y_el_siguiente_arranque_lo_lee()
        {
            var p = Panel(out Form f);
            string config = Campo<string>(p, "AppData") + "Modelos.config";
            File.Delete(config);
            Campo<MenuItem>(p, "IdEng").PerformClick();
            f.Location = new Point(123, 45);
            // Closing writes the language, the location with a tab between X and Y, and the quoted
            // open path.
            f.Close();
            string[] lineas = File.ReadAllLines(config);
            Assert.Equal("Idioma 1", lineas[0]);
            Assert.Equal("Location   123\t45", lineas[1]);
            Assert.StartsWith("OpenPath \"", lineas[2]);

            // Keeping the file lets the new window read it: English texts and the saved location.
            p = Panel(out f, false);
            Assert.Equal("Joining models", f.Text);
            Assert.Equal("Transform", Campo<Button>(p, "Transformar").Text);
            Assert.Equal(new Point(123, 45), f.Location);
            f.Close();
        }
    }
}
