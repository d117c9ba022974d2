using System.Runtime.CompilerServices;

// Las pruebas llegan a los grupos y pestañas del panel
[assembly: InternalsVisibleTo("Tests")]
