/*
 * Holds the program's shared colours as packed 32-bit ARGB constants and turns any of them into a
 * System.Drawing.Color on demand.
 */
using System;
using System.Drawing;

namespace Globales
{
    public static class Colores
    {
        public const UInt32 cForm = 0xffE8E5DE;

        public const UInt32 cFormLabel = 0xffF8F8F8;
        public const UInt32 cOpcional = 0xffF3F3F3;

        public const UInt32 cBarraTitulo = 0xffCABFB4;

        public const UInt32 cCasiNegro = 0xff505050;

        public const UInt32 cAceptarFormLabel = 0xffE0E0E0;
        public const UInt32 cBoton = 0xffDDD8CD;
        public const UInt32 cAmarillo = 0xffFFFFF0;
        public const UInt32 cFlatPopUp = 0xffE7E0D4;


        public static Color NETColor(UInt32 col)
        {
            // FromArgb takes the ARGB bits as a signed Int32, hence the cast.
            return Color.FromArgb((Int32)col);
        }


    }
}
