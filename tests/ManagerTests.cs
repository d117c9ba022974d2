using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Globales;
using PanelesSub;
using Xunit;
using static Tests.Ayudas;

namespace Tests
{
    // Los hilos de los productos no deben coincidir con los de otras pruebas (X11 y libgdiplus de Mono): una
    // colección sin paralelismo, que xunit pasa al final, después de las demás
    [CollectionDefinition("Manager", DisableParallelization = true)]
    public class ManagerColeccion { }

    // El Manager como lo arranca main; el hilo de la prueba hace de hilo del Manager
    [Collection("Manager")]
    public class ManagerTests
    {
        static FormMaster Manager()
        {
            Module1.inicia(Idioma.Esp);
            AppState.MasterM.Show();
            return AppState.MasterM;
        }

        // atiende los mensajes del Manager hasta que se cumpla cond
        static void Espera(Func<bool> cond)
        {
            DateTime fin = DateTime.Now.AddSeconds(30);
            while (!cond()) {
                Assert.True(DateTime.Now < fin, "no llega");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // el botón del editor de texto, y su producto ya en su ventana
        static Producto EditorT(FormMaster m)
        {
            m.OtherButtons[3].PerformClick();
            Producto p = m.productos[3];
            Espera(() => Filas().Length == 1);
            return p;
        }

        static ContainerControl[] Filas()
        {
            return AppState.Visor1.Controls.OfType<ContainerControl>().ToArray();
        }

        // hace accion en el hilo del panel y espera a que acabe
        static void EnSuHilo(Producto p, Action accion)
        {
            IAsyncResult r = p.panel.BeginInvoke(accion);
            Espera(() => r.IsCompleted);
        }

        [Fact]
        public void Un_producto_corre_en_su_hilo_con_su_fila_y_Salir_lo_cierra_por_el_Manager()
        {
            FormMaster m = Manager();
            Producto p = EditorT(m);

            Assert.IsType<EditorT.PanelEditorT>(p.panel);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, p.ThreadId);
            Assert.Equal(p.host, p.panel.ParentForm);
            unsafe { Assert.True(p.panel.Myowner.parent == m.hwnd); }
            Assert.Equal(1, p.panel.Myowner.modo);

            // la fila del visor: nombre y botón de cierre
            Control[] fila = Filas()[0].Controls.Cast<Control>().ToArray();
            Assert.Equal("Editor de texto", fila[1].Text);
            Assert.Equal("Cerrar", fila.OfType<Button>().Single().Text);

            // el editor queda enlazado para los paneles que se abran después
            unsafe {
                void** e = (void**)SubordinadaForms.get_enlaces().ToPointer();
                Assert.Equal("EditordeTexto", new string(varias.get_enlace_nombre(e[0])));
                Assert.Same(p.panel, varias.get_Panel(e[0]));
            }

            // el título que notifica el panel (SendMessage) va a la fila y al título de su ventana
            EnSuHilo(p, () => p.panel.GetType().GetMethod("NotificaTitulo", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(p.panel, new object[] { "texto.txt" }));
            Espera(() => p.host.Text == "texto.txt");
            Assert.Equal("texto.txt", fila[1].Text);

            // Archivo > Salir del panel
            FormProducto host = p.host;
            EnSuHilo(p, () => Campo<MenuItem>(p.panel, "ASalir").PerformClick());
            Espera(() => p.hilo == null);
            Assert.True(host.IsDisposed);
            Assert.Empty(Filas());
            unsafe { Assert.True(*(void**)SubordinadaForms.get_enlaces().ToPointer() == null); }
            m.Close();
        }

        [Fact]
        public void El_idioma_elegido_en_un_panel_pasa_al_Manager_y_a_los_paneles_abiertos()
        {
            FormMaster m = Manager();
            Producto p = EditorT(m);

            EnSuHilo(p, () => Campo<MenuItem>(p.panel, "IdEng").PerformClick());
            Espera(() => p.panel.Idioma == Idioma.Eng);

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
            EnSuHilo(p, () => p.panel.ahora_no_se_puede_cerrar = 1);
            Button cerrar = Filas()[0].Controls.OfType<Button>().Single();
            cerrar.PerformClick();
            Espera(() => cerrar.Text == "Forzar salida");
            Assert.True(p.panel.cerrando);
            Assert.NotNull(p.hilo);

            // al acabar, el panel pide a su ventana que se cierre (WM_USER + 1)
            EnSuHilo(p, () => p.panel.ahora_no_se_puede_cerrar = 0);
            Espera(() => p.hilo == null);
            Assert.Empty(Filas());

            // forzar la salida la cierra sin esperar al panel
            p = EditorT(m);
            EnSuHilo(p, () => p.panel.ahora_no_se_puede_cerrar = 1);
            cerrar = Filas()[0].Controls.OfType<Button>().Single();
            cerrar.PerformClick();
            Espera(() => cerrar.Text == "Forzar salida");
            cerrar.PerformClick();
            Espera(() => p.hilo == null);
            Assert.Empty(Filas());
            m.Close();
        }

        [Fact]
        public void Cerrar_el_Manager_cierra_antes_sus_productos()
        {
            FormMaster m = Manager();
            Producto p = EditorT(m);

            m.Close();
            Assert.False(m.IsDisposed);
            Espera(() => m.IsDisposed);
            Assert.Null(p.hilo);
        }

        [Fact]
        public void Manual_que_no_esta_se_dice_por_el_MessageBox_del_Manager()
        {
            FormMaster m = Manager();
            string dicho = null;
            Cuando(f => f.GetType().Name == "FormMessageBox", f => { dicho = AppState.MessageBox.Label1.Text; f.Close(); });
            m.AManual.PerformClick();
            Assert.StartsWith("No se encuentra el manual: AerotriManager.htm", dicho);
            m.Close();
        }
    }
}
