using System.Resources;
using System.Windows.Forms;

namespace EditorT
{
 ///<summary>Datos que cada TextoFichero guarda de cada uno de sus subpaneles, que solo serán visibles en el actual</summary>
 internal struct PerTextData {public bool modificado; public bool cursor_onfocus;}

}
