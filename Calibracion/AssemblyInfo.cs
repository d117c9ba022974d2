using System.Runtime.CompilerServices;

// Las pruebas llegan a los formularios y al trabajo del panel
[assembly: InternalsVisibleTo("Tests")]
