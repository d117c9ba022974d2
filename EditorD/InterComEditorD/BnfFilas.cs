using System;

namespace EditorD.InterComEditorD
{
    ///<summary>Matriz 3x3 (giros), por filas</summary>
    public struct Matriz33
    {
        /// <summary>
        /// These structs are read through raw pointers from the FicheroBnf, so field order and
        /// types must match the incoming data exactly; mij is row i, column j.
        /// </summary>
        public double m11, m12, m13;
        public double m21, m22, m23;
        public double m31, m32, m33;
    }

    // Filas de las tablas de resultados del ajuste que llegan en el FicheroBnf.
    // Las cadenas son de bytes terminadas en 0 (como PuntoM.nom).
    // Las tablas van en FicheroBnf.punteros (terminado en un NamedPointer de nombre nulo), cada una
    // con el nombre de la tabla que rellena: "res_porfotos" (BnfTabla_ResporFoto), "res_porpuntos"
    // (BnfTabla_ResporPunto), "res_apoyo" (BnfTabla_ResApoyo), "res_GPS" (BnfTabla_ResGPS), más
    // "limites" (float[Count], límites de los residuos normalizados) y "decimales" (DecimalesResiduos),
    // que pueden faltar.

    ///<summary>Residuos de una observación de un punto en un fotograma, agrupados por fotogramas</summary>
    public unsafe struct BnfFila_ResporFoto
    {
        /// <summary>
        /// Zero-terminated byte strings read with cadena; a null pointer shows as an empty cell,
        /// the same as an empty string.
        /// </summary>
        public Byte* fotograma;		// nombre del fotograma
        public Byte* punto;			// nombre del punto observado
        public double ResX, ResY;	// residuos en x, y (unidades de la imagen)
        /// <summary>
        /// The ranking key of each row is the larger of the absolute values of NormX and NormY.
        /// </summary>
        public float NormX, NormY;	// residuos normalizados en x, y
    }

    ///<summary>Residuos de una observación de un punto en un fotograma, agrupados por puntos:
    ///las filas de un mismo punto van seguidas</summary>
    public unsafe struct BnfFila_ResporPunto
    {
        public Byte* punto;			// nombre del punto
        public Byte* tipo;			// tipo del punto (paso, apoyo, ...)
        public Byte* aviso;			// aviso del ajuste sobre el punto (vacío o nulo si no hay)
        public Byte* fotograma;		// fotograma en el que se observa
        public double ResX, ResY;	// residuos en x, y (unidades de la imagen)
        public float NormX, NormY;	// residuos normalizados en x, y
    }

    ///<summary>Residuos de un punto de apoyo</summary>
    public unsafe struct BnfFila_ResApoyo
    {
        public Byte* punto;			// nombre del punto
        public Byte* tipo;			// código del punto en el fichero de apoyo
        public PuntoXYZ Residuo;	// residuos en X, Y, Z (unidades del terreno)
        public float NormX, NormY, NormZ;	// residuos normalizados
    }

    ///<summary>Residuos de un instante GPS/INS</summary>
    public unsafe struct BnfFila_ResGPS
    {
        /// <summary>
        /// The token is shown as is in the first column of res_GPS; these rows keep their incoming
        /// order, as that table gets no ranking columns.
        /// </summary>
        public Byte* grupo;			// testigo del grupo ("-gps", "-ins", "-gpsins")
        public Byte* nom;			// nombre del instante (fotograma)
        public PuntoXYZ Residuo;	// residuos de posición X, Y, Z (GPS)
        public PuntoXYZ ResiduoGiros;	// residuos de los giros Ω, Φ, Κ (INS)
        public float NormX, NormY, NormZ;	// residuos normalizados de la posición
    }
}
