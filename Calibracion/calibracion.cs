/*
 * Hands a string array to an editor panel obtained from an untyped pointer, and returns the
 * PanelCalibracion type.
 */
using System;
using System.Windows.Forms;

using Globales;
using PanelesSub;
using EditorT;


namespace Calibracion
{
    internal class malditopuntoNET
    {
        internal static unsafe void enlaceEdT(void* enlace, string[] args)
        {
            PanelEditorT p = (PanelEditorT)varias.get_Panel(enlace);
            if (p == null) return;

            // Once a handle exists, BeginInvoke queues the call on the thread owning the panel's
            // handle; otherwise it runs directly here.
            if (p.IsHandleCreated)
            {
                p.BeginInvoke(p.rannade_ficheros, new Object[] { args });
            }
            else
            {
                p.rannade_ficheros(args);
            }
        }
    }
	
	public class PrincipalSubordinadoInfo {
        public static Type getTypePanel() { return typeof(PanelCalibracion); }
    }

}
