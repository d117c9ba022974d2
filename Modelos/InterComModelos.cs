using System;

namespace Modelos
{
	// Comunicación con la DLL de la transformación de modelos. Como no se puede tener, sus dos
	// funciones llaman a su sustituto (la clase modelos).
	public static class InterComModelos
	{
		// transformación con todas las precisiones a 1
		public static int transforma_facil(IntPtr ficheroapr1, uint apr1, IntPtr sis1, IntPtr ficheroapr2, uint apr2, IntPtr sis2,
		                                   uint fijas1, uint escala, uint grandes_rotaciones, ConfigSalida salida, IntPtr mensaje, uint idioma)
		{
			// Both calls forward their arguments unchanged to modelos.
			return modelos.transforma_facil(ficheroapr1, apr1, sis1, ficheroapr2, apr2, sis2, fijas1, escala, grandes_rotaciones, salida, mensaje, idioma);
		}

		// transformación con las precisiones de cada fichero
		public static int transforma_completo(IntPtr ficheroapr1, uint apr1, IntPtr sis1, IntPtr ficheroapr2, uint apr2, IntPtr sis2,
		                                      uint fijas1, PrecFichero prec1, uint fijas2, PrecFichero prec2,
		                                      uint escala, uint force_apriori, uint grandes_rotaciones, ConfigSalida salida, IntPtr mensaje, uint idioma)
		{
			return modelos.transforma_completo(ficheroapr1, apr1, sis1, ficheroapr2, apr2, sis2, fijas1, prec1, fijas2, prec2,
			                                   escala, force_apriori, grandes_rotaciones, salida, mensaje, idioma);
		}

		// Errores de la transformación
		public enum TransformaModelos {
			/// <summary>
			/// The panel shows the message text returned by the call and does not test these codes.
			/// </summary>
			OK = 0,
			error_ficheroref = 1,
			error_ficherotrans = 2,
			fewpoints = 3,
			formato = 4,
			minorerr_write = 101,
			}

		/// <summary>
		/// The struct is wrapped in a class so the panel and FormSalida_Mod edit one shared copy. A
		/// bare struct would be copied on each assignment.
		/// </summary>
		public class CConfigSalida {
			public ConfigSalida S;
			}

		public struct ConfigSalida {
			public struct DatosSalidaAjs {
				public ushort Param;
				}
			public struct DatosSalidaInf {
				public ushort Residuos;		// 4 fotogramas, 8 puntos
				public ushort ParamPrec;	// 4 parámetros, 8 sus precisiones
				public float percent;
				}
			public ushort SalidaF;
			public DatosSalidaAjs SalidaAjs;
			public DatosSalidaInf SalidaInf;
			}

		// precisiones de un fichero: centros de proyección y puntos
		public struct PrecFichero {
			/// <summary>
			/// The panel accepts only values above 0 here, or uses 1 for all four when the boxes
			/// are not read.
			/// </summary>
			public float cpXY;
			public float cpZ;
			public float pXY;
			public float pZ;
			}
	}
}
