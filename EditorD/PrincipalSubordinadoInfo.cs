/*
 * Returns the Type object for PanelEditorD through a static method without creating an instance.
 */
using System;



namespace EditorD
{
    public class PrincipalSubordinadoInfo
    {
        public static Type getTypePanel()
        {
            return typeof(PanelEditorD);
        }
    }
}
