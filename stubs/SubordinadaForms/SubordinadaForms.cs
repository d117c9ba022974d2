// Sustituto de SubordinadaForms.dll (los enlaces entre paneles de enlaces.hpp), que no existe fuera de Windows:
// una tabla de enlaces {nombre, hwnd, panel} que el Manager crea al arrancar (EditordeTexto, EditordeDatos) y
// llena mientras corre su panel; un enlace vive en memoria nativa y no se libera, para que quien lo guarde no
// quede con un puntero suelto: al cerrarse su panel sólo se vacía. get_enlaces da el array void*[] acabado en
// NULL de todos, que recibe el constructor de cada panel nuevo.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PanelesSub
{
	public static unsafe class SubordinadaForms
	{
		[StructLayout(LayoutKind.Sequential)]
		struct enlace
		{
			public char * nombre;
			public void * hwnd;
			public ulong Panel;	// GCHandle del panel
		}

		static readonly Dictionary<string, IntPtr> tabla = new Dictionary<string, IntPtr>();

		// rellena (o crea) el enlace de nombre dado con la ventana y el panel que corre; sin panel, lo vacía
		public static void * pon_enlace(string nombre, void * hwnd, PanelSubordinado panel)
		{
			lock(tabla) {
				IntPtr p;
				if(!tabla.TryGetValue(nombre, out p)) {
					p = Marshal.AllocHGlobal(sizeof(enlace));
					((enlace *) p)->nombre = (char *) Marshal.StringToHGlobalUni(nombre);
					((enlace *) p)->Panel = 0;
					tabla[nombre] = p;
				} else if(((enlace *) p)->Panel != 0)
					GCHandle.FromIntPtr((IntPtr) (long) ((enlace *) p)->Panel).Free();
				((enlace *) p)->hwnd = hwnd;
				((enlace *) p)->Panel = panel == null ? 0 : (ulong) (long) GCHandle.ToIntPtr(GCHandle.Alloc(panel));
				return (void *) p;
		}	}

		// array void*[] acabado en NULL de los enlaces; se libera con Marshal.FreeHGlobal
		public static IntPtr get_enlaces()
		{
			lock(tabla) {
				IntPtr a = Marshal.AllocHGlobal(sizeof(void *) * (tabla.Count + 1));
				void ** e = (void **) a;
				foreach(IntPtr p in tabla.Values)
					*e++ = (void *) p;
				*e = null;
				return a;
		}	}

		public static char * get_enlace_nombre(void * e) { return ((enlace *) e)->nombre; }
		public static void * get_enlace_hwnd(void * e) { return ((enlace *) e)->hwnd; }
		public static ulong get_enlace_Panel(void * e) { return ((enlace *) e)->Panel; }
	}
}
