using System;

namespace Globales
{
    /// <summary>
    /// Colores con nombre en formato ARGB, para Colores.NETColor
    /// </summary>
    public static class ColorRGB
    {
        /// <summary>
        /// The layout is 0xAARRGGBB, and the leading ff makes each color fully opaque.
        /// </summary>
        public const UInt32 White = 0xffFFFFFF;
        public const UInt32 LightYellow = 0xffFFFFE0;
        public const UInt32 LightYellow2 = 0xffEEEED1;
        public const UInt32 PaleGoldenrod = 0xffEEE8AA;
        public const UInt32 GoldenrodYellow = 0xffFAFAD2;
    }
}
