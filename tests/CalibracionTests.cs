/*
 * Exercises the calibration panel end to end through its Windows Forms controls. Each test hosts a
 * fresh panel in its own window, drives buttons and parameter forms by simulated clicks, and reads
 * the results back through lee_formularios, a configuration file, the report file or the Aerotri
 * self-calibration form. Modal dialogs are answered by timers armed with Cuando before the click
 * that opens them, because that click does not return until the dialog closes. Each test disposes
 * its host windows at the end. The text-editor link is a process-wide setting; the report test
 * sets it and then empties it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calibracion;
using Calibracion.InterComCalibracion;
using Globales;
using PanelesSub;
using Xunit;
using static Tests.Ayudas;

namespace Tests
{
    public class CalibracionTests
    {
        /// <summary>
        /// Built with a null link pointer (IntPtr.Zero), so this panel has no other panels to
        /// reach. Alojado parents it in a new Form before calling Setup and showing it.
        /// </summary>
        static PanelCalibracion Panel() { return Alojado(new PanelCalibracion(new Duenno { modo = 1 }, Idioma.Esp, IntPtr.Zero)); }

        [Fact]
        public void Formularios_de_parametros_se_abren_y_guardan_lo_puesto_al_cerrarse()
        {
            var p = Panel();
            // The click returns with FormCal11 already shown, so it is modeless here. Close only
            // hides it, as the IsDisposed check below shows, so what was typed stays there for
            // lee_formularios.
            Pulsa(p.BotCal1.T);
            Assert.True(p.FormCal11.Visible);
            p.FormCal11.Chk1Tx.Checked = true;
            p.FormCal11.Text1Txapr.Text = "12.5";
            p.FormCal11.Close();
            Assert.False(p.FormCal11.Visible);
            Assert.False(p.FormCal11.IsDisposed);

            Pulsa(p.BotCalfpp.T);
            p.FormCalfpp1.ChkInternaf.Checked = false;
            p.FormCalfpp1.TextInternafcon.Text = "152.8";
            // Choosing index 1 opens Formr11 at once. Its 40 ends up in trabajo.r1, and the index
            // itself is stored as distorsion.condicion.
            p.FormCalfpp1.List1.SelectedIndex = 1; // dr1=0 pide r1
            Assert.True(p.Formr11.Visible);
            p.Formr11.Textr1.T.Text = "40";
            Pulsa((Control)p.Formr11.AcceptButton);
            Assert.False(p.Formr11.Visible);
            p.FormCalfpp1.Close();

            Pulsa(p.BotCalExterna.T);
            p.FormCalExterna1.TextExternaZapr.Text = "1000";
            p.FormCalExterna1.Close();

            // lee_formularios copies the hidden forms into trabajo. A ticked Tx box gives calcula
            // 1 with the approximate value 12.5. An unticked internal box gives calcula 0 with the
            // constant 152.8. The Zapr box lands in externa[2].
            Assert.True(p.lee_formularios());
            Assert.Equal(1, p.trabajo.medidas[0].calcula);
            Assert.Equal(12.5, p.trabajo.medidas[0].valor);
            Assert.Equal(0, p.trabajo.interna[0].calcula);
            Assert.Equal(152.8, p.trabajo.interna[0].valor);
            Assert.Equal(1, p.trabajo.distorsion.condicion);
            Assert.Equal(40.0, p.trabajo.r1);
            Assert.Equal(1, p.trabajo.externa[2].calcula);
            Assert.Equal(1000.0, p.trabajo.externa[2].valor);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Series_de_distorsion_Aceptar_guarda_Cancelar_repone_y_dan_las_mascaras()
        {
            var p = Panel();
            Assert.Equal("3", p.lbl_radsim.T.Text);
            // The series form is modal, so its answer is armed first, and Pulsa below blocks until
            // Aceptar closes the form. The masks asserted later show that checkbox n maps to bit
            // n-1. The starting 1, 2 and 3 (0x7) become 2, 3 and 5 (0x16) after unticking 1 and
            // ticking 5, which is still three parameters.
            Cuando(f => f == p.FRadial1, f => { p.FRadial1.checkboxes[1].Checked = false; p.FRadial1.checkboxes[5].Checked = true; Pulsa(p.FRadial1.Aceptar); });
            Pulsa(p.lbl_radsim.T);
            Assert.Equal("3", p.lbl_radsim.T.Text);
            // Cancelar must put back the ticks from before the dialog, so checkbox 2 reads as
            // checked again and the count stays 3.
            Cuando(f => f == p.FRadial1, f => { p.FRadial1.checkboxes[2].Checked = false; Pulsa(p.FRadial1.Cancelar); });
            Pulsa(p.lbl_radsim.T);
            Assert.True(p.FRadial1.checkboxes[2].Checked);
            Assert.Equal("3", p.lbl_radsim.T.Text);

            p.Chkasim.Checked = true;
            // Index 1 is stored as modelo_asim 2. Ticking checkbox 12 adds bit 11 (0x800) to the
            // starting 0x30 of bits 4 and 5, giving 0x830.
            p.CBoxasim.SelectedIndex = 1; // vector giratorio
            Cuando(f => f == p.FAsimetricauvserie2, f => { p.FAsimetricauvserie2.checkboxes[12].Checked = true; Pulsa(p.FAsimetricauvserie2.Aceptar); });
            Pulsa(p.lbl_asim2.T);
            Assert.Equal("3", p.lbl_asim2.T.Text);

            Assert.True(p.lee_formularios());
            ConfigDistorsion d = p.trabajo.distorsion;
            Assert.Equal(0x16u, d.param_radsim);   // 2, 3 y 5
            Assert.Equal(0x30u, d.param_asim1);    // 5 y 6, los de partida
            Assert.Equal(0x830u, d.param_asim2);   // 5, 6 y 12
            Assert.Equal(2, d.modelo_asim);
            Assert.Equal(1, p.trabajo.asimetricas);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Tamano_de_pixel_cero_se_rechaza_y_Cancelar_repone()
        {
            var p = Panel();
            p.Formpixel1.LTxtR.T.Text = "0.009";
            Func<string> msg = null;
            // Nested timers are needed here. Inside the modal pixel form the value is set to 0,
            // and Mensaje is armed before Aceptar because its message box is modal too. The second
            // Cuando waits until that message has been captured and closed, then presses Cancelar
            // on the pixel form, which is still open.
            Cuando(f => f == p.Formpixel1, f => {
                p.Formpixel1.LTxtR.T.Text = "0";
                msg = Mensaje(p);
                Cuando(g => g == p.Formpixel1 && msg() != null, g => Pulsa((Control)g.CancelButton));
                Pulsa((Control)f.AcceptButton);
            });
            Pulsa(p.Botpixel.T);
            Assert.Equal("Valor erróneo", msg());
            // Rejecting the zero leaves the form open, and Cancelar then restores the 0.009 typed
            // before the form was opened.
            Assert.Equal("0.009", p.Formpixel1.LTxtR.T.Text);
            Assert.True(p.lee_formularios());
            Assert.Equal(0.009, p.trabajo.pixel);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Malla_de_salida_grafica_2_se_rechaza_Aceptar_guarda_Cancelar_repone()
        {
            var p = Panel();
            var f = p.FSalidaCalgra1;
            // Shown with Show rather than modally, so each click returns at once and visibility
            // can be checked between clicks. A mesh of 2 points is refused because at least 3 are
            // needed.
            f.Show();
            f.Txtx.Text = "2";
            var msg = Mensaje(p);
            Pulsa((Control)f.AcceptButton);
            Assert.Equal("Valor erróneo de puntos en la malla, x. Tiene que ser al menos 3", msg());
            Assert.True(f.Visible);
            f.Txtx.Text = "5"; f.Txty.Text = "6";
            Pulsa((Control)f.AcceptButton);
            Assert.False(f.Visible);
            Assert.Equal(5, p.CGrafico.S.nx);
            Assert.Equal(6, p.CGrafico.S.ny);
            f.Show();
            f.Txtx.Text = "9";
            // Cancelar leaves CGrafico.S untouched. On the next Show the box holds the last
            // accepted 5, not the discarded 9.
            Pulsa((Control)f.CancelButton);
            Assert.Equal(5, p.CGrafico.S.nx);
            f.Show();
            Assert.Equal("5", f.Txtx.Text);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Trabajo_se_guarda_en_configuracion_y_se_lee_en_otro_panel()
        {
            // A unique name keeps repeated or parallel runs from reading each other's file.
            string cfg = Path.Combine(Path.GetTempPath(), "calib_h7_" + Guid.NewGuid().ToString("N") + ".cfg");
            var p = Panel();
            // The path contains spaces, to prove it is written and parsed back whole.
            p.TxtBotMedidas.Text = "/datos/medidas con espacio.txt";
            p.FormCal11.Optlevo.Checked = true;
            p.FormCal11.Txtpixel_y.Text = "2";
            p.FormCal11.Chk1k.Checked = true;
            p.FormCal11.Text1kapr.Text = "0.25";
            p.FormCalfpp1.List1.SelectedIndex = 2;
            p.FormCalExterna1.ChkExternaX.Checked = false;
            p.FormCalExterna1.TextExternaXcon.Text = "-3.5";
            p.Formpixel1.LTxtR.T.Text = "0.012";
            p.CBoxpoli.SelectedIndex = 1;
            p.Chktangencial.Checked = true;
            p.FTangencial1.checkboxes[4].Checked = true;
            p.CGrafico.S.nx = 7;
            Assert.True(p.guarda_configuracion(cfg));

            // A second, independent panel must rebuild every control value from the file. That
            // includes the series count label, which shows 4 once tangential checkbox 4 is
            // restored.
            var q = Panel();
            Assert.True(q.lee_configuracion(cfg));
            Assert.Equal("/datos/medidas con espacio.txt", q.TxtBotMedidas.Text);
            Assert.True(q.FormCal11.Optlevo.Checked);
            Assert.Equal("2", q.FormCal11.Txtpixel_y.Text);
            Assert.True(q.FormCal11.Chk1k.Checked);
            Assert.Equal("0.25", q.FormCal11.Text1kapr.Text);
            Assert.Equal(2, q.FormCalfpp1.List1.SelectedIndex);
            Assert.False(q.FormCalExterna1.ChkExternaX.Checked);
            Assert.Equal("-3.5", q.FormCalExterna1.TextExternaXcon.Text);
            Assert.Equal("0.012", q.Formpixel1.LTxtR.T.Text);
            Assert.Equal(1, q.CBoxpoli.SelectedIndex);
            Assert.True(q.Chktangencial.Checked);
            Assert.Equal("4", q.lbl_tansim.T.Text);
            Assert.Equal(7, q.CGrafico.S.nx);

            // A single nonsense line makes lee_configuracion return false with a message, while
            // the controls keep the values loaded before, such as the medidas path.
            File.WriteAllText(cfg, "Sistema x 1 1\n");
            var msg = Mensaje(q);
            Assert.False(q.lee_configuracion(cfg));
            Assert.StartsWith("El fichero de configuración no es válido", msg());
            Assert.Equal("/datos/medidas con espacio.txt", q.TxtBotMedidas.Text);
            File.Delete(cfg);
            p.ParentForm.Dispose(); q.ParentForm.Dispose();
        }

        [Fact]
        public unsafe void Calcular_escribe_el_informe_y_lo_abre_el_editor_de_texto()
        {
            string dir = Path.Combine(Path.GetTempPath(), "calib_h7_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "medidas.txt"), new[] { "1 0.1 0.2", "2 0.3 0.4" });

            // sin el editor de texto (su enlace existe vacío, como lo da el Manager): avisa con un mensaje
            SubordinadaForms.pon_enlace("EditordeTexto", null, null);
            // get_enlaces hands the process-wide link table to the panel's constructor, so this
            // panel sees the editor entry that was just left empty.
            var p = Alojado(new PanelCalibracion(new Duenno { modo = 1 }, Idioma.Esp, SubordinadaForms.get_enlaces()));
            var msg = Mensaje(p);
            Pulsa(p.Calcular);
            // Without a measurements file, Calcular stops with this message before writing any
            // report.
            Assert.Equal("Debe indicar el fichero de fotocoordenadas medidas", msg());
            p.TxtBotMedidas.Text = Path.Combine(dir, "medidas.txt");
            p.TxtBotInforme.Text = Path.Combine(dir, "informe.txt");
            msg = Mensaje(p);
            Pulsa(p.Calcular);
            Assert.Equal("Calibración terminada. Informe: " + p.TxtBotInforme.Text, msg());
            string informe = File.ReadAllText(p.TxtBotInforme.Text);
            // The report counts the two lines written above and lists the three default radial
            // symmetric parameters.
            Assert.Contains("medidas.txt (2 líneas)", informe);
            Assert.Contains("Radial simétrica: a1 a2 a3", informe);
            Assert.Contains("No se ha calculado ninguna calibración", informe);

            // con el editor de texto corriendo, enlazado como lo hace el Manager: el informe se abre en él
            Form hed = new Form();
            var ed = new EditorT.PanelEditorT(new Duenno { modo = 1 }, Idioma.Esp, IntPtr.Zero);
            hed.Controls.Add(ed);
            ed.Setup(new string[0]);
            hed.Show();
            // The editor is registered only after its own Setup and Show. The link table is
            // fetched afterwards and given to q's constructor.
            SubordinadaForms.pon_enlace("EditordeTexto", null, ed);
            IntPtr enlaces = SubordinadaForms.get_enlaces();
            Form host = new Form();
            var q = new PanelCalibracion(new Duenno { modo = 1 }, Idioma.Esp, enlaces);
            host.Controls.Add(q);
            q.Setup(new string[0]);
            host.Show();
            q.TxtBotMedidas.Text = p.TxtBotMedidas.Text;
            q.TxtBotInforme.Text = Path.Combine(dir, "informe2.txt");
            Pulsa(q.Calcular);
            // Pumps pending window messages so that whatever the editor was asked to do is carried
            // out before its text boxes are searched.
            Application.DoEvents();
            // Scans every text box of every group in the editor for the report's closing sentence,
            // skipping null entries.
            Assert.Contains(Enumerable.Range(0, ed.grupos.Count).SelectMany(i => ed.grupos[i].texts),
                t => t != null && t.Text.Contains("No se ha calculado ninguna calibración"));

            // Emptied again so that later tests do not see a link to an editor that is about to be
            // disposed.
            SubordinadaForms.pon_enlace("EditordeTexto", null, null);
            Directory.Delete(dir, true);
            p.ParentForm.Dispose(); host.Dispose(); hed.Dispose();
        }

        [Fact]
        public void Autocalibracion_de_Aerotri_abre_las_series_y_devuelve_las_mascaras()
        {
            var p = Panel();
            var c = new Aerotri.CConfigInterna();
            c.S.modelo_poli = 1; c.S.modelo_asim = 2;
            c.S.param_radsim = 0x7; c.S.param_tansim = 0x3; c.S.param_asim1 = 0x1; c.S.param_asim2 = 0x3;
            // FormAutoCalib is seeded from the masks in CConfigInterna. asim1 0x1 means only
            // checkbox 1 of the first asymmetric series is ticked, as the two assertions below
            // check.
            var f = new Aerotri.FormAutoCalib(p, p.ParentForm, c);
            f.Show();
            Assert.True(f.FAsimetricauvserie1.checkboxes[1].Checked);
            Assert.False(f.FAsimetricauvserie1.checkboxes[5].Checked);

            // The count labels are private fields of FormAutoCalib, so they are read by
            // reflection.
            Func<string, LblParametros> lbl = n => (LblParametros)typeof(Aerotri.FormAutoCalib)
                .GetField(n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
            Cuando(g => g == f.FRadial1, g => { f.FRadial1.checkboxes[4].Checked = true; Pulsa(f.FRadial1.Aceptar); });
            Pulsa(lbl("lbl_radsim").T);
            Assert.Equal("4", lbl("lbl_radsim").T.Text);
            Cuando(g => g == f.FAsimetricauvserie1, g => { f.FAsimetricauvserie1.checkboxes[12].Checked = true; Pulsa(f.FAsimetricauvserie1.Aceptar); });
            Pulsa(lbl("lbl_uvserie1").T);
            Assert.Equal("2", lbl("lbl_uvserie1").T.Text);

            // Accepting writes the masks back into c.S. Radial 0x7 plus bit 3 gives 0xF, and the
            // first asymmetric 0x1 plus bit 11 gives 0x801. tansim, asim2 and modelo_asim come
            // back as they were set.
            Pulsa((Control)f.AcceptButton);
            Assert.Equal(0xFu, c.S.param_radsim);
            Assert.Equal(0x3u, c.S.param_tansim);
            Assert.Equal(0x801u, c.S.param_asim1);
            Assert.Equal(0x3u, c.S.param_asim2);
            Assert.Equal(2, c.S.modelo_asim);
            p.ParentForm.Dispose();
        }
    }
}
