using System.Resources;
using System.Windows.Forms;
using Basicas; 

namespace IxvaLin
{
    /// <summary>
    /// Delegado para eventos sin parámetros ni valor devuelto
    /// </summary>
    public delegate void EventVoid();
    /// <summary>
    /// Delegado para los handlers de los eventos TabRowMenu.TabSelector y
    /// TabRowPanel.TabSelector (justo para cuando van a iniciar el cambio)
    /// en el ControlTabSelec panel multipage
    /// </summary>
    public delegate void TabRowTabSelectorDelegate(TabRow C, TabSelector B);
    /// <summary>
    /// Delegado para los handlers de los eventos TabRowMenu.TabSelector y
    /// TabRowPanel.TabSelector (en el ControlTabSelec panel multipage)
    /// </summary>
    public delegate void TabSelectorTabSelector(TabSelector P, TabSelector C);
    /// <summary>
    /// Asigna el Filter de un OpenFileDialog de forma
    /// personalizada.
    /// </summary>
    public delegate void SetFilterDelegate(FileDialog Open1);

}
