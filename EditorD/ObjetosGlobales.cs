/*
 * Declares plain value types that lay out bnf interchange data in memory. FicheroBnf is the entry
 * point: it holds raw pointers to a table of name-to-data links, a table of name-to-count entries
 * and one BnfVarios record. Point, projection-centre, GPS/INS group and residual-table structs are
 * the element types those tables can hold. Nothing here allocates or fills memory. Because the
 * garbage collector does not track raw pointers, whoever builds these structs must keep the
 * pointed-to memory pinned or unmanaged for as long as any copy is in use.
 */
using IxvaLin;
using PanelesSub;
using System;



namespace EditorD
{
    /// <summary>
    /// Enlace con el panel subordinado de la ventana administradora (PanelesSub).
    /// </summary>
    public struct Enlaces
    {

        public PanelSubordinado PanelAerotri1;

    }


    /// <summary>
    /// Handlers receive only the sender, with no separate event-arguments object as in the standard
    /// EventHandler pattern.
    /// </summary>
    public delegate void EventSender(Object sender);
}

namespace EditorD.InterComEditorD
{
    ///<summary>Fichero *.bnf de intercambio</summary>
    public struct FicheroBnf
    {

        public uint plist;

        /// <summary>
        /// Copying a FicheroBnf copies only this address, so every copy refers to the same
        /// underlying table.
        /// </summary>
        public unsafe NamedPointer* punteros;

        public unsafe Namedn* enes;

        /// <summary>
        /// Points to a single record, matching the BnfVarios summary that its data appears once per
        /// file.
        /// </summary>
        public unsafe BnfVarios* varios;


    }

    ///<summary>Datos que se repiten poco. Sólo aparecen una vez en el fichero Bnf</summary>

    public struct BnfVarios
    {

        public struct FileTypes
        {
            public byte MarkType;
            public byte ParamType;
            public byte PymType;
            public byte GpmType;
            public byte InmType;

        }

        public struct ProcessCounts
        {
            public uint ControlPointCount;
            public uint PointMarkCount;
            public uint PointYCount;
            public uint ngruposgps;
            public uint GpsCount;
            public uint ngruposins;
            public uint nins;
            public uint ngruposcalib;
        }

        public struct PartialRedundancy
        {
            public float foto;
            public float apoyo;
            public float gps;
            public float Ins;
        }


        /// <summary>
        /// A C# char is a two-byte UTF-16 unit, so these file-name pointers step two bytes per
        /// character, unlike the Byte* names used by the other structs.
        /// </summary>
        public unsafe char* ficherof;
        public unsafe char* ficheroapr;
        public unsafe char* ficheroapy;
        public unsafe char* ficherogps;
        public unsafe char* ficheroint;

        public BnfVarios.FileTypes tipos_fich;
        public byte Units;
        public IxvaLin.SistemadeCoordenadas.Sistema CoordinateSystem;
        public byte estimador;
        public BnfVarios.ProcessCounts ncalc;
        /// <summary>
        /// Both fields reuse the same seven-float Precisiones layout, so a value can be compared
        /// with its counterpart field by field.
        /// </summary>
        public Precisiones apriori;
        public Precisiones aposteriori;
        float sigma_aposteriori;
        public BnfVarios.PartialRedundancy redun_parciales;
        public uint nobs;	  /// nº total de observables
        public uint nincog;	  /// nº de incógnitas involucradas
        public DecimalesAj decimales_ajuste;

    }

    /// <summary>
    /// Groups the precisions by observation kind: image, plan XY and height Z, GPS plan and height,
    /// and two INS terms.
    /// </summary>
    public struct Precisiones
    {
        public float Image;
        public float PlanXY;
        public float HeightZ;
        public float GpsPlanXY;
        public float GpsHeightZ;
        public float InsWF;
        public float InsK;
    }


    public struct DecimalesAj
    {

        sbyte f;

        sbyte pxy;
        sbyte pz;

        sbyte cpxy;
        sbyte cpz;
        sbyte cpg;

        sbyte rot;
    }

    /// <summary>
    /// Each value is an sbyte, so it is limited to the range -128 to 127.
    /// </summary>
    public struct DecimalesResiduos
    {

        public sbyte Photo;

        public sbyte Point;
        public sbyte gps;
        public sbyte ins;
    }

    ///<summary>Contiene las relaciones entre el nombre de una estructura y el puntero.</summary>

    public struct NamedPointer
    {
        /// <summary>
        /// Data is a void*, so a reader must cast it to a concrete element type before indexing,
        /// with Count kept alongside it.
        /// </summary>
        public uint tipo;
        public unsafe Byte* name;
        public uint Count;

        public unsafe void* Data;


    }

    ///<summary>Contiene las relaciones entre el nombre de una entidad y cuántas entidades de ese tipo tenemos.</summary>

    public struct Namedn
    {

        public unsafe Byte* name;
        public uint Count;

    }


    public struct PuntoM
    {
        public unsafe Byte* nom;
        public PuntoXYZ Position;
        public Byte Flag;
        public uint peso;
    }




    public unsafe struct PuntoGPSINS
    {

        public PuntoXYZ Position;
        public Matriz33 Rotation;
        public unsafe Byte* nom;
        public double Time;
        public PuntoXYZ offset;
        public Byte FlagGps;
        public Byte FlagIns;
        public uint grupo;

        public byte tipoGPS;
        public byte tipoINS;

        public byte param;

        public uint peso;
    }



    /// <summary>
    /// Three doubles in sequential layout give a 24-byte struct, which the point, centre and group
    /// structs embed by value.
    /// </summary>
    public struct PuntoXYZ
    {
        public double X, Y, Z;
    }

    public unsafe struct CentroProy
    {
        public PuntoXYZ Position;
        public Matriz33 Rotation;
        public unsafe Byte* nom;
        public Byte FlagOne, FlagTwo;
        public Byte Flag;
        public uint peso;
    }

    ///<summary>Estructura básica para contener la definición de un grupo GPS</summary>

    public unsafe struct GrupoGPSINS
    {
        public unsafe Byte* nom;
        public Byte tipoGPS;
        public Byte tipoINS;
        public Byte param;
        public double tiempo0;
        public PuntoXYZ offset;
        public PuntoXYZ despl;
        public PuntoXYZ deriva;
        public Matriz33 desplins;
        public PuntoXYZ derivains;
        public uint Count;
        public Byte FlagGps;
        public Byte FlagIns;
        public uint peso;
    }

    public struct BnfTabla_ResApoyo
    {
        /// <summary>
        /// Pointer access has no bounds check, so a reader must stop at RowCount or it will read
        /// memory beyond the table.
        /// </summary>
        public unsafe BnfFila_ResApoyo* filas;

        public uint RowCount;


    }

    public struct BnfTabla_ResporFoto
    {
        public unsafe BnfFila_ResporFoto* filas;
        public uint RowCount;


    }

    public struct BnfTabla_ResporPunto
    {
        public unsafe BnfFila_ResporPunto* filas;

        public uint RowCount;
    }

    public struct BnfTabla_ResGPS
    {
        public unsafe BnfFila_ResGPS* filas;
        public uint RowCount;
    }



    public struct Color4 { public Byte Channel0, Channel1, Channel2, Channel3; }

    /// <summary>
    /// Despite the name, both fields are unsigned 32-bit integers.
    /// </summary>
    public struct int2
    {
        public uint First, Second;
    }
    public struct int4
    {
        public uint Component1, Component2, Component3, Component4;
    }

}
