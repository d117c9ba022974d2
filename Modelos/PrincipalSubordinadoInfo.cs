/*
 * Supplies the PanelModelos type and a one-string path struct.
 */
using System;
namespace Modelos
{
    public class PrincipalSubordinadoInfo
    {
        /// <summary>
        /// Returns the Type; creates no panel instance.
        /// </summary>
        public static Type getTypePanel(){return (typeof(PanelModelos));}
    }
    struct ConfiguracionPrograma
    {
        public string OpenPath;
    }
}
