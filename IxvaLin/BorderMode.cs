using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Basicas;

namespace IxvaLin
{
	/// <summary>
	/// Modos de borde de un Form o Panel sin barra de título.
	/// Permite definir o no ser sizeable,
	/// con las cinco opciones posibles:
	/// FormFixed, FormSizable, PanelFixed, PanelSizable, PanelSizableAll.
	/// </summary>
    public enum BorderMode : byte { FormFixed, FormSizable, 
    /// <summary>
    /// Values run 0 to 4 in declaration order and are stored as a byte, so reordering changes what
    /// each number means.
    /// </summary>
    PanelFixed, PanelSizable, PanelSizableAll}
}
