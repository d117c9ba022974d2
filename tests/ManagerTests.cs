using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Globales;
using PanelesSub;
using Xunit;
using static Tests.Ayudas;

namespace Tests
{
    // Una colección sin paralelismo, que xunit pasa al final, después de las demás
    [CollectionDefinition("Manager", DisableParallelization = true)]
    public class ManagerColeccion { }

    // El Manager como lo arranca main; el hilo de la prueba hace de hilo del Manager y de sus productos
    [Collection("Manager")]
    public class ManagerTests
    {
        static FormMaster Manager()
        {
            // Each test starts a new Manager in Spanish, the language of the texts it compares.
            Module1.inicia(Idioma.Esp);
            AppState.MasterM.Show();
            return AppState.MasterM;
        }

        // atiende los mensajes del Manager hasta que se cumpla cond
        static void Espera(Func<bool> cond)
        {
            // The 30-second limit turns a message that never arrives into a failing assertion
            // instead of a hung test run.
            DateTime fin = DateTime.Now.AddSeconds(30);
            while (!cond()) {
                Assert.True(DateTime.Now < fin, "no llega");
                // The test thread is the Manager's thread, so without DoEvents the messages queued
                // for its windows would never be handled and cond could not change.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // el botón del editor de texto, y su producto ya en su ventana
        static Producto EditorT(FormMaster m)
        {
            // Button index and product index match in these tests: 0 is Aerotri, 3 the text
            // editor, 4 Modelos.
            m.OtherButtons[3].PerformClick();
            return m.productos[3];
        }

        static ContainerControl[] Filas()
        {
            return AppState.Visor1.Controls.OfType<ContainerControl>().ToArray();
        }

        // el enlace EditordeTexto que guarda Aerotri (Enlaces.EnlaceEdTexto, su segundo puntero; Mono no lee
        // por reflexión un campo puntero)
        static unsafe void* EnlaceEdTexto(Producto a)
        {
            object enlaces = Campo<object>(a.panel, "enlaces");
            IntPtr b = Marshal.AllocHGlobal(Marshal.SizeOf(enlaces));
            // fDeleteOld is false because the buffer is fresh memory with no old structure to
            // release.
            Marshal.StructureToPtr(enlaces, b, false);
            // The pointer value is copied out before the buffer is freed; it points outside the
            // buffer, so freeing b leaves e usable.
            void* e = ((void**)b)[1];
            Marshal.FreeHGlobal(b);
            return e;
        }

        [Fact]
        public void Un_producto_corre_en_su_ventana_con_su_fila_y_Salir_lo_cierra_por_el_Manager()
        {
            FormMaster m = Manager();
            // Aerotri antes que el editor: le ve por el enlace que existe desde el arranque
            m.OtherButtons[0].PerformClick();
            Producto a = m.productos[0];
            Producto p = EditorT(m);

            Assert.IsType<EditorT.PanelEditorT>(p.panel);
            Assert.True(p.host.Visible);
            Assert.Equal(4, p.panel.Myowner.ThreadId);
            Assert.Equal(p.host, p.panel.ParentForm);
            unsafe { Assert.True(p.panel.Myowner.parent == m.hwnd); }
            Assert.Equal(1, p.panel.Myowner.modo);

            // la fila del visor: nombre y botón de cierre
            Control[] fila = Filas()[1].Controls.Cast<Control>().ToArray();
            Assert.Equal("Editor de texto", fila[1].Text);
            Assert.Equal("Cerrar", fila.OfType<Button>().Single().Text);

            // Aerotri, abierto antes, ve al editor por su enlace
            unsafe {
                void* e = EnlaceEdTexto(a);
                Assert.Equal("EditordeTexto", new string(varias.get_enlace_nombre(e)));
                Assert.Same(p.panel, varias.get_Panel(e));
            }

            // el título que notifica el panel (SendMessage) va a la fila y al título de su ventana
            p.panel.GetType().GetMethod("NotificaTitulo", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(p.panel, new object[] { "texto.txt" });
            // The title arrives through the message loop, so the test waits for it before reading
            // the row.
            Espera(() => p.host.Text == "texto.txt");
            Assert.Equal("texto.txt", fila[1].Text);

            // Ayuda > Manual del panel: la ruta de sus Textos, con el separador del sistema
            var msg = Mensaje(p.panel);
            Campo<MenuItem>(p.panel, "AManual").PerformClick();
            Assert.StartsWith("No se encuentra el manual: EditordeTexto.htm,", msg());
            Assert.EndsWith(Path.Combine("Manuales_html", "esp") + Path.DirectorySeparatorChar, msg());

            // Archivo > Salir del panel: fuera su ventana y su fila, y el enlace queda vacío
            FormProducto host = p.host;
            Campo<MenuItem>(p.panel, "ASalir").PerformClick();
            // The close goes through the Manager, so host becomes null only after its messages are
            // handled.
            Espera(() => p.host == null);
            Assert.True(host.IsDisposed);
            // Only Aerotri's row remains.
            Assert.Single(Filas());
            unsafe { Assert.Null(varias.get_Panel(EnlaceEdTexto(a))); }
            m.Close();
            Espera(() => m.IsDisposed);
        }

        [Fact]
        public void El_idioma_elegido_en_un_panel_pasa_al_Manager_y_a_los_paneles_abiertos()
        {
            FormMaster m = Manager();
            Producto p = EditorT(m);

            Campo<MenuItem>(p.panel, "IdEng").PerformClick();
            Espera(() => p.panel.Idioma == Idioma.Eng);

            // The Manager keeps the language as a number; English is 1.
            Assert.Equal(1u, m.idioma);
            Assert.Equal("Process viewer", m.HAdministrador.Text);
            Assert.Equal("Process viewer", AppState.Visor1.Text);
            Assert.Equal("About Aerotri Manager", AppState.Acercade1.Text);
            Assert.Equal("Quit", Campo<MenuItem>(p.panel, "ASalir").Text);

            m.Close();
            Espera(() => m.IsDisposed);
        }

        [Fact]
        public void Un_panel_ocupado_se_cierra_al_acabar_o_al_forzar_la_salida()
        {
            FormMaster m = Manager();
            m.HAdministrador.PerformClick();

            // ocupado: Cerrar del visor lo deja para cuando acabe y ofrece forzar la salida
            Producto p = EditorT(m);
            p.panel.ahora_no_se_puede_cerrar = 1;
            Button cerrar = Filas()[0].Controls.OfType<Button>().Single();
            cerrar.PerformClick();
            // The button text changes only once the Manager has handled the close request.
            Espera(() => cerrar.Text == "Forzar salida");
            Assert.True(p.panel.cerrando);
            Assert.NotNull(p.host);

            // al acabar, el panel pide a su ventana que se cierre (WM_USER + 1)
            p.panel.ahora_no_se_puede_cerrar = 0;
            Espera(() => p.host == null);
            Assert.Empty(Filas());

            // forzar la salida la cierra sin esperar al panel
            p = EditorT(m);
            p.panel.ahora_no_se_puede_cerrar = 1;
            cerrar = Filas()[0].Controls.OfType<Button>().Single();
            cerrar.PerformClick();
            Espera(() => cerrar.Text == "Forzar salida");
            cerrar.PerformClick();
            Espera(() => p.host == null);
            Assert.Empty(Filas());
            m.Close();
        }

        [Fact]
        public void Cerrar_el_Manager_cierra_antes_sus_productos()
        {
            FormMaster m = Manager();
            Producto p = EditorT(m);
            m.OtherButtons[4].PerformClick();
            Producto modelos = m.productos[4];

            // el editor pregunta (modal) por su texto cambiado; Modelos se cierra después, no mientras
            ((EditorT.PanelEditorT)p.panel).grupos[0].texts[0].Text = "cambiado";
            // The handler is registered before Close because the question is modal and would
            // otherwise block the test.
            Cuando(f => f.GetType().Name == "FormSiNo", f => ((IButtonControl)Busca(f, c => c is IButtonControl && c.Text == "No")).PerformClick());
            m.Close();
            // Close returns while the question is pending; the Manager is disposed only after the
            // answer and after its products have closed.
            Assert.False(m.IsDisposed);
            Espera(() => m.IsDisposed);
            Assert.Null(p.host);
            Assert.Null(modelos.host);
        }

        [Fact]
        public void Manual_que_no_esta_se_dice_por_el_MessageBox_del_Manager()
        {
            FormMaster m = Manager();
            string dicho = null;
            // The label is read before the box is closed.
            Cuando(f => f.GetType().Name == "FormMessageBox", f => { dicho = AppState.MessageBox.Label1.Text; f.Close(); });
            m.AManual.PerformClick();
            Assert.StartsWith("No se encuentra el manual: AerotriManager.htm", dicho);
            m.Close();
        }
    }
}
