/*
 * Holds the editor panel's interface strings in three languages. The static constructor fills one
 * array per language, each sized by the enum's last member NTEXTOS, and stores them in a jagged
 * table indexed by the Idioma value. get_texto reads from that table and falls back to slot 0 when
 * a language array or a single entry is missing.
 */
using Globales;

namespace EditorT
{
 ///<summary>Textos de la clase PanelEditorT, de interfaz de usuario</summary>
 internal static class Textos
  {
   /// <summary>
   /// Each member's value is its index into every language array; NTEXTOS is last, so its value, 34
   /// here, is the number of texts, and it must stay last when a code is added.
   /// </summary>
   public enum Cods : uint {NuevaPestaña,Abrir,Recargar,Guardar,GuardarComo,GuardarTodo,Cerrar,Edición,BuscarReemplazar,BuscarSiguiente,BR_enTodos,SeleccionarTodo,Formato,
                             AjustedeLínea,Fuente,Sintítulo,Antiguo,Acercade,Manualpath,Seguro,Elfichero,Elfichero_antiguo,está_abierto_y_modificado,ha_sido_modificado,
                            No_se_encontró_texto,wasnt_found,nombre_no_válido,Desea_guardar_cambios,cambios_cierre,Caption,MsgCaption,FullTitle,NuevoGrupo,NO_GUARDAR,NTEXTOS};
   static readonly string[] esp,eng,it;
   /// <summary>
   /// Outer index is the Idioma value cast to byte, inner index the Cods value.
   /// </summary>
   static readonly string[][] textos;
   
   static Textos()
    {
     textos=new string[3][];
     esp=new string[(uint) Cods.NTEXTOS];
     eng=new string[(uint) Cods.NTEXTOS];
     it=new string[(uint) Cods.NTEXTOS];
     // The setup methods write into esp, eng and it, so those arrays must be allocated first; any
     // slot a setup method leaves unset stays null.
     setup_esp(); setup_eng(); setup_it();
     // textos has exactly three slots, so these Idioma values cast to byte have to fall in 0 to 2
     // or the assignment throws.
     textos[(byte)Idioma.Esp]=esp;
     textos[(byte)Idioma.Eng]=eng;
     textos[(byte)Idioma.It]=it;
    }

   ///<summary>Obtiene la cadena traducida al idioma //idioma//. Si el texto no existe en ese idioma se devuelve el texto en castellano</summary>
   public static string get_texto(Cods cod,Idioma idioma)
   {
    string[] s=textos[(byte) idioma];
    // Slot 0 stands in for a language whose array was never stored.
    if(s==null) s=textos[0]; //si el idioma está mal escrito

    string s2=s[(uint)cod];
    // A null entry is replaced by the same code from slot 0; the three setup methods assign every
    // code, so this only matters when a code is added to one language only.
    if(s2==null) s2=textos[0][(uint)cod];  //si el texto en lengua extranjera no se ha escrito aún, se devuelve la cadena en castellano
    return s2;
   }

   static void setup_esp() //poner los textos en los tres idiomas prestablecidos
   {
    // Every Cods member except NTEXTOS gets a Spanish string here, in an order unrelated to the
    // enum's; only the index matters.
    esp[(uint) Cods.Caption]="Editor de Texto - Selbelix";
    esp[(uint) Cods.MsgCaption]="Editor de Texto";
	esp[(uint) Cods.Acercade]="Acerca de Editor de texto";
	esp[(uint) Cods.FullTitle]="Editor de texto de Selbelix";
	// A relative path with escaped backslashes, pointing each language to its own help page under
	// Manuales_html.
	esp[(uint) Cods.Manualpath]="Manuales_html\\esp\\EditordeTexto.htm";
	esp[(uint) Cods.NuevoGrupo]="Nuevo grupo";
	esp[(uint) Cods.NuevaPestaña]="Nueva pestaña";
	esp[(uint) Cods.Abrir]="Abrir...";
	esp[(uint) Cods.Recargar]="Recargar";
	esp[(uint) Cods.Guardar]="Guardar";
	esp[(uint) Cods.GuardarComo]="Guardar como...";
	esp[(uint) Cods.GuardarTodo]="Guardar todo";
	esp[(uint) Cods.Cerrar]="Cerrar";
	esp[(uint) Cods.Edición]="Edición";
	esp[(uint) Cods.BuscarReemplazar]="Buscar/Reemplazar...";
	esp[(uint) Cods.BuscarSiguiente]="Buscar siguiente";
	esp[(uint) Cods.BR_enTodos]="B/R en todos los ficheros...";
	esp[(uint) Cods.SeleccionarTodo]="Seleccionar todo";
	esp[(uint) Cods.Formato]="Formato";
	esp[(uint) Cods.AjustedeLínea]="Ajuste de línea";
	esp[(uint) Cods.Fuente]="Fuente...";
	esp[(uint) Cods.Sintítulo]="Sin título";
	esp[(uint) Cods.Antiguo]=" (antiguo)";
	esp[(uint) Cods.Seguro]="¿Seguro que desea reemplazar todos los casos en todos los ficheros?";
	// Several entries are fragments around a quoted name: Elfichero ends with an opening quote and
	// ha_sido_modificado starts with the closing one, so joined around a.txt they read El fichero
	// 'a.txt' ha sido modificado.
	esp[(uint) Cods.Elfichero]="El fichero '";
	esp[(uint) Cods.Elfichero_antiguo]="El fichero antiguo '";
	esp[(uint) Cods.está_abierto_y_modificado]="' ya está abierto y ha sido modificado.\n¿Desea abrirlo de nuevo? Todos los cambios realizados en el fichero en este editor desde la última vez que se guardó se perderán.";
	esp[(uint) Cods.ha_sido_modificado]="' ha sido modificado\nPara conservar los cambios realizados debe guardarlo con otro nombre.";
	esp[(uint) Cods.No_se_encontró_texto]="No se encontró el texto '";
	// Spanish puts nothing after the quoted text, so this is only the closing quote, while the
	// English entry appends the verb.
	esp[(uint) Cods.wasnt_found]="'";
	esp[(uint) Cods.nombre_no_válido]="' no es un nombre válido para un fichero";
	esp[(uint) Cods.Desea_guardar_cambios]="¿Desea guardar los cambios al fichero '";
	esp[(uint) Cods.cambios_cierre]="'?";
	esp[(uint) Cods.NO_GUARDAR]="No guardar";
   }
   static void setup_eng()
   {
    // Same codes as setup_esp; for each code assigned here get_texto returns this string rather
    // than the slot 0 one.
    eng[(uint) Cods.Caption]="Text Editor - Selbelix";
    eng[(uint) Cods.MsgCaption]="Text Editor";
	eng[(uint) Cods.Acercade]="About Text Editor";
	eng[(uint) Cods.FullTitle]="Selbelix Text Editor";
	eng[(uint) Cods.Manualpath]="Manuales_html\\eng\\TextEditor.htm";
	eng[(uint) Cods.NuevoGrupo]="New group";
	eng[(uint) Cods.NuevaPestaña]="New page";
	eng[(uint) Cods.Abrir]="Open...";
	eng[(uint) Cods.Recargar]="Reload";
	eng[(uint) Cods.Guardar]="Save";
	eng[(uint) Cods.GuardarComo]="Save as...";
	eng[(uint) Cods.GuardarTodo]="Save all";
	eng[(uint) Cods.Cerrar]="Close";
	eng[(uint) Cods.Edición]="Edit";
	eng[(uint) Cods.BuscarReemplazar]="Find/Replace...";
	eng[(uint) Cods.BuscarSiguiente]="Find next";
	eng[(uint) Cods.BR_enTodos]="F/R in all files...";
	eng[(uint) Cods.SeleccionarTodo]="Select all";
	eng[(uint) Cods.Formato]="Format";
	eng[(uint) Cods.AjustedeLínea]="Word wrap";
	eng[(uint) Cods.Fuente]="Font...";
	eng[(uint) Cods.Sintítulo]="No name";
	eng[(uint) Cods.Antiguo]=" (old)";
	eng[(uint) Cods.Seguro]="Do you want to replace all matching strings in all files?";
	eng[(uint) Cods.Elfichero]="The file '";
	eng[(uint) Cods.Elfichero_antiguo]="The old fle '";
	eng[(uint) Cods.está_abierto_y_modificado]="' is already open and has been modified.\nDo yow want to open it again? All the actions permormed to the file within this editor since it was last saved will be lost.";
	eng[(uint) Cods.ha_sido_modificado]="' has been modified\nIn order to save the changes made to it, it has to be saved with another name.";
	eng[(uint) Cods.No_se_encontró_texto]="The text '";
	eng[(uint) Cods.wasnt_found]="' wasn't found";
	eng[(uint) Cods.nombre_no_válido]="' is not a valid file name";
	eng[(uint) Cods.Desea_guardar_cambios]="Do you want to save the changes to the file '";
	eng[(uint) Cods.cambios_cierre]="'?";
	eng[(uint) Cods.NO_GUARDAR]="Don't save";
   }
   static void setup_it()
   {
    // Italian table, assigned for the same codes as the other two.
    it[(uint) Cods.Caption]="Editore di Testo - Selbelix";
    it[(uint) Cods.MsgCaption]="Editore di Testo";
	it[(uint) Cods.Acercade]="Su Editore di testo";
	it[(uint) Cods.FullTitle]="Editore di testo di Selbelix";
	it[(uint) Cods.Manualpath]="Manuales_html\\it\\EditorediTesto.htm";
	it[(uint) Cods.NuevoGrupo]="Nuovo gruppo";
	it[(uint) Cods.NuevaPestaña]="Nuova scheda";
	it[(uint) Cods.Abrir]="Apri...";
	it[(uint) Cods.Recargar]="Rilegge";
	it[(uint) Cods.Guardar]="Salva";
	it[(uint) Cods.GuardarComo]="Salva con nome...";
	it[(uint) Cods.GuardarTodo]="Salva tutto";
	it[(uint) Cods.Cerrar]="Chiudi";
	it[(uint) Cods.Edición]="Modifica";
	it[(uint) Cods.BuscarReemplazar]="Ricerca/Sostituzione...";
	it[(uint) Cods.BuscarSiguiente]="Trova successivo";
	it[(uint) Cods.BR_enTodos]="R/S in tutti i file...";
	it[(uint) Cods.SeleccionarTodo]="Seleziona tutto";
	it[(uint) Cods.Formato]="Formato";
	it[(uint) Cods.AjustedeLínea]="A capo automatico";
	it[(uint) Cods.Fuente]="Tipo di carattere...";
	it[(uint) Cods.Sintítulo]="Senza nome";
	it[(uint) Cods.Antiguo]=" (vecchio)";
	it[(uint) Cods.Seguro]="Do you want to replace all matching strings in all files?";
	it[(uint) Cods.Elfichero]="Il file '";
	it[(uint) Cods.Elfichero_antiguo]="Il file vecchio '";
	it[(uint) Cods.está_abierto_y_modificado]="' è già aperto ed è stato modificato.\nVuole aprirlo un'altra volta? Tutte le azioni effettuati sul file in questo editore dopo l'ultima volta che è stato salvato saranno perduti.";
	it[(uint) Cods.ha_sido_modificado]="' è stato modificato.\nPer conservare i cambi dev'essere salvato con altro nome.";
	it[(uint) Cods.No_se_encontró_texto]="Non è stato trovato il testo '";
	it[(uint) Cods.wasnt_found]="'";
	it[(uint) Cods.nombre_no_válido]="' non è un nome valido per un file";
	it[(uint) Cods.Desea_guardar_cambios]="Vuole salvare le modifiche sul file '";
	it[(uint) Cods.cambios_cierre]="'?";
	it[(uint) Cods.NO_GUARDAR]="Non salvare";
   }

 }

}
