/*
 * PanelAerotri's controls, option dialogs and language switch are checked here through the Trabajo
 * structure the panel builds. Trabajo calls genera_trabajo to build one. Procesa reads one back
 * into a panel through bring_within_limits and then procesa_config, in that order, as
 * lee_configuracion does. Llama calls private members by name and rethrows the inner exception, so
 * asserts see the handler's own exception type. Every test that builds a Trabajo frees it with
 * Libera, because the structure carries unmanaged pointers such as the output paths read with
 * Marshal.PtrToStringUni.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aerotri;
using Globales;
using PanelesSub;
using Xunit;
using static Tests.Ayudas;

namespace Tests
{
    public partial class AerotriTests
    {
        /// <summary>
        /// Mode 1, Spanish, and a null link table, so no editor is reachable from this panel.
        /// </summary>
        static PanelAerotri Panel() { return Alojado(new PanelAerotri(new Duenno { modo = 1 }, Idioma.Esp, IntPtr.Zero)); }

        /// <summary>
        /// Without NonPublic and Static, GetMethod would not find the private handlers or the
        /// static libera_trabajo.
        /// </summary>
        const BindingFlags Todo = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static object Llama(object o, string metodo, params object[] args)
        {
            try {
                // The lookup is by name only. An overloaded name throws AmbiguousMatchException,
                // and a missing one gives null and a NullReferenceException.
                return o.GetType().GetMethod(metodo, Todo).Invoke(o, args);
            } catch (TargetInvocationException e) {
                // The inner exception is rethrown so that Assert.ThrowsAny in
                // Excepcion_en_Calcular sees the handler's exception and not
                // TargetInvocationException.
                throw e.InnerException;
            }
        }

        // El trabajo que el panel genera para calcular o guardar
        static InterComAerotri.Trabajo Trabajo(PanelAerotri p)
        {
            object[] args = new object[] { "", null };
            // Reflection writes ref and out arguments back into the array it was given. That is
            // why the Trabajo is read from args[1] afterwards.
            Llama(p, "genera_trabajo", args);
            return (InterComAerotri.Trabajo)args[1];
        }

        // Lo que hace lee_configuracion con el trabajo leído
        static void Procesa(PanelAerotri p, InterComAerotri.Trabajo t, bool modo)
        {
            object[] args = new object[] { t };
            Llama(p, "bring_within_limits", args);
            // args[0] is passed on rather than t, because bring_within_limits may have replaced
            // the structure through its ref argument.
            Llama(p, "procesa_config", args[0], modo);
        }

        static void Libera(PanelAerotri p, InterComAerotri.Trabajo t)
        {
            // libera_trabajo is static, so it is invoked with a null target.
            typeof(PanelAerotri).GetMethod("libera_trabajo", Todo).Invoke(null, new object[] { t });
        }

        static void Aceptar(Form f)
        {
            Campo<Button>(f, "Aceptar").PerformClick();
        }

        [Fact]
        public void Panel_abre_con_sus_pestannas_y_cambia_de_sensor_y_tipos_de_fichero()
        {
            var p = Panel();
            Assert.Equal(new[] { "Datos de entrada", "Configuración del cálculo", "Ficheros de salida" },
                p.TabControl1.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
            Assert.Equal("Aerotri", p.ParentForm.Text);

            // tipos de los ficheros de entrada: llegan al trabajo con su código de Aerotri
            Campo<IxvaLin.Labeltf>(p, "Tffot").Indice = FileTypes.TipoFichero.PATBFotos;
            Campo<IxvaLin.Labeltf>(p, "Tfapy").Indice = FileTypes.TipoFichero.XYZ;
            Campo<IxvaLin.Labeltf>(p, "Tfgps").Indice = FileTypes.TipoFichero.MatchATGps;
            Campo<IxvaLin.Labeltf>(p, "Tfint").Indice = FileTypes.TipoFichero.ImasterCamara;
            p.Fotfolder1.Checked = true;
            var t = Trabajo(p);
            // Checking Fotfolder1 changes the photo type code to the complement of 1. As a byte
            // that is 0xFE, 254, whatever type Tffot holds.
            Assert.Equal(unchecked((byte)~1), t.tipoficheros.tffot);
            Assert.Equal(0, t.tipoficheros.tfapy);
            Assert.Equal(6, t.tipoficheros.tfgps);
            Assert.Equal(2, t.tipoficheros.tfint);
            Assert.Equal(0, t.sensor);
            Libera(p, t);
            // estimador robusto elegido sobre una configuración de mínimos cuadrados
            p.Rob1.Checked = true;
            t = Trabajo(p);
            Assert.Equal(1, t.opciones.estimador);
            Libera(p, t);

            // modelo local: sin pestañas avanzadas, el fichero de aproximadas pasa a modelo local
            Campo<MenuItem>(p, "CSmodelo").PerformClick();
            // In local model mode only one tab page stays. Choosing CSconico below brings back all
            // three.
            Assert.Single(p.TabControl1.TabPages);
            Assert.Equal("Fichero de modelo local", Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotapr").L.Text);
            t = Trabajo(p);
            Assert.Equal(1, t.sensor);
            Libera(p, t);
            Campo<MenuItem>(p, "CSconico").PerformClick();
            Assert.Equal(3, p.TabControl1.TabPages.Count);
            p.ParentForm.Dispose();
        }

        [Fact]
        public unsafe void Dialogos_de_opciones_guardan_lo_aceptado_y_llega_al_trabajo()
        {
            var p = Panel();

            var pares = Campo<FormSalidaPares>(p, "FPares1");
            p.TabControl1.SelectedTab = p.TabSalida;
            // The Salida tab is selected first, so the button is clicked while its page is the one
            // shown, as a user would do.
            Campo<IxvaLin.LabelBotppp>(p, "LBotpares").T.PerformClick();
            Assert.True(pares.Visible);
            Campo<IxvaLin.IntegerTextSingle>(pares, "Txtnmin").Text = "6";
            Campo<RadioButton[]>(pares, "OptModo")[2].Checked = true;
            Campo<CheckBox>(pares, "Chkbrev").Checked = true;
            Aceptar(pares);
            Assert.False(pares.Visible);

            var std = Campo<FormSalidastd>(p, "FStd1");
            std.Show();
            Campo<IxvaLin.ChkSalida>(std, "ChkR0").Checked = true;
            // ChkP[3] sets bit 3 of Precisiones: 1 << 3 = 8, as asserted below.
            Campo<IxvaLin.ChkSalida[]>(std, "ChkP")[3].Checked = true;
            Aceptar(std);

            var digi = Campo<FormSalidaDigi>(p, "FDigi1");
            digi.Show();
            // ChkF[4] sets bit 4: 1 << 4 = 0x10. In the same way, ChkF[1] in the Imaster dialog
            // gives 2.
            Campo<IxvaLin.ChkSalida[]>(digi, "ChkF")[4].Checked = true;
            // Only the first path is filled. The second, left empty, reaches the Trabajo as
            // IntPtr.Zero.
            Campo<TextBox>(digi, "Txtruta1").Text = "digi";
            Campo<IxvaLin.FloatTextBox>(digi, "Txtpx").Text = "0.009";
            Aceptar(digi);

            var imaster = Campo<FormSalidaImaster>(p, "FImaster1");
            imaster.Show();
            Campo<IxvaLin.ChkSalida[]>(imaster, "ChkF")[1].Checked = true;
            Campo<TextBox>(imaster, "Txtruta2").Text = "im";
            Aceptar(imaster);

            var uni = Campo<FormUnidades_pft>(p, "FUni1");
            uni.Show();
            // The unit texts are packed two UTF-16 characters per field, the first in the low 16
            // bits. So "px" gives 'p' | 'x' << 16, and "metro" spreads over unit_l "me", unit_m
            // "tr" and unit_h "o".
            Campo<TextBox>(uni, "Txtp").Text = "px";
            Campo<TextBox>(uni, "Txtt").Text = "metro";
            Aceptar(uni);

            // errores sistemáticos del GPS/INS: modal
            Cuando(f => f is FormtdGPS, f => {
                Campo<RadioButton[]>(f, "OptGPS")[3].Checked = true;
                Campo<RadioButton[]>(f, "OptINS")[1].Checked = true;
                Aceptar(f);
            });
            Pulsa(p.lbltdgps);
            Assert.Equal("Lineal/Offset", p.lbltdgps.Text);

            // escala propia de los residuos
            var escala = Campo<EscalaResiduos>(p, "Escalares");
            // With custom limits the Trabajo gets escalaresiduos 255 and residuos_escala holding
            // the limits in order, followed by +∞. So index 1 is 3 and index 3 is infinite.
            escala.limites = new float[] { 1.5f, 3f, 6f };

            var t = Trabajo(p);
            Assert.Equal(6, t.configsalida.ParesPasadas.nmin);
            Assert.Equal(2, t.configsalida.ParesPasadas.modo);
            Assert.Equal(1, t.configsalida.ParesPasadas.brev);
            Assert.Equal(1, t.configsalida.SalidaStd.ResRed);
            Assert.Equal(8, t.configsalida.SalidaStd.Precisiones);
            Assert.Equal(0x10, t.configsalida.SalidaDigi.flags);
            Assert.Equal(0.009f, t.configsalida.SalidaDigi.px);
            Assert.Equal("digi", System.Runtime.InteropServices.Marshal.PtrToStringUni(t.configsalida.SalidaDigi.P_ruta1));
            Assert.Equal(IntPtr.Zero, t.configsalida.SalidaDigi.P_ruta2);
            Assert.Equal(2, t.configsalida.SalidaImaster.flags);
            Assert.Equal("im", System.Runtime.InteropServices.Marshal.PtrToStringUni(t.configsalida.SalidaImaster.P_ruta2));
            Assert.Equal('p' | ('x' << 16), (int)t.configsalida.General.uniim_l);
            Assert.Equal('m' | ('e' << 16), (int)t.configsalida.General.unit_l);
            Assert.Equal('t' | ('r' << 16), (int)t.configsalida.General.unit_m);
            Assert.Equal('o', (int)t.configsalida.General.unit_h);
            Assert.Equal(2, t.datosgps.tdgps);
            Assert.Equal(255, t.datosgps.tdins);
            Assert.Equal(255, t.opciones.escalaresiduos);
            Assert.Equal(3f, t.opciones.residuos_escala[1]);
            Assert.True(float.IsPositiveInfinity(t.opciones.residuos_escala[3]));

            // y vuelve a los controles y diálogos al leerse el trabajo
            var q = Panel();
            // Reading the Trabajo back into a fresh panel must restore the custom scale, marked by
            // Value -1, the units and the Digi dialog's fields.
            Procesa(q, t, true);
            Assert.Equal("Lineal/Offset", q.lbltdgps.Text);
            Assert.Equal(-1, Campo<EscalaResiduos>(q, "Escalares").Value);
            Assert.Equal(new float[] { 1.5f, 3f, 6f }, Campo<EscalaResiduos>(q, "Escalares").limites);
            Assert.Equal("metro", Campo<ThreeStrings>(q, "suni").t);
            Campo<FormSalidaDigi>(q, "FDigi1").Show();
            Assert.Equal("digi", Campo<TextBox>(Campo<FormSalidaDigi>(q, "FDigi1"), "Txtruta1").Text);
            Assert.True(Campo<IxvaLin.ChkSalida[]>(Campo<FormSalidaDigi>(q, "FDigi1"), "ChkF")[4].Checked);
            Libera(p, t);
            p.ParentForm.Dispose();
            q.ParentForm.Dispose();
        }

        [Fact]
        public void Valores_erroneos_se_rechazan_con_su_mensaje()
        {
            var p = Panel();

            var pares = Campo<FormSalidaPares>(p, "FPares1");
            pares.Show();
            Campo<IxvaLin.IntegerTextSingle>(pares, "Txtnmin").Text = "300";
            var msg = Mensaje(p);
            Aceptar(pares);
            Assert.Equal("Valor erróneo para el mínimo número de puntos en común para formar modelo", msg());
            // A rejected value keeps the dialog open; Cancelar closes it before the next part.
            Assert.True(pares.Visible);
            Campo<Button>(pares, "Cancelar").PerformClick();

            // valores aproximados: modal
            string m1 = null;
            Cuando(f => f is FormValoresAproximados && f.Owner == p.ParentForm, f => {
                Campo<RadioButton>(f, "opthachaValor").Checked = true;
                Campo<IxvaLin.IntegerTextBox>(f, "txthacha").Text = "70000";
                var m = Mensaje(p);
                // This inner handler is registered before Aceptar(f). It fires only once the
                // rejection message for 70000 has arrived: it keeps that message, enters 8 and
                // accepts, so the outer dialog can close.
                Cuando(g => g is FormValoresAproximados && m() != null, g => {
                    m1 = m();
                    Campo<IxvaLin.IntegerTextBox>(g, "txthacha").Text = "8";
                    Aceptar(g);
                });
                Aceptar(f);
            });
            p.TabControl1.SelectedTab = p.TabAvanzado;
            Campo<IxvaLin.LabelBotppp>(p, "BotAproximados").T.PerformClick();
            Assert.Equal("Valor del mínimo número de puntos en común\npara la orientación de dos fotogrmas erróneo", m1);
            var t = Trabajo(p);
            // The Trabajo holds the corrected 8, not the rejected 70000.
            Assert.Equal(8u, t.valoresaproximados.hacha);
            Libera(p, t);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Cambio_de_idioma_llega_al_panel_y_a_los_dialogos()
        {
            var p = Panel();
            var pares = Campo<FormSalidaPares>(p, "FPares1");
            pares.Show();
            p.set_idioma(Idioma.Eng);
            Assert.Equal("Input data", p.TabPrincipal.Text);
            // The dialog opened before the change is translated as well.
            Assert.Equal("Pair generation", Campo<GroupBox>(pares, "GBoxModo").Text);
            var uni = Campo<FormUnidades_pft>(p, "FUni1");
            uni.Show();
            // A dialog first shown after the change also comes up in English.
            Assert.Equal("Image:", Campo<Label>(uni, "Lblp").Text);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Herramienta_de_fotogramas_lleva_su_titulo_y_decimales_de_giros_se_acotan()
        {
            var p = Panel();
            Campo<MenuItem>(p, "HTFotogramas").PerformClick();
            Assert.Equal("Transformación de ficheros de fotogramas", Campo<FormTrFotogramas>(p, "FormTrFotogramas1").Text);

            var t = Trabajo(p);
            // The value is set below the allowed range on purpose. Procesa is called with false,
            // and bring_within_limits raises it, so the panel ends with ~3.
            t.configsalida.General.decrot = ~1; // menos de 3 decimales
            Procesa(p, t, false);
            Assert.Equal(~3, p.CSalida.S.General.decrot);
            Libera(p, t);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Clic_en_la_pestanna_avanzada_solo_toca_ajustados_sobre_autocalibracion()
        {
            var p = Panel();
            var aprajs = Campo<IxvaLin.LabelCheck>(p, "Chkaprajs");
            aprajs.Checked = true;
            // OnMouseUp is protected, so it is reached by reflection to simulate a click at given
            // points of the tab page.
            MethodInfo up = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            // Point (2,2) lies outside LabelCalib, so neither check changes.
            up.Invoke(p.TabAvanzado, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            Assert.True(aprajs.Checked);
            Assert.False(p.ChkAutoCalib.Checked);

            var calib = Campo<Control>(p, "LabelCalib");
            // The point is taken from LabelCalib's Left and Top, which are relative to its parent,
            // so this hits the label only if the label sits directly on TabAvanzado. A click there
            // checks self-calibration and clears Chkaprajs.
            up.Invoke(p.TabAvanzado, new object[] { new MouseEventArgs(MouseButtons.Left, 1, calib.Left + 1, calib.Top + 1, 0) });
            Assert.True(p.ChkAutoCalib.Checked);
            Assert.False(aprajs.Checked);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Excepcion_en_Calcular_deja_el_panel_habilitado()
        {
            var p = Panel();
            Campo<IxvaLin.LabelTxtBotAbrir>(p, "TxtBotfot").Text = "fotos.ftm";
            FieldInfo flog = typeof(PanelAerotri).GetField("FLog1", Todo);
            object log = flog.GetValue(p);
            // With FLog1 null, Calcular_Click throws partway through the calculation. The log is
            // put back before the asserts, so Dispose sees the panel as it was.
            flog.SetValue(p, null);
            Assert.ThrowsAny<Exception>(() => Llama(p, "Calcular_Click", p, EventArgs.Empty));
            flog.SetValue(p, log);
            // Even after the exception the panel must be left idle, with the button enabled and
            // the close lock back at 0.
            Assert.False(p.calculando);
            Assert.True(p.Calcular.Enabled);
            Assert.Equal(0, p.ahora_no_se_puede_cerrar);
            p.ParentForm.Dispose();
        }

        [Fact]
        public void Trabajo_que_no_se_puede_leer_da_su_mensaje_y_no_cambia_el_titulo()
        {
            var p = Panel();
            string art = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "no_existe_h8.art");
            var msg = Mensaje(p);
            Llama(p, "Abre_trabajo", art);
            Assert.Contains("no_existe_h8.art", msg());
            // A failed open must leave the job name null and not hold the close lock.
            Assert.Null(p.nombretrabajo);
            Assert.Equal(0, p.ahora_no_se_puede_cerrar);
            p.ParentForm.Dispose();
        }
    }
}
