/*
 * Tests the data editor panel against four sample files (frames, approximate coordinates, control
 * points and GPS). They are copied to a fresh temporary folder for each test, so saving never
 * touches the samples beside the source. The panel loads the files given to Setup into a DataSet
 * whose tables back its tabs. Tests pick a tab with SeleccionaIndice, run menu items found by
 * field name through reflection, and check the DataSet, the Tabinfo modified flags and the written
 * files. Adjustment results are fed in as unmanaged structures through the panel's dRemuestra
 * delegate. File dialogs and yes/no questions are answered by Cuando timers armed before the click
 * that opens them.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using EditorD;
using EditorD.InterComEditorD;
using Globales;
using PanelesSub;
using Xunit;
using static Tests.Ayudas;

namespace Tests
{
    public class EditorDTests
    {
        /// <summary>
        /// CallerFilePath supplies the path of this source file, so the samples are found in
        /// data/EditorD beside it wherever the tests run from.
        /// </summary>
        static string Datos([CallerFilePath] string fuente = "")
        {
            return Path.Combine(Path.GetDirectoryName(fuente), "data", "EditorD");
        }

        // los cuatro ficheros de ejemplo copiados a una carpeta nueva
        static string[] Copia()
        {
            // Returns the copies in a fixed order that the tests index as f[0] to f[3]. The tab
            // order differs: the approximate file fills tabs 1 and 2, while the control and GPS
            // files fill tabs 3 and 4.
            string d = Path.Combine(Path.GetTempPath(), "EditorD_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return new[] { "fotos.ftm", "aproximadas.prm", "apoyo.pym", "gps.gpn" }.Select(f => {
                File.Copy(Path.Combine(Datos(), f), Path.Combine(d, f));
                return Path.Combine(d, f);
            }).ToArray();
        }

        /// <summary>
        /// Any paths given become Setup arguments and are loaded. With none, the panel starts with
        /// empty tables.
        /// </summary>
        static PanelEditorD Panel(params string[] argv) { return Alojado(new PanelEditorD(new Duenno { modo = 1 }, Idioma.Esp, IntPtr.Zero), argv); }

        // responde al FormSiNo pulsando el botón de ese texto
        static void Responde(string boton)
        {
            // Must be armed before cierra_panel, which asks its question in a modal FormSiNo. The
            // button is found by its caption, so the text must match exactly, accent included.
            Cuando(f => f.GetType().Name == "FormSiNo",
                   f => ((IButtonControl)Busca(f, c => c is IButtonControl && c.Text == boton)).PerformClick());
        }

        static void Menu(PanelEditorD p, string nombre)
        {
            // The menu items are fields of the DataGridTab. Campo finds them by walking the type
            // and its base types, and PerformClick runs them as a user click would.
            Campo<MenuItem>(p.Datos, nombre).PerformClick();
        }

        static string[] Orden(PanelEditorD p, int col)
        {
            // Reads column col in the order the grid's current DataView shows, so the result
            // reflects any sorting rather than the table's row order.
            return ((DataView)p.Datos.DataGrid1.DataSource).Cast<DataRowView>().Select(r => (string)r[col]).ToArray();
        }

        [Fact]
        public void Ficheros_de_entrada_se_ven_con_sus_cabeceras_y_se_guardan()
        {
            string[] f = Copia();
            var p = Panel(f);
            DataSet DS = p.Datos.DS;
            // The first five tables hold the sample rows: 5 frame rows, 2 and 2 approximate rows,
            // 3 control points and 7 GPS rows.
            Assert.Equal(new[] { 5, 2, 2, 3, 7 }, Enumerable.Range(0, 5).Select(i => DS.Tables[i].Rows.Count));
            Assert.Equal("Apoyo", p.Datos.tabControl1.TabPages["apoyo"].Text);

            p.Datos.SeleccionaIndice(0);
            var g = p.Datos.DataGrid1.TableStyles["fotogramas"].GridColumnStyles;
            // Headers follow the current row. On row 0, the frame row, column 1 is headed with the
            // focal length; on a point row, with the point. Moving the cell must therefore rewrite
            // HeaderText.
            p.Datos.DataGrid1.CurrentCell = new DataGridCell(1, 0);
            Assert.Equal("- Punto -", g[1].HeaderText);
            p.Datos.DataGrid1.CurrentCell = new DataGridCell(0, 0);
            Assert.Equal("- Focal -", g[1].HeaderText);

            p.Datos.SeleccionaIndice(4);
            g = p.Datos.DataGrid1.TableStyles["GPS"].GridColumnStyles;
            p.Datos.DataGrid1.CurrentCell = new DataGridCell(0, 0);
            Assert.Equal("- Offset X -", g[2].HeaderText);
            // The GPS table works the same way. Row 0 heads column 2 with an offset, while row 4
            // heads column 5 with the angle Ω.
            p.Datos.DataGrid1.CurrentCell = new DataGridCell(4, 0);
            Assert.Equal("- Ω -", g[5].HeaderText);

            p.Datos.SeleccionaIndice(3);
            // Writing straight into the DataTable marks its tab as modified. Saving clears the
            // flag and writes the row in the file's fixed-width layout, with 1091.5 becoming
            // 1091.500.
            DS.Tables["apoyo"].Rows[1][1] = 1091.5;
            Assert.True(p.Datos.Tabinfo[3].modificado);
            Menu(p, "pop1AGuardar");
            Assert.False(p.Datos.Tabinfo[3].modificado);
            Assert.Contains("       P2      1091.500      1990.000        99.000   3  ;0.05 ;0.1", File.ReadAllText(f[2]));
        }

        [Theory]
        [InlineData(0, 0)]
        [InlineData(1, 1)]
        [InlineData(2, 3)]
        [InlineData(3, 4)]
        public void Cada_formato_leido_se_guarda_igual(int fichero, int pestanna)
        {
            string[] f = Copia();
            var p = Panel(f);
            // The file is deleted first, so the assertion passes only if saving wrote it again,
            // and the content must match the sample exactly. Each InlineData pairs a file index
            // with its tab, for example f[2] with tab 3.
            File.Delete(f[fichero]);
            p.Datos.SeleccionaIndice(pestanna);
            Menu(p, "pop1AGuardar");
            Assert.Equal(File.ReadAllText(Path.Combine(Datos(), Path.GetFileName(f[fichero]))), File.ReadAllText(f[fichero]));
        }

        [Fact]
        public void Filas_insertadas_se_guardan_y_se_vuelven_a_leer()
        {
            string[] f = Copia();
            var p = Panel(f);
            DataSet DS = p.Datos.DS;

            p.Datos.SeleccionaIndice(3);	// apoyo: punto debajo del primero
            p.Datos.DataGrid1.CurrentCell = new DataGridCell(0, 0);
            Menu(p, "pop1EInsertarab");
            p.Datos.SeleccionaIndice(1);	// aproximadas: punto encima del primero
            p.Datos.DataGrid1.CurrentCell = new DataGridCell(0, 0);
            Menu(p, "pop1EInsertararr");
            p.Datos.SeleccionaIndice(0);	// fotogramas: fotograma al final
            p.Datos.DataGrid1.CurrentCell = new DataGridCell(4, 0);
            Menu(p, "pop1EInsertarfotoab");
            p.Datos.SeleccionaIndice(4);	// GPS: grupo GPS+INS al final
            p.Datos.DataGrid1.CurrentCell = new DataGridCell(6, 0);
            // In the GPS tab, inserting asks which kind of group to add through a modal
            // TresOpciones form. "GPS e INS" adds a "-gpsins" header row plus a data row, so 7
            // rows become 9.
            Cuando(x => x.GetType().Name == "TresOpciones", x => {
                ((RadioButton)Busca(x, c => c.Text == "GPS e INS")).Checked = true;
                ((IButtonControl)Busca(x, c => c is IButtonControl)).PerformClick();
            });
            Menu(p, "pop1EInsertarfotoab");
            Assert.Equal(9, DS.Tables["GPS"].Rows.Count);
            Assert.Equal("-gpsins", DS.Tables["GPS"].Rows[7][0]);

            // Tab 2 is not saved on its own. Saving tab 1 writes the approximate file, which also
            // holds table 2 while both tabs name that file.
            foreach (int i in new[] { 0, 1, 3, 4 }) { p.Datos.SeleccionaIndice(i); Menu(p, "pop1AGuardar"); }
            // The inserted control point is the file's third line, after the header and P1. It is
            // written with "???" for its name and zeros for its values.
            Assert.Contains("      ???         0.000         0.000         0.000   0", File.ReadAllLines(f[2])[2]);

            var q = Panel(f);
            // A second panel reading the saved files sees every insertion. The frames go from 5 to
            // 7 rows (a frame header plus one point), the approximates from 2 to 3, the control
            // points from 3 to 4, and the GPS rows from 7 to 9, while table 2 stays at 2.
            Assert.Equal(new[] { 7, 3, 2, 4, 9 }, Enumerable.Range(0, 5).Select(i => q.Datos.DS.Tables[i].Rows.Count));
            Assert.Equal("???", q.Datos.DS.Tables["aproximadas_ccpp"].Rows[0][0]);
            Assert.Equal(new object[] { "", "???", "0", "0", "11", "" }, q.Datos.DS.Tables["fotogramas"].Rows[6].ItemArray);
            Assert.Equal(new object[] { "", "???", "0", "0", "0", "0", "0", "0", "0", "1", "1", "", "", "", "" },
                         q.Datos.DS.Tables["GPS"].Rows[8].ItemArray);

            // deshacer la inserción
            p.Datos.SeleccionaIndice(3);
            // Undo runs on the first panel p, whose control table still holds the inserted row. It
            // removes that row and leaves P1, P2, P3.
            Menu(p, "pop1EDeshacer");
            Assert.Equal(new[] { "P1", "P2", "P3" }, DS.Tables["apoyo"].Rows.Cast<DataRow>().Select(r => (string)r[0]));
        }

        [Fact]
        public void Tabla_de_resultados_no_se_guarda()
        {
            var p = Panel();
            // Tab 5 is a results table. With no file name, Guardar opens a save dialog, which here
            // is pointed through the private Save1 field at an empty folder.
            p.Datos.SeleccionaIndice(5);
            // sin fichero, Guardar pide un nombre (en una carpeta vacía) y luego se niega
            string d = Path.Combine(Path.GetTempPath(), "EditorD_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            ((SaveFileDialog)typeof(DataGridTab).GetField("Save1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p.Datos)).InitialDirectory = d;
            // The dialog is accepted as it stands. The panel then refuses with a message, and the
            // folder staying empty shows that nothing was written.
            Cuando(f => f.GetType().Name == "DialogForm", f => f.AcceptButton.PerformClick());
            var msg = Mensaje(p);
            Menu(p, "pop1AGuardar");
            Assert.Empty(Directory.GetFiles(d));
            Assert.Equal("Los datos de esta tabla no se pueden guardar", msg());
        }

        static unsafe byte* B(string s)
        {
            // Appends a terminating zero and copies the UTF-8 bytes into unmanaged memory. This is
            // the form in which names and texts travel inside the Bnf row structures.
            byte[] b = Encoding.UTF8.GetBytes(s + "\0");
            IntPtr p = Marshal.AllocHGlobal(b.Length);
            Marshal.Copy(b, 0, p, b.Length);
            return (byte*)p;
        }
        static unsafe T* A<T>(params T[] v) where T : unmanaged
        {
            // Copies the values into a new unmanaged block of sizeof(T) × v.Length bytes; three
            // floats take 12 bytes.
            T* p = (T*)Marshal.AllocHGlobal(sizeof(T) * v.Length);
            for (int i = 0; i < v.Length; i++) p[i] = v[i];
            return p;
        }
        static unsafe BnfFila_ResporFoto RF(string f, string p, double x, double y, float nx, float ny)
        {
            // RF and RP each build one row of the per-frame and per-point residual tables, with
            // every string field a UTF-8 pointer from B.
            return new BnfFila_ResporFoto { fotograma = B(f), punto = B(p), ResX = x, ResY = y, NormX = nx, NormY = ny };
        }
        static unsafe BnfFila_ResporPunto RP(string p, string aviso, string f, double x, double y, float nx, float ny)
        {
            return new BnfFila_ResporPunto { punto = B(p), tipo = B("paso"), aviso = B(aviso), fotograma = B(f), ResX = x, ResY = y, NormX = nx, NormY = ny };
        }

        [Fact]
        public unsafe void Resultados_del_ajuste_se_ven_y_se_ordenan()
        {
            string[] f = Copia();
            var p = Panel();

            BnfVarios v = new BnfVarios();
            // The file names in BnfVarios are UTF-16 strings from StringToHGlobalUni, unlike the
            // UTF-8 row fields. Only the frame and control files are given, so the GPS table stays
            // empty.
            v.ficherof = (char*)Marshal.StringToHGlobalUni(f[0]);
            v.ficheroapy = (char*)Marshal.StringToHGlobalUni(f[2]);
            BnfTabla_ResporFoto tf = new BnfTabla_ResporFoto { RowCount = 3, filas = A(
                RF("F1", "P1", 0.002, -0.001, 0.5f, 0.3f), RF("F1", "P2", 0.010, 0.004, 3.5f, 1.0f), RF("F2", "P1", -0.003, 0, 1.2f, 0)) };
            BnfTabla_ResporPunto tp = new BnfTabla_ResporPunto { RowCount = 3, filas = A(
                RP("P1", "", "F1", 0.002, -0.001, 0.5f, 0.3f), RP("P1", "", "F2", -0.003, 0, 1.2f, 0), RP("P2", "pocas fotos", "F1", 0.010, 0.004, 3.5f, 1.0f)) };
            BnfTabla_ResApoyo ta = new BnfTabla_ResApoyo { RowCount = 2, filas = A(
                new BnfFila_ResApoyo { punto = B("P1"), tipo = B("3"), Residuo = new PuntoXYZ { X = 0.01, Y = -0.02, Z = 0.005 }, NormX = 0.5f, NormY = 1.0f },
                new BnfFila_ResApoyo { punto = B("P2"), tipo = B("3"), Residuo = new PuntoXYZ { X = 0.1 }, NormX = 3.1f }) };
            BnfTabla_ResGPS tg = new BnfTabla_ResGPS { RowCount = 1, filas = A(
                new BnfFila_ResGPS { grupo = B("-gps"), nom = B("F1"), Residuo = new PuntoXYZ { X = 0.1, Y = 0.2, Z = 0.3 } }) };
            FicheroBnf bnf = new FicheroBnf();
            bnf.varios = &v;
            // Each result table is passed under its name with a pointer to its row table:
            // res_porfotos, res_porpuntos, res_apoyo and res_GPS. Three limit values follow, and
            // the list ends with a default entry.
            bnf.punteros = A(
                new NamedPointer { name = B("res_porfotos"), Count = 1, Data = &tf },
                new NamedPointer { name = B("res_porpuntos"), Count = 1, Data = &tp },
                new NamedPointer { name = B("res_apoyo"), Count = 1, Data = &ta },
                new NamedPointer { name = B("res_GPS"), Count = 1, Data = &tg },
                new NamedPointer { name = B("limites"), Count = 3, Data = A(1f, 2f, 3f) },
                new NamedPointer());

            // Control.Invoke waits for the delegate to finish, and bnf, v and the row tables on
            // this method's stack are still in scope while the panel reads them.
            p.Invoke(p.dRemuestra, new IntPtr(&bnf));	// como malditopuntoNETEditorD.Remuestra

            DataSet DS = p.Datos.DS;
            Assert.Equal(5, DS.Tables["fotogramas"].Rows.Count);
            Assert.Equal(3, DS.Tables["apoyo"].Rows.Count);
            // Loading the results also loads the frame and control files named in BnfVarios.
            // Tabinfo[3] takes the control file's name, and no tab is marked modified.
            Assert.Equal(f[2], p.Datos.Tabinfo[3].fichero);
            Assert.Equal(0, DS.Tables["GPS"].Rows.Count);
            Assert.DoesNotContain(p.Datos.Tabinfo, t => t.modificado);
            // Residuals are shown as text with four decimals, so 0.010 becomes "0.0100". The fifth
            // column holds "*" for the row whose normalized residual is 3.5 and "1" for the one at
            // 1.2.
            Assert.Equal(new object[] { "F1", "P2", "0.0100", "0.0040", "*", "" }, DS.Tables["res_porfotos"].Rows[1].ItemArray.Take(6));
            Assert.Equal("1", DS.Tables["res_porfotos"].Rows[2][4]);
            // In the per-point table each point heads its own group. Rows 0 to 2 are P1 and its
            // two frames, so row 3 is P2's header, holding its type and its warning.
            Assert.Equal(new object[] { "P2", "paso", "pocas fotos" }, DS.Tables["porpuntos"].Rows[3].ItemArray.Take(3));
            Assert.Equal(new object[] { "P2", "3", "0.100", "0.000", "0.000", "*", "", "" }, DS.Tables["res_apoyo"].Rows[1].ItemArray.Take(8));
            Assert.Equal(new object[] { "-gps", "F1", "0.100", "0.200", "0.300", "0.00000" }, DS.Tables["res_GPS"].Rows[0].ItemArray.Take(6));

            p.Datos.SeleccionaIndice(5);
            // Sorting by residual puts the F1/P2 row, whose residual of 0.010 is the largest,
            // first. pop2ODefecto brings back the input order P1, P2, P1.
            Menu(p, "pop2OResiduo");
            Assert.Equal(new[] { "P2", "P1", "P1" }, Orden(p, 1));
            Menu(p, "pop2ODefecto");
            Assert.Equal(new[] { "P1", "P2", "P1" }, Orden(p, 1));
            p.Datos.SeleccionaIndice(6);	// por puntos: se ordenan los grupos enteros
            // In this tab a sort moves whole groups, so P2 with its single frame goes ahead of P1
            // with F1 and F2. The Select shows the point name on header rows and the frame name on
            // the other rows.
            Menu(p, "pop2OResiduo_norm");
            Assert.Equal(new[] { "P2", "F1", "P1", "F1", "F2" }, ((DataView)p.Datos.DataGrid1.DataSource).Cast<DataRowView>()
                .Select(r => (string)r[0] != "" ? (string)r[0] : (string)r[1]));
        }

        // el próximo diálogo de ficheros: escribe el nombre y lo acepta
        static void Nombra(string fichero)
        {
            Cuando(f => f.GetType().Name == "DialogForm", f => {
                // Types the name into the first editable ComboBox found in the dialog, then
                // accepts the dialog.
                Busca(f, c => c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = fichero;
                f.AcceptButton.PerformClick();
            });
        }

        // Archivo > Abrir...: responde al diálogo con el fichero
        static void Abre(PanelEditorD p, string item, string fichero)
        {
            // Armed first, because the Open item shows the file dialog modally and returns only
            // after it closes. These items are fields of the panel itself, not of Datos.
            Nombra(fichero);
            Campo<MenuItem>(p, item).PerformClick();
        }

        [Fact]
        public void Archivo_abre_un_fichero_en_sus_tablas_y_Guardar_todo_lo_escribe()
        {
            string[] f = Copia();
            var p = Panel();
            DataSet DS = p.Datos.DS;
            Abre(p, "AAbrirApoyo", f[2]);
            // Opening the control file fills only table 3. The folder it came from is kept as
            // OpenPath in the private ConfigPrograma.
            Assert.Equal(new[] { 0, 0, 0, 3, 0 }, Enumerable.Range(0, 5).Select(i => DS.Tables[i].Rows.Count));
            object config = Campo<object>(p, "ConfigPrograma");
            Assert.Equal(Path.GetDirectoryName(f[2]), config.GetType().GetField("OpenPath").GetValue(config));

            DS.Tables["apoyo"].Rows[1][1] = 1091.5;
            // AGuardarTodo writes the modified control table, and the edited P2 coordinate shows
            // up in its fixed-width line.
            Campo<MenuItem>(p, "AGuardarTodo").PerformClick();
            Assert.Contains("       P2      1091.500      1990.000        99.000   3  ;0.05 ;0.1", File.ReadAllText(f[2]));

            // un número que no se lee: lo dice, y la tabla queda vacía y sin fichero
            File.WriteAllText(f[2], "-pp\n P1 1010.0 2010.0 100.0 3\n P2 mil 1990.0 99.0 3\n");
            var msg = Mensaje(p);
            Abre(p, "AAbrirApoyo", f[2]);
            // The message names the file. The whole load is abandoned, so P1, which read fine
            // before the error, is not kept either.
            Assert.Contains(f[2], msg());
            Assert.Equal(0, DS.Tables["apoyo"].Rows.Count);
            Assert.Equal("", p.Datos.Tabinfo[3].fichero);
        }

        [Fact]
        public void Guardar_como_lleva_el_nombre_a_la_pareja_de_aproximadas_y_abrir_vacia_sus_tablas()
        {
            string[] f = Copia();
            var p = Panel(f);
            DataSet DS = p.Datos.DS;
            string otro = Path.Combine(Path.GetDirectoryName(f[1]), "otro.prm");
            p.Datos.SeleccionaIndice(1);
            Nombra(otro);
            Menu(p, "pop1AGuardarcomo");
            // Guardar como on tab 1 renames both tabs of the approximate pair and
            // p.Datos.aproximadas, since both tables come from one file.
            Assert.Equal(new[] { otro, otro }, new[] { p.Datos.Tabinfo[1].fichero, p.Datos.Tabinfo[2].fichero });
            Assert.Equal(otro, p.Datos.aproximadas);
            Abre(p, "AAbrirAproximadas", f[1]);
            // Reopening replaces the contents rather than adding to them, so each table ends with
            // the file's 2 rows, not 4.
            Assert.Equal(new[] { 2, 2 }, new[] { DS.Tables[1].Rows.Count, DS.Tables[2].Rows.Count });

            // -ccpp sin su -pp en el mismo fichero: se guarda sola
            p.Datos.Tabinfo[2].fichero = otro;
            p.Datos.SeleccionaIndice(1);
            DS.Tables[1].Rows[0][3] = 1501.5;
            // With the two tabs now naming different files, saving tab 1 writes only its own
            // section, so f[1] no longer contains the -pp part.
            Menu(p, "pop1AGuardar");
            Assert.False(p.Datos.Tabinfo[1].modificado);
            Assert.DoesNotContain("-pp", File.ReadAllText(f[1]));

            // una línea de fotogramas con sólo un comentario no es un punto
            File.WriteAllText(f[0], "-ff\tF1\t152.000\t1\n ;sin punto\n       P1    -10.125     20.500   11\n");
            // The count is 2: the -ff header row and P1. The comment-only line adds no row.
            Abre(p, "AAbrirFotogramas", f[0]);
            Assert.Equal(2, DS.Tables[0].Rows.Count);
        }

        [Fact]
        public void Cerrar_con_cambios_pregunta_y_hace_lo_respondido()
        {
            string[] f = Copia();
            var p = Panel(f);
            DataSet DS = p.Datos.DS;
            DS.Tables["apoyo"].Rows[0][3] = 101.0;

            Responde("Cancelar");
            // Each answer is armed before its call because the question is modal. Cancelar returns
            // 1; No returns 0 and leaves the file as in the sample; Sí returns 0 after saving, so
            // the 101 appears in the file.
            Assert.Equal(1, p.cierra_panel());
            Responde("No");
            Assert.Equal(0, p.cierra_panel());
            Assert.Equal(File.ReadAllText(Path.Combine(Datos(), "apoyo.pym")), File.ReadAllText(f[2]));
            Responde("Sí");
            Assert.Equal(0, p.cierra_panel());
            Assert.Contains("       P1      1010.000      2010.000       101.000   3", File.ReadAllText(f[2]));
        }

        [Fact]
        public void Cambio_marca_su_tabla_y_cerrar_deja_la_pestanna_activa()
        {
            string[] f = Copia();
            var p = Panel(f);
            p.Datos.SeleccionaIndice(0);
            // Changing a GPS row while tab 0 is active marks only tab 4, the tab that owns the
            // row, not the active one.
            p.Datos.DS.Tables["GPS"].Rows[1][8] = "100.7";
            Assert.Equal(new[] { false, false, false, false, true }, p.Datos.Tabinfo.Take(5).Select(t => t.modificado));

            Responde("No");
            // Answering No makes cierra_panel return 0 without saving, yet the panel stays usable
            // for the edit and save that follow.
            Assert.Equal(0, p.cierra_panel());
            p.Datos.DS.Tables["fotogramas"].Rows[1][2] = "-10.000";	// lo siguiente sigue en la pestaña activa
            Menu(p, "pop1AGuardar");
            Assert.Contains("       P1    -10.000     20.500   11", File.ReadAllText(f[0]));
        }
    }
}
