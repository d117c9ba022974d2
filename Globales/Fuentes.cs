/*
 * Two title fonts, created once when the class is first used, then shared.
 */
using System.Drawing;

namespace Globales
{
    public static class Fuentes
    {
        public static readonly Font FontTitle1 = new Font("Constantia", 10f);
        public static readonly Font FontTitle2 = new Font("Segoe UI Semibold", 8.5f);
    }
}
