/*
 * Holds the Data Editor's interface strings in Spanish, English and Italian and hands them out by
 * a code and a language. The static constructor sizes three arrays by the count member at the end
 * of Cods, fills each one through its own setup method, and stores them in a jagged table indexed
 * by the language's numeric value. Lookups read that table and fall back to slot 0 when a language
 * slot or a single string is null. File messages and yes/no labels are passed on to
 * Globales.Textos instead, with two of this class's codes first mapped onto that class's
 * numbering.
 */
using System;
using Globales;

namespace EditorD
{
 ///<summary>Textos del Editor de datos (PanelEditorD y DataGridTab), de interfaz de usuario</summary>
 internal static class Textos
  {
   /// <summary>
   /// Each member's value is its index in every language array, counting from 0, and NTEXTOS, which
   /// must stay last, is the count used to size them. A code inserted before NTEXTOS gets a slot
   /// automatically but stays null until the setup methods give it a string. CTfopen (6) and
   /// CTfwrite (7) get no string in any language; they serve only as keys for the short overload.
   /// </summary>
   public enum Cods : uint {Guardando_un_fichero_podria,Los_datos_de_esta_tabla_no,Desea_guardar_los_cambios,Desea_guardar_cierre,Desea_continuar_cerrando,se_perderán,
                            CTfopen,CTfwrite,Focal,Marca,Punto,PrecisiónParticular,OffsetX,OffsetY,OffsetZ,tipogps,tipoins,Nombre,Tipo,Aviso,Fotograma,Residuox,Residuoy,Ordx,Ordy,
                            Archivo_M,Guardar,GComo,Ordenar_por,Orden_por_defecto,Edición,Insertar_punto_arriba,Insertar_punto_abajo,Eliminar_punto,Insertar_fg_arriba,Insertar_fg_abajo,
                            Eliminar_fg,Deshacer,Residuo,Residuo_normalizado,
                            Caption,MsgCaption,Acercade,FullTitle,Manualpath,Fotogramas,Aproximadas_ccpp,Aproximadas_pp,Apoyo,GPS,Res_porfotos,Res_porpuntos,Res_apoyo,Res_GPS,Grupo,
                            Abrir_fotogramas,Abrir_aproximadas,Abrir_apoyo,Abrir_GPS,Guardar_todo,NTEXTOS};
   /// <summary>
   /// One array per language, each NTEXTOS entries long; any entry its setup method does not set
   /// stays null.
   /// </summary>
   static readonly string[] esp,eng,it;
   static readonly string[][] textos;

   /// <summary>
   /// Runs once, before the first use of any member of the class, so callers need no initialisation
   /// call. The arrays must be created before the setup methods write into them. The three
   /// assignments at the end only store references, so the tables are complete by the time any
   /// lookup can read them.
   /// </summary>
   static Textos()
    {
     // Three slots, one per language; which slot a language lands in is decided by Idioma's
     // numeric values, not by the order of the lines below.
     textos=new string[3][];
     esp=new string[(uint) Cods.NTEXTOS];
     eng=new string[(uint) Cods.NTEXTOS];
     it=new string[(uint) Cods.NTEXTOS];
     setup_esp(); setup_eng(); setup_it();
     textos[(byte)Idioma.Esp]=esp;
     textos[(byte)Idioma.Eng]=eng;
     textos[(byte)Idioma.It]=it;
    }

   ///<summary>Obtiene la cadena traducida al idioma //idioma//. Si el texto no existe en ese idioma se devuelve el texto en castellano</summary>
   public static string get_texto(Cods cod,Idioma idioma)
   {
    // The language's numeric value is used directly as the index, so a value of 3 or more throws
    // IndexOutOfRangeException; the null check below only catches a slot inside the table that was
    // left unassigned.
    string[] s=textos[(byte) idioma];
    if(s==null) s=textos[0]; //si el idioma está mal escrito

    // A code outside 0 to NTEXTOS-1 throws here. Example: Cods.Marca with an English Idioma
    // returns "Mark"; Cods.CTfopen finds null here and again in slot 0, so the method returns
    // null.
    string s2=s[(uint)cod];
    if(s2==null) s2=textos[0][(uint)cod];  //si el texto en lengua extranjera no se ha escrito aún, se devuelve la cadena en castellano
    return s2;
   }

   ///<summary>Mensajes sobre el fichero //s//: los de Globales.Textos (14 no se puede sobreescribir, 17 no se ha podido guardar)</summary>
   public static string get_texto(short i,string s,Idioma idioma)
   {
    // Example: Cods.CTfopen is 6, so i=6 becomes 14 before the call. Any other i, such as 3, goes
    // through unchanged and is read in Globales.Textos' own numbering, not as Cods value 3.
    if(i==(short)Cods.CTfopen) i=14;
    else if(i==(short)Cods.CTfwrite) i=17;
    return Globales.Textos.get_texto(i,s,idioma);
   }

   /// <summary>
   /// Yes/no labels come straight from Globales.Textos; this class keeps no strings of its own for
   /// them.
   /// </summary>
   public static string[] YesNo(Idioma idioma)
   {
    return Globales.Textos.YesNo(idioma);
   }

   /// <summary>
   /// Every code except CTfopen and CTfwrite gets a string here. If esp sits in slot 0, as the
   /// fallback in get_texto assumes, a code left out here returns null even when the English or
   /// Italian table lacks it too.
   /// </summary>
   static void setup_esp() //poner los textos en los tres idiomas prestablecidos
   {
    esp[(uint) Cods.Caption]="Editor de Datos - Aerotri";
    esp[(uint) Cods.MsgCaption]="Editor de Datos";
    esp[(uint) Cods.Acercade]="Acerca de Editor de datos";
    esp[(uint) Cods.FullTitle]="Editor de datos de Aerotri";
    // Each "\\" is one backslash, so the result is a relative Windows-style path; each language
    // points to its own manual folder and file name.
    esp[(uint) Cods.Manualpath]="Manuales_html\\esp\\EditordeDatos.htm";
    esp[(uint) Cods.Guardando_un_fichero_podria]="Guardando un fichero; podría tardar unos instantes";
    esp[(uint) Cods.Los_datos_de_esta_tabla_no]="Los datos de esta tabla no se pueden guardar";
    // Ends with an opening quote, and Desea_guardar_cierre starts with the matching closing quote,
    // so a caller puts the file name between the two pieces; all three languages keep the same
    // split.
    esp[(uint) Cods.Desea_guardar_los_cambios]="¿Desea guardar los cambios del fichero '";
    esp[(uint) Cods.Desea_guardar_cierre]="' antes de cerrar?";
    // Same split as above: se_perderán opens with the closing quote, so the file name goes between
    // this string and that one.
    esp[(uint) Cods.Desea_continuar_cerrando]="No se han podido guardar los cambios. ¿Desea detener el cierre? Si continúa cerrando, los cambios del fichero '";
    esp[(uint) Cods.se_perderán]="' se perderán.";
    esp[(uint) Cods.Focal]="Focal";
    esp[(uint) Cods.Marca]="Marca";
    esp[(uint) Cods.Punto]="Punto";
    esp[(uint) Cods.PrecisiónParticular]="Precisión particular";
    esp[(uint) Cods.OffsetX]="Offset X";
    esp[(uint) Cods.OffsetY]="Offset Y";
    esp[(uint) Cods.OffsetZ]="Offset Z";
    esp[(uint) Cods.tipogps]="Tipo GPS";
    esp[(uint) Cods.tipoins]="Tipo INS";
    esp[(uint) Cods.Nombre]="Nombre";
    esp[(uint) Cods.Tipo]="Tipo";
    esp[(uint) Cods.Aviso]="Aviso";
    esp[(uint) Cods.Fotograma]="Fotograma";
    esp[(uint) Cods.Residuox]="Residuo x";
    esp[(uint) Cods.Residuoy]="Residuo y";
    esp[(uint) Cods.Ordx]="Ord. x";
    esp[(uint) Cods.Ordy]="Ord. y";
    esp[(uint) Cods.Archivo_M]="Archivo";
    esp[(uint) Cods.Guardar]="Guardar";
    esp[(uint) Cods.GComo]="Guardar como...";
    esp[(uint) Cods.Abrir_fotogramas]="Abrir fotogramas...";
    esp[(uint) Cods.Abrir_aproximadas]="Abrir aproximadas...";
    esp[(uint) Cods.Abrir_apoyo]="Abrir apoyo...";
    esp[(uint) Cods.Abrir_GPS]="Abrir GPS/INS...";
    esp[(uint) Cods.Guardar_todo]="Guardar todo";
    esp[(uint) Cods.Ordenar_por]="Ordenar por";
    esp[(uint) Cods.Orden_por_defecto]="Orden por defecto";
    esp[(uint) Cods.Edición]="Edición";
    esp[(uint) Cods.Insertar_punto_arriba]="Insertar punto arriba";
    esp[(uint) Cods.Insertar_punto_abajo]="Insertar punto abajo";
    esp[(uint) Cods.Eliminar_punto]="Eliminar punto";
    esp[(uint) Cods.Insertar_fg_arriba]="Insertar fotograma arriba";
    esp[(uint) Cods.Insertar_fg_abajo]="Insertar fotograma abajo";
    esp[(uint) Cods.Eliminar_fg]="Eliminar fotograma";
    esp[(uint) Cods.Deshacer]="Deshacer";
    esp[(uint) Cods.Residuo]="Residuo";
    esp[(uint) Cods.Residuo_normalizado]="Residuo normalizado";
    esp[(uint) Cods.Fotogramas]="Fotogramas";
    esp[(uint) Cods.Aproximadas_ccpp]="Aproximadas CCPP";
    esp[(uint) Cods.Aproximadas_pp]="Aproximadas PP";
    esp[(uint) Cods.Apoyo]="Apoyo";
    esp[(uint) Cods.GPS]="GPS/INS";
    esp[(uint) Cods.Res_porfotos]="Residuos por fotogramas";
    esp[(uint) Cods.Res_porpuntos]="Residuos por puntos";
    esp[(uint) Cods.Res_apoyo]="Residuos del apoyo";
    esp[(uint) Cods.Res_GPS]="Residuos GPS/INS";
    esp[(uint) Cods.Grupo]="Grupo";
   }
   /// <summary>
   /// Sets the same codes as setup_esp; an entry dropped from here would not show blank but would
   /// fall back to slot 0 through get_texto.
   /// </summary>
   static void setup_eng()
   {
    eng[(uint) Cods.Caption]="Data Editor - Aerotri";
    eng[(uint) Cods.MsgCaption]="Data Editor";
    eng[(uint) Cods.Acercade]="About Data Editor";
    eng[(uint) Cods.FullTitle]="Aerotri Data Editor";
    // Points to the English manual with its own file name, using the same relative-path form as
    // the Spanish entry.
    eng[(uint) Cods.Manualpath]="Manuales_html\\eng\\DataEditor.htm";
    eng[(uint) Cods.Guardando_un_fichero_podria]="Saving a file; it could take a while";
    eng[(uint) Cods.Los_datos_de_esta_tabla_no]="The data of this table can't be saved";
    eng[(uint) Cods.Desea_guardar_los_cambios]="Do you want to save the changes to the file '";
    eng[(uint) Cods.Desea_guardar_cierre]="' before closing?";
    eng[(uint) Cods.Desea_continuar_cerrando]="The changes couldn't be saved. Do you want to stop closing? If you go on closing, the changes to the file '";
    eng[(uint) Cods.se_perderán]="' will be lost.";
    eng[(uint) Cods.Focal]="Focal";
    eng[(uint) Cods.Marca]="Mark";
    eng[(uint) Cods.Punto]="Point";
    eng[(uint) Cods.PrecisiónParticular]="Own precision";
    eng[(uint) Cods.OffsetX]="Offset X";
    eng[(uint) Cods.OffsetY]="Offset Y";
    eng[(uint) Cods.OffsetZ]="Offset Z";
    eng[(uint) Cods.tipogps]="GPS type";
    eng[(uint) Cods.tipoins]="INS type";
    eng[(uint) Cods.Nombre]="Name";
    eng[(uint) Cods.Tipo]="Type";
    eng[(uint) Cods.Aviso]="Warning";
    eng[(uint) Cods.Fotograma]="Photo";
    eng[(uint) Cods.Residuox]="Residual x";
    eng[(uint) Cods.Residuoy]="Residual y";
    eng[(uint) Cods.Ordx]="Ord. x";
    eng[(uint) Cods.Ordy]="Ord. y";
    eng[(uint) Cods.Archivo_M]="File";
    eng[(uint) Cods.Guardar]="Save";
    eng[(uint) Cods.GComo]="Save as...";
    eng[(uint) Cods.Abrir_fotogramas]="Open photos...";
    eng[(uint) Cods.Abrir_aproximadas]="Open approximate values...";
    eng[(uint) Cods.Abrir_apoyo]="Open control...";
    eng[(uint) Cods.Abrir_GPS]="Open GPS/INS...";
    eng[(uint) Cods.Guardar_todo]="Save all";
    eng[(uint) Cods.Ordenar_por]="Sort by";
    eng[(uint) Cods.Orden_por_defecto]="Default order";
    eng[(uint) Cods.Edición]="Edit";
    eng[(uint) Cods.Insertar_punto_arriba]="Insert point above";
    eng[(uint) Cods.Insertar_punto_abajo]="Insert point below";
    eng[(uint) Cods.Eliminar_punto]="Delete point";
    eng[(uint) Cods.Insertar_fg_arriba]="Insert photo above";
    eng[(uint) Cods.Insertar_fg_abajo]="Insert photo below";
    eng[(uint) Cods.Eliminar_fg]="Delete photo";
    eng[(uint) Cods.Deshacer]="Undo";
    eng[(uint) Cods.Residuo]="Residual";
    eng[(uint) Cods.Residuo_normalizado]="Normalised residual";
    eng[(uint) Cods.Fotogramas]="Photos";
    eng[(uint) Cods.Aproximadas_ccpp]="Approximate PC";
    eng[(uint) Cods.Aproximadas_pp]="Approximate points";
    eng[(uint) Cods.Apoyo]="Control";
    eng[(uint) Cods.GPS]="GPS/INS";
    eng[(uint) Cods.Res_porfotos]="Residuals by photos";
    eng[(uint) Cods.Res_porpuntos]="Residuals by points";
    eng[(uint) Cods.Res_apoyo]="Control residuals";
    eng[(uint) Cods.Res_GPS]="GPS/INS residuals";
    eng[(uint) Cods.Grupo]="Group";
   }
   /// <summary>
   /// Sets the same codes as the other two setup methods, so no Italian lookup currently needs the
   /// fallback except CTfopen and CTfwrite, which no table sets.
   /// </summary>
   static void setup_it()
   {
    it[(uint) Cods.Caption]="Editore di Dati - Aerotri";
    it[(uint) Cods.MsgCaption]="Editore di Dati";
    it[(uint) Cods.Acercade]="Su Editore di dati";
    it[(uint) Cods.FullTitle]="Editore di dati di Aerotri";
    // The Italian manual has its own folder and file name, in the same relative-path form as the
    // other languages.
    it[(uint) Cods.Manualpath]="Manuales_html\\it\\EditorediDati.htm";
    it[(uint) Cods.Guardando_un_fichero_podria]="Salvando un file; potrebbe durare un po'";
    it[(uint) Cods.Los_datos_de_esta_tabla_no]="I dati di questa tabella non si possono salvare";
    it[(uint) Cods.Desea_guardar_los_cambios]="Vuole salvare le modifiche sul file '";
    it[(uint) Cods.Desea_guardar_cierre]="' prima di chiudere?";
    it[(uint) Cods.Desea_continuar_cerrando]="Le modifiche non hanno potuto essere salvate. Vuole fermare la chiusura? Se continua a chiudere, le modifiche sul file '";
    it[(uint) Cods.se_perderán]="' saranno perdute.";
    it[(uint) Cods.Focal]="Focale";
    it[(uint) Cods.Marca]="Segno";
    it[(uint) Cods.Punto]="Punto";
    it[(uint) Cods.PrecisiónParticular]="Precisione propria";
    it[(uint) Cods.OffsetX]="Offset X";
    it[(uint) Cods.OffsetY]="Offset Y";
    it[(uint) Cods.OffsetZ]="Offset Z";
    it[(uint) Cods.tipogps]="Tipo GPS";
    it[(uint) Cods.tipoins]="Tipo INS";
    it[(uint) Cods.Nombre]="Nome";
    it[(uint) Cods.Tipo]="Tipo";
    it[(uint) Cods.Aviso]="Avviso";
    it[(uint) Cods.Fotograma]="Fotogramma";
    it[(uint) Cods.Residuox]="Residuo x";
    it[(uint) Cods.Residuoy]="Residuo y";
    it[(uint) Cods.Ordx]="Ord. x";
    it[(uint) Cods.Ordy]="Ord. y";
    it[(uint) Cods.Archivo_M]="File";
    it[(uint) Cods.Guardar]="Salva";
    it[(uint) Cods.GComo]="Salva con nome...";
    it[(uint) Cods.Abrir_fotogramas]="Apri fotogrammi...";
    it[(uint) Cods.Abrir_aproximadas]="Apri valori approssimati...";
    it[(uint) Cods.Abrir_apoyo]="Apri appoggio...";
    it[(uint) Cods.Abrir_GPS]="Apri GPS/INS...";
    it[(uint) Cods.Guardar_todo]="Salva tutto";
    it[(uint) Cods.Ordenar_por]="Ordina per";
    it[(uint) Cods.Orden_por_defecto]="Ordine predefinito";
    it[(uint) Cods.Edición]="Modifica";
    it[(uint) Cods.Insertar_punto_arriba]="Inserire punto sopra";
    it[(uint) Cods.Insertar_punto_abajo]="Inserire punto sotto";
    it[(uint) Cods.Eliminar_punto]="Eliminare punto";
    it[(uint) Cods.Insertar_fg_arriba]="Inserire fotogramma sopra";
    it[(uint) Cods.Insertar_fg_abajo]="Inserire fotogramma sotto";
    it[(uint) Cods.Eliminar_fg]="Eliminare fotogramma";
    it[(uint) Cods.Deshacer]="Annulla";
    it[(uint) Cods.Residuo]="Residuo";
    it[(uint) Cods.Residuo_normalizado]="Residuo normalizzato";
    it[(uint) Cods.Fotogramas]="Fotogrammi";
    it[(uint) Cods.Aproximadas_ccpp]="CP approssimati";
    it[(uint) Cods.Aproximadas_pp]="Punti approssimati";
    it[(uint) Cods.Apoyo]="Appoggio";
    it[(uint) Cods.GPS]="GPS/INS";
    it[(uint) Cods.Res_porfotos]="Residui per fotogrammi";
    it[(uint) Cods.Res_porpuntos]="Residui per punti";
    it[(uint) Cods.Res_apoyo]="Residui dell'appoggio";
    it[(uint) Cods.Res_GPS]="Residui GPS/INS";
    it[(uint) Cods.Grupo]="Gruppo";
   }
 }
}
