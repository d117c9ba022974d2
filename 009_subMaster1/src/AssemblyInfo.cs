using System.Runtime.CompilerServices;

// el Manager distingue los mensajes que entrega el sustituto de User32
[assembly: InternalsVisibleTo("AerotriWin")]
