/*
 * Keeps the interface texts for three languages in arrays indexed by Cods, and returns them by
 * language. Each array is sized by the NENTRIES sentinel. The static constructor fills every entry
 * of every array, then stores each array in the textos slot chosen by its Idioma value.
 * get_texto(Cods, Idioma) reads the language table and falls back to the Spanish table when an
 * entry is null. YesNo and OKCancel build pairs of button captions. The second get_texto overload
 * builds file-error messages from a numeric code and a file name, outside the Cods tables.
 */
using System;

namespace Globales
{
    public class Textos
    {
        // códigos de textos
        public enum Cods : UInt32
        {
            /// <summary>
            /// Codes run upward by one from zero, so each code is a direct index into the language
            /// arrays.
            /// </summary>
            Calcular = 0,

            Aceptar,
            Cancelar,
            Sí,
            No,
            Síatodos,
            Noatodos,
            Error_desconocido,
            Todos_los_ficheros,
            Abriendo_un_fichero,
            Guardando_un_fichero,
            Guardando_ficheros,
            Noseha_podido_guardar,
            No_permiso_para_escribir,
            Archivo,
            Salir,
            Configuración,
            Idioma,
            Ayuda,
            Manual,
            Esperando_respuesta_usuario,
            No_se_encuentra_el_manual,
            que_debe_estar_en_el_directorio,

            /// <summary>
            /// Sentinel equal to the number of codes above it (23), used to size the arrays; new
            /// codes must go above it and need an entry in each setup method, or lookups return the
            /// Spanish text or null.
            /// </summary>
            NENTRIES
        }
        private static readonly string[] esp = new string[(UInt32)Cods.NENTRIES];
        private static readonly string[] eng = new string[(UInt32)Cods.NENTRIES];
        private static readonly string[] it = new string[(UInt32)Cods.NENTRIES];
        /// <summary>
        /// Outer table with three slots, one per language, indexed by casting an Idioma to UInt32;
        /// the slots stay null until the static constructor fills them.
        /// </summary>
        private static readonly string[][] textos = new string[][] { null, null, null };

        /// <summary>
        /// Runs once before any member is used, after the field initializers have created the empty
        /// arrays; the arrays are filled in place, so storing their references afterwards hands the
        /// filled tables to textos.
        /// </summary>
        static Textos()
        {
            setup_esp();
            setup_eng();
            setup_it();

            // Each slot index is the Idioma value itself, so these three values must be distinct
            // and below 3 to land inside textos.
            textos[(UInt32)Idioma.Esp] = esp;
            textos[(UInt32)Idioma.Eng] = eng;
            textos[(UInt32)Idioma.It] = it;
        }

        /// <summary>
        /// The Spanish table is also the fallback for get_texto, so every code should be set here.
        /// </summary>
        private static void setup_esp()
        {
            esp[(UInt32)Cods.Calcular] = "Calcular";

            esp[(UInt32)Cods.Aceptar] = "Aceptar";
            esp[(UInt32)Cods.Cancelar] = "Cancelar";
            esp[(UInt32)Cods.Sí] = "Sí";
            esp[(UInt32)Cods.No] = "No";
            esp[(UInt32)Cods.Síatodos] = "Sí a todos";
            esp[(UInt32)Cods.Noatodos] = "No a todos";
            esp[(UInt32)Cods.Error_desconocido] = "Error desconocido";
            esp[(UInt32)Cods.Todos_los_ficheros] = "Todos los ficheros";
            esp[(UInt32)Cods.Abriendo_un_fichero] = "Abriendo un fichero";
            esp[(UInt32)Cods.Guardando_un_fichero] = "Guardando un fichero";
            esp[(UInt32)Cods.Guardando_ficheros] = "Guardando ficheros";
            esp[(UInt32)Cods.Noseha_podido_guardar] = "No se ha podido guardar el fichero";
            esp[(UInt32)Cods.No_permiso_para_escribir] = "No dispone de permiso para escribir en la carpeta de destino";
            esp[(UInt32)Cods.Archivo] = "Archivo";
            esp[(UInt32)Cods.Salir] = "Salir";
            esp[(UInt32)Cods.Configuración] = "Configuración";
            esp[(UInt32)Cods.Idioma] = "Idioma";
            esp[(UInt32)Cods.Ayuda] = "Ayuda";
            esp[(UInt32)Cods.Manual] = "Manual";
            esp[(UInt32)Cods.Esperando_respuesta_usuario] = "Esperando una respuesta del usuario";
            // Ends with ": " so text can be appended directly after it; the next entry likewise
            // ends with a space.
            esp[(UInt32)Cods.No_se_encuentra_el_manual] = "No se encuentra el manual: ";
            esp[(UInt32)Cods.que_debe_estar_en_el_directorio] = "que debe estar en el directorio ";
        }
        /// <summary>
        /// English table; an entry left unset stays null, and get_texto then returns the Spanish
        /// text.
        /// </summary>
        private static void setup_eng()
        {
            eng[(UInt32)Cods.Calcular] = "Calculate";

            eng[(UInt32)Cods.Aceptar] = "OK";
            eng[(UInt32)Cods.Cancelar] = "Cancel";
            eng[(UInt32)Cods.Sí] = "Yes";
            eng[(UInt32)Cods.No] = "No";
            eng[(UInt32)Cods.Síatodos] = "Yes to all";
            eng[(UInt32)Cods.Noatodos] = "No to all";
            eng[(UInt32)Cods.Error_desconocido] = "Unknown error";
            eng[(UInt32)Cods.Todos_los_ficheros] = "All files";
            eng[(UInt32)Cods.Abriendo_un_fichero] = "Opening a file";
            eng[(UInt32)Cods.Guardando_un_fichero] = "Saving a file";
            eng[(UInt32)Cods.Guardando_ficheros] = "Saving files";
            eng[(UInt32)Cods.Noseha_podido_guardar] = "The file couldn't be saved";
            eng[(UInt32)Cods.No_permiso_para_escribir] = "Access to the destination folder has been denied";
            eng[(UInt32)Cods.Archivo] = "File";
            eng[(UInt32)Cods.Salir] = "Quit";
            eng[(UInt32)Cods.Configuración] = "Configuration";
            eng[(UInt32)Cods.Idioma] = "Language";
            eng[(UInt32)Cods.Ayuda] = "Help";
            eng[(UInt32)Cods.Manual] = "Manual";
            eng[(UInt32)Cods.Esperando_respuesta_usuario] = "Waiting for the user reply";
            eng[(UInt32)Cods.No_se_encuentra_el_manual] = "The manual wasn't found: ";
            eng[(UInt32)Cods.que_debe_estar_en_el_directorio] = "It should be in the directory ";
        }
        /// <summary>
        /// Italian table; like the other two setup methods, it sets all 23 codes.
        /// </summary>
        private static void setup_it()
        {
            it[(UInt32)Cods.Calcular] = "Calcola";

            it[(UInt32)Cods.Aceptar] = "OK";
            it[(UInt32)Cods.Cancelar] = "Cancela";
            it[(UInt32)Cods.Sí] = "Si";
            it[(UInt32)Cods.No] = "Non";
            it[(UInt32)Cods.Síatodos] = "Si a tutti";
            it[(UInt32)Cods.Noatodos] = "Non a tutti";
            it[(UInt32)Cods.Error_desconocido] = "Errore sconosciuto";
            it[(UInt32)Cods.Todos_los_ficheros] = "Tutti i file";
            it[(UInt32)Cods.Abriendo_un_fichero] = "Aprendo un file";
            it[(UInt32)Cods.Guardando_un_fichero] = "Salvando un file";
            it[(UInt32)Cods.Guardando_ficheros] = "Salvando i file";
            it[(UInt32)Cods.Noseha_podido_guardar] = "Il file non ha potuto essere salvato";
            it[(UInt32)Cods.No_permiso_para_escribir] = "Non ha del permesso per scrivere nella cartella di destinazione";
            it[(UInt32)Cods.Archivo] = "File";
            it[(UInt32)Cods.Salir] = "Uscita";
            it[(UInt32)Cods.Configuración] = "Configurazione";
            it[(UInt32)Cods.Idioma] = "Idioma";
            it[(UInt32)Cods.Ayuda] = "Aiuto";
            it[(UInt32)Cods.Manual] = "Manuale";
            it[(UInt32)Cods.Esperando_respuesta_usuario] = "Aspettando una risposta dall'utente";
            it[(UInt32)Cods.No_se_encuentra_el_manual] = "Non si trova il manuale: ";
            it[(UInt32)Cods.que_debe_estar_en_el_directorio] = "che deve trovarsi nel direttorio ";
        }


        /// <summary>
        /// Returns a new two-element array, Yes first and then No, read straight from the table
        /// without the Spanish fallback.
        /// </summary>
        public static string[] YesNo(Idioma id)
        {
            return new string[] { textos[(UInt32)id][(UInt32)Cods.Sí], textos[(UInt32)id][(UInt32)Cods.No] };
        }
        /// <summary>
        /// Same shape as YesNo: OK first and then Cancel, with no fallback for null entries.
        /// </summary>
        public static string[] OKCancel(Idioma id)
        {
            return new string[] { textos[(UInt32)id][(UInt32)Cods.Aceptar], textos[(UInt32)id][(UInt32)Cods.Cancelar] };
        }

        /// <summary>
        /// Picks the language table first, then the entry. For example, if eng had no Archivo
        /// entry, get_texto(Cods.Archivo, Idioma.Eng) would return "Archivo" from the Spanish
        /// table. Passing NENTRIES as the code is past the end of every array and throws.
        /// </summary>
        public static string get_texto(Cods cod, Idioma _idioma)
        {
            string s = textos[(UInt32)_idioma][(UInt32)cod];
            if (s == null)
                return textos[(UInt32)Idioma.Esp][(UInt32)cod];
            else
                return s;
        }
        /// <summary>
        /// Builds messages about a file named s that have no Cods entry. The codes 14 to 17 are
        /// matched in the switch and never index the tables. For example, get_texto(16, "a.txt",
        /// Idioma.Eng) returns "The file 'a.txt' doesn't exist".
        /// </summary>
        public static string get_texto(Int16 i, string s, Idioma _idioma)
        {
            // esto por si no hay constante para ese código
            string str = "";
            // Only Eng and It have their own branches; any other language, Spanish included, takes
            // the default branch.
            switch (_idioma)
            {
                case Idioma.Eng:
                    switch (i)
                    {
                        case 14:
                            // The "\n\n" leaves a blank line between the failure and its likely
                            // cause; codes 14 and 15 use this layout in every language.
                            str = "The file '" + s + "' cannot be overritten.\n\nIt is probably opened by other application.";
                            break;
                        case 15:
                            str = "The file '" + s + "' cannot be opened.\n\nIt has been probably opened by other application that doesn't allow other programs to open the file.";
                            break;
                        case 16:
                            str = "The file '" + s + "' doesn't exist";
                            break;
                        case 17:
                            str = "The file '" + s + "' coudn't be saved.";
                            break;
                    }
                    break;

                case Idioma.It:
                    switch (i)
                    {
                        case 14:
                            str = "Non è possibile soprascrivere il file '" + s + "'.\n\nIl file è probabilmente aperto da un'altra applicazione.";
                            break;
                        case 15:
                            str = "Il file '" + s + "' non si può aprire.\n\nIl file è probabilmente aperto da un'altra applicazione che non permette la sua apertura da altri programmi.";
                            break;
                        case 16:
                            str = "Il file '" + s + "' non esiste";
                            break;
                        case 17:
                            str = "Il file '" + s + "' non ha potuto essere salvato";
                            break;
                    }
                    break;

                // Spanish texts, also given for any Idioma value not handled above.
                default:
                    switch (i)
                    {
                        case 14:
                            str = "No es posible sobreescribir el fichero '" + s + "'\n\nProbablemente esté abierto por otra aplicación.";
                            break;
                        case 15:
                            str = "El fichero '" + s + "' no se puede abrir.\n\nProbablemente esté abierto por otra aplicación que no permite su apertura por otros programas.";
                            break;
                        case 16:
                            str = "El fichero '" + s + "' no existe";
                            break;
                        case 17:
                            str = "No se ha podido guardar el fichero '" + s + "'";
                            break;
                    }
                    break;
            }
            // Stays empty when i is not between 14 and 17, because no case assigns str.
            return str;
        }
    }
}
