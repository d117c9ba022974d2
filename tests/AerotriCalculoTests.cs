/*
 * PanelAerotri is driven end to end on a small block of Aerotri files that Bloque writes into a
 * new temporary folder. Entradas points the panel's input fields and precisions at that folder.
 * Each test then calls the panel's private handlers by reflection through Llama, which is defined
 * in the other part of this partial class. It checks the returned message, the files written, or
 * the controls and linked editors. The file tools and the local model go through FicherosAerotri
 * and transformacion, so the expected text follows the way those read and rewrite lines.
 */
using System;
using System.IO;
using System.Linq;
using Aerotri;
using Globales;
using Xunit;
using static Tests.Ayudas;

namespace Tests
{
    // Trabajos, cálculo y herramientas de ficheros de Aerotri a través de sus sustitutos (stubs/)
    public partial class AerotriTests
    {
        // Un bloque pequeño en formatos de Aerotri: dos fotogramas, aproximadas, apoyo y cámara
        static string Bloque()
        {
            // The Guid in "N" format (32 hex digits, no hyphens) gives each call its own folder,
            // so tests never read or overwrite each other's files.
            string d = Path.Combine(Path.GetTempPath(), "bloque" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            // F1 and F2 each measure points 101 and 102, which makes 2 photos and 4 measured
            // points, the counts the .inf and res_porfotos checks expect. FicherosAerotri.lee
            // skips the leading blank line. It treats "-ff" as a block header because its second
            // character is not a digit.
            File.WriteAllText(Path.Combine(d, "vuelo.ftm"), "\n-ff\tF1\t153.0\t1\n      101     -10.000     20.000   0\n      102      30.000    -15.000   0\n" +
                "\n-ff\tF2\t153.0\t1\n      101     -60.000     21.000   0\n      102     -20.000    -14.000   0\n");
            // Both a -ccpp block and a -pp block are needed here: the centres tool test checks
            // that choosing OptSinMarcar drops the -pp block.
            File.WriteAllText(Path.Combine(d, "vuelo.prm"), "-ccpp\n F1 0.0 0.0 1000.0 0.0 0.0 0.0\n F2 500.0 0.0 1000.0 0.0 0.0 0.0\n\n-pp\n 101 100.0 200.0 0.0\n 102 300.0 100.0 0.0\n");
            // A single control point, 101, with a trailing field 1; the data editor test expects
            // res_apoyo's first row to start with "101", "1".
            File.WriteAllText(Path.Combine(d, "vuelo.pym"), "-pp\n 101 1000.0 2000.0 100.0 1\n");
            File.WriteAllText(Path.Combine(d, "camara.int"), "-c\t153.0\n");
            return d;
        }

        /// <summary>
        /// The fields are filled with everything Calcular needs: the four input files and the three
        /// a priori precisions. Calcular_un_bloque later empties txtsigmaf to reach the precision
        /// message.
        /// </summary>
        static void Entradas(PanelAerotri p, string d)
        {
            Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotfot").Text = Path.Combine(d, "vuelo.ftm");
            Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotapr").Text = Path.Combine(d, "vuelo.prm");
            Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotapy").Text = Path.Combine(d, "vuelo.pym");
            Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotint").Text = Path.Combine(d, "camara.int");
            Campo<IxvaLin.LTFloatPos>(p, "txtsigmaf").Text = "0.005";
            Campo<IxvaLin.LTFloatPos>(p, "txtsigmaXY").Text = "0.05";
            Campo<IxvaLin.LTFloatPos>(p, "txtsigmaZ").Text = "0.08";
            p.Ajcompleto.Checked = true;
        }

        [Fact]
        public void Guardar_y_abrir_trabajo_devuelve_cada_valor()
        {
            string d = Bloque();
            var p = Panel();
            Entradas(p, d);
            p.SoloRel.Checked = true;
            Campo<IxvaLin.LTFloatPos>(p, "txtsigmaINSK").Text = "0.25";
            string art = Path.Combine(d, "vuelo.art");
            Llama(p, "GuardaTrabajo", art, true);
            // The job stores the file as the bare name "vuelo.ftm". The full path asserted after
            // Abre_trabajo shows that names are resolved against the folder of the .art.
            Assert.Contains("ficheros.fotos = \"vuelo.ftm\"", File.ReadAllLines(art));

            var q = Panel();
            Llama(q, "Abre_trabajo", art);
            Assert.Equal(Path.Combine(d, "vuelo.pym"), Campo<IxvaLin.LabelTxtBotAbrir>(q, "TxtBotapy").Text);
            Assert.Equal("0.25", Campo<IxvaLin.LTFloatPos>(q, "txtsigmaINSK").Text);
            Assert.True(q.SoloRel.Checked);
            // lo que se vuelve a guardar es lo mismo que se leyó
            Llama(q, "GuardaTrabajo", Path.Combine(d, "otro.art"), true);
            // Comparing the whole text of the two saved jobs checks that every field survives a
            // read and a second write, not only the three asserted above.
            Assert.Equal(File.ReadAllText(art), File.ReadAllText(Path.Combine(d, "otro.art")));

            // un trabajo que no existe o no se puede leer: su mensaje, y el panel sigue como estaba
            File.WriteAllText(Path.Combine(d, "malo.art"), "no es un trabajo");
            // A missing file and one whose text is not a job must give the same message. A new
            // Mensaje capture per file makes each assertion see only its own message.
            foreach (string malo in new[] { "falta.art", "malo.art" }) {
                var msg = Mensaje(q);
                Llama(q, "Abre_trabajo", Path.Combine(d, malo));
                Assert.Equal("El fichero '" + Path.Combine(d, malo) + "' no se puede abrir.\n\nProbablemente esté abierto por otra aplicación que no permite su apertura por otros programas.", msg());
            }
            // After both failures the panel must still hold the paths loaded from the good job.
            Assert.Equal(Path.Combine(d, "vuelo.pym"), Campo<IxvaLin.LabelTxtBotAbrir>(q, "TxtBotapy").Text);
            p.ParentForm.Dispose();
            q.ParentForm.Dispose();
        }

        [Fact]
        public void Calcular_un_bloque_escribe_el_inf_y_llena_los_resultados()
        {
            string d = Bloque();
            var p = Panel();
            Entradas(p, d);
            // el .ajs pedido ahora, no en el cálculo anterior, pasa a ser el fichero de aproximadas
            Campo<System.Windows.Forms.CheckBox>(p, "Chkajs").Checked = true;
            var msg = Mensaje(p);
            // The click handler is invoked directly with the panel as sender, so no window
            // messages are needed.
            Llama(p, "Calcular_Click", p, EventArgs.Empty);
            Assert.StartsWith("Sustituto del motor de Aerotri: no se ha calculado ningún ajuste.", msg());
            // The counts come from Bloque: 2 photos, and 2 points measured on each, giving 4.
            Assert.Contains("Fotogramas: 2, puntos medidos: 4", File.ReadAllText(Path.Combine(d, "vuelo.inf")));
            // The button must be enabled again once the calculation returns.
            Assert.True(p.Calcular.Enabled);
            Assert.Equal(Path.Combine(d, "vuelo.ajs"), Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotapr").Text);

            // sin precisión de las fotocoordenadas, o sin el fichero de fotogramas, se para con su mensaje
            Campo<IxvaLin.LTFloatPos>(p, "txtsigmaf").Text = "";
            msg = Mensaje(p);
            Llama(p, "Calcular_Click", p, EventArgs.Empty);
            Assert.Equal("Debe indicar un valor para la precisión de las fotocoordenadas", msg());
            Campo<IxvaLin.LTFloatPos>(p, "txtsigmaf").Text = "0.005";
            File.Delete(Path.Combine(d, "vuelo.ftm"));
            msg = Mensaje(p);
            Llama(p, "Calcular_Click", p, EventArgs.Empty);
            Assert.Equal("No se ha podido leer el fichero " + Path.Combine(d, "vuelo.ftm"), msg());
            p.ParentForm.Dispose();
        }

        [Fact]
        public unsafe void Calcular_lleva_el_inf_al_editor_de_texto_y_los_residuos_al_de_datos()
        {
            string d = Bloque();
            // los dos editores corren y están en la tabla de enlaces, como los deja el Manager
            var et = new EditorT.PanelEditorT(new PanelesSub.Duenno { modo = 1 }, Idioma.Esp, IntPtr.Zero);
            var ed = new EditorD.PanelEditorD(new PanelesSub.Duenno { modo = 1 }, Idioma.Esp, IntPtr.Zero);
            foreach (PanelesSub.PanelSubordinado e in new PanelesSub.PanelSubordinado[] { et, ed }) {
                var f = new System.Windows.Forms.Form();
                f.Controls.Add(e);
                e.Setup(new string[0]);
                f.Show();
            }
            // The editors are registered under the names the panel looks up. get_enlaces then
            // gives the table passed to the new panel, while Panel() passes IntPtr.Zero and so
            // reaches no editor.
            PanelesSub.SubordinadaForms.pon_enlace("EditordeTexto", et.ParentForm.Handle.ToPointer(), et);
            PanelesSub.SubordinadaForms.pon_enlace("EditordeDatos", ed.ParentForm.Handle.ToPointer(), ed);
            IntPtr enlaces = PanelesSub.SubordinadaForms.get_enlaces();
            var p = new PanelAerotri(new PanelesSub.Duenno { modo = 1 }, Idioma.Esp, enlaces);
            new System.Windows.Forms.Form().Controls.Add(p);
            p.Setup(new string[0]);
            p.ParentForm.Show();

            Entradas(p, d);
            // Both outputs are requested. The asserts below expect the .inf in the text editor's
            // "Aerotri" group and the residual tables in the data editor.
            Campo<System.Windows.Forms.CheckBox>(p, "Chkinf").Checked = true;
            Campo<System.Windows.Forms.CheckBox>(p, "Chkbnf").Checked = true;
            var msg = Mensaje(p);
            Llama(p, "Calcular_Click", p, EventArgs.Empty);
            Assert.NotNull(msg());
            // DoEvents runs the queued window messages, so the editors have taken what Calcular
            // sent before their state is read.
            System.Windows.Forms.Application.DoEvents();
            Assert.Equal(Path.Combine(d, "vuelo.inf"), et.grupos["Aerotri"].pestannas[0].Name);
            Assert.StartsWith("Sustituto del motor de Aerotri", et.grupos["Aerotri"].texts[0].Text);
            var DS = ed.Datos.DS;
            // One row for each of the 4 measured points; the first row is F1 and 101, the first
            // measurement in vuelo.ftm.
            Assert.Equal(4, DS.Tables["res_porfotos"].Rows.Count);
            Assert.Equal(new object[] { "F1", "101" }, DS.Tables["res_porfotos"].Rows[0].ItemArray.Take(2));
            Assert.Equal(new object[] { "101", "1" }, DS.Tables["res_apoyo"].Rows[0].ItemArray.Take(2));
            // The links are cleared with null so that later tests never find editors whose forms
            // are disposed just below.
            PanelesSub.SubordinadaForms.pon_enlace("EditordeTexto", null, null);
            PanelesSub.SubordinadaForms.pon_enlace("EditordeDatos", null, null);
            foreach (var f in new[] { p.ParentForm, et.ParentForm, ed.ParentForm })
                f.Dispose();
        }

        [Fact]
        public void Modelo_local_desde_apoyo_en_UTM()
        {
            string d = Bloque();
            // A and B differ only by 100 m of easting, and both are at a height of 650.
            File.WriteAllText(Path.Combine(d, "utm.pym"), "-pp\n A 440000.0 4474000.0 650.0 1\n B 440100.0 4474000.0 650.0 1\n");
            var p = Panel();
            Campo<System.Windows.Forms.MenuItem>(p, "CSmodelo").PerformClick();
            Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotfot").Text = Path.Combine(d, "vuelo.ftm");
            Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotapr").Text = Path.Combine(d, "local.prm");
            Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotapy").Text = Path.Combine(d, "utm.pym");
            // The control file must be read as Aerotri control points, the only input
            // transformacion parses.
            Campo<IxvaLin.Labeltf>(p, "Tfapy").Indice = FileTypes.TipoFichero.AerotriApoyo;
            // UTM, el sistema de la configuración por defecto, sobre WGS 84
            Assert.Equal(IxvaLin.SistemadeCoordenadas.Proyeccion.utm, p.ControlSistema.Sistema.sis.proy);
            p.ControlSistema.Controls.OfType<System.Windows.Forms.ComboBox>().ElementAt(1).SelectedIndex = 1;
            var msg = Mensaje(p);
            Llama(p, "Calcular_Click", p, EventArgs.Empty);
            // The message follows transformacion's format "{0}: {1} puntos" with the destination
            // path and 2 points.
            Assert.StartsWith("Modelo local escrito en " + Path.Combine(d, "local.prm") + ": 2 puntos", msg());
            // sin el meridiano central de la proyección no se sabe la longitud
            Assert.DoesNotContain("longitud", msg());

            // Skip(1) drops the "-pp" header. RemoveEmptyEntries removes the padding that
            // PadLeft(9) and the {0,13:F3} columns add.
            var l = File.ReadAllLines(Path.Combine(d, "local.prm")).Skip(1).Select(x => x.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            Assert.Equal(new[] { "A", "B" }, l.Select(x => x[0]));
            double[] a = l[0].Skip(1).Select(double.Parse).ToArray(), b = l[1].Skip(1).Select(double.Parse).ToArray();
            // origen en el centro, 100 m de cuadrícula UTM son algo más en el terreno, y a la misma altura
            Assert.Equal(0, a[0] + b[0], 2);
            double dist = Math.Sqrt((b[0] - a[0]) * (b[0] - a[0]) + (b[1] - a[1]) * (b[1] - a[1]));
            // At easting 440000, 60 km from UTM's 500000 false easting, the grid scale is about
            // 0.9996 × (1 + 60000²/(2·6378000²)) ≈ 0.99964. So 100 m of grid is about 100.04 m on
            // the ground, inside 100 to 100.1.
            Assert.InRange(dist, 100.0, 100.1);
            // The origin sits at height 0 and each point is only 50 m from it. Earth curvature
            // lowers the up value by about 50²/(2·6378000) ≈ 0.0002 m, well inside ±0.1.
            Assert.InRange(a[2], 649.9, 650.1);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Herramientas_de_ficheros_convierten_lo_de_Aerotri_y_rechazan_otro_formato()
        {
            string d = Bloque();
            var p = Panel();
            var fot = Campo<FormTrFotogramas>(p, "FormTrFotogramas1");
            fot.Show();
            Campo<IxvaLin.TxtBotAbrir>(fot, "TxtBotfot1").Text1.Text = Path.Combine(d, "vuelo.ftm");
            Campo<IxvaLin.TxtBotAbrir>(fot, "TxtBotfot2").Text1.Text = Path.Combine(d, "copia.ftm");
            // With Aerotri at both ends the converter copies every block.
            Campo<IxvaLin.Labeltf>(fot, "Tffot2").Indice = FileTypes.TipoFichero.AerotriFotos;
            var msg = Mensaje(p);
            Campo<IxvaLin.BotAceptar>(fot, "Transformar").PerformClick();
            Assert.Equal("Tarea terminada", msg());
            // FicherosAerotri.escribe joins the header with tabs and data fields with single
            // spaces. So "      101     -10.000     20.000   0" comes out as "101 -10.000 20.000
            // 0", and the blank first line of the source is gone.
            Assert.Equal(new[] { "-ff\tF1\t153.0\t1", "101 -10.000 20.000 0" }, File.ReadAllLines(Path.Combine(d, "copia.ftm")).Take(2));

            // centros de proyección: sin marcar, sólo el bloque -ccpp
            var ccpp = Campo<FormTrGpsIns>(p, "FormTrGpsIns1");
            ccpp.Show();
            Campo<IxvaLin.TxtBotAbrir>(ccpp, "TxtBotfot1").Text1.Text = Path.Combine(d, "vuelo.prm");
            Campo<IxvaLin.TxtBotAbrir>(ccpp, "TxtBotfot2").Text1.Text = Path.Combine(d, "centros.prm");
            Campo<IxvaLin.Labeltf>(ccpp, "Tffot1").Indice = FileTypes.TipoFichero.Aerotriccpp;
            Campo<IxvaLin.Labeltf>(ccpp, "Tffot2").Indice = FileTypes.TipoFichero.Aerotriccpp;
            Campo<System.Windows.Forms.RadioButton>(ccpp, "OptSinMarcar").Checked = true;
            msg = Mensaje(p);
            Campo<IxvaLin.BotAceptar>(ccpp, "Transformar").PerformClick();
            Assert.Equal("Tarea terminada", msg());
            Assert.DoesNotContain("-pp", File.ReadAllLines(Path.Combine(d, "centros.prm")));

            // a PATB: este sustituto no tiene ese formato
            Campo<IxvaLin.TxtBotAbrir>(fot, "TxtBotfot2").Text1.Text = Path.Combine(d, "copia.f");
            // A PATB destination is rejected before anything is read or written. That is why
            // copia.f must not exist afterwards.
            Campo<IxvaLin.Labeltf>(fot, "Tffot2").Indice = FileTypes.TipoFichero.PATBFotos;
            msg = Mensaje(p);
            Campo<IxvaLin.BotAceptar>(fot, "Transformar").PerformClick();
            Assert.StartsWith("Este sustituto de transfficheros no tiene el formato pedido", msg());
            Assert.False(File.Exists(Path.Combine(d, "copia.f")));
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Guardar_configuracion_escribe_porDefecto_y_el_siguiente_arranque_la_lee()
        {
            var p = Panel();
            // The configuration file is deleted in the finally block, so later panels start from
            // the built-in defaults even if an assert fails.
            string cfg = Campo<string>(p, "AppData") + @"Configuraciones\Aerotri" + @"\porDefecto.cfg";
            try {
                Campo<IxvaLin.LTFloatPos>(p, "txtsigmaINSK").Text = "0.75";
                // The handler answers the confirmation box owned by this panel's form with its
                // accept button. It is registered before the click, so the save goes ahead without
                // a user.
                Cuando(f => f.GetType().Name == "FormMessageBox" && f.Owner == p.ParentForm, f => f.AcceptButton.PerformClick());
                Llama(p, "AGuardarConfiguracion_Click", p, EventArgs.Empty);
                Assert.Contains("apriori.insK = 0.75", File.ReadAllLines(cfg));
                // The default configuration keeps the settings but writes no "ficheros.fotos"
                // line, unlike a saved job.
                Assert.DoesNotContain(File.ReadAllLines(cfg), l => l.StartsWith("ficheros.fotos"));
                // A new panel reads porDefecto.cfg when it starts, so it shows 0.75 without any
                // explicit load.
                Assert.Equal("0.75", Campo<IxvaLin.LTFloatPos>(Panel(), "txtsigmaINSK").Text);
            } finally {
                File.Delete(cfg);
            }
        }
    }
}
