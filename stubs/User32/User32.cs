// Sustituto de User32.dll (PostMessageW y SendMessageW de varias), que no existe fuera de Windows: entrega el
// mensaje al WndProc de la ventana de destino en el hilo de esa ventana; PostMessageW lo deja en su cola
// (BeginInvoke) y vuelve, SendMessageW espera a que se haya atendido (Invoke) y devuelve su resultado.
// Mono usa para sí WM_USER + 1 (WM_MOUSE_ENTER): entregando dice si el mensaje que se atiende viene de aquí.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace PanelesSub
{
	internal static unsafe class User32
	{
		[ThreadStatic] static bool _entregando;
		public static bool entregando { get { return _entregando; } }

		static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc",
			BindingFlags.Instance | BindingFlags.NonPublic);

		delegate IntPtr entrega_delegate(Control c, Message m);

		// llama al WndProc de la ventana (el de su clase, si lo sobreescribe) y devuelve m.Result
		static IntPtr entrega(Control c, Message m)
		{
			if(c.IsDisposed) return IntPtr.Zero;
			object[] a = new object[] { m };
			bool antes = _entregando;
			_entregando = true;
			try {
				WndProc.Invoke(c, a);
			} finally { _entregando = antes; }
			return ((Message) a[0]).Result;
		}

		static Message mensaje(void * hwnd, uint msg, UIntPtr wparam, IntPtr lparam)
		{
			return Message.Create((IntPtr) hwnd, (int) msg, (IntPtr) (long) wparam.ToUInt64(), lparam);
		}

		internal static int PostMessageW(void * hwnd, uint msg, UIntPtr wparam, IntPtr lparam)
		{
			Control c = Control.FromHandle((IntPtr) hwnd);
			if(c == null || c.IsDisposed) return 0;
			try {
				c.BeginInvoke(new entrega_delegate(entrega), c, mensaje(hwnd, msg, wparam, lparam));
			} catch(InvalidOperationException) { return 0; }
			return 1;
		}

		internal static IntPtr SendMessageW(void * hwnd, uint msg, UIntPtr wparam, IntPtr lparam)
		{
			Control c = Control.FromHandle((IntPtr) hwnd);
			if(c == null || c.IsDisposed) return IntPtr.Zero;
			Message m = mensaje(hwnd, msg, wparam, lparam);
			if(!c.InvokeRequired) return entrega(c, m);
			try {
				return (IntPtr) c.Invoke(new entrega_delegate(entrega), c, m);
			} catch(InvalidOperationException) { return IntPtr.Zero; }
		}
	}
}
