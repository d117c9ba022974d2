/*
 * Keeps a static registry of the photogrammetry file formats the program reads and writes. For
 * each TipoFichero it records a content class, a read/write flag, its extensions and a numeric
 * code, and it groups the formats into ordered lists named by TipoFiltro. The static constructor
 * fills these tables and copies the short and long names for each language from NombresIdiomas
 * into one dictionary per language, reached through Nombres by the Idioma value. The public
 * helpers only read these tables: they turn a filter into localized short-name lists or
 * '|'-separated filter strings, map a numeric code back to a format within a filter, and warn when
 * an extension belongs to another format of the same filter.
 */
using System.Collections.Generic;

namespace Globales
{
    public static class FileTypes
    {
        /// <summary>
        /// R is 1, and W is 3 because it ORs in R's bit (shift binds tighter than |), so RW is also
        /// 3. Const fields may refer to ones declared later in the class.
        /// </summary>
        private const byte RW = R | W;
        private const byte R = 1 << 0;
        private const byte W = 1 << 1 | R;

        /// <summary>
        /// Keyed by every TipoFichero except AllFiles, which never gets an entry. Looking up
        /// AllFiles here throws KeyNotFoundException, so it must not appear in any Filtros array.
        /// The capacity of 40 only presizes the table for the 22 entries added.
        /// </summary>
        public static readonly Dictionary<TipoFichero, FileTypeInfo> FileTypeInfos = new Dictionary<TipoFichero, FileTypeInfo>(40);

        /// <summary>
        /// Each TipoFiltro maps to an ordered array of formats. That order fixes the order of
        /// GetShortNames results, the order of entries in buildfiltro strings, and which format
        /// tipofichero___aerotri finds first.
        /// </summary>
        public static readonly Dictionary<TipoFiltro, TipoFichero[]> Filtros = new Dictionary <TipoFiltro, TipoFichero[]>(20);

        /// <summary>
        /// Declared before Nombres so they already exist when Nombres captures their references.
        /// They stay empty until the static constructor fills them from NombresIdiomas.
        /// </summary>
        internal static readonly Dictionary<TipoFichero, NombrecortoyLargo> Español = new Dictionary<TipoFichero, NombrecortoyLargo>(40), Inglés = new Dictionary<TipoFichero, NombrecortoyLargo>(40), Italiano = new Dictionary<TipoFichero, NombrecortoyLargo>(40);
        /// <summary>
        /// Indexed by (byte)Idioma, so the element order must follow the enum: Esp 0, Eng 1, It 2.
        /// </summary>
        internal static readonly Dictionary<TipoFichero, NombrecortoyLargo>[] Nombres = new Dictionary<TipoFichero, NombrecortoyLargo>[] { Español, Inglés, Italiano };

        /// <summary>
        /// Coarse content group of a format, stored in FileTypeInfo.clase.
        /// </summary>
        public enum ClaseFichero : byte { AerotriVarios = 0, Fotogramas = 1, Camara = 2, Puntos = 3, Orientaciones = 4, OrientacionesyPuntos = 5, GPS = 6, Otros = 7 }

        /// <summary>
        /// The values serve here only as dictionary keys. AllFiles has names in every language but
        /// no FileTypeInfo; buildfiltro_base appends it by itself.
        /// </summary>
        public enum TipoFichero
        {
            AerotriTrabajo = 0,
            AerotriFotos = 1,   //entrada/salida, foto
            PATBFotos = 2,      //entrada, foto
            ImasterFotos = 3,   //entrada, foto
            EMosaicFotos = 4,   //entrada, foto
            AerotriCamara = 5,  //entrada/salida, cámara
            IniCamara = 6,
            ImasterCamara = 7,
            RapidCal = 8,       //entrada, cámara
            DigiCamara = 9,     //entrada/salida cámara
            AgisoftCamara = 10,
            AerotriApoyo = 11,  // entrada/salida, apoyo
            XYZ = 12,
            Aerotriccpp = 13,   //entrada/salida aprox
            ΩΦΚ = 14,
            PATBori = 15,
            IMasterext = 16,
            AerotriGps = 17,    //entrada/salida, gps
            MatchATGps = 18,    //entrada, gps
            TopoSysGps = 19,    // .txt, orientacion   Cuidado, ambiguo con type-free
            IMasterpairlist = 20,
            IMasterrel = 21,
            AllFiles = 22       // *.*  Siempre el último, y a ser posible, se añade después del for-each, para el Filtro*.*
        }

        /// <summary>
        /// Every value has an entry in Filtros, added in the static constructor; a new value needs
        /// one there or GetShortNames, buildfiltro and the other lookups throw.
        /// </summary>
        public enum TipoFiltro : byte
        {
            TrabajoAerotri = 0, //entrada a Aerotri, formato de trabajo
            FotogramasLeer = 1, //para la transformación aerotri-TopoSys; entrada de fotos
            Aproximadas = 2,    //para la transformación aerotri-TopoSys; entrada de fotos aproximadas
            Apoyo = 3,          //para la transformación aerotri-TopoSys; entrada de puntos de apoyo
            PuntosTodos = 4,    //todos los aerotri-apoyo, .txt y aerotriccpp para generar los TODOS, no para la primera transformación a Topo; por el atajo CTRL TODOS
            GPSLeer = 5,        //entrada para la transformación aerotri-TopoSys
            InternaLeer = 6,    //entrada para transformación aerotri-TopoSys; entrada en toda convención
            FotogramasEscribir = 7,     //salida, PATB o IMaster
            GPSTodosLeer = 8,   //entrada para la transformación aerotri-TopoSys
            GPSTodosEscribir = 9, //por el atajo CTRL TODOS
            InternaEscribir = 10   //salida en toda convención
        };

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the same TipoFichero is registered twice, so
        /// each format may be added only once.
        /// </summary>
        private static void AddFileType(TipoFichero t, ClaseFichero c, byte io, string[] e, byte aerotri_code)
        {
            FileTypeInfos.Add(t, new FileTypeInfo(t, c, io, e, aerotri_code));
        }

        /// <summary>
        /// Runs once, before FileTypes is first used. The field initializers have already created
        /// the empty dictionaries, so this body only fills them. Reading NombresIdiomas here also
        /// triggers that class's own static arrays. A duplicate key anywhere makes Add throw, and
        /// the type then fails to initialize.
        /// </summary>
        static FileTypes()
        {
            // The last argument is a code that is unique only within a filter, not across all
            // formats: 0 is both AerotriTrabajo and AerotriCamara, and 4 is DigiCamara, IMasterext
            // and IMasterpairlist. tipofichero___aerotri resolves it against the list of one
            // filter.
            AddFileType(TipoFichero.AerotriTrabajo, ClaseFichero.AerotriVarios, RW, new string[] { ".art" }, 0);
            AddFileType(TipoFichero.AerotriFotos, ClaseFichero.Fotogramas, RW, new string[] { ".ftm" }, 0);
            AddFileType(TipoFichero.PATBFotos, ClaseFichero.Fotogramas, R, new string[] { ".f", ".ff" }, 1);
            AddFileType(TipoFichero.ImasterFotos, ClaseFichero.Fotogramas, R, new string[] { ".imc" }, 2);
            AddFileType(TipoFichero.EMosaicFotos, ClaseFichero.Fotogramas, R, new string[] { ".pts" }, 3);
            AddFileType(TipoFichero.AerotriCamara, ClaseFichero.Camara, RW, new string[] { ".int" }, 0);
            AddFileType(TipoFichero.IniCamara, ClaseFichero.Camara, RW, new string[] { ".ini" }, 1);
            AddFileType(TipoFichero.ImasterCamara, ClaseFichero.Camara, RW, new string[] { ".cmr" }, 2);
            AddFileType(TipoFichero.RapidCal, ClaseFichero.Camara, R, new string[] { ".cal" }, 3);
            AddFileType(TipoFichero.DigiCamara, ClaseFichero.Camara, RW, new string[] { ".cam" }, 4);
            // DigiCamara and AgisoftCamara share .cam, as XYZ and TopoSysGps share .txt, so an
            // extension alone cannot pick the format. CheckExtension accepts it for either one.
            AddFileType(TipoFichero.AgisoftCamara, ClaseFichero.Camara, RW, new string[] { ".cam" }, 5);
            AddFileType(TipoFichero.AerotriApoyo, ClaseFichero.Puntos, RW, new string[] { ".pym" }, 1);
            AddFileType(TipoFichero.XYZ, ClaseFichero.Puntos, RW, new string[] { ".XYZ", ".txt" }, 0);
            AddFileType(TipoFichero.Aerotriccpp, ClaseFichero.OrientacionesyPuntos, RW, new string[] { ".prm", ".ajs" }, 1);
            AddFileType(TipoFichero.ΩΦΚ, ClaseFichero.Orientaciones, RW, new string[] { ".eo" }, 2);
            AddFileType(TipoFichero.PATBori, ClaseFichero.Orientaciones, RW, new string[] { ".ori" }, 3);
            AddFileType(TipoFichero.IMasterext, ClaseFichero.Orientaciones, RW, new string[] { ".ext" }, 4);
            AddFileType(TipoFichero.AerotriGps, ClaseFichero.GPS, RW, new string[] { ".gpn" }, 5);
            AddFileType(TipoFichero.MatchATGps, ClaseFichero.GPS, R, new string[] { ".exp" }, 6);
            AddFileType(TipoFichero.TopoSysGps, ClaseFichero.GPS, R, new string[] { ".txt" }, 7);
            AddFileType(TipoFichero.IMasterpairlist, ClaseFichero.Otros, RW, new string[] { ".pairlist" }, 4);
            AddFileType(TipoFichero.IMasterrel, ClaseFichero.Otros, RW, new string[] { ".rel" }, 100);

            // Order inside each array matters (see Filtros). The camera lists differ between
            // reading and writing: RapidCal appears only for reading and AgisoftCamara only for
            // writing.
            Filtros.Add(TipoFiltro.TrabajoAerotri, new TipoFichero[1] { TipoFichero.AerotriTrabajo });
            Filtros.Add(TipoFiltro.FotogramasLeer, new TipoFichero[4] { TipoFichero.AerotriFotos, TipoFichero.PATBFotos, TipoFichero.ImasterFotos, TipoFichero.EMosaicFotos});
            Filtros.Add(TipoFiltro.Aproximadas, new TipoFichero[] { TipoFichero.Aerotriccpp });
            Filtros.Add(TipoFiltro.Apoyo, new TipoFichero[] { TipoFichero.AerotriApoyo, TipoFichero.XYZ });
            Filtros.Add(TipoFiltro.PuntosTodos, new TipoFichero[] { TipoFichero.Aerotriccpp, TipoFichero.AerotriApoyo, TipoFichero.XYZ });
            Filtros.Add(TipoFiltro.GPSLeer, new TipoFichero[4] {TipoFichero.AerotriGps, TipoFichero.ΩΦΚ, TipoFichero.MatchATGps, TipoFichero.TopoSysGps });
            Filtros.Add(TipoFiltro.InternaLeer, new TipoFichero[5] { TipoFichero.AerotriCamara, TipoFichero.ImasterCamara, TipoFichero.IniCamara, TipoFichero.DigiCamara, TipoFichero.RapidCal });
            Filtros.Add(TipoFiltro.FotogramasEscribir, new TipoFichero[3] { TipoFichero.AerotriFotos, TipoFichero.PATBFotos, TipoFichero.ImasterFotos});
            Filtros.Add(TipoFiltro.GPSTodosLeer, new TipoFichero[6] { TipoFichero.Aerotriccpp, TipoFichero.ΩΦΚ, TipoFichero.PATBori, TipoFichero.AerotriGps, TipoFichero.MatchATGps, TipoFichero.TopoSysGps});
            Filtros.Add(TipoFiltro.GPSTodosEscribir, new TipoFichero[5] { TipoFichero.Aerotriccpp, TipoFichero.ΩΦΚ, TipoFichero.PATBori, TipoFichero.AerotriGps, TipoFichero.IMasterpairlist});
            Filtros.Add(TipoFiltro.InternaEscribir, new TipoFichero[5] { TipoFichero.AerotriCamara, TipoFichero.ImasterCamara, TipoFichero.IniCamara, TipoFichero.DigiCamara, TipoFichero.AgisoftCamara });

            // Copies each language array into its dictionary, keyed by type. All three include
            // AllFiles, which buildfiltro_base needs for the closing entry.
            foreach (var c in NombresIdiomas.Español)
                Español.Add(c.tipo, c.nombres);
            foreach (var c in NombresIdiomas.Inglés)
                Inglés.Add(c.tipo, c.nombres);
            foreach (var c in NombresIdiomas.Italiano)
                Italiano.Add(c.tipo, c.nombres);
        }

        /// <summary>
        /// Per-format record stored in FileTypeInfos. IO holds R (1) or RW (3), and aerotri is the
        /// code matched by tipofichero___aerotri within a filter. extensiones keeps the array
        /// reference passed in, with the leading dot. buildfiltro_base reads element 0
        /// unconditionally, so the array must not be empty.
        /// </summary>
        public struct FileTypeInfo
        {
            public TipoFichero filetype;
            public ClaseFichero clase;
            public byte IO;
            public string[] extensiones;
            public byte aerotri;
            public FileTypeInfo(TipoFichero t, ClaseFichero c, byte io, string[] e, byte aerotri_code)
            {
                filetype = t;
                clase = c;
                IO = io;
                extensiones = e;
                aerotri = aerotri_code;
            }
        }

        /// <summary>
        /// corto is the brief label used by GetName, GetShortNames and CheckExtension; largo is the
        /// description shown in buildfiltro strings. Short names repeat across formats, e.g. "Image
        /// Master" for five types.
        /// </summary>
        internal struct NombrecortoyLargo
        {
            public string corto, largo;
        }

        internal struct TipoyNombres
        {
            public TipoFichero tipo;
            public NombrecortoyLargo nombres;
            /// <summary>
            /// Setting both members of nombres assigns the whole nested struct, which C# requires
            /// before a struct constructor returns.
            /// </summary>
            public TipoyNombres(TipoFichero t, string c, string l)
            {
                tipo = t;
                nombres.corto = c;
                nombres.largo = l;
            }
        }

        /// <summary>
        /// Each array lists every TipoFichero once, AllFiles included, in enum order. The static
        /// constructor adds them with Dictionary.Add, so a repeated type fails initialization, and
        /// a missing one makes name lookups for that type throw.
        /// </summary>
        internal class NombresIdiomas
        {
            internal static readonly TipoyNombres[] Español = new TipoyNombres[]
            {
                new TipoyNombres(TipoFichero.AerotriTrabajo, "Trabajo de Aerotri", "Trabajos de Aerotri"),
                new TipoyNombres(TipoFichero.AerotriFotos, "Aerotri", "Ficheros de fotocoordenadas de Aerotri"),
                new TipoyNombres(TipoFichero.PATBFotos, "PATB", "Ficheros de fotocoordenads de PATB"),
                new TipoyNombres(TipoFichero.ImasterFotos, "Image Master", "Ficheros de fotocoordenadas de Image Master"),
                new TipoyNombres(TipoFichero.EMosaicFotos, "Enso Mosaic", "Ficheros de fotocoordenadas de Enso Mosaic"),

                new TipoyNombres(TipoFichero.AerotriCamara, "Aerotri", "Ficheros de cámara de Aerotri"),
                new TipoyNombres(TipoFichero.IniCamara, "ini", "Ficheros de cámara de formato ini"),
                new TipoyNombres(TipoFichero.ImasterCamara, "Image Master", "Ficheros de cámara de Image Master"),
                new TipoyNombres(TipoFichero.RapidCal, "RapidCal", "Ficheros de cámara de RapidCal"),
                new TipoyNombres(TipoFichero.DigiCamara, "Digi", "Ficheros de cámara de Digi (nuevos)"),
                new TipoyNombres(TipoFichero.AgisoftCamara, "Agisoft", "Ficheros de cámara de Agisfot"),

                new TipoyNombres(TipoFichero.AerotriApoyo, "Aerotri", "Ficheros de apoyo de Aerotri"),
                new TipoyNombres(TipoFichero.XYZ, "XYZ", "Ficheros de puntos con líneas Nombre,X,Y,Z"),
                new TipoyNombres(TipoFichero.Aerotriccpp, "Aerotri, cc.pp.", "Ficheros de centros de proyección y puntos de Aerotri"),
                new TipoyNombres(TipoFichero.ΩΦΚ, "XYZΩΦΚ", "Ficheros de centros de proyección con líneas Nombre,X,Y,Z,Ω,Φ,Κ"),
                new TipoyNombres(TipoFichero.PATBori, "PATB", "Ficheros de orientaciones de PATB"),
                new TipoyNombres(TipoFichero.IMasterext, "Image Master", "Ficheros de orientación de Image Master"),
                new TipoyNombres(TipoFichero.AerotriGps, "Aerotri, gps/ins", "Ficheros de eventos de GPS/INS de Aerotri"),
                new TipoyNombres(TipoFichero.MatchATGps, "MatchAT", "Ficheros de eventos de GPS/INS de MatchAT"),
                new TipoyNombres(TipoFichero.TopoSysGps, "EO de TopoSys", "Ficheros de orientaciones de TopoSys"),
                new TipoyNombres(TipoFichero.IMasterpairlist, "Image Master", "Lista de pares de Image Master"),
                new TipoyNombres(TipoFichero.IMasterrel, "Image Master", "Orientaciones relativas de Image Master"),

                new TipoyNombres(TipoFichero.AllFiles, "Otro", "Todos los ficheros")
            };

            internal static readonly TipoyNombres[] Inglés = new TipoyNombres[]
            {
                new TipoyNombres(TipoFichero.AerotriTrabajo, "Aerotri work", "Aerotri works"),
                new TipoyNombres(TipoFichero.AerotriFotos, "Aerotri", "Aerotri photo coordinates files"),
                new TipoyNombres(TipoFichero.PATBFotos, "PATB", "PATB photo coordinates files"),
                new TipoyNombres(TipoFichero.ImasterFotos, "Image Master", "Image Master photo coordinates files"),
                new TipoyNombres(TipoFichero.EMosaicFotos, "Enso Mosaic", "Enso Mosaic photo coordinates files"),

                new TipoyNombres(TipoFichero.AerotriCamara, "Aerotri", "Aerotri camera files"),
                new TipoyNombres(TipoFichero.IniCamara, "ini", "Camera files with ini fomat"),
                new TipoyNombres(TipoFichero.ImasterCamara, "Image Master", "Image Master camera files"),
                new TipoyNombres(TipoFichero.RapidCal, "RapidCal", "RapidCal camera files"),
                new TipoyNombres(TipoFichero.DigiCamara, "Digi", "Digi camera files (new format)"),
                new TipoyNombres(TipoFichero.AgisoftCamara, "Agisoft", "Agisfot camera files"),

                new TipoyNombres(TipoFichero.AerotriApoyo, "Aerotri", "Aerotri control point files"),
                new TipoyNombres(TipoFichero.XYZ, "XYZ", "Point files with lines like Name,X,Y,Z"),
                new TipoyNombres(TipoFichero.Aerotriccpp, "Aerotri, cc.pp.", "Aerotri projection centers and points files"),
                new TipoyNombres(TipoFichero.ΩΦΚ, "XYZΩΦΚ", "Projection centers files with lines like: Name,X,Y,Z,Ω,Φ,Κ"),
                new TipoyNombres(TipoFichero.PATBori, "PATB", "PATB orientations files"),
                new TipoyNombres(TipoFichero.IMasterext, "Image Master", "Image Master orientation files"),
                new TipoyNombres(TipoFichero.AerotriGps, "Aerotri, gps/ins", "Aerotri GPS/INS events files"),
                new TipoyNombres(TipoFichero.MatchATGps, "MatchAT", "MATCH-AT GPS and INS events files"),
                new TipoyNombres(TipoFichero.TopoSysGps, "TopoSys's EO", "TopoSys orientations files"),
                new TipoyNombres(TipoFichero.IMasterpairlist, "Image Master", "Image Master pair lists"),
                new TipoyNombres(TipoFichero.IMasterrel, "Image Master", "Image Master relative orientations"),

                new TipoyNombres(TipoFichero.AllFiles, "Other", "All files")
            };

            internal static readonly TipoyNombres[] Italiano = new TipoyNombres[]
            {
                new TipoyNombres(TipoFichero.AerotriTrabajo, "Lavoro di Aerotri", "Lavori di Aerotri"),
                new TipoyNombres(TipoFichero.AerotriFotos, "Aerotri", "File di fotocoordinade di Aerotri"),
                new TipoyNombres(TipoFichero.PATBFotos, "PATB", "File di fotocoordinade di PATB"),
                new TipoyNombres(TipoFichero.ImasterFotos, "Image Master", "File di fotocoordinade di Image Master"),
                new TipoyNombres(TipoFichero.EMosaicFotos, "Enso Mosaic", "File di fotocoordinade di Enso Mosaic"),

                new TipoyNombres(TipoFichero.AerotriCamara, "Aerotri", "File di camera di Aerotri"),
                new TipoyNombres(TipoFichero.IniCamara, "ini", "File di camera di formato ini"),
                new TipoyNombres(TipoFichero.ImasterCamara, "Image Master", "File di camera di Image Master"),
                new TipoyNombres(TipoFichero.RapidCal, "RapidCal", "File di camera di RapidCal"),
                new TipoyNombres(TipoFichero.DigiCamara, "Digi", "File di camera di Digi (nuovi)"),
                new TipoyNombres(TipoFichero.AgisoftCamara, "Agisoft", "File di camera di Agisfot"),

                new TipoyNombres(TipoFichero.AerotriApoyo, "Aerotri", "File di appoggio di Aerotri"),
                new TipoyNombres(TipoFichero.XYZ, "XYZ", "File di punto con righe Nome,X,Y,Z"),
                new TipoyNombres(TipoFichero.Aerotriccpp, "Aerotri, cc.pp.", "File di centri di proiezione e punti di Aerotri"),
                new TipoyNombres(TipoFichero.ΩΦΚ, "XYZΩΦΚ", "File di centri di proiezione con righe Nome,X,Y,Z,Ω,Φ,Κ"),
                new TipoyNombres(TipoFichero.PATBori, "PATB", "File di orientazioni di PATB"),
                new TipoyNombres(TipoFichero.IMasterext, "Image Master", "File di orientazioni di Image Master"),
                new TipoyNombres(TipoFichero.AerotriGps, "Aerotri, gps/ins", "File di GPS/INS di Aerotri"),
                new TipoyNombres(TipoFichero.MatchATGps, "MatchAT", "File di GPS/INS di MatchAT"),
                new TipoyNombres(TipoFichero.TopoSysGps, "EO de TopoSys", "File di orientazioni di TopoSys"),
                new TipoyNombres(TipoFichero.IMasterpairlist, "Image Master", "Lista di coppie di Image Master"),
                new TipoyNombres(TipoFichero.IMasterrel, "Image Master", "Orientazioni relative di Image Master"),

                new TipoyNombres(TipoFichero.AllFiles, "Altro", "Tutti i file")
            };
        }

        /// <summary>
        /// Idioma is unsigned, so the only out-of-range values are NIDIOMAS and above, which fall
        /// back to Spanish. This works for AllFiles too, since every language dictionary has it.
        /// </summary>
        public static string GetName(TipoFichero tipo, Idioma idioma)
        {
            if (idioma >= Idioma.NIDIOMAS)
                idioma = Idioma.Esp;
            return Nombres[(byte)idioma][tipo].corto;
        }

        /// <summary>
        /// Index i of the result is the short name of Filtros[tfiltro][i], so a caller can map a
        /// chosen position back to the format. Example: InternaLeer in English gives Aerotri, Image
        /// Master, ini, Digi, RapidCal. Names can repeat, so they cannot serve as keys.
        /// </summary>
        public static string[] GetShortNames(TipoFiltro tfiltro, Idioma idioma)
        {
            if (idioma >= Idioma.NIDIOMAS)
                idioma = Idioma.Esp;
            var ft = Nombres[(byte)idioma];
            var filtros = Filtros[tfiltro];
            string[] arraynombres = new string[filtros.Length];
            for(int i = 0; i < filtros.Length; ++i)
                arraynombres[i] = ft[filtros[i]].corto;
            return arraynombres;
        }

        /// <summary>
        /// Scans the filter's formats in order and returns the first whose aerotri code equals
        /// aerotri_code, else nofound_retcode. Example: InternaLeer with 4 gives DigiCamara, and
        /// InternaEscribir with 5 gives AgisoftCamara. InternaLeer with 5 finds nothing, because
        /// AgisoftCamara is not in that list. TryGetValue keeps a format with no FileTypeInfo from
        /// throwing.
        /// </summary>
        public static TipoFichero tipofichero___aerotri(TipoFiltro filtro, byte aerotri_code, TipoFichero nofound_retcode)
        {
            foreach (var t in Filtros[filtro])
            {
                FileTypeInfo info;
                if (FileTypeInfos.TryGetValue(t, out info) && info.aerotri == aerotri_code)
                    return t;
            }
            return nofound_retcode;
        }

        /// <summary>
        /// Concatenates one description|pattern pair per format and always ends with the AllFiles
        /// pair, so even an empty array yields a usable string. Example: Apoyo in English gives
        /// "Aerotri control point files (*.pym)|*.pym|Point files with lines like Name,X,Y,Z
        /// (*.XYZ, *.txt)|*.XYZ;*.txt|All files (*.*)|*.*".
        /// </summary>
        internal static string buildfiltro_base(TipoFichero[] filtroftypes, Dictionary<TipoFichero, NombrecortoyLargo> nombres)
        {
            string filtro = "";
            foreach (var x in filtroftypes)
            {
                var ext = FileTypeInfos[x].extensiones;
                // The visible label lists the extensions separated by ", ", while the pattern
                // field after '|' joins them with ';'.
                filtro += nombres[x].largo + " (*" + ext[0];
                for (int z = 1; z < ext.Length; z++)
                    filtro += ", *" + ext[z];
                filtro += ")|*" + ext[0];
                for (int z = 1; z < ext.Length; z++)
                    filtro += ";*" + ext[z];
                // The trailing '|' separates this pair from the next, which is why the AllFiles
                // pair after the loop needs none before it.
                filtro += "|";
            }
            filtro += nombres[TipoFichero.AllFiles].largo + " (*.*)|*.*";
            return filtro;
        }

        /// <summary>
        /// Clamps the language as GetName does, then builds the string from the filter's ordered
        /// format list and that language's names.
        /// </summary>
        public static string buildfiltro(TipoFiltro tipo, Idioma idioma)
        {
            if (idioma >= Idioma.NIDIOMAS) idioma = Idioma.Esp;
            return buildfiltro_base(Filtros[tipo], Nombres[(byte)idioma]);
        }

        /// <summary>
        /// Returns an empty string when ext is one of tipof's extensions or belongs to no other
        /// format in the filter; otherwise returns a question naming both formats. The comparison
        /// is exact and case-sensitive, so ".xyz" matches nothing. Example: filter Apoyo, tipof
        /// AerotriApoyo and ext ".txt" find XYZ and return the warning. The sentence is always
        /// Spanish; only the two format names follow idioma.
        /// </summary>
        public static string CheckExtension(TipoFiltro tipofiltro, TipoFichero tipof, string ext, Idioma idioma)
        {
            // Checking the requested type first means a shared extension, such as .cam for
            // DigiCamara and AgisoftCamara, is accepted without a warning.
            foreach (var X in FileTypeInfos[tipof].extensiones)
                if (ext == X)
                    return "";
            // The first other format, in filter order, that owns ext is the one named in the
            // message.
            foreach (var F in Filtros[tipofiltro])
                if (F != tipof)
                    foreach (var X in FileTypeInfos[F].extensiones)
                        if (ext == X)
                            return "Ha pedido un tipo de fichero transformado " + Nombres[(byte)idioma][tipof].corto + " pero la extensión indicada (" + ext + ") corresponde a un formato " + Nombres[(byte)idioma][F].corto + ". ¿Es correcto y desea continuar con la transformación?";
            return "";
        }
    }

    /// <summary>
    /// The values index Nombres. NIDIOMAS counts the languages and is the threshold for the
    /// fallback to Esp.
    /// </summary>
    public enum Idioma : uint { Esp = 0, Eng = 1, It = 2, NIDIOMAS = 3 }
}
