using System.Runtime.CompilerServices;

// el Manager distingue los mensajes que entrega el sustituto de User32; el sustituto del motor de Aerotri
// informa del avance con él, como la DLL lo hacía con User32
[assembly: InternalsVisibleTo("AerotriWin")]
[assembly: InternalsVisibleTo("Aerotri")]
