/*
 * Holds every user-visible text of the calibration program in Spanish, English and Italian,
 * indexed by a text code and a language. The static constructor builds one string array per
 * language, with one slot per code, and fills each array in its own setup method. It then stores
 * the three arrays in a table indexed by the language value. get_texto reads that table and falls
 * back to Spanish both for a language outside the table and for a slot left null, so the Spanish
 * array is the one that must stay complete.
 */
using System;
using Globales;

namespace Calibracion
{
	// Guarda todos los textos de Calibración que se mostrarán en los diferentes idiomas
	internal static class Textos
	{
		// Códigos de los textos
		public enum Cods : uint
		{
			// Formularios
			Ajuste_focal_DRS = 0, Aproximado, Conocido, Coord_medidas_fotocoordenadas, DistorsiónAsimétrica,
			El_modelo_de_distorsión_radasim, El_modelo_de_distorsión_tanasim, Escala, Escalas_xy,
			ExplicaciónAsimétrica_radial, ExplicaciónAsimétrica_radial_simple, Focal, Giro, No_de_puntos_x, No_de_puntos_y,
			Orientación_externa, Parámetros, Punto_principal, Radial, Relación_pixel_xy, Tamaño_de_píxel, Tangencial,
			Tiene_que_ser_al_menos_3, Traslación_x, Traslación_y, Valor_erróneo, Valor_erróneo_de_puntos_en_malla,
			con_poli_completos, con_poli_impares, cos, sen, focal_y_pp, Ángulo_de_ejes,
			DistorsiónSimétrica, El_modelo_de_distorsión_radsim, El_modelo_de_distorsión_tansim,
			Vector_giratorio, Serie, El_modelo_de_vector_giratorio,
			// Panel
			Caption, Acercade, FullTitle, Manualpath, AbrirConfiguración, GuardarConfiguración, Salida_gráfica,
			Ficheros, Fichero_medidas, Fichero_puntos, Fichero_informe, Parámetros_de_calibración,
			Función_de_distorsión, Modelo_polinómico, Impar, Completo, Radial_simétrica, Tangencial_simétrica,
			Asimétricas, Radial_tangencial, Serie1, Serie2,
			Debe_indicar_medidas, Debe_indicar_informe, Calibración_terminada, No_se_pudo_escribir_informe,
			Configuración_no_válida, Filtro_configuración, Filtro_informe,
			/// <summary>
			/// NTEXTOS must stay the last member: it is not a text but the number of codes before
			/// it, and it sizes every language array. Since the members take consecutive values
			/// from 0, a new code goes anywhere before NTEXTOS and each setup method then needs a
			/// line for it. With the 68 codes listed here, NTEXTOS is 68, Ajuste_focal_DRS is 0 and
			/// Caption is 39.
			/// </summary>
			NTEXTOS
		}

		/// <summary>
		/// One array per language, each NTEXTOS long, indexed by (uint)Cods; esp is also read
		/// directly as the fallback.
		/// </summary>
		private static string[] esp, eng, it;
		/// <summary>
		/// Indexed by (uint)Idioma; each slot refers to the same array object as esp, eng or it, so
		/// no text is duplicated.
		/// </summary>
		private static string[][] textos;

		/// <summary>
		/// C# runs this once, before the first use of the class, so get_texto never sees unfilled
		/// arrays; an exception here would make every later use of Textos fail with
		/// TypeInitializationException.
		/// </summary>
		static Textos()
		{
			// Sized by the Idioma enum's count member, while only the Esp, Eng and It slots are
			// assigned below.
			textos = new string[(uint)Idioma.NIDIOMAS][];
			esp = new string[(uint)Cods.NTEXTOS];
			eng = new string[(uint)Cods.NTEXTOS];
			it = new string[(uint)Cods.NTEXTOS];
			// The arrays must exist before the setup methods write into them; each setup only
			// assigns slots and never resizes.
			setup_esp();
			setup_eng();
			setup_it();

			// Storing the references after filling is equivalent to storing them before, because
			// the table holds the arrays themselves, not copies of their contents.
			textos[(uint)Idioma.Esp] = esp;
			textos[(uint)Idioma.Eng] = eng;
			textos[(uint)Idioma.It] = it;
		}

		/// <summary>
		/// Returns the text for a code in a language; cod must be below NTEXTOS, since the arrays
		/// have exactly NTEXTOS slots and any higher value throws IndexOutOfRangeException.
		/// </summary>
		public static string get_texto(Cods cod, Idioma idioma)
		{
			// A language value at or above NIDIOMAS, including a negative one turned large by the
			// uint cast, uses the Spanish array instead of throwing.
			string[] texto = (uint)idioma < (uint)Idioma.NIDIOMAS ? textos[(uint)idioma] : esp;
			string result = texto[(uint)cod];
			// An unassigned slot in the chosen language falls back to the Spanish text for the
			// same code. Here each setup assigns all 68 codes, so this only matters for a code
			// missing from one language.
			if (result == null) result = esp[(uint)cod];
			return result;
		}

		/// <summary>
		/// Spanish is the fallback language in get_texto, so every code should have an entry here
		/// even if another language lacks one.
		/// </summary>
		private static void setup_esp()
		{
			// The first group of assignments follows the enum's form texts; the group after the
			// blank line follows the panel texts.
			esp[(uint)Cods.Ajuste_focal_DRS] = "Definición de la focal:";
			esp[(uint)Cods.Aproximado] = "Aproximado";
			esp[(uint)Cods.Conocido] = "Conocido";
			esp[(uint)Cods.Coord_medidas_fotocoordenadas] = "Coordenadas medidas a fotocoordenadas";
			esp[(uint)Cods.DistorsiónAsimétrica] = "Distorsión asimétrica";
			// The model descriptions end in ", " and the polynomial texts end in ":", so they read
			// as parts of longer sentences; translations keep that punctuation so the joined text
			// reads the same in every language.
			esp[(uint)Cods.El_modelo_de_distorsión_radasim] = "El modelo de distorsión radial asimétrica es una serie de Fourier en el ángulo A del punto, ";
			esp[(uint)Cods.El_modelo_de_distorsión_tanasim] = "El modelo de distorsión tangencial asimétrica es una serie de Fourier en el ángulo A del punto, ";
			esp[(uint)Cods.Escala] = "Escala";
			esp[(uint)Cods.Escalas_xy] = "Escalas x/y";
			esp[(uint)Cods.ExplicaciónAsimétrica_radial] = "Los términos de la serie asimétrica radial que dependen sólo de s se incluyen en la distorsión radial simétrica.";
			esp[(uint)Cods.ExplicaciónAsimétrica_radial_simple] = "En la autocalibración no se permiten los términos de cuarto orden (b1, b2), que dependen de la distorsión radial simétrica.";
			esp[(uint)Cods.Focal] = "Focal";
			esp[(uint)Cods.Giro] = "Giro";
			esp[(uint)Cods.No_de_puntos_x] = "Nº de puntos en x";
			esp[(uint)Cods.No_de_puntos_y] = "Nº de puntos en y";
			esp[(uint)Cods.Orientación_externa] = "Orientación externa";
			esp[(uint)Cods.Parámetros] = "Parámetros";
			esp[(uint)Cods.Punto_principal] = "Punto principal";
			// The leading space belongs to the text, like in Tangencial, so it can follow another
			// word directly; edits should keep it.
			esp[(uint)Cods.Radial] = " radial";
			esp[(uint)Cods.Relación_pixel_xy] = "Relación píxel x/y";
			esp[(uint)Cods.Tamaño_de_píxel] = "Tamaño de píxel";
			esp[(uint)Cods.Tangencial] = " tangencial";
			esp[(uint)Cods.Tiene_que_ser_al_menos_3] = "Tiene que ser al menos 3";
			esp[(uint)Cods.Traslación_x] = "Traslación x";
			esp[(uint)Cods.Traslación_y] = "Traslación y";
			esp[(uint)Cods.Valor_erróneo] = "Valor erróneo";
			esp[(uint)Cods.Valor_erróneo_de_puntos_en_malla] = "Valor erróneo de puntos en la malla";
			esp[(uint)Cods.con_poli_completos] = "con polinomios completos en s:";
			esp[(uint)Cods.con_poli_impares] = "con polinomios impares en s:";
			esp[(uint)Cods.cos] = "cos";
			esp[(uint)Cods.sen] = "sen";
			esp[(uint)Cods.focal_y_pp] = "Focal y punto principal";
			esp[(uint)Cods.Ángulo_de_ejes] = "Ángulo de ejes";
			esp[(uint)Cods.DistorsiónSimétrica] = "Distorsión simétrica";
			esp[(uint)Cods.El_modelo_de_distorsión_radsim] = "El modelo de distorsión radial simétrica es un polinomio en s, ";
			esp[(uint)Cods.El_modelo_de_distorsión_tansim] = "El modelo de distorsión tangencial simétrica es un polinomio en s, ";
			esp[(uint)Cods.Vector_giratorio] = "Vector giratorio";
			// Both the comma and the surrounding spaces are part of the text, so whatever is
			// written before and after it needs no separators of its own.
			esp[(uint)Cods.Serie] = ", serie ";
			esp[(uint)Cods.El_modelo_de_vector_giratorio] = "El modelo de vector giratorio suma a la distorsión un vector cuyo módulo depende de s y que gira con el ángulo A del punto, ";

			esp[(uint)Cods.Caption] = "Calibración";
			esp[(uint)Cods.Acercade] = "Acerca de Calibración";
			esp[(uint)Cods.FullTitle] = "Calibración: calibración de cámaras";
			// A relative path written as a verbatim string so the backslash is literal; each
			// language names its own manual file.
			esp[(uint)Cods.Manualpath] = @"Manuales_html\esp\Calibracion.htm";
			esp[(uint)Cods.AbrirConfiguración] = "Abrir configuración...";
			esp[(uint)Cods.GuardarConfiguración] = "Guardar configuración...";
			esp[(uint)Cods.Salida_gráfica] = "Salida gráfica...";
			esp[(uint)Cods.Ficheros] = "Ficheros";
			esp[(uint)Cods.Fichero_medidas] = "Fotocoordenadas medidas";
			esp[(uint)Cods.Fichero_puntos] = "Coordenadas de los puntos";
			esp[(uint)Cods.Fichero_informe] = "Informe de resultados";
			esp[(uint)Cods.Parámetros_de_calibración] = "Parámetros de la calibración";
			esp[(uint)Cods.Función_de_distorsión] = "Función de distorsión";
			esp[(uint)Cods.Modelo_polinómico] = "Modelo polinómico";
			esp[(uint)Cods.Impar] = "Impar";
			esp[(uint)Cods.Completo] = "Completo";
			esp[(uint)Cods.Radial_simétrica] = "Radial simétrica";
			esp[(uint)Cods.Tangencial_simétrica] = "Tangencial simétrica";
			esp[(uint)Cods.Asimétricas] = "Asimétricas";
			esp[(uint)Cods.Radial_tangencial] = "Radial / tangencial";
			esp[(uint)Cods.Serie1] = "Serie 1";
			esp[(uint)Cods.Serie2] = "Serie 2";
			esp[(uint)Cods.Debe_indicar_medidas] = "Debe indicar el fichero de fotocoordenadas medidas";
			esp[(uint)Cods.Debe_indicar_informe] = "Debe indicar el fichero del informe de resultados";
			// The trailing ": " and the trailing space in the next text leave room for a file name
			// appended after them.
			esp[(uint)Cods.Calibración_terminada] = "Calibración terminada. Informe: ";
			esp[(uint)Cods.No_se_pudo_escribir_informe] = "No se pudo escribir el informe ";
			esp[(uint)Cods.Configuración_no_válida] = "El fichero de configuración no es válido: ";
			// Windows Forms file-dialog filter syntax: a description, a pipe, then the pattern;
			// only the description is translated and the "|*.cfg" part must stay intact.
			esp[(uint)Cods.Filtro_configuración] = "Configuraciones de calibración (*.cfg)|*.cfg";
			esp[(uint)Cods.Filtro_informe] = "Informes (*.txt)|*.txt";
		}

		/// <summary>
		/// Must assign the same codes as setup_esp; any code left out here shows the Spanish text
		/// in English.
		/// </summary>
		private static void setup_eng()
		{
			eng[(uint)Cods.Ajuste_focal_DRS] = "Focal length definition:";
			eng[(uint)Cods.Aproximado] = "Approximate";
			eng[(uint)Cods.Conocido] = "Known";
			eng[(uint)Cods.Coord_medidas_fotocoordenadas] = "Measured coordinates to photocoordinates";
			eng[(uint)Cods.DistorsiónAsimétrica] = "Asymmetric distortion";
			eng[(uint)Cods.El_modelo_de_distorsión_radasim] = "The asymmetric radial distortion model is a Fourier series in the angle A of the point, ";
			eng[(uint)Cods.El_modelo_de_distorsión_tanasim] = "The asymmetric tangential distortion model is a Fourier series in the angle A of the point, ";
			eng[(uint)Cods.Escala] = "Scale";
			eng[(uint)Cods.Escalas_xy] = "Scales x/y";
			eng[(uint)Cods.ExplicaciónAsimétrica_radial] = "The terms of the asymmetric radial series that depend only on s are included in the symmetric radial distortion.";
			eng[(uint)Cods.ExplicaciónAsimétrica_radial_simple] = "Self-calibration does not allow the fourth order terms (b1, b2), which depend on the symmetric radial distortion.";
			eng[(uint)Cods.Focal] = "Focal";
			eng[(uint)Cods.Giro] = "Rotation";
			eng[(uint)Cods.No_de_puntos_x] = "No. of points in x";
			eng[(uint)Cods.No_de_puntos_y] = "No. of points in y";
			eng[(uint)Cods.Orientación_externa] = "Exterior orientation";
			eng[(uint)Cods.Parámetros] = "Parameters";
			eng[(uint)Cods.Punto_principal] = "Principal point";
			eng[(uint)Cods.Radial] = " radial";
			eng[(uint)Cods.Relación_pixel_xy] = "Pixel ratio x/y";
			eng[(uint)Cods.Tamaño_de_píxel] = "Pixel size";
			eng[(uint)Cods.Tangencial] = " tangential";
			eng[(uint)Cods.Tiene_que_ser_al_menos_3] = "It must be at least 3";
			eng[(uint)Cods.Traslación_x] = "Translation x";
			eng[(uint)Cods.Traslación_y] = "Translation y";
			eng[(uint)Cods.Valor_erróneo] = "Wrong value";
			eng[(uint)Cods.Valor_erróneo_de_puntos_en_malla] = "Wrong number of points in the grid";
			eng[(uint)Cods.con_poli_completos] = "with complete polynomials in s:";
			eng[(uint)Cods.con_poli_impares] = "with odd polynomials in s:";
			eng[(uint)Cods.cos] = "cos";
			// Only the displayed abbreviation changes: English uses "sin", while Spanish and
			// Italian keep "sen".
			eng[(uint)Cods.sen] = "sin";
			eng[(uint)Cods.focal_y_pp] = "Focal length and principal point";
			eng[(uint)Cods.Ángulo_de_ejes] = "Axes angle";
			eng[(uint)Cods.DistorsiónSimétrica] = "Symmetric distortion";
			eng[(uint)Cods.El_modelo_de_distorsión_radsim] = "The symmetric radial distortion model is a polynomial in s, ";
			eng[(uint)Cods.El_modelo_de_distorsión_tansim] = "The symmetric tangential distortion model is a polynomial in s, ";
			eng[(uint)Cods.Vector_giratorio] = "Rotating vector";
			eng[(uint)Cods.Serie] = ", series ";
			eng[(uint)Cods.El_modelo_de_vector_giratorio] = "The rotating vector model adds to the distortion a vector whose modulus depends on s and which turns with the angle A of the point, ";

			eng[(uint)Cods.Caption] = "Calibration";
			eng[(uint)Cods.Acercade] = "About Calibration";
			eng[(uint)Cods.FullTitle] = "Calibration: camera calibration";
			// The English manual file name differs from the Spanish one and is not derived from
			// it, so renaming a manual means editing each language's entry.
			eng[(uint)Cods.Manualpath] = @"Manuales_html\eng\Calibracion_eng.htm";
			eng[(uint)Cods.AbrirConfiguración] = "Open configuration...";
			eng[(uint)Cods.GuardarConfiguración] = "Save configuration...";
			eng[(uint)Cods.Salida_gráfica] = "Graphic output...";
			eng[(uint)Cods.Ficheros] = "Files";
			eng[(uint)Cods.Fichero_medidas] = "Measured photocoordinates";
			eng[(uint)Cods.Fichero_puntos] = "Point coordinates";
			eng[(uint)Cods.Fichero_informe] = "Results report";
			eng[(uint)Cods.Parámetros_de_calibración] = "Calibration parameters";
			eng[(uint)Cods.Función_de_distorsión] = "Distortion function";
			eng[(uint)Cods.Modelo_polinómico] = "Polynomial model";
			eng[(uint)Cods.Impar] = "Odd";
			eng[(uint)Cods.Completo] = "Complete";
			eng[(uint)Cods.Radial_simétrica] = "Symmetric radial";
			eng[(uint)Cods.Tangencial_simétrica] = "Symmetric tangential";
			eng[(uint)Cods.Asimétricas] = "Asymmetric";
			eng[(uint)Cods.Radial_tangencial] = "Radial / tangential";
			eng[(uint)Cods.Serie1] = "Series 1";
			eng[(uint)Cods.Serie2] = "Series 2";
			eng[(uint)Cods.Debe_indicar_medidas] = "You must give the file of measured photocoordinates";
			eng[(uint)Cods.Debe_indicar_informe] = "You must give the results report file";
			eng[(uint)Cods.Calibración_terminada] = "Calibration finished. Report: ";
			eng[(uint)Cods.No_se_pudo_escribir_informe] = "The report could not be written ";
			eng[(uint)Cods.Configuración_no_válida] = "The configuration file is not valid: ";
			eng[(uint)Cods.Filtro_configuración] = "Calibration configurations (*.cfg)|*.cfg";
			eng[(uint)Cods.Filtro_informe] = "Reports (*.txt)|*.txt";
		}

		/// <summary>
		/// Same set of codes as the Spanish and English setups; a code left out here falls back to
		/// Spanish in Italian.
		/// </summary>
		private static void setup_it()
		{
			it[(uint)Cods.Ajuste_focal_DRS] = "Definizione della focale:";
			it[(uint)Cods.Aproximado] = "Approssimato";
			it[(uint)Cods.Conocido] = "Noto";
			it[(uint)Cods.Coord_medidas_fotocoordenadas] = "Coordinate misurate a fotocoordinate";
			it[(uint)Cods.DistorsiónAsimétrica] = "Distorsione asimmetrica";
			it[(uint)Cods.El_modelo_de_distorsión_radasim] = "Il modello di distorsione radiale asimmetrica è una serie di Fourier nell'angolo A del punto, ";
			it[(uint)Cods.El_modelo_de_distorsión_tanasim] = "Il modello di distorsione tangenziale asimmetrica è una serie di Fourier nell'angolo A del punto, ";
			it[(uint)Cods.Escala] = "Scala";
			it[(uint)Cods.Escalas_xy] = "Scale x/y";
			it[(uint)Cods.ExplicaciónAsimétrica_radial] = "I termini della serie asimmetrica radiale che dipendono solo da s sono inclusi nella distorsione radiale simmetrica.";
			it[(uint)Cods.ExplicaciónAsimétrica_radial_simple] = "Nell'autocalibrazione non sono ammessi i termini di quarto ordine (b1, b2), che dipendono dalla distorsione radiale simmetrica.";
			it[(uint)Cods.Focal] = "Focale";
			it[(uint)Cods.Giro] = "Rotazione";
			it[(uint)Cods.No_de_puntos_x] = "N. di punti in x";
			it[(uint)Cods.No_de_puntos_y] = "N. di punti in y";
			it[(uint)Cods.Orientación_externa] = "Orientamento esterno";
			it[(uint)Cods.Parámetros] = "Parametri";
			it[(uint)Cods.Punto_principal] = "Punto principale";
			it[(uint)Cods.Radial] = " radiale";
			it[(uint)Cods.Relación_pixel_xy] = "Rapporto pixel x/y";
			it[(uint)Cods.Tamaño_de_píxel] = "Dimensione del pixel";
			it[(uint)Cods.Tangencial] = " tangenziale";
			it[(uint)Cods.Tiene_que_ser_al_menos_3] = "Deve essere almeno 3";
			it[(uint)Cods.Traslación_x] = "Traslazione x";
			it[(uint)Cods.Traslación_y] = "Traslazione y";
			it[(uint)Cods.Valor_erróneo] = "Valore errato";
			it[(uint)Cods.Valor_erróneo_de_puntos_en_malla] = "Valore errato di punti nella griglia";
			it[(uint)Cods.con_poli_completos] = "con polinomi completi in s:";
			it[(uint)Cods.con_poli_impares] = "con polinomi dispari in s:";
			it[(uint)Cods.cos] = "cos";
			it[(uint)Cods.sen] = "sen";
			it[(uint)Cods.focal_y_pp] = "Focale e punto principale";
			it[(uint)Cods.Ángulo_de_ejes] = "Angolo degli assi";
			it[(uint)Cods.DistorsiónSimétrica] = "Distorsione simmetrica";
			it[(uint)Cods.El_modelo_de_distorsión_radsim] = "Il modello di distorsione radiale simmetrica è un polinomio in s, ";
			it[(uint)Cods.El_modelo_de_distorsión_tansim] = "Il modello di distorsione tangenziale simmetrica è un polinomio in s, ";
			it[(uint)Cods.Vector_giratorio] = "Vettore rotante";
			it[(uint)Cods.Serie] = ", serie ";
			it[(uint)Cods.El_modelo_de_vector_giratorio] = "Il modello del vettore rotante aggiunge alla distorsione un vettore il cui modulo dipende da s e che ruota con l'angolo A del punto, ";

			it[(uint)Cods.Caption] = "Calibrazione";
			it[(uint)Cods.Acercade] = "Su Calibrazione";
			it[(uint)Cods.FullTitle] = "Calibrazione: calibrazione di camere";
			// Like the other manual paths, this one is relative, uses a backslash, and names a
			// file of its own.
			it[(uint)Cods.Manualpath] = @"Manuales_html\it\Calibracion_it.htm";
			it[(uint)Cods.AbrirConfiguración] = "Apri configurazione...";
			it[(uint)Cods.GuardarConfiguración] = "Salva configurazione...";
			it[(uint)Cods.Salida_gráfica] = "Uscita grafica...";
			it[(uint)Cods.Ficheros] = "File";
			it[(uint)Cods.Fichero_medidas] = "Fotocoordinate misurate";
			it[(uint)Cods.Fichero_puntos] = "Coordinate dei punti";
			it[(uint)Cods.Fichero_informe] = "Rapporto dei risultati";
			it[(uint)Cods.Parámetros_de_calibración] = "Parametri della calibrazione";
			it[(uint)Cods.Función_de_distorsión] = "Funzione di distorsione";
			it[(uint)Cods.Modelo_polinómico] = "Modello polinomiale";
			it[(uint)Cods.Impar] = "Dispari";
			it[(uint)Cods.Completo] = "Completo";
			it[(uint)Cods.Radial_simétrica] = "Radiale simmetrica";
			it[(uint)Cods.Tangencial_simétrica] = "Tangenziale simmetrica";
			it[(uint)Cods.Asimétricas] = "Asimmetriche";
			it[(uint)Cods.Radial_tangencial] = "Radiale / tangenziale";
			it[(uint)Cods.Serie1] = "Serie 1";
			it[(uint)Cods.Serie2] = "Serie 2";
			it[(uint)Cods.Debe_indicar_medidas] = "Deve indicare il file delle fotocoordinate misurate";
			it[(uint)Cods.Debe_indicar_informe] = "Deve indicare il file del rapporto dei risultati";
			it[(uint)Cods.Calibración_terminada] = "Calibrazione terminata. Rapporto: ";
			it[(uint)Cods.No_se_pudo_escribir_informe] = "Non è stato possibile scrivere il rapporto ";
			it[(uint)Cods.Configuración_no_válida] = "Il file di configurazione non è valido: ";
			// Keep the "|*.cfg" pattern as in the other languages so the dialog filters the same
			// files whatever the language.
			it[(uint)Cods.Filtro_configuración] = "Configurazioni di calibrazione (*.cfg)|*.cfg";
			it[(uint)Cods.Filtro_informe] = "Rapporti (*.txt)|*.txt";
		}
	}
}
