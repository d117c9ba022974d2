/*
 * Routes calls from an enlace pointer to the matching editor panel, running them directly before
 * the panel has a handle and on the panel's UI thread after that.
 */
using System;
using Calibracion;
using Globales;
using PanelesSub;
using IxvaLin;
using System.Windows.Forms;

namespace Aerotri {
	internal class malditopuntoNETEditorT {
        internal unsafe static void annade_ficheros(void* enlace, string[] args) {
            EditorT.PanelEditorT arbol = (EditorT.PanelEditorT)varias.get_Panel(enlace);
            if (arbol == null)
                return;
            if (arbol.IsHandleCreated == false)
                arbol.rannade_ficheros(args);
            else
                arbol.BeginInvoke(arbol.rannade_ficheros, (object)args);
        }
    }
    internal class malditopuntoNETEditorD {
        unsafe internal static void Remuestra(void* enlace, EditorD.InterComEditorD.FicheroBnf* datos) {
            EditorD.PanelEditorD panel = (EditorD.PanelEditorD)varias.get_Panel(enlace);
            if (panel == null)
                return;
            panel.ParentForm.CreateControl();
            if (panel.IsHandleCreated == false)
                panel.Call_remuestra(datos);
            else {
                IntPtr t = new IntPtr(datos);
                // Invoke waits for dRemuestra, unlike BeginInvoke above; the pointer is wrapped in
                // an IntPtr because a pointer cannot be passed as an object.
                panel.Invoke(panel.dRemuestra, t);
            }
        }
    }
}
