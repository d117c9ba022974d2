using System;
using System.Windows.Forms;
using Basicas;

namespace IxvaLin.SistemadeCoordenadas
{
    /// <summary>
    /// Parámetros conocidos de un sistema de coordenadas cartesianas
    /// </summary>
    public struct Sistema
    {
        /// <summary>
        /// Definición extraída de las variables de definición
        /// de Asocproinc VBNet 2.3.33
        /// </summary>
        public struct Definicion
        {
            public double a;  // semieje mayor
            public double e;  // excentricidad
            public double ond; // 2 - 1/inversoaplanamiento y usaban ββ 
            public Proyeccion proy;  // constante
            /// <summary>
            /// ββ es esfericidad de la Conforme y el significado viene de como se construyen el par1 y 2:
            ///				For LAMBERT CONFORMAL CONIC
            ///		par1 = 90.0 - fabs(par1)
            ///		Param.par1 = 90.0 - par1;
            ///		Param.par2 = par2  * 0.5
            ///	Param.ββ = (par2 * 0.5 + par1 * RADPORGRAD)/180.0000002; tiene significado de phi media!
            ///		Para la Mercator se hacen mas cálculos
            /// </summary>
            public struct Param1
            {
                public double par1; // datos del sistema, usados en IniParamet
                public double par2;
            } public Param1 param1;
            public double Λ0;
            public double k0;
            public double xO; // false easting
            public double yS; // false northing
        }
        /// <summary>
        /// Algunos elementos de la estructura de información 
        /// de poryecciones de EsriMap
        /// </summary>
        public struct Informacion
        {
            /// <summary>
            /// These hold raw addresses. Nothing in this struct allocates or frees the memory they
            /// point to.
            /// </summary>
            public IntPtr P_datum_and_projection_name;
            public IntPtr P_elip;
            public double lambda0;
            /// <summary>
            /// A length in these units times linear_units gives metres. For example, 1000 × 0.3048
            /// = 304.8.
            /// </summary>
            public double linear_units; // conversión a metros
            public IntPtr P_linear_units_abr; // abreviatura
        }
        public Informacion infor;
        /// <summary>
        /// Sistema is a struct, so assigning it copies infor, sis, precalc and local together.
        /// Changes made to a copy don't reach the original.
        /// </summary>
        public Definicion sis;
        /// <summary>
        /// Estructuras para poder precalcular datos
        /// que no dependan de phi y lambda!!
        /// Basta definir algo para que se puedan precalcular
        /// y ya hay que pasarlo a las funciones correspond.
        /// </summary>
        private struct Precalculados
        {
            Valores_Comunes Comun;
            private Valores_Proy Lambert;
        }
        private struct Valores_Comunes // hay que usar ése, pues tiene el init en C++
        {
            double ak0;
        }
        private struct Valores_Proy // De la Conforme
        {
            double phi0, sinphi0, R0, d, c;
        }
        private Precalculados precalc;
        /// <summary>
        /// Variables en que devolver información del punto (rho,...).
        /// Tierra significa información sobre el punto y
        /// Sistema sobre el cálculo
        /// </summary>
        public struct Local
        {
            public double x1proy, y1proy, l1, phi1;
            public double X1, Y1, Z1, conv1;
        }
        /// <summary>
        /// Written as results for the point being computed, so a copy of Sistema keeps the values
        /// of its own last computation.
        /// </summary>
        public Local local;
    }
    /// <summary>
    /// Datos obtenidos de la caraterística propia del punto
    /// donde se realizan las operaciones: radio de curvatura
    /// convergencia meriadiana y k
    /// </summary>
    public struct Tierra
    {
        public double N; // radio de curvatura!!
        public double ρ; // de modo que r = a * (1 - ee*Qf)  se guarda 
        // aquí internamente el valor de r
        public double conv; // indica convergencia del punto
        public double k; // calcula el factor de escala en el punto (SALIDA)
    }
    /// <summary>
    /// Estructura con parámetros que se deben calcular
    /// o que se deben conocer
    /// </summary>
    public struct ValoresSistemas
    {
        public double kUTM;	// Unico de UTM, a calcular
        public double kLambert, XUTM, YUTM, XLambert, YLambert;
        public int Phi0Lambert;
        public byte LatLong; // las Lat Long se ponen como época 2
    }
    /// <summary>
    /// Estructura en el que guardar la información del
    /// elipsoide correspondiente si el datum no es de una
    /// clave del gestor.
    /// Por ello contiene  el semieje a y la excentricidad ee.
    /// </summary>
    public struct ElipsoideOtro
    {
        /// <summary>
        /// These are the values Formelip shows and overwrites as semieje mayor and excentricidad.
        /// </summary>
        public double a, ee;
    }
    /// <summary>
    /// Clave para reconocer la proyección cartográfica
    /// usada en cada sistema reconocido.
    /// </summary>
    public enum Proyeccion
    {
        /// <summary>
        /// Geograficas is pinned at 10. The others take 0 to 5 in declaration order, so reordering
        /// or inserting a member changes their numeric values.
        /// </summary>
        Rectangular, Conforme, Lambert, Mercator, Mercator_Transversa, utm, Geograficas = 10
    }
}
