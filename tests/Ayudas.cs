using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PanelesSub;

namespace Tests
{
    // Lo que comparten las pruebas de los paneles
    static class Ayudas
    {
        const BindingFlags Todo = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        // El panel como lo aloja el Manager: en su ventana, antes de Setup
        public static T Alojado<T>(T p, params string[] argv) where T : PanelSubordinado
        {
            // The panel is added to a Form before Setup, matching how the Manager hosts panels, so
            // ParentForm exists during Setup.
            Form host = new Form();
            host.Controls.Add(p);
            p.Setup(argv);
            host.Show();
            return p;
        }

        public static T Campo<T>(object o, string nombre)
        {
            // GetField does not return private fields declared in base classes, so each type up
            // the chain is searched.
            for (Type t = o.GetType(); t != null; t = t.BaseType) {
                FieldInfo f = t.GetField(nombre, Todo);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(nombre);
        }

        public static void Pulsa(Control c)
        {
            // Calling OnClick directly also works on labels and other controls that have no
            // PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        public static Control Busca(Control c, Func<Control, bool> cual)
        {
            if (cual(c)) return c;
            foreach (Control h in c.Controls) { Control r = Busca(h, cual); if (r != null) return r; }
            return null;
        }

        // Cuando se abra (modal) el formulario que cumpla cual, hace accion dentro de su bucle
        public static void Cuando(Func<Form, bool> cual, Action<Form> accion)
        {
            // A WinForms timer ticks on the UI thread, including inside a modal dialog's message
            // loop. So it must be armed before the call that opens the dialog.
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) => {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && cual(x));
                if (f == null) return;
                // It is stopped before accion, so the handler fires once even if accion opens
                // another modal form.
                t.Stop(); t.Dispose();
                accion(f);
            };
            t.Start();
        }

        // El próximo mensaje del panel: lo apunta y lo cierra
        public static Func<string> Mensaje(PanelSubordinado p)
        {
            string msg = null;
            // Call this before the step that shows the message. The getter returns null until a
            // message has appeared.
            Cuando(f => f.GetType().Name == "FormMessageBox" && f.Owner == p.ParentForm, f => { msg = p.MessageBoxAT.Label1.Text; f.Close(); });
            return () => msg;
        }
    }
}
