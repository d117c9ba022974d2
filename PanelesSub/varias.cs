/*
 * Wraps the User32 message calls and the link accessors that subordinate panels use to reach their
 * owner, defines the message numbers posted to it, reads a language index from the registry and
 * recovers a panel object from a link.
 */
using System;
using System.Runtime.InteropServices;

using Globales;

namespace PanelesSub
{
	public class varias
	{
		// ***********************************************
		// * Internos y comunicaciones generales  ********
		// ***********************************************

		internal unsafe static int PostMessageW(
			void * hwnd, uint msg, UIntPtr wparam, IntPtr lparam) { return User32.PostMessageW(hwnd, msg, wparam, lparam); }
		internal unsafe static IntPtr SendMessageW(
			void * hwnd, uint msg, UIntPtr wparam, IntPtr lparam) { return User32.SendMessageW(hwnd, msg, wparam, lparam); }

		/// <summary>
		/// Owner messages travel through PanelSubordinado.PostMessage or SendMessage with the
		/// owner's thread id as wparam; for example, MASTERM_ESTADO is 1360 + 5 = 1365.
		/// </summary>
		public static readonly uint MASTERM_BASE = 1360u;
		public static readonly uint MASTERM_ESTADO = MASTERM_BASE + 5;
		public static readonly uint MASTERM_IDIOMA = MASTERM_BASE + 6;
		public static readonly uint MASTERM_CIERRA = MASTERM_BASE + 7;		
		public static readonly uint MASTERM_TITULO = MASTERM_BASE + 8;

		// ******************************
		// * Internos y comunicaciones. *
		// ******************************

		// una copia de la de enlaces.hpp
		public unsafe static char * get_enlace_nombre(void *enlace) { return SubordinadaForms.get_enlace_nombre(enlace); }
		public unsafe static void * get_enlace_hwnd(void *enlace) { return SubordinadaForms.get_enlace_hwnd(enlace); }

		public unsafe static ulong get_enlace_Panel(void *enlace) { return SubordinadaForms.get_enlace_Panel(enlace); }

		// ***********
		// * accion  *
		// ***********

		public static bool read_reg_language( string key, string field, ref Idioma idioma )
		{
			bool r =false;
			try
			{
				Microsoft.Win32.RegistryKey OurKey;
				
				// A missing key yields null, so the method returns false and leaves idioma
				// unchanged.
				OurKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + key);
                
				if(OurKey!=null) using(OurKey) {
					object c;
					if( (c=OurKey.GetValue(field)) != null) {
						// A non-numeric value or one above 255 throws, is caught and returns
						// false; an index at or above NIDIOMAS falls back to Esp but still returns
						// true.
						Byte actual = Convert.ToByte(c.ToString());
						if(actual < (byte)Idioma.NIDIOMAS)
							idioma = (Idioma) actual;
						else
							idioma = Idioma.Esp;
						r = true;
				}}
			} catch(System.Exception) {}
			return r;
		}

		public unsafe static PanelSubordinado get_Panel(void *enlace)
		{
			// The link's panel field holds a GCHandle as an integer, and zero means no panel is
			// attached.
			IntPtr n = (IntPtr) (long) get_enlace_Panel(enlace);
			if(n==IntPtr.Zero) return null;
			return (PanelSubordinado) System.Runtime.InteropServices.GCHandle.FromIntPtr(n).Target;
		}
}	}
