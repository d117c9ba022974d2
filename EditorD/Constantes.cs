/*
 * Declares a settings value type whose only field stores a path string.
 */
namespace EditorD
{
    struct ConfiguracionPrograma
    {

        public string OpenPath;

    }


}
