/*
 * Keeps the texts of Unión de modelos in Spanish, English and Italian as three string arrays
 * indexed by Cods. The static constructor fills all three once and links them into textos by
 * Idioma. get_texto then reads the table of the requested language and falls back to Spanish when
 * the language is out of range or the text is null.
 */
using System;
using Globales;

namespace TextosModelos
{
	// Textos de Unión de modelos (PanelModelos y FormSalida_Mod) en los tres idiomas
	internal static class TextosModelos
	{
		// Códigos de los textos
		public enum Cods : uint
		{
			// Panel
			UniondeModelos = 0, Modelos, FullTitle, Acercade, Manualpath, Opciones, InfoSalida,
			/// <summary>
			/// Codes run consecutively from 0, since only the first has an explicit value; each
			/// code is the index of its text in every table.
			/// </summary>
			Sinescala, RotacionesGrandes, Forzar_var_apriori,
			Ficherodereferencia, Ficheroatransformar, Precisiones, Coordenadas_fijas, Igual_que_referencia,
			Fotogramas, Puntos, Planimetría, Altimetría, Transformar,
			Debe_indicar_referencia, Debe_indicar_atransformar, Precisión_errónea,
			/// <summary>
			/// The eight Fref and Ftrans codes combine the file (reference or to transform),
			/// photographs or points, and planimetric or altimetric precision.
			/// </summary>
			Fref_fotos_plani, Fref_fotos_alti, Fref_puntos_plani, Fref_puntos_alti,
			Ftrans_fotos_plani, Ftrans_fotos_alti, Ftrans_puntos_plani, Ftrans_puntos_alti,
			// FormSalida_Mod
			Residuos, Parámetros,
			/// <summary>
			/// NTEXTOS is not a text: as the last member its value equals the number of codes and
			/// sizes the tables, so new codes go before it.
			/// </summary>
			NTEXTOS
		}

		/// <summary>
		/// One slot per code; any slot a setup method leaves unset stays null.
		/// </summary>
		static readonly string[] esp = new string[(uint)Cods.NTEXTOS];
		static readonly string[] eng = new string[(uint)Cods.NTEXTOS];
		static readonly string[] it = new string[(uint)Cods.NTEXTOS];
		/// <summary>
		/// Indexed by the numeric value of Idioma; the static constructor fills the Esp, Eng and It
		/// rows.
		/// </summary>
		static readonly string[][] textos = new string[(uint)Idioma.NIDIOMAS][];

		/// <summary>
		/// Runs once before any static member is used, so get_texto always finds the tables filled.
		/// </summary>
		static TextosModelos()
		{
			setup_esp();
			setup_eng();
			setup_it();
			textos[(uint)Idioma.Esp] = esp;
			textos[(uint)Idioma.Eng] = eng;
			textos[(uint)Idioma.It] = it;
		}

		// Texto en el idioma pedido; si falta, en castellano
		public static string get_texto(Cods cod, Idioma idioma)
		{
			// Comparing as uint also pushes negative values past the bound, so any Idioma outside
			// 0 to NIDIOMAS-1 reads the Spanish table instead of indexing out of range.
			string[] t = (uint)idioma < (uint)Idioma.NIDIOMAS ? textos[(uint)idioma] : esp;
			// cod is not range-checked here: it must be below NTEXTOS, or the array index throws
			// IndexOutOfRangeException.
			string s = t[(uint)cod];
			// A null slot takes the Spanish text for the same code; if that is null as well, null
			// is returned.
			if (s == null) s = esp[(uint)cod];
			return s;
		}

		/// <summary>
		/// Spanish is the fallback table. It, like the English and Italian ones, sets all 33 codes,
		/// one slot per line, so the order of the lines does not affect the result.
		/// </summary>
		static void setup_esp()
		{
			esp[(uint)Cods.UniondeModelos] = "Unión de modelos";
			esp[(uint)Cods.Modelos] = "Modelos";
			esp[(uint)Cods.FullTitle] = "Unión de modelos de Aerotri";
			esp[(uint)Cods.Acercade] = "Acerca de Unión de modelos";
			// A relative path to the HTML manual; the folder and file name change per language
			// (esp/Modelos.htm, eng/Modelos_eng.htm, it/Modelos_it.htm).
			esp[(uint)Cods.Manualpath] = @"Manuales_html\esp\Modelos.htm";
			esp[(uint)Cods.Opciones] = "Opciones";
			// The trailing '...' is stored with the text; FormSalida_Mod removes the dots with
			// TrimEnd('.') when it uses this text as its title.
			esp[(uint)Cods.InfoSalida] = "Información de salida...";
			esp[(uint)Cods.Sinescala] = "Sin escala";
			esp[(uint)Cods.RotacionesGrandes] = "Rotaciones grandes";
			esp[(uint)Cods.Forzar_var_apriori] = "Forzar var. a priori";
			esp[(uint)Cods.Ficherodereferencia] = "Fichero de referencia";
			esp[(uint)Cods.Ficheroatransformar] = "Fichero a transformar";
			// The padding spaces belong to the text; FormSalida_Mod applies Trim to it for its
			// check box.
			esp[(uint)Cods.Precisiones] = "   Precisiones ";
			esp[(uint)Cods.Coordenadas_fijas] = "Coordenadas fijas";
			esp[(uint)Cods.Igual_que_referencia] = "Igual que referencia";
			esp[(uint)Cods.Fotogramas] = "Fotogramas";
			esp[(uint)Cods.Puntos] = "Puntos";
			esp[(uint)Cods.Planimetría] = "Planimetría";
			esp[(uint)Cods.Altimetría] = "Altimetría";
			esp[(uint)Cods.Transformar] = "Transformar";
			esp[(uint)Cods.Debe_indicar_referencia] = "Debe indicar el fichero de referencia";
			esp[(uint)Cods.Debe_indicar_atransformar] = "Debe indicar el fichero a transformar";
			esp[(uint)Cods.Precisión_errónea] = "Precisión errónea";
			esp[(uint)Cods.Fref_fotos_plani] = "Fichero de referencia, fotogramas, planimetría";
			esp[(uint)Cods.Fref_fotos_alti] = "Fichero de referencia, fotogramas, altimetría";
			esp[(uint)Cods.Fref_puntos_plani] = "Fichero de referencia, puntos, planimetría";
			esp[(uint)Cods.Fref_puntos_alti] = "Fichero de referencia, puntos, altimetría";
			esp[(uint)Cods.Ftrans_fotos_plani] = "Fichero a transformar, fotogramas, planimetría";
			esp[(uint)Cods.Ftrans_fotos_alti] = "Fichero a transformar, fotogramas, altimetría";
			esp[(uint)Cods.Ftrans_puntos_plani] = "Fichero a transformar, puntos, planimetría";
			esp[(uint)Cods.Ftrans_puntos_alti] = "Fichero a transformar, puntos, altimetría";
			// FormSalida_Mod appends a colon to this text for its label.
			esp[(uint)Cods.Residuos] = "Residuos";
			esp[(uint)Cods.Parámetros] = "Parámetros";
		}

		/// <summary>
		/// Sets the same codes in English. The '...' of InfoSalida and the padding of Precisiones
		/// repeat here, so the trimming in FormSalida_Mod gives matching results.
		/// </summary>
		static void setup_eng()
		{
			eng[(uint)Cods.UniondeModelos] = "Joining models";
			eng[(uint)Cods.Modelos] = "Models";
			eng[(uint)Cods.FullTitle] = "Aerotri joining models";
			eng[(uint)Cods.Acercade] = "About Joining models";
			eng[(uint)Cods.Manualpath] = @"Manuales_html\eng\Modelos_eng.htm";
			eng[(uint)Cods.Opciones] = "Options";
			eng[(uint)Cods.InfoSalida] = "Output information...";
			eng[(uint)Cods.Sinescala] = "Without scale";
			eng[(uint)Cods.RotacionesGrandes] = "Large rotations";
			eng[(uint)Cods.Forzar_var_apriori] = "Force a priori variance";
			eng[(uint)Cods.Ficherodereferencia] = "Reference file";
			eng[(uint)Cods.Ficheroatransformar] = "File to transform";
			eng[(uint)Cods.Precisiones] = "   Precisions ";
			eng[(uint)Cods.Coordenadas_fijas] = "Fixed coordinates";
			eng[(uint)Cods.Igual_que_referencia] = "Same as reference";
			eng[(uint)Cods.Fotogramas] = "Photographs";
			eng[(uint)Cods.Puntos] = "Points";
			eng[(uint)Cods.Planimetría] = "Planimetric";
			eng[(uint)Cods.Altimetría] = "Altimetric";
			eng[(uint)Cods.Transformar] = "Transform";
			eng[(uint)Cods.Debe_indicar_referencia] = "The reference file has to be specified";
			eng[(uint)Cods.Debe_indicar_atransformar] = "The file to transform has to be specified";
			eng[(uint)Cods.Precisión_errónea] = "Wrong precision";
			eng[(uint)Cods.Fref_fotos_plani] = "Reference file, photographs, planimetric";
			eng[(uint)Cods.Fref_fotos_alti] = "Reference file, photographs, altimetric";
			eng[(uint)Cods.Fref_puntos_plani] = "Reference file, points, planimetric";
			eng[(uint)Cods.Fref_puntos_alti] = "Reference file, points, altimetric";
			eng[(uint)Cods.Ftrans_fotos_plani] = "File to transform, photographs, planimetric";
			eng[(uint)Cods.Ftrans_fotos_alti] = "File to transform, photographs, altimetric";
			eng[(uint)Cods.Ftrans_puntos_plani] = "File to transform, points, planimetric";
			eng[(uint)Cods.Ftrans_puntos_alti] = "File to transform, points, altimetric";
			eng[(uint)Cods.Residuos] = "Residuals";
			eng[(uint)Cods.Parámetros] = "Parameters";
		}

		/// <summary>
		/// Sets the Italian texts for the same codes, with the same '...' ending on InfoSalida and
		/// the same padding on Precisiones.
		/// </summary>
		static void setup_it()
		{
			it[(uint)Cods.UniondeModelos] = "Unione di modelli";
			it[(uint)Cods.Modelos] = "Modelli";
			it[(uint)Cods.FullTitle] = "Unione di modelli di Aerotri";
			it[(uint)Cods.Acercade] = "Su Unione di modelli";
			it[(uint)Cods.Manualpath] = @"Manuales_html\it\Modelos_it.htm";
			it[(uint)Cods.Opciones] = "Opzioni";
			it[(uint)Cods.InfoSalida] = "Informazione di uscita...";
			it[(uint)Cods.Sinescala] = "Senza scala";
			it[(uint)Cods.RotacionesGrandes] = "Rotazioni grandi";
			it[(uint)Cods.Forzar_var_apriori] = "Forzare var. a priori";
			it[(uint)Cods.Ficherodereferencia] = "File di riferimento";
			it[(uint)Cods.Ficheroatransformar] = "File da trasformare";
			it[(uint)Cods.Precisiones] = "   Precisioni ";
			it[(uint)Cods.Coordenadas_fijas] = "Coordinate fisse";
			it[(uint)Cods.Igual_que_referencia] = "Come il riferimento";
			it[(uint)Cods.Fotogramas] = "Fotogrammi";
			it[(uint)Cods.Puntos] = "Punti";
			it[(uint)Cods.Planimetría] = "Planimetria";
			it[(uint)Cods.Altimetría] = "Altimetria";
			it[(uint)Cods.Transformar] = "Trasformare";
			it[(uint)Cods.Debe_indicar_referencia] = "Si deve indicare il file di riferimento";
			it[(uint)Cods.Debe_indicar_atransformar] = "Si deve indicare il file da trasformare";
			it[(uint)Cods.Precisión_errónea] = "Precisione errata";
			it[(uint)Cods.Fref_fotos_plani] = "File di riferimento, fotogrammi, planimetria";
			it[(uint)Cods.Fref_fotos_alti] = "File di riferimento, fotogrammi, altimetria";
			it[(uint)Cods.Fref_puntos_plani] = "File di riferimento, punti, planimetria";
			it[(uint)Cods.Fref_puntos_alti] = "File di riferimento, punti, altimetria";
			it[(uint)Cods.Ftrans_fotos_plani] = "File da trasformare, fotogrammi, planimetria";
			it[(uint)Cods.Ftrans_fotos_alti] = "File da trasformare, fotogrammi, altimetria";
			it[(uint)Cods.Ftrans_puntos_plani] = "File da trasformare, punti, planimetria";
			it[(uint)Cods.Ftrans_puntos_alti] = "File da trasformare, punti, altimetria";
			it[(uint)Cods.Residuos] = "Residui";
			it[(uint)Cods.Parámetros] = "Parametri";
		}
	}
}
