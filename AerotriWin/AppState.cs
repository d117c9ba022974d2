/// <summary>
/// Static slots through which the forms reach the manual path and each other.
/// </summary>
class AppState
{
    public static string ManualPath = null;
    public static IxvaLin.MessageBoxAT MessageBox = null;
    public static FormMaster MasterM = null;
    public static Administrador Visor1 = null;
    public static AcercadeMaster Acercade1 = null;
}
