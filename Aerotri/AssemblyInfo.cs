using System.Runtime.CompilerServices;

// Las pruebas llegan a los controles y formularios del panel
[assembly: InternalsVisibleTo("Tests")]
