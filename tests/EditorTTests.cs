/*
 * Drives the text editor panel end to end through Windows Forms. Each test builds a PanelEditorT
 * inside a host form, presses its menu items, and sends clicks and keys to protected handlers by
 * reflection. It then checks the files on disk and the panel's groups, tabs and modified flags.
 * Any modal dialog an action opens is answered by a Dialogos created just before that action. Its
 * timer feeds the dialog queued responses in order, and disposing it asserts that each response
 * was used and no extra dialog appeared. Each test instance works in its own temporary folder,
 * which also serves as the configuration home.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EditorT;
using Globales;
using PanelesSub;
using Xunit;
using static Tests.Ayudas;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
    public class EditorTTests : IDisposable
    {
        /// <summary>
        /// Shared root for all instances; the GUID in "N" format gives each test instance a
        /// separate subfolder, so files and configuration never cross between tests.
        /// </summary>
        static readonly string raiz = Path.Combine(Path.GetTempPath(), "EditorTTests");
        readonly string dir = Path.Combine(raiz, Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every host form made by Panel or by a test goes here so that Dispose can destroy it when
        /// xUnit finishes the test.
        /// </summary>
        readonly List<Form> anfitriones = new List<Form>();

        public EditorTTests()
        {
            // The folder must exist before Fichero writes into it and before the panel writes its
            // configuration under it.
            Directory.CreateDirectory(dir);
            // EditordeTexto.config va a la carpeta de cada prueba
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "config"));
        }

        /// <summary>
        /// xUnit calls this after each test; only the host forms are disposed, and the temporary
        /// folder is left on disk.
        /// </summary>
        public void Dispose()
        {
            foreach (Form f in anfitriones) f.Dispose();
        }

        // El panel como lo aloja el Manager: ventana anfitriona, constructor (Duenno, Idioma, IntPtr), Setup(argv)
        PanelEditorT Panel(Idioma id, params string[] argv)
        {
            // Setup(argv) runs only after the panel is inside the host. The host copies the
            // panel's icon and size after Setup, so it takes the values the panel has once it is
            // set up.
            var host = new Form();
            anfitriones.Add(host);
            // The panel type comes from getTypePanel and is built through the three-argument
            // constructor (Duenno, Idioma, IntPtr), with the owner carrying modo 1 and the current
            // managed thread id.
            var p = (PanelEditorT)Activator.CreateInstance(EditorT.PrincipalSubordinadoInfo.getTypePanel(),
                new Duenno { modo = 1, ThreadId = Thread.CurrentThread.ManagedThreadId }, id, IntPtr.Zero);
            host.Controls.Add(p);
            p.Setup(argv);
            host.Icon = p.icono;
            host.ClientSize = p.Size;
            p.Dock = DockStyle.Fill;
            // Show creates the window handles that the dialogs and key handling below run against.
            host.Show();
            return p;
        }

        string Fichero(string nombre, string texto)
        {
            // File.WriteAllText overwrites any earlier file of that name and writes UTF-8 without
            // a byte order mark; the full path is returned for argv and assertions.
            string s = Path.Combine(dir, nombre);
            File.WriteAllText(s, texto);
            return s;
        }

        /// <summary>
        /// The menu item is fetched from the named field of o through Campo, and PerformClick runs
        /// its handler synchronously.
        /// </summary>
        static void Pulsa(object o, string menu) { Campo<MenuItem>(o, menu).PerformClick(); }

        static void Llama(object o, string metodo, params object[] args)
        {
            // The walk goes from the runtime type up through its base classes, because
            // DeclaredOnly finds only methods declared on that exact type. Protected handlers such
            // as OnClick or OnKeyDown are therefore found on whichever ancestor declares them.
            for (Type t = o.GetType(); t != null; t = t.BaseType) {
                MethodInfo m = t.GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                // Only the first match, which is the most derived one, is invoked.
                if (m != null) { m.Invoke(o, args); return; }
            }
            throw new MissingMethodException(metodo);
        }

        // Responde en orden a los diálogos modales que se abran; uno de más se cierra y se anota
        sealed class Dialogos : IDisposable
        {
            /// <summary>
            /// Responses are consumed in the order given, one per modal dialog seen.
            /// </summary>
            readonly Queue<Action<Form>> cola;
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, so it keeps firing while ShowDialog
            /// runs its own message loop and the tested call is still blocked.
            /// </summary>
            readonly Timer t = new Timer { Interval = 100 };
            /// <summary>
            /// pausa skips ticks after a response so a dialog that is closing is not handled twice;
            /// inesperados counts dialogs that were closed without a response or whose response
            /// threw.
            /// </summary>
            int pausa, inesperados;

            public Dialogos(params Action<Form>[] respuestas)
            {
                cola = new Queue<Action<Form>>(respuestas);
                t.Tick += (s, e) => {
                    if (pausa > 0) { pausa--; return; }
                    // The last visible modal form in OpenForms is taken as the dialog to answer,
                    // which is the most recently opened one.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                    if (f == null) return;
                    pausa = 1;
                    // With the queue empty, the dialog is closed so the test does not hang, and
                    // the surplus is counted.
                    if (cola.Count == 0) { inesperados++; f.Close(); return; }
                    // A failing response, such as Boton not finding its button, is counted and the
                    // dialog is closed so control returns to the test.
                    try { cola.Dequeue()(f); } catch (Exception) { inesperados++; f.Close(); }
                };
                t.Start();
            }

            public void Dispose()
            {
                // The timer is disposed before the assertions, so no further dialog is answered
                // while they run; their failures surface at the end of the using block.
                t.Dispose();
                Assert.Empty(cola);
                Assert.Equal(0, inesperados);
            }
        }

        static Button Boton(Control c, string texto)
        {
            // Depth-first search through nested child controls for a button whose text matches
            // exactly; it returns null when none exists.
            foreach (Control x in c.Controls) {
                if (x is Button b && b.Text == texto) return b;
                Button r = Boton(x, texto);
                if (r != null) return r;
            }
            return null;
        }

        /// <summary>
        /// A null result from the search makes PerformClick throw, which Dialogos counts as
        /// unexpected.
        /// </summary>
        static Action<Form> Boton(string texto) { return f => Boton(f, texto).PerformClick(); }
        /// <summary>
        /// The text is looked up in Spanish, so this matches only panels created with Idioma.Esp.
        /// </summary>
        static Action<Form> Boton(Globales.Textos.Cods c) { return Boton(Globales.Textos.get_texto(c, Idioma.Esp)); }
        static Action<Form> Acepta() { return f => ((IButtonControl)f.AcceptButton).PerformClick(); }
        /// <summary>
        /// The text of the panel's MessageBoxAT label is recorded before closing, so the dialog
        /// answered must be that message box.
        /// </summary>
        static Action<Form> Mensaje(PanelEditorT p, List<string> m) { return f => { m.Add(p.MessageBoxAT.Label1.Text); f.Close(); }; }

        // el diálogo de ficheros de Mono: se escribe el nombre y se acepta
        static Action<Form> Nombre(object grupo, string dialogo, string nombre)
        {
            // The dialog field is read from grupo when the response runs, not when it is queued.
            // The name is typed into the Mono FileDialog's private fileNameComboBox and then the
            // dialog's accept button is pressed.
            return f => {
                FileDialog d = Campo<FileDialog>(grupo, dialogo);
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d)).Text = nombre;
                ((IButtonControl)f.AcceptButton).PerformClick();
            };
        }

        /// <summary>
        /// Calling OnClick and OnKeyDown directly skips the message loop and focus checks, so the
        /// handlers run synchronously.
        /// </summary>
        static void Clic(Control c) { Llama(c, "OnClick", EventArgs.Empty); }
        static void Tecla(Control c, Keys k) { Llama(c, "OnKeyDown", new KeyEventArgs(k)); }

        // ---- un trabajo por prueba, a través del panel como lo aloja el Manager ----

        [Fact]
        public void Archivo_nueva_guardar_abrir_recargar_y_guardar_todo()
        {
            PanelEditorT p = Panel(Idioma.Esp);
            TextoFichero g = p.grupos[0];
            // A panel with no file arguments starts with one group holding one empty tab.
            Assert.Equal(1, g.TabControl1.TabCount);

            Pulsa(g, "ANueva");
            g.texts[1].Text = "uno";
            Assert.True(g.ptd[1].modificado);
            string a = Path.Combine(dir, "a.txt");
            // Saving a tab that has no file name goes through the Save As dialog, answered here
            // with path a.
            using (new Dialogos(Nombre(g, "Save1", a)))
                Pulsa(g, "AGuardar"); // sin nombre: Guardar como
            Assert.Equal("uno", File.ReadAllText(a));
            Assert.Equal("a.txt", g.pestannas[1].Text);
            Assert.False(g.ptd[1].modificado);

            string b = Fichero("b.txt", "dos");
            using (new Dialogos(Nombre(g, "Open1", b)))
                Pulsa(g, "AAbrir");
            // Opening b adds a third tab at index 2.
            Assert.Equal(3, g.TabControl1.TabCount);
            Assert.Equal("dos", g.texts[2].Text);

            // ya abierto y modificado: pregunta si se abre de nuevo
            g.texts[2].Text = "dos!";
            // Reopening b while it is modified takes two dialogs: the open dialog gets the path
            // and the question gets Sí. The file is reloaded into the same tab, no tab is added,
            // and the modified mark is cleared.
            using (new Dialogos(Nombre(g, "Open1", b), Boton(Globales.Textos.Cods.Sí)))
                Pulsa(g, "AAbrir");
            Assert.Equal(3, g.TabControl1.TabCount);
            Assert.Equal("dos", g.texts[2].Text);
            Assert.False(g.ptd[2].modificado);

            File.WriteAllText(b, "tres");
            // Reload rereads the changed file without opening any dialog.
            Pulsa(g, "ARecargar");
            Assert.Equal("tres", g.texts[2].Text);

            string b2 = Path.Combine(dir, "b2.txt");
            using (new Dialogos(Nombre(g, "Save1", b2)))
                Pulsa(g, "AGuardarcomo");
            Assert.Equal("b2.txt", g.pestannas[2].Text);
            Assert.Equal("tres", File.ReadAllText(b2));

            g.texts[1].Text = "uno2";
            g.texts[2].Text = "tres2";
            Pulsa(g, "AGuardartodo");
            Assert.Equal("uno2", File.ReadAllText(a));
            Assert.Equal("tres2", File.ReadAllText(b2));
            Assert.False(g.ptd[1].modificado || g.ptd[2].modificado);

            g.texts[2].Text = "tres3";
            // Ctrl+S sent to the TextBox saves that tab to b2, its file since Save As.
            Tecla(g.texts[2], Keys.Control | Keys.S); // Ctrl+S desde el texto
            Assert.Equal("tres3", File.ReadAllText(b2));

            // donde estaba el fichero hay una carpeta, que no se deja escribir: lo dice y el panel se puede cerrar
            File.Delete(b2);
            // A folder now sits at b2's path, so the save fails; the expected message is Textos
            // code 14 built with that path, and the close blocker must be back to 0 afterwards.
            Directory.CreateDirectory(b2);
            g.texts[2].Text = "tres4";
            var m = new List<string>();
            using (new Dialogos(Mensaje(p, m)))
                Tecla(g.texts[2], Keys.Control | Keys.S);
            Assert.Equal(new[] { Globales.Textos.get_texto(14, b2, Idioma.Esp) }, m);
            Assert.Equal(0, p.ahora_no_se_puede_cerrar);
        }

        [Fact]
        public void Grupo_sin_panel_y_Ctrl_R_sin_pestannas()
        {
            var host = new Form();
            anfitriones.Add(host);
            // The group is built without a panel or Setup. Ctrl+R with no tabs must neither throw
            // nor add a tab.
            var g = new TextoFichero("suelto", Idioma.Esp, null, null, false);
            host.Controls.Add(g);
            host.Show();
            Tecla(g.TabControl1, Keys.Control | Keys.R);
            Assert.Equal(0, g.TabControl1.TabCount);
        }

        [Fact]
        public void Cerrar_pestanna_y_grupo_preguntan_y_Guardar_todo_del_panel()
        {
            string a = Fichero("a.txt", "a"), b = Fichero("b.txt", "b"), c = Fichero("c.txt", "c");
            // a and b go to the default group, while "-g G2" sends c to a group named G2; grupos
            // is read both by position and by name.
            PanelEditorT p = Panel(Idioma.Esp, a, b, "-g", "G2", c);
            TextoFichero g = p.grupos[0], g2 = p.grupos["G2"];
            g.texts[0].Text = "a2";
            g.texts[1].Text = "b2";
            g2.texts[0].Text = "c2";
            // The panel's own Save menu writes every modified tab in every group.
            Pulsa(p, "AGuardar"); // todos los grupos
            Assert.Equal(new[] { "a2", "b2", "c2" }, new[] { a, b, c }.Select(File.ReadAllText));

            // la X de la pestaña activa (b): Cancelar la deja, No guardar la cierra sin guardar
            g.texts[1].Text = "b3";
            // Clicking Label1 closes the active tab after asking; Cancel keeps all tabs.
            using (new Dialogos(Boton(Globales.Textos.Cods.Cancelar)))
                Clic(g.Label1);
            Assert.Equal(2, g.TabControl1.TabCount);
            g.texts[1].Focus(); // se cierra la pestaña que tiene el foco
            // "No guardar" and "Guardar" are matched by their literal button text.
            using (new Dialogos(Boton("No guardar")))
                Clic(g.Label1);
            Assert.Equal(1, g.TabControl1.TabCount);
            Assert.Equal("b2", File.ReadAllText(b));
            g.texts[0].Text = "a3";
            using (new Dialogos(Boton("Guardar")))
                Clic(g.Label1);
            // Closing the last tab with Guardar saves a3 first and leaves the group with no tabs.
            Assert.Equal(0, g.TabControl1.TabCount);
            Assert.Equal("a3", File.ReadAllText(a));

            // cerrar el grupo con texto modificado: FormSiNo, Cancelar lo deja, Sí guarda y lo cierra
            g2.texts[0].Text = "c3";
            // Closing a group that holds modified text asks first; Cancel leaves both groups and
            // Sí saves c3 before removing G2.
            using (new Dialogos(Boton(Globales.Textos.Cods.Cancelar)))
                Pulsa(g2, "ACerrar");
            Assert.Equal(2, p.grupos.Count);
            using (new Dialogos(Boton(Globales.Textos.Cods.Sí)))
                Pulsa(g2, "ACerrar");
            Assert.Equal(1, p.grupos.Count);
            Assert.Equal("c3", File.ReadAllText(c));
        }

        [Fact]
        public void Edicion_buscar_F3_F4_seleccionar_ajuste_y_fuente()
        {
            // In "uno dos uno dos" the two hits for "dos" start at 4 and 12; the first search
            // selects the one at 4, and F3 moves on to 12.
            PanelEditorT p = Panel(Idioma.Esp, Fichero("a.txt", "uno dos uno dos"));
            TextoFichero g = p.grupos[0];
            TextBox t = g.texts[0];
            Pulsa(g, "EBuscar");
            Assert.True(g.FormBuscar1.Visible);
            Campo<TextBox>(g.FormBuscar1, "TxtBuscar").Text = "dos";
            Campo<TextBox>(g.FormBuscar1, "TxtReemplazar").Text = "tres";
            Campo<Button>(g.FormBuscar1, "BotBuscar").PerformClick();
            Assert.Equal(4, t.SelectionStart);
            Tecla(t, Keys.F3);
            Assert.Equal(12, t.SelectionStart);
            // F4 turns the selection at 12 into "tres" and searches again, wrapping back to the
            // hit at 4.
            Tecla(t, Keys.F4); // reemplaza el seleccionado y busca el siguiente
            Assert.Equal("uno dos uno tres", t.Text);
            Assert.Equal(4, t.SelectionStart);
            Assert.True(g.ptd[0].modificado);

            var m = new List<string>();
            Campo<TextBox>(g.FormBuscar1, "TxtBuscar").Text = "cuatro";
            // A search with no match shows a message, which is captured instead of blocking.
            using (new Dialogos(Mensaje(p, m)))
                Tecla(t, Keys.F3);
            Assert.Equal(new[] { "No se encontró el texto 'cuatro'" }, m);

            Pulsa(g, "ESeleccionartodo");
            Assert.Equal(t.Text.Length, t.SelectionLength);
            Pulsa(g, "FAjustelinea");
            // Line wrap sets WordWrap on the text and records it in last_ajlinea.
            Assert.True(t.WordWrap && g.last_ajlinea);
            // The font is placed in the group's FontDialog before its accept button is pressed,
            // standing in for the user's choice.
            using (new Dialogos(f => { Campo<FontDialog>(g, "Font1").Font = new Font("DejaVu Sans", 14f); Acepta()(f); }))
                Pulsa(g, "FFuente");
            Assert.Equal(14f, t.Font.Size);
            Assert.Same(t.Font, g.last_font);
        }

        [Fact]
        public void Nuevo_grupo_splitter_y_soltar_ficheros()
        {
            PanelEditorT p = Panel(Idioma.Esp);
            // ANuevo adds a second group, and the width is split in halves within one pixel of
            // rounding.
            Pulsa(p, "ANuevo");
            Assert.Equal(2, p.grupos.Count);
            TextoFichero g0 = p.grupos[0], g1 = p.grupos[1];
            Assert.InRange(g0.Width, p.ClientSize.Width / 2 - 1, p.ClientSize.Width / 2 + 1);
            Assert.Equal(g0.Right, g1.Left);

            // arrastrar el splitter del primer grupo 40 pixeles a la derecha
            int l = g1.Left;
            // Splitter pressed at x 0, dragged to 40 and released at 40, so the second group's
            // left edge moves 40 pixels right and the first group's right edge follows.
            Llama(g0.Splitter1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 5, 0));
            Llama(g0.Splitter1, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 5, 0));
            Llama(g0.Splitter1, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 40, 5, 0));
            Assert.Equal(l + 40, g1.Left);
            Assert.InRange(g0.Right, g1.Left - 1, g1.Left + 1);

            // soltar en un grupo abre allí; soltar en el panel abre en un grupo nuevo
            var datos = new DataObject(DataFormats.FileDrop, new[] { Fichero("a.txt", "a"), Fichero("b.txt", "b") });
            // A drop on a group opens each file as a tab there; g1 was empty, so exactly a.txt and
            // b.txt appear, named after the files.
            g1.TextoFichero_DragDrop(g1.TabControl1, new DragEventArgs(datos, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal(new[] { "a.txt", "b.txt" }, g1.TabControl1.TabPages.Cast<TabPage>().Select(x => x.Text));
            // A drop on the panel itself creates a third group holding c.txt.
            Llama(p, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Fichero("c.txt", "c") }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal(3, p.grupos.Count);
            Assert.Equal("c", p.grupos[2].texts[0].Text);
        }

        [Fact]
        public void Ficheros_de_otro_producto_en_el_grupo_Aerotri()
        {
            PanelEditorT p = Panel(Idioma.Esp);
            string f = Fichero("trabajo.prj", "proyecto");
            // como Aerotri (malditopuntoNETEditorT) con el panel ya creado
            p.BeginInvoke(p.rannade_ficheros, (object)new[] { "-g", "Aerotri", f });
            Application.DoEvents();
            TextoFichero g = p.grupos["Aerotri"];
            Assert.Equal(2, p.grupos.Count);
            Assert.Equal("proyecto", g.texts[0].Text);
            // The tab's Name holds the file's full path, while its Text shows only the file name.
            Assert.Equal(f, g.pestannas[0].Name);

            // otra vez con el texto modificado: el modificado se guarda como '(antiguo)' y se abre el nuevo
            g.texts[0].Text = "mio";
            var m = new List<string>();
            // Opening the same file again while it is modified shows one message and then a dialog
            // accepted with its default button. The edited text is saved next to the file as
            // "trabajo (antiguo).prj", and the disk contents open in a new tab at index 1.
            using (new Dialogos(Mensaje(p, m), Acepta()))
                p.rannade_ficheros(new[] { "-g", "Aerotri", f });
            Assert.Single(m);
            Assert.Equal("mio", File.ReadAllText(Path.Combine(dir, "trabajo (antiguo).prj")));
            Assert.Equal("proyecto", g.texts[1].Text);
        }

        [Fact]
        public void Salir_escribe_la_configuracion_y_el_siguiente_la_lee()
        {
            PanelEditorT p = Panel(Idioma.Esp);
            TextoFichero g = p.grupos[0];
            Pulsa(g, "FAjustelinea");
            using (new Dialogos(f => { Campo<FontDialog>(g, "Font1").Font = new Font("DejaVu Sans", 12f); Acepta()(f); }))
                Pulsa(g, "FFuente");
            // Closing the panel returns 0, removes all groups and writes the configuration.
            Assert.Equal(0, p.cierra_panel());
            Assert.Equal(0, p.grupos.Count);

            // The configuration file lands under the folder set as XDG_CONFIG_HOME in the
            // constructor.
            string conf = File.ReadAllText(Path.Combine(dir, "config", "Selbelix", "EditordeTexto.config"));
            Assert.Contains("Idioma 0", conf);
            Assert.Contains("Font \t\"DejaVu Sans\"  12", conf);
            Assert.Contains("AjusteLinea Si", conf);

            // A second panel in the same test reads that file back, restoring the font and line
            // wrap.
            TextBox t = Panel(Idioma.Esp).grupos[0].texts[0];
            Assert.Equal("DejaVu Sans", t.Font.Name);
            Assert.Equal(12f, t.Font.Size);
            Assert.True(t.WordWrap);
        }

        // ---- reglas en que se apoyan los trabajos ----

        [Fact]
        public void Argumentos_antes_de_Setup_grupo_por_defecto_dos_veces_y_opcion_desconocida()
        {
            var host = new Form();
            anfitriones.Add(host);
            // The panel is built without Setup, and it is sized while it has no groups, so
            // OnResize must cope with an empty list.
            var p = new PanelEditorT(new Duenno { modo = 1 }, Idioma.Esp, IntPtr.Zero);
            p.Size = new Size(500, 300); // OnResize sin grupos
            host.Controls.Add(p);
            string a = Fichero("a.txt", "a"), b = Fichero("b.txt", "b"), c = Fichero("c.txt", "c");
            // Files given before Setup are kept and opened once Setup runs; with empty argv, only
            // the Aerotri group exists afterwards.
            p.rannade_ficheros(new[] { "-g", "Aerotri", a }); // antes de Setup
            p.Setup(new string[0]);
            Assert.Equal(new[] { "Aerotri" }, Enumerable.Range(0, p.grupos.Count).Select(i => p.grupos[i].nombre));

            p.rannade_ficheros(new[] { b });
            p.rannade_ficheros(new[] { c }); // el grupo por defecto ya existe
            // In Spanish the default group is named "Sin nombre"; the second call reuses it rather
            // than creating another group.
            Assert.Equal(2, p.grupos["Sin nombre"].TabControl1.TabCount);
            // Empty strings are skipped, so only e.txt adds a tab.
            p.rannade_ficheros(new[] { "", "", Fichero("e.txt", "e") }); // sin los nombres vacíos
            Assert.Equal(3, p.grupos["Sin nombre"].TabControl1.TabCount);

            // The unknown option -x is ignored, and d.txt still opens in Aerotri.
            p.rannade_ficheros(new[] { "-g", "Aerotri", "-x", Fichero("d.txt", "d") });
            Assert.Equal(2, p.grupos["Aerotri"].TabControl1.TabCount);

            var m = new List<string>();
            using (new Dialogos(Mensaje(p, m)))
                p.rannade_ficheros(new[] { "-g", "Aerotri", Path.Combine(dir, "no.txt") });
            Assert.Equal(new[] { "El fichero '" + Path.Combine(dir, "no.txt") + "' no existe" }, m);
        }

        [Fact]
        public void Reemplazar_en_todos_marca_cada_pestanna_y_Guardar_todo_las_guarda()
        {
            string a = Fichero("a.txt", "x a"), b = Fichero("b.txt", "x b");
            PanelEditorT p = Panel(Idioma.Esp, a, b);
            TextoFichero g = p.grupos[0];
            Pulsa(g, "EBtodos");
            Campo<TextBox>(g.FormBuscar1, "TxtBuscar").Text = "x";
            Campo<TextBox>(g.FormBuscar1, "TxtReemplazar").Text = "y";
            // Replace-all across every tab asks once, and Sí changes "x" to "y" in both tabs.
            using (new Dialogos(Boton(Globales.Textos.Cods.Sí)))
                Campo<Button>(g.FormBuscar1, "BotReemplazartodo").PerformClick();
            Assert.True(g.ptd[0].modificado && g.ptd[1].modificado);
            Pulsa(g, "AGuardartodo");
            Assert.Equal("y a", File.ReadAllText(a));
            Assert.Equal("y b", File.ReadAllText(b));
        }

        [Fact]
        public void Recargar_sin_cambios_y_luego_editar_marca_modificado()
        {
            PanelEditorT p = Panel(Idioma.Esp, Fichero("a.txt", "igual"));
            TextoFichero g = p.grupos[0];
            // Reloading unchanged contents must leave change tracking working, so a later edit
            // still marks the tab modified.
            Pulsa(g, "ARecargar");
            g.texts[0].AppendText("!");
            Assert.True(g.ptd[0].modificado);
        }

        [Fact]
        public void UTF8_y_Latin1_se_guardan_como_se_leyeron()
        {
            string u = Path.Combine(dir, "u.txt"), l = Path.Combine(dir, "l.txt");
            // Code page 1252 stands for the single-byte Latin file; UTF8Encoding(false) writes no
            // byte order mark.
            Encoding latin = Encoding.GetEncoding(1252), utf8 = new UTF8Encoding(false);
            File.WriteAllBytes(u, utf8.GetBytes("año"));
            File.WriteAllBytes(l, latin.GetBytes("año"));
            PanelEditorT p = Panel(Idioma.Esp, u, l);
            TextoFichero g = p.grupos[0];
            Assert.Equal("año", g.texts[0].Text);
            Assert.Equal("año", g.texts[1].Text);
            g.texts[0].AppendText("ñ");
            g.texts[1].AppendText("ñ");
            Pulsa(g, "AGuardartodo");
            // After an edit, each file is saved in the encoding it was read with, compared byte
            // for byte.
            Assert.Equal(utf8.GetBytes("añoñ"), File.ReadAllBytes(u));
            Assert.Equal(latin.GetBytes("añoñ"), File.ReadAllBytes(l));
        }

        [Fact]
        public void El_idioma_llega_a_todos_los_grupos()
        {
            PanelEditorT p = Panel(Idioma.Esp);
            Pulsa(p, "ANuevo");
            // Changing the language reaches the menus of every group, including the one added with
            // ANuevo, and the panel's own menu.
            p.set_idioma(Idioma.Eng);
            for (int i = 0; i < p.grupos.Count; i++) {
                Assert.Equal("File", p.grupos[i].PanelMenu1.gLabels("Archivo").Text);
                Assert.Equal("New page", Campo<MenuItem>(p.grupos[i], "ANueva").Text);
            }
            Assert.Equal("New group", Campo<MenuItem>(p, "ANuevo").Text);
        }
    }
}
