using PanelesSub;

namespace EditorT
{
 ///<summary>Delegado utilizado por las instancias de 'TextoFichero' para ejecutuar cambios en las demás pestañas de su categoría (las que estén dentro de su mimo TextoFichero* de TextoFicheroCollection)<para/>
 ///[public delegate void DelegadoGrupoIndice(TextoFichero tf,short i);]
 ///</summary>
 public delegate void DelegadoGrupoIndice(TextoFichero tf,short i);
}
