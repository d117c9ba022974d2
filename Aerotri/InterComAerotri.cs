/*
 * Declares the structs and static entry points through which managed code reads, prepares,
 * computes and writes Trabajo values and converts files. Most methods are one-line pass-throughs
 * to ATcrt, aerotri_trabajos, transformacion, transfficheros or kernel32, and return the forwarded
 * result unchanged. calcula_trabajoAT and Trficheros_puntos are instead imported straight from
 * their DLLs with the Cdecl convention. A Trabajo travels by pointer from lee_trabajoAT through
 * the prepara_ and calcula_ calls to escribe_trabajoAT. A Buffer_to travels by pointer to toopen,
 * towrite_string, toclose and calcula_absoluta. Changing field order or sizes in these structs
 * changes what every pointer-taking call reads.
 */
using System;
using System.Text;
using Globales;
using System.Drawing;

using System.Runtime.InteropServices;
using Calibracion;
using IxvaLin;
using System.Windows.Forms;

namespace Aerotri {
	/// <summary>
	/// Holds its four flags as managed bool fields, unlike the byte fields used for the same kind
	/// of selection in AutoClibCheckeds.
	/// </summary>
	public struct CDistorsionCheckeds {
		public bool distorsion;
		public bool radsim;
		public bool tansim;
		public bool asimetricas;
		}
    internal struct ConfiguracionPrograma {
        public string OpenPath;
        public string OpenPathCam;
    }
	
	public struct Enlaces {
		unsafe public void* EnlaceGrafico;
		unsafe public void* EnlaceEdTexto;
		unsafe public void* EnlaceEdDatos;
		}
	}

namespace Aerotri
{      
	/// <summary>
	/// Every method is static and adds no argument checks, so null or invalid pointers go straight
	/// to the callee.
	/// </summary>
	public static class InterComAerotri
	{
		public static int GetLongPathName( string name, System.Text.StringBuilder longname,int length) { return kernel32.GetLongPathName(name, longname, length); }
		public static void free_plist(uint k) { ATcrt.free_plist(k); }
        public static void relative_path16(IntPtr relpath, uint buf_size, IntPtr pathref, IntPtr filename) { ATcrt.relative_path16(relpath, buf_size, pathref, filename); }
        /// <summary>
        /// A Buffer_to* can only be taken from a stack value or from a fixed statement, and that
        /// memory must stay in place for as long as the callee uses the buffer.
        /// </summary>
        public unsafe static int toopen(IntPtr fichero, Buffer_to* buf) { return ATcrt.toopen(fichero, buf); }

        public unsafe static void toclose(Buffer_to* buf) { ATcrt.toclose(buf); }
        public unsafe static int towrite_string(Buffer_to* buf, sbyte* s) { return ATcrt.towrite_string(buf, s); }
        public static IntPtr get_relativa_params() { return aerotri_trabajos.get_relativa_params(); }
        public static IntPtr get_absoluta_calldata() { return aerotri_trabajos.get_absoluta_calldata(); }
		public static void ATtrabajos_free(IntPtr p) { aerotri_trabajos.ATtrabajos_free(p); }
        unsafe public static int lee_trabajoAT(IntPtr ficherot, Trabajo* trabajo) { return aerotri_trabajos.lee_trabajoAT(ficherot, trabajo); }
        unsafe public static void libera_trabajoAT(Trabajo* trabajo) { aerotri_trabajos.libera_trabajoAT(trabajo); }
		unsafe public static int escribe_trabajoAT(IntPtr ficherot, Trabajo* trabajo, uint modo) { return aerotri_trabajos.escribe_trabajoAT(ficherot, trabajo, modo); }
		/// <summary>
		/// Declared as an extern import rather than a wrapper, so the call goes directly to
		/// aerotri_trabajos.dll; the pointer and IntPtr arguments are blittable and pass as raw
		/// addresses.
		/// </summary>
		[DllImport("aerotri_trabajos.dll", CallingConvention = CallingConvention.Cdecl)]
		unsafe public static extern int calcula_trabajoAT(IntPtr hwnd, int log_code, Trabajo* trabajo, uint allow_empty, IntPtr mensaje, uint idioma);
        unsafe public static int prepara_trabajo_relativa(Trabajo* trabajo, IntPtr P_rparams) { return aerotri_trabajos.prepara_trabajo_relativa(trabajo, P_rparams); }
        unsafe public static int prepara_trabajo_absoluta(Trabajo* trabajo, IntPtr P_aparams, uint allow_empty) { return aerotri_trabajos.prepara_trabajo_absoluta(trabajo, P_aparams, allow_empty); }
        unsafe public static void change_absparams(IntPtr aparams, uint kind, uint valor) { aerotri_trabajos.change_absparams(aparams, kind, valor); }
        unsafe public static int calcula_relativa(IntPtr hwnd_main, int log_code,  IntPtr P_rparams, void* pinfomalos,  IntPtr mensaje, uint idioma) { return aerotri_trabajos.calcula_relativa(hwnd_main, log_code, P_rparams, pinfomalos, mensaje, idioma); }
        unsafe public static int calcula_absoluta(IntPtr hwnd_main, int log_code, Buffer_to* log_file, IntPtr P_aparams, EditorD.InterComEditorD.FicheroBnf* fichbnf,  IntPtr mensaje, uint idioma) { return aerotri_trabajos.calcula_absoluta(hwnd_main, log_code, log_file, P_aparams, fichbnf, mensaje, idioma); }
        unsafe public static int transforma_terreno_a_local(IntPtr ficheroapr1, uint prm1, IxvaLin.SistemadeCoordenadas.Sistema *sis1, IntPtr ficheroapr2, uint prm2, uint escala,  IntPtr mensaje, uint idioma) { return transformacion.transforma_terreno_a_local(ficheroapr1, prm1, sis1, ficheroapr2, prm2, escala, mensaje, idioma); }
        public static int Trficheros_fotogramas(IntPtr ficherof1,uint mar1,IntPtr ficherof2,uint mar2,IntPtr P_mensaje,uint idioma) { return transfficheros.Trficheros_fotogramas(ficherof1, mar1, ficherof2, mar2, P_mensaje, idioma); }
        /// <summary>
        /// Imported directly like calcula_trabajoAT; unlike the other Trficheros_ methods, it also
        /// takes a prec2 argument.
        /// </summary>
        [DllImport("transfficheros.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Trficheros_puntos(IntPtr ficherof1,uint apr1,IntPtr ficherof2,uint apr2, uint prec2,IntPtr P_mensaje,uint idioma);
        public static int Trficheros_ccpp(IntPtr ficherof1,uint apr1,uint signoins,IntPtr ficherof2,uint apr2,OpcionesFormato opts,IntPtr P_mensaje,uint idioma) { return transfficheros.Trficheros_ccpp(ficherof1, apr1, signoins, ficherof2, apr2, opts, P_mensaje, idioma); }
        public static int Trficheros_camara(IntPtr ficherof1,uint inm1,IntPtr ficherof2,uint inm2,IntPtr mensaje, uint idioma) { return transfficheros.Trficheros_camara(ficherof1, inm1, ficherof2, inm2, mensaje, idioma); }
 		// Errores y avisos en la transformacion de ficheros.
        // Simple enumeration, CAUTION: if modified, modify also spanish.h file.
		public enum CalculaAbsoluta {		// Empieza en  76000
			OK = 0,
			UnknownError = -10,                         // Internal Error Code, shouldn't  never show up.
			NadaqueCalcular = 1,
			error_ficherof = 2,
			error_ficheroint = 3,
			error_ficheroapr = 4,
			error_ficheroapy = 5,
			error_ficherogps = 6,
			internamala = 7,
			demo_notallowed = 8,
			fewpoints = 9,
			bad = 10,
			error_ajuste = 11,
			fewcontrol_gps  = 12,

			minorerr_unknown = 100,                 // Internal error code
			minorerr_write = 101,
			}

        // Simple enumeration, CAUTION: if modified, modify also spanish.h file.
		public enum ATCalculaRelativaCodes { // Empieza en  75000
			OK = 0,
			pro_noopen = 1,		//no se pudo abrir el fichero de proyecto atn
			error_ficherof = 2,
			unafoto = 3,
			repetido = 4,
			fewpoints = 5,
			error_camara = 6,
			partialerror = 7, // se ha calculado algun conjunto, pero no todos
			error_ajuste =	8,
			manyblocks  = 9,  // hay mas de un bloque, con la misma union.
			minorerr_write = 101,
			}



		// Estructuras que solo se usan en el entorno managed
		public struct Conjuntas {
			public byte xy;
			public byte XY;
			public byte planiZ;
			/// <summary>
			/// Arguments are assigned in order, so new Conjuntas(1, 0, 1) sets xy=1, XY=0 and
			/// planiZ=1; xy and XY are distinct fields that differ only by case.
			/// </summary>
			public Conjuntas( byte a, byte b,byte c) { xy=a; XY=b; planiZ=c;}
			}

		/// <summary>
		/// Wraps the ConfigSalida struct in a class so that holders share one copy by reference; a
		/// change made through any reference is seen by all of them, which copies of the bare
		/// struct would not give.
		/// </summary>
		public class CConfigSalida {
			public ConfigSalida S;
			}

		public struct AutoClibCheckeds { // dentro de configdistorsion
			public byte f, pp; 
			public byte distorsion;
			public Componentes componentes;
			public struct  Componentes {
				public byte radsim, tansim, asimetricas; }
			}
		/// <summary>
		/// Nests AutoClibCheckeds and the Calibracion ConfigDistorsion by value, so copying this
		/// struct copies both of them whole.
		/// </summary>
		public struct AutoCalibTrabajo { // dentro de autocalibtrabajo
			public byte existe;
			public AutoClibCheckeds selected;
			public Calibracion.InterComCalibracion.ConfigDistorsion config_dist;
			}

		public struct DatosGPS {
			public byte tdgps;
			public byte tdins;
			public byte signoins;
		}
		public struct ValoresAproximados {
			public byte usa_gps;
			public byte force_mmcc;
			/// <summary>
			/// A const is not an instance field, so yy adds nothing to the size or layout of this
			/// struct.
			/// </summary>
			const ushort yy=0;
			public uint hacha;
			public uint maximof;
			public uint mult_contra;
		}

		public struct Profundidad {
			public byte uff;
			public byte uf3;
			public byte u33;
		}
		public struct Profundidades {
			public Profundidad elim, directo, inverso;
		}


		public struct SistemaTrabajo {
			public UInt32 nsistema;
			public byte elipsoide; // campo para compatibilidad
			public float ondulacion;
            public IxvaLin.SistemadeCoordenadas.ElipsoideOtro elip;
            public IxvaLin.SistemadeCoordenadas.Tierra tierra;
            public IxvaLin.SistemadeCoordenadas.ValoresSistemas valoressistemas;
            }
		/// <summary>
		/// Marked unsafe because of the fixed buffer below, which is stored inline in the struct
		/// rather than as a reference to an array.
		/// </summary>
		public unsafe struct Opciones {
			public byte unigiros;
			public byte reescribe_cpp;
			public byte estimador;
			public byte bgirok;
			public byte fijas;
			public byte completo;
			public byte interp_gps;
            public byte interp_resgps;
            public byte escalaresiduos;
            /// <summary>
            /// Indexing a fixed buffer goes through a pointer with no bounds check, so only indexes
            /// 0 to 19 are valid.
            /// </summary>
            public fixed float residuos_escala[20];
		}
		public struct Precisiones {
			public float f;
			public float pXY;
			public float pZ;
			public float gpsXY;
			public float gpsZ;
			public float insWF;
			public float insK;
			}
		public struct Estimador {
			public byte _f_dens,_peso1,_p_precision,dividir_r,def_tau;
			public float par1,par2;
			/// <summary>
			/// These fields hold raw addresses, so copying an Estimador copies the pointers and not
			/// the data they point to.
			/// </summary>
			public IntPtr f_dens;
			public IntPtr f_peso,p_precision; //float*
			public float ksigma,kpeso;
			}
		public struct Estimador_complejo {
			public byte TipoUsuario;
			public Estimador Ef,Eapy,Egps,Eins;
			}
		public struct ConfigSalida {
			/// <summary>
			/// MASK_SalidaFo sums to 16191, setting bits 0 to 5 and 8 to 13 and leaving bits 6 and
			/// 7 clear; MASK_SalidaF1 sums to 7951, setting bits 0 to 3 and 8 to 12.
			/// </summary>
			public const ushort MASK_SalidaFo=1+2+4+8+16+32+256+512+1024+2048+4096+8192;
			public const ushort MASK_SalidaF1=1+2+4+8+256+512+1024+2048+4096;
			/// <summary>
			/// MASK_InfR is 63 (bits 0 to 5), MASK_InfP is 511 (bits 0 to 8), MASK_StdR is 1 and
			/// MASK_StdP is 255 (bits 0 to 7).
			/// </summary>
			public const ushort MASK_InfR=1+2+4+8+32+16;
			public const ushort MASK_InfP=1+2+4+8+16+32+64+128+256;
			public const ushort MASK_StdR=1;
			public const ushort MASK_StdP=1+2+4+8+16+32+64+128;
			/// <summary>
			/// These are byte values, 31 for the low five bits and 15 for the low four, the same
			/// type as the flags fields in DatosSalidaDigi and DatosSalidaImaster.
			/// </summary>
			public const byte MASK_FichDigi=31;
			public const byte MASK_FichIMaster=15;
            
			// No habria que tocarlo, por compatibilidad con los anteriores
            // General
			public struct DatosGenerales {
				public byte idioma,rel_paths;
				/// <summary>
				/// Private and never set here, but it still takes two bytes in the layout between
				/// rel_paths and uniim_l.
				/// </summary>
				short yy;
				public uint uniim_l,uniim_m,uniim_h;  // unidades de imagen
				public uint unif_l,unif_m,unif_h;
				public uint unit_l,unit_m,unit_h;
				public Decimales decres;
				public Decimales decajs;
				public sbyte decrot;
				}
			public struct DatosSalidaInf { 
				public ushort Residuos;
				public ushort ParamPrec;
				}
			public struct DatosSalidaStd {
				public ushort ResRed;
				public ushort Precisiones;
				}
			public struct DatosSalidaPdf { // Opciones PDF
				short xxx;
				}
			public struct DatosSalidaDigi { // digitalizacion
				public byte flags;
				public IntPtr P_ruta1;
				public IntPtr P_ruta2;
				public float px,py;
				}
			public struct DatosSalidaImaster {   //ImagenMaster
				public byte flags;
				public IntPtr P_ruta1;
				public IntPtr P_ruta2;
				}
			public struct DatosParesPasadas { // parejas pasadas
				public byte nmin, modo,brev;
				}

                /// <summary>
                /// Holds raw pointers, including two IntPtr* fields, so the struct has to be
                /// unsafe, and ConfigSalida carries these pointers with it wherever it is copied.
                /// </summary>
                unsafe public struct DatosFichDibujo { // fich dibujo
                    public void* hwnd;
                    public byte ConfigDibujo;
                    public IntPtr* cfilenames_main;
                    public IntPtr* cfilenames_residuos;
                    }

            public ushort SalidaF0;
			public ushort SalidaF1;
			public DatosGenerales General;
			public DatosParesPasadas ParesPasadas;
			public DatosSalidaDigi SalidaDigi;
			public DatosSalidaImaster SalidaImaster;
			public DatosSalidaInf SalidaInf;
			public DatosSalidaStd SalidaStd;
			public DatosSalidaPdf SalidaPdf;
            public DatosFichDibujo fich_dibujo;
			}
		public struct Decimales {
			public sbyte f;
			public sbyte p;
			public sbyte gps;
			public sbyte ins;
			}
		public struct Modos {
			public byte modo_ajuste;
			public byte modo_toma;
			public byte modo_medida;
			}
		public struct Ficheros {  // nombres de fichero
			public IntPtr fotos;
			public IntPtr aproximadas;
			public IntPtr apoyo;
			public IntPtr gpsins;
			public IntPtr camara;
			public byte generar;
			}
		public struct TipoFicheros {
			public byte tffot;
			public byte tfapr;
			public byte tfapy;
			public byte tfgps;
			public byte tfint;
			public byte tdapr;
			}
		/// <summary>
		/// C# structs default to sequential layout, so fields sit in declaration order; this is the
		/// value whose address lee_trabajoAT, escribe_trabajoAT, the prepara_ calls and
		/// calcula_trabajoAT receive, and inserting or moving a field shifts every later offset
		/// they see.
		/// </summary>
		public struct Trabajo {
            public byte sensor;
			public Modos modos;
			public Ficheros ficheros;
			public TipoFicheros tipoficheros;
			public DatosGPS datosgps;
			public Conjuntas conjuntas;
			public AutoCalibTrabajo autocalib;
			public ValoresAproximados valoresaproximados;
			public Precisiones apriori;	
			public Opciones opciones;
			public SistemaTrabajo sistema;
			public ConfigSalida configsalida;
			public SalidaTrabajo salidatrabajo;			
			}
		public struct SalidaTrabajo {
			public byte log_ajuste;
			public byte log_pdfs;
			const ushort _x=0;
			public uint log_level;
			public byte muestra_html;
			}

		public struct OpcionesFormato {
			public byte var_formato;
			} 

		/// <summary>
		/// Sequential layout keeps the fields in the declared order for the pointer-taking calls;
		/// the nested Prec has only private fields and no members, so managed code here never sets
		/// them.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Ansi)]
		public unsafe struct Buffer_to {
			public IntPtr id;			// identificador de fichero
			public int error_code;      // codigo de error inicializado a ceros
			public char *pbase;		    // principio de buffer de proceso
			public char *top;           // final del buffer en uso
			public char *ptr;           // posicion actual
			public char *backPtr;
			public uint flushedchars;
			public uint flt_flags;
			public Prec prec;
			public sbyte fillchar;
			public sbyte maschar;
			public struct Prec {
				sbyte absol; byte signi; 
				}
			}
		};
}
