using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Globales;
using PanelesSub;

// Tipos opacos de Windows con los que se pasan las ventanas, los iconos y los módulos
struct HWND__ { }
struct HICON__ { }
struct HINSTANCE__ { }
struct HBITMAP__ { }

// 240 caracteres de 8 bits (el título de la aplicación)
[StructLayout(LayoutKind.Sequential, Size = 240)]
struct OpaqueCharBlock240 { }

// El módulo del Manager: main y las llamadas de Windows que usan FormMaster y Administrador,
// con el icono y el rótulo que lleva el ensamblado como recursos.
unsafe class Module1
{
    public static HICON__* MasterIcon;

    [STAThread]
    static int Main(string[] argv) { return main(argv); }

    public static int main(string[] argv)
    {
        // el idioma de la instalación, y si no, español
        Idioma idioma = Idioma.Esp;
        varias.read_reg_language("Selbelix", "InstallLanguage", ref idioma);

        inicia(idioma);
        Application.Run(AppState.MasterM);
        return 0;
    }

    // el Manager con sus formularios, en el idioma dado
    public static void inicia(Idioma idioma)
    {
        // The icon handle is read once here and reused below as the message box icon.
        MasterIcon = (HICON__*)new Icon(recurso("app.ico")).Handle.ToPointer();
        AppState.ManualPath = Path.Combine(Application.StartupPath, Path.Combine("Manuales_html", "AerotriManager.htm"));

        // un botón por producto, con el tipo de su panel
        Producto[] productos = new Producto[] {
            new Producto("Aerotri", Aerotri.PrincipalSubordinadoInfo.getTypePanel(), null),
            new Producto("Calibración", Calibracion.PrincipalSubordinadoInfo.getTypePanel(), null),
            new Producto("Editor de datos", EditorD.PrincipalSubordinadoInfo.getTypePanel(), "EditordeDatos"),
            new Producto("Editor de texto", EditorT.PrincipalSubordinadoInfo.getTypePanel(), "EditordeTexto"),
            new Producto("Modelos", Modelos.PrincipalSubordinadoInfo.getTypePanel(), null),
        };

        // The master is sized for exactly as many products as the array holds.
        AppState.MasterM = new FormMaster((uint)productos.Length);
        // Reading Handle creates the window, so hwnd is valid before any product uses it as its
        // parent window.
        AppState.MasterM.hwnd = (HWND__*)AppState.MasterM.Handle.ToPointer();
        AppState.MasterM.pon_productos(productos);
        // The viewer closes a product only through this callback on the master.
        AppState.Visor1 = new Administrador(new Administrador.CerrarProceso_delegate(AppState.MasterM.cierra_producto));
        AppState.Acercade1 = new AcercadeMaster(productos);
        AppState.MessageBox = new IxvaLin.MessageBoxAT();
        AppState.MessageBox.Icono = Icon.FromHandle((IntPtr)MasterIcon);
        AppState.MessageBox.Caption = "Aerotri Manager";

        // Labels are set only after all three forms exist. The language goes over as its numeric
        // value.
        AppState.MasterM.etiquetas((uint)idioma);
        AppState.Visor1.etiquetas((uint)idioma);
        AppState.Acercade1.etiquetas((uint)idioma);
    }

    static Stream recurso(string nombre)
    {
        // Resources are looked up under the "AerotriWin." prefix. A missing name gives null, which
        // callers must check.
        return typeof(Module1).Assembly.GetManifestResourceStream("AerotriWin." + nombre);
    }

    /// <summary>
    /// The name is ignored. It always returns the handle of this module.
    /// </summary>
    public static HINSTANCE__* GetModuleHandleA(sbyte* nombre)
    {
        return (HINSTANCE__*)Marshal.GetHINSTANCE(typeof(Module1).Module).ToPointer();
    }

    // el mapa de bits de recurso id (2, el rótulo de 316x48)
    public static HBITMAP__* LoadBitmapA(HINSTANCE__* modulo, sbyte* id)
    {
        // The pointer's numeric value is the resource number, so id 2 loads "AerotriWin.2.bmp".
        using (Stream s = recurso(((long)id).ToString() + ".bmp")) {
            if (s == null) return null;
            // GetHbitmap makes a separate GDI bitmap, so disposing b leaves the returned handle
            // valid and owned by the caller.
            using (Bitmap b = new Bitmap(s))
                return (HBITMAP__*)b.GetHbitmap().ToPointer();
        }
    }
}
