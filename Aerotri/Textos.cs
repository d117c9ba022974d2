/*
 * Stores the program's interface texts in Spanish, English and Italian and returns one of them for
 * a given text code and language. The static constructor gives each language an array sized by
 * Cods.NTEXTOS and fills it through that language's setup method. It then places the arrays in the
 * jagged textos table by Idioma. Finally it copies ten relativa_ messages into their ajbloque_
 * counterparts. get_texto indexes textos first by language and then by code, and falls back to the
 * Spanish row when the language row or the entry is null. All state is static and built once
 * before the first lookup, and only read after that.
 */
using System;
using Globales;
using System.Linq;

namespace Aerotri
{
    // Guarda todos los textos que se mostrarán en diferentes idiomas

    static class Textos
    {
        /// <summary>
        /// Each array is one language's row, indexed by the numeric value of a Cods member and
        /// sized Cods.NTEXTOS. The constructor stores these same array objects in textos. So the
        /// setup methods write through these fields, and get_texto later reads the identical arrays
        /// through the table.
        /// </summary>
        private static string[] esp, eng, it;  // Para acceder más rápidamente
        /// <summary>
        /// Jagged lookup table: the first index is the numeric value of an Idioma and the second is
        /// that of a Cods. Only the Esp, Eng and It rows are assigned, and only in the constructor.
        /// Nothing writes to the table afterwards, so once the type is initialized it is only read.
        /// </summary>
        private static string[][] textos;

        // Los valores de textos[k] pueden ser nulos porque en un momento
        // hicieron falta más y ahora se utilizan los números del final.

        static Textos()
        {
            // The runtime runs this static constructor once, before the first call to get_texto.
            // If any step here throws, the class stays unusable and every later access raises
            // TypeInitializationException. Idioma.NIDIOMAS sizes the outer table, so it fixes how
            // many language rows exist.
            textos = new string[(uint)Idioma.NIDIOMAS][];
            // NTEXTOS is the last Cods member and has no explicit value, so it equals Terreno + 1
            // = 277. Each row therefore has valid indices 0 to 276. A new code numbered 277 and
            // placed just before NTEXTOS raises it to 278, and every row grows with it.
            esp = new string[(uint)Cods.NTEXTOS];
            // Every slot starts as null. A code that setup_eng never assigns stays null in this
            // row, and get_texto answers it with the Spanish text instead.
            eng = new string[(uint)Cods.NTEXTOS];
            // The Italian row has the same length as the others, so any code value that is valid
            // for one language is a valid index in all three.
            it = new string[(uint)Cods.NTEXTOS];
            // The setup calls must come after the allocations above: each one writes by index into
            // its field and would throw NullReferenceException on an array not yet created. Their
            // order among themselves does not matter, because each writes only its own array.
            setup_esp();
            setup_eng();
            setup_it();

            // The rows must be registered before the loop below, because the loop reads every row
            // through textos, not through the three fields. The row index is the numeric value of
            // the Idioma member, exactly as get_texto computes it.
            textos[(uint)Idioma.Esp] = esp;
            textos[(uint)Idioma.Eng] = eng;
            textos[(uint)Idioma.It] = it;

            // For every language row, the ajbloque_ versions of ten messages take the text of
            // their relativa_ counterparts, so no setup method assigns those ajbloque_ codes. The
            // copy is done by name, not by position, and positions differ between the groups:
            // relativa_Nombre_GPSINS_no_válido is 121 while ajbloque_Nombre_GPSINS_no_válido is
            // 135. The loop dereferences every row below NIDIOMAS, so each of those rows needs an
            // array assigned above.
            for (int i = 0; i < (uint)Idioma.NIDIOMAS; i++)
            {
                // If a language left a relativa_ entry null, the matching ajbloque_ slot becomes
                // null too, and get_texto later answers it from the Spanish row. All three setup
                // methods assign relativa_ codes 116 to 125, so in practice each copy gets a text.
                string[] tt = textos[i];
                // Worked case for the Spanish row: slot 127 receives the text of slot 116, 'Debe
                // indicar algún fichero de fotogramas'. A lookup of either code in Spanish returns
                // that same sentence.
                tt[(uint)Cods.ajbloque_Debe_indicar_fotogramas] = tt[(uint)Cods.relativa_Debe_indicar_fotogramas];
                tt[(uint)Cods.ajbloque_Nombre_fotogramas_no_válido] = tt[(uint)Cods.relativa_Nombre_fotogramas_no_válido];
                tt[(uint)Cods.ajbloque_La_extensión_ftm_está_reservada] = tt[(uint)Cods.relativa_La_extensión_ftm_está_reservada];
                // Slot 130 takes slot 119. In Spanish that is 'Debe indicar un fichero de cámara'.
                // Editing that sentence in a setup method changes the message for both codes.
                tt[(uint)Cods.ajbloque_Debe_indicar_cámara] = tt[(uint)Cods.relativa_Debe_indicar_cámara];
                tt[(uint)Cods.ajbloque_Nombre_cámara_no_válido] = tt[(uint)Cods.relativa_Nombre_cámara_no_válido];
                // These two codes sit at different distances from their group bases: 121 is 115
                // plus 6, while 135 is 126 plus 9. This is why the copy names each pair instead of
                // adding a fixed offset.
                tt[(uint)Cods.ajbloque_Nombre_GPSINS_no_válido] = tt[(uint)Cods.relativa_Nombre_GPSINS_no_válido];
                // The four photo-coordinate precision messages map 122 to 125 onto 136 to 139, in
                // the same order: value missing, not a number, zero, not positive.
                tt[(uint)Cods.ajbloque_Debe_indicar_precisión_de_fotocoordenadas] = tt[(uint)Cods.relativa_Debe_indicar_precisión_de_fotocoordenadas];
                tt[(uint)Cods.ajbloque_Precisión_de_fotocoordenadas_no_número] = tt[(uint)Cods.relativa_Precisión_de_fotocoordenadas_no_número];
                tt[(uint)Cods.ajbloque_Precisión_de_fotocoordenadas_no_cero] = tt[(uint)Cods.relativa_Precisión_de_fotocoordenadas_no_cero];
                // Codes 132 to 134 and 140 to 163 of the ajbloque_ group have no relativa_
                // counterpart in this loop. Each setup method writes its own text for them
                // instead.
                tt[(uint)Cods.ajbloque_Precisión_de_fotocoordenadas_positivo] = tt[(uint)Cods.relativa_Precisión_de_fotocoordenadas_positivo];
            }
        }

        /// <summary>
        /// Resolves a code in a language in two steps, row and then entry, each with a Spanish
        /// fallback. Example: get_texto(Cods.Fichero_valores_aproximados, Idioma.It) finds null at
        /// index 89 of the Italian row, because setup_it assigns nothing there, and returns the
        /// Spanish 'Fichero de valores aproximados'. If the Spanish entry is also null, the result
        /// is null, so callers must accept null. A language or code beyond the array bounds throws
        /// IndexOutOfRangeException, with no fallback.
        /// </summary>
        public static string get_texto(Cods cod, Idioma idioma)
        {
            // The cast to uint turns the enum into the row index. The row can be null only for a
            // language whose array was never registered in the constructor.
            string[] texto = textos[(uint)idioma];
            // With no row for the language, the whole Spanish row is used, so every code is
            // answered in Spanish.
            if (texto == null) texto = textos[(uint)Idioma.Esp];
            // An entry stays null when its language's setup method writes nothing at that index
            // and the constructor's copy loop does not fill it either.
            string result = texto[(uint)cod];
            // The fallback reads the Spanish row directly rather than texto. When texto already is
            // the Spanish row, it reads the same null again and the method returns null.
            if (result == null) result = textos[(uint)Idioma.Esp][(uint)cod];
            return result;
        }

        /// <summary>
        /// Fills the Spanish row, which get_texto also uses as the fallback for every other
        /// language, so a new code should get its Spanish text here first. Line order is free,
        /// since each line writes at its code's own value; two lines with the same code would keep
        /// the later text. Codes 127 to 131 and 135 to 139 are left out because the constructor
        /// copies them from the relativa_ group.
        /// </summary>
        private static void setup_esp()
        {
            // Atención a los valores que pasan de 127.

            esp[(uint)Cods.Caption] = "Aerotri";
            // MsgCaption has its own slot even though its text equals Caption's, so either one can
            // change without affecting the other.
            esp[(uint)Cods.MsgCaption] = "Aerotri";
            esp[(uint)Cods.Acercade] = "Acerca de Aerotri";
            esp[(uint)Cods.FullTitle] = "Aerotri: Ajuste de aerotriangulaciones";
            // This is a verbatim string, so the backslashes are literal path separators rather
            // than escapes. Each row holds its own relative path; the English row, for example,
            // points at Manuales_html\eng\Aerotri_eng.htm.
            esp[(uint)Cods.Manualpath] = @"Manuales_html\esp\Aerotri.htm";
            esp[(uint)Cods.AbrirTrabajo] = "Abrir trabajo";
            esp[(uint)Cods.GuardarTrabajo] = "Guardar trabajo";
            esp[(uint)Cods.Guardarconfiguración] = "Guardar la configuración actual como configuración por defecto...";
            esp[(uint)Cods.Unidades_de_los_giros] = "Unidades de los giros";
            esp[(uint)Cods.Radianes] = "Radianes";
            esp[(uint)Cods.g_centesimales] = "g. centesimales";
            esp[(uint)Cods.g_sexagesimales] = "g. sexagesimales";
            esp[(uint)Cods.Herramientas] = "Herramientas";
            esp[(uint)Cods.Transformación_de_ficheros] = "Transformación de ficheros";
            esp[(uint)Cods.Fotogramas] = "Fotogramas";
            esp[(uint)Cods.Valores_aproximados_y_apoyo] = "Valores aproximados y apoyo";
            // GPS_INS_ccpp is code 86 and Archivos_de_cámara is 87, yet they are written here
            // among codes 13 to 16. Only the code value decides the slot; the line's place in the
            // method decides nothing.
            esp[(uint)Cods.GPS_INS_ccpp] = "Centros de proyección y eventos GPS";
            esp[(uint)Cods.Archivos_de_cámara] = "Arcihvos de cámara";
            esp[(uint)Cods.Ventana_de_comandos] = "Ventana de comandos";
            esp[(uint)Cods.Unión_de_modelos] = "Unión de modelos";
            esp[(uint)Cods.Sensor] = "Sensor";
            esp[(uint)Cods.Cónico] = "Cónico";
            esp[(uint)Cods.Modelo_local] = "Modelo local";
            esp[(uint)Cods.Datos_de_entrada] = "Datos de entrada";
            esp[(uint)Cods.Config_cálculo] = "Configuración del cálculo";
            esp[(uint)Cods.Ficheros_de_salida] = "Ficheros de salida";
            esp[(uint)Cods.Fichero_fotogramas] = "Fichero de fotogramas";
            // Fichero_valores_aproximados (89) and Fichero_de_valores_aproximados (101) are
            // separate slots with identical Spanish text. Changing one leaves the other as it is.
            esp[(uint)Cods.Fichero_valores_aproximados] = "Fichero de valores aproximados";
            esp[(uint)Cods.Fichero_apoyo] = "Fichero de apoyo";
            esp[(uint)Cods.Fichero_gps] = "Fichero de GPS/INS";
            esp[(uint)Cods.Fichero_cámara] = "Fichero de cámara";
            esp[(uint)Cods.Un_fichero] = "Un fichero";
            esp[(uint)Cods.Una_carpeta] = "Una carpeta";
            esp[(uint)Cods.Son_ya_ajustados] = "Son ya valores ajustados";
            // The leading and trailing spaces are part of the text, and get_texto returns them
            // unchanged. The English and Italian entries keep the same padding.
            esp[(uint)Cods.Precisiones] = "   Precisiones ";
            esp[(uint)Cods.Fotocoordenadas] = "Fotocoordenadas";
            esp[(uint)Cods.Apoyo] = "Apoyo";
            esp[(uint)Cods.Planimetría] = "Planmietría";
            esp[(uint)Cods.Altimetría] = "Altimetría";
            esp[(uint)Cods.GPS] = "GPS";
            esp[(uint)Cods.INS] = "INS";
            esp[(uint)Cods.Estimador] = "Estimador";
            // MMcc and Robusto (38 and 39) are the two estimator labels that sit under Estimador
            // (37). Estimador_robusto (45) is a separate slot with its own text.
            esp[(uint)Cods.MMcc] = "Mínimo cuadrático";
            esp[(uint)Cods.Robusto] = "Robusto";
            esp[(uint)Cods.Puntos_de_apoyo] = "Puntos de apoyo";
            // Fijos and Variables are codes 41 and 42, right after Puntos_de_apoyo (40), and are
            // not shared with any other label.
            esp[(uint)Cods.Fijos] = "Fijos";
            esp[(uint)Cods.Variables] = "Variables";
            esp[(uint)Cods.Sistema_de_coordenadas] = "Sistema de coordenadas";
            esp[(uint)Cods.Config_valores_aproximados] = "Configuración del cálculo de valores aproximados";
            esp[(uint)Cods.Estimador_robusto] = "Estimador robusto";
            esp[(uint)Cods.Autocalibración] = "Autocalibración";
            esp[(uint)Cods.Tratamiento_de_las_coordenadas] = "Tratamiento de las coordenadas";
            // Fotocoordenadas_xy, Apoyo_XY and Apoyo_PlaniZ (48 to 50) are three separate
            // coordinate labels. Individual and Conjunto (51, 52) follow them as a pair of
            // choices.
            esp[(uint)Cods.Fotocoordenadas_xy] = "Fotocoordenadas x/y";
            esp[(uint)Cods.Apoyo_XY] = "Apoyo X/Y";
            esp[(uint)Cods.Apoyo_PlaniZ] = "Apoyo Planim./Z";
            esp[(uint)Cods.Individual] = "Individual";
            esp[(uint)Cods.Conjunto] = "Conjunto";
            esp[(uint)Cods.GPS_INS] = "GPS/INS";
            esp[(uint)Cods.Errores_sistemáticos] = "Errores sistemáticos";
            // Offset, No_error, Constante and Lineal (55 to 58) are short labels. The longer forms
            // Sin_errores_0, Permanente_Offset, Constante_1 and Lineal_2 (182 to 185) are separate
            // slots, so editing one set leaves the other unchanged.
            esp[(uint)Cods.Offset] = "Offset";
            esp[(uint)Cods.No_error] = "No";
            esp[(uint)Cods.Constante] = "Constante";
            esp[(uint)Cods.Lineal] = "Lineal";
            esp[(uint)Cods.Calcular_fotos_intermedias] = "Calcular fotogramas intermedios del fichero GPS/INS";
            esp[(uint)Cods.Interpolar_residuos] = "Interpolar residuos";
            esp[(uint)Cods.Diferencia_INS_kappa] = "En caso de diferencia entre los valores del sistema inercial y los giros de las fotografías";
            esp[(uint)Cods.Cámara_girada] = "La cámara estaba girada";
            esp[(uint)Cods.Fotos_giradas] = "Las fotografías fueron giradas a posteriori";
            esp[(uint)Cods.Escala_marcas_residuos] = "Escala para las marcas de los residuos";
            esp[(uint)Cods.Opciones_generales] = "Opciones generales";
            esp[(uint)Cods.Ficheros_pdf] = "Ficheros pdf";
            esp[(uint)Cods.Símbolos_unidades] = "Símbolos de unidades";
            esp[(uint)Cods.Cifras_decimales] = "Cifras decimales";
            esp[(uint)Cods.Pares] = "Pares";
            esp[(uint)Cods.Ficheros_de_información] = "Ficheros de información";
            esp[(uint)Cods.Texto] = "Texto";
            esp[(uint)Cods.Binario] = "Binario";
            // Hoja_pdf (74) and Hoja_pdf_int (92) are different slots with different wording; each
            // language row sets both.
            esp[(uint)Cods.Hoja_pdf] = "Hoja resumen en pdf";
            esp[(uint)Cods.Valores_ajustados] = "Valores ajustados";
            esp[(uint)Cods.Centros_puros] = "Centros puros";
            esp[(uint)Cods.Hoja_pdf_int] = "Hoja pdf";
            esp[(uint)Cods.Gráfico] = "Gráfico";
            esp[(uint)Cods.Archivo_ini] = "Archivo ini";
            esp[(uint)Cods.Otros_ficheros] = "Otros ficheros";
            esp[(uint)Cods.Residuos] = "Residuos";
            // Incrementos is code 90, Residuos_elevados is 91, and Residuos is 79. The numbers do
            // not follow the order of these lines.
            esp[(uint)Cods.Incrementos] = "Incrementos a los valores aproximados";
            esp[(uint)Cods.Residuos_elevados] = "Residuos elevados";
            esp[(uint)Cods.Estadísticas] = "Estadísticas";
            esp[(uint)Cods.Ficheros_log] = "Ficheros log";
            esp[(uint)Cods.Gráfico_de_residuos] = "Gráfico de residuos";
            // Sólo_valores_aproximados and Ajuste_completo (83, 84) are the two calculation
            // choices listed before Calcular (85).
            esp[(uint)Cods.Sólo_valores_aproximados] = "Sólo valores aproximados";
            esp[(uint)Cods.Ajuste_completo] = "Ajuste completo";
            esp[(uint)Cods.Calcular] = "Calcular";
            esp[(uint)Cods.Cálculo_terminado] = "Cálculo terminado";
            // Codes 94 to 99 are progress messages, written in the same order as their numbers.
            esp[(uint)Cods.Calculando_valores_aproximados] = "Calculando valores aproximados";
            esp[(uint)Cods.Realizando_el_ajuste_del_bloque] = "Realizando el ajuste del bloque";
            esp[(uint)Cods.Esperando_a_que_termine_el_cálculo] = "Esperando a que termine el cálculo";
            esp[(uint)Cods.Leyendo_el_fichero_de_trabajo] = "Leyendo el fichero de trabajo";
            esp[(uint)Cods.Escribiendo_el_fichero_de_trabajo] = "Escribiendo el fichero de trabajo";
            esp[(uint)Cods.Escribiendo_el_fichero_de_configuración] = "Escribiendo el fichero de configuración";
            // Code 100 is a single full sentence ending in a full stop, unlike the short labels
            // around it.
            esp[(uint)Cods.De_esta_manera_la_configuración] = "De esta manera la configuración actual será la que tenga el programa al abrirse.";
            esp[(uint)Cods.Fichero_de_valores_aproximados] = "Fichero de valores aproximados";
            esp[(uint)Cods.Fichero_de_modelo_local] = "Fichero de modelo local";
            // The library file name appears inside this text in all three languages. Renaming that
            // file therefore means editing one line in each setup method.
            esp[(uint)Cods.No_se_ha_podido_abrir_ajbloque] = "No se ha podido abrir el fichero ajbloque.dll";
            esp[(uint)Cods.Desea_continuar_con_el_ajuste] = "¿Desea continuar con el ajuste?";
            // The text ends with a colon and a space, so anything joined after it starts after
            // that space. The English and Italian entries end the same way.
            esp[(uint)Cods.Error_en_valores_aproximados] = "Error en el cálculo de valores aproximados: ";
            esp[(uint)Cods.Mirar_el_fichero_de_proceso] = "Mirar el final del fichero de proceso (.pro)";
            // This entry begins with a comma and a space and ends with a full stop, so it reads as
            // the tail of a sentence rather than as a sentence on its own. The other two rows keep
            // the same shape.
            esp[(uint)Cods.para_posibles_puntos_erróneos] = ", para la información sobre posibles puntos erróneos.";
            esp[(uint)Cods.Si_desea_continuar] = "Si desea continuar e intentar el ajuste del bloque, debe pulsar otra vez el botón de calcular";
            esp[(uint)Cods.Debe_indicar_modelo_local] = "Debe indicar un fichero de modelo local";
            esp[(uint)Cods.Debe_indicar_apoyo] = "Debe indicar un fichero de apoyo";
            // Code 111 is phrased as a yes/no question. The English and Italian entries are also
            // questions.
            esp[(uint)Cods.Desea_calcular_en_sistema_arbitrario] = "¿Desea calcular de todas formas en un sistema de coordenadas arbitrario (los puntos de apoyo y datos GPS existentes se respetarán)?";
            esp[(uint)Cods.Error_en_la_escritura_del_fichero_de_trabajo] = "Error en la escritura del fichero de trabajo.";
            esp[(uint)Cods.No_se_pudo_abrir_para_escribirlo] = "No se pudo abrir el fichero para escribirlo";
            esp[(uint)Cods.El_fichero_no_se_escribió_correctamente] = "El fichero no se escribió correctamente";
            // Code 115 comes just before the relativa_ messages 116 to 125. Its entry is set, not
            // left null, so get_texto returns this row's own value for it and never consults the
            // Spanish row.
            esp[(uint)Cods.PREPARA_RELATIVA_BASE] = "";
            // The relativa_ entries 116 to 125 written here also supply ten ajbloque_ codes
            // through the constructor's copy loop. Editing one of these sentences changes both
            // messages in this language.
            esp[(uint)Cods.relativa_Debe_indicar_fotogramas] = "Debe indicar algún fichero de fotogramas";
            esp[(uint)Cods.relativa_Nombre_fotogramas_no_válido] = "El nombre indicado para el fichero de fotogramas contiene caracteres no válidos";
            // Code 118 is separate from La_extensión_ftm_está_reservada (261), which has different
            // wording and is not covered by the constructor's copy.
            esp[(uint)Cods.relativa_La_extensión_ftm_está_reservada] = "Error en el nombre del fichero de fotogramas: La extensión ftm está reservada a ficheros de Aerotri";
            esp[(uint)Cods.relativa_Debe_indicar_cámara] = "Debe indicar un fichero de cámara";
            esp[(uint)Cods.relativa_Nombre_cámara_no_válido] = "El nombre indicado para el fichero de cámara contiene caracteres no válidos";
            esp[(uint)Cods.relativa_Nombre_GPSINS_no_válido] = "El nombre indicado para el fichero de GPS/INS contiene caracteres no válidos";
            esp[(uint)Cods.relativa_Debe_indicar_precisión_de_fotocoordenadas] = "Debe indicar un valor para la precisión de las fotocoordenadas";
            esp[(uint)Cods.relativa_Precisión_de_fotocoordenadas_no_número] = "El texto escrito para la precisión de las fotocoordenadas no es un número";
            // The zero case and the not-positive case are separate codes, 124 and 125, each with
            // its own sentence.
            esp[(uint)Cods.relativa_Precisión_de_fotocoordenadas_no_cero] = "El valor de precisión de las fotocoordenadas no puede ser cero";
            esp[(uint)Cods.relativa_Precisión_de_fotocoordenadas_positivo] = "El valor de precisión de las fotocoordenadas tiene que ser positivo";
            // Code 126 comes just before the ajbloque_ group 127 to 163. The next assignment jumps
            // to 132 because 127 to 131 are filled by the constructor's copy.
            esp[(uint)Cods.PREPARA_ABSOLUTA_BASE] = "";
            esp[(uint)Cods.ajbloque_Debe_indicar_valores_aproximados] = "Debe indicar un fichero de valores aproximados";
            esp[(uint)Cods.ajbloque_Nombre_valores_aproximados_no_válido] = "El nombre indicado para el fichero de valores aproximados contiene caracteres no válidos";
            // The next code in the enum, 135, is the GPS/INS name message that the constructor
            // copies. So the next line written here is 140.
            esp[(uint)Cods.ajbloque_Nombre_apoyo_no_válido] = "El nombre indicado para el fichero de apoyo contiene caracteres no válidos";
            // Each precision quantity has four messages in a fixed order: missing, not a number,
            // zero, not positive. The blocks are control planimetric 140 to 143, control
            // altimetric 144 to 147, GPS planimetric 148 to 151, GPS altimetric 152 to 155, INS
            // Ω/Φ 156 to 159 and INS Kappa 160 to 163. For example, block k starts at 140 + 4·k.
            esp[(uint)Cods.ajbloque_Debe_indicar_precisión_apoyo_plani] = "Debe indicar un valor para la precisión planimétrica del apoyo";
            esp[(uint)Cods.ajbloque_Precisión_de_apoyo_plani_no_número] = "El texto escrito para la precisión planimétrica del apoyo no es un número";
            esp[(uint)Cods.ajbloque_Precisión_de_apoyo_plani_no_cero] = "El valor de precisión planimétrica del apoyo no puede ser cero";
            esp[(uint)Cods.ajbloque_Precisión_de_apoyo_plani_positivo] = "El valor de precisión planimétrica del apoyo tiene que ser positivo";
            // This is the altimetric control-point block, 144 to 147. It follows the same
            // four-message order as the planimetric block above.
            esp[(uint)Cods.ajbloque_Debe_indicar_precisión_apoyo_alti] = "Debe indicar un valor para la precisión altimétrica del apoyo";
            esp[(uint)Cods.ajbloque_Precisión_de_apoyo_alti_no_número] = "El texto escrito para la precisión altimétrica del apoyo no es un número";
            esp[(uint)Cods.ajbloque_Precisión_de_apoyo_alti_no_cero] = "El valor de precisión altimétrica del apoyo no puede ser cero";
            esp[(uint)Cods.ajbloque_Precisión_de_apoyo_alti_positivo] = "El valor de precisión altimétrica del apoyo tiene que ser positivo";
            // This is the GPS planimetric block, 148 to 151. The altimetric GPS block, 152 to 155,
            // follows it.
            esp[(uint)Cods.ajbloque_Debe_indicar_precisión_GPS_plani] = "Debe indicar un valor para la precisión planimétrica del GPS";
            esp[(uint)Cods.ajbloque_Precisión_de_GPS_plani_no_número] = "El texto escrito para la precisión planimétrica del GPS no es un número";
            esp[(uint)Cods.ajbloque_Precisión_de_GPS_plani_no_cero] = "El valor de precisión planimétrica del GPS no puede ser cero";
            esp[(uint)Cods.ajbloque_Precisión_de_GPS_plani_positivo] = "El valor de precisión planimétrica del GPS tiene que ser positivo";
            esp[(uint)Cods.ajbloque_Debe_indicar_precisión_GPS_alti] = "Debe indicar un valor para la precisión altimétrica del GPS";
            esp[(uint)Cods.ajbloque_Precisión_de_GPS_alti_no_número] = "El texto escrito para la precisión altimétrica del GPS no es un número";
            esp[(uint)Cods.ajbloque_Precisión_de_GPS_alti_no_cero] = "El valor de precisión altimétrica del GPS no puede ser cero";
            esp[(uint)Cods.ajbloque_Precisión_de_GPS_alti_positivo] = "El valor de precisión altimétrica del GPS tiene que ser positivo";
            // Ω and Φ are Greek letters, which C# accepts in identifiers. The enum member and the
            // text use the same characters.
            esp[(uint)Cods.ajbloque_Debe_indicar_precisión_INS_ΩΦ] = "Debe indicar un valor para la precisión Ω y Φ del INS";
            esp[(uint)Cods.ajbloque_Precisión_de_INS_ΩΦ_no_número] = "El texto escrito para la precisión Ω y Φ del INS no es un número";
            esp[(uint)Cods.ajbloque_Precisión_de_INS_ΩΦ_no_cero] = "El valor de precisión Ω y Φ del INS no puede ser cero";
            esp[(uint)Cods.ajbloque_Precisión_de_INS_ΩΦ_positivo] = "El valor de precisión Ω y Φ del INS tiene que ser positivo";
            // This is the INS Kappa block, 160 to 163, the last of the ajbloque_ group. The code
            // that follows it, 164, no longer carries the prefix.
            esp[(uint)Cods.ajbloque_Debe_indicar_precisión_INS_Kappa] = "Debe indicar un valor para la precisión Kappa del INS";
            esp[(uint)Cods.ajbloque_Precisión_de_INS_Kappa_no_número] = "El texto escrito para la precisión Kappa del INS no es un número";
            esp[(uint)Cods.ajbloque_Precisión_de_INS_Kappa_no_cero] = "El valor de precisión Kappa del INS no puede ser cero";
            esp[(uint)Cods.ajbloque_Precisión_de_INS_Kappa_positivo] = "El valor de precisión Kappa del INS tiene que ser positivo";
            // Code 164 is the first code after the ajbloque_ group, and its message is not copied
            // or shared with any other code.
            esp[(uint)Cods.Valor_de_ondulación_del_geoide_erróneo] = "Valor de ondulación del geoide erróneo";
            esp[(uint)Cods.Parámetros_a_calcular] = "Parametros a calcular";
            esp[(uint)Cods.Focal] = "Focal";
            esp[(uint)Cods.Punto_principal] = "Punto principal";
            esp[(uint)Cods.Modelo_polinómico] = "Modelo polinómico";
            esp[(uint)Cods.Impar] = "Impar";
            esp[(uint)Cods.Completo] = "Completo";
            esp[(uint)Cods.Radial_tangencial] = "Radial / tangencial";
            esp[(uint)Cods.Vector_giratorio] = "Vector giratorio";
            esp[(uint)Cods.Función_de_distorsión] = "Función de distorsión";
            esp[(uint)Cods.Radial_simétrica] = "Radial simétrica";
            esp[(uint)Cods.Tangencial_sim] = "Tangencial sim.";
            esp[(uint)Cods.Asimétricas] = "Asimétricas";
            esp[(uint)Cods.Radial] = "Radial";
            esp[(uint)Cods.Tangencial] = "Tangencial";
            esp[(uint)Cods.Serie1] = "Serie 1";
            esp[(uint)Cods.Serie2] = "Serie 2";
            // Errores_sistemáticos_GPS (181) heads the four labels 182 to 185 that follow. They
            // are separate from the shorter labels at 54 to 58.
            esp[(uint)Cods.Errores_sistemáticos_GPS] = "Errores sistemáticos del GPS e INS";
            esp[(uint)Cods.Sin_errores_0] = "Sin errores (Tipo 0)";
            esp[(uint)Cods.Permanente_Offset] = "Permantente (Offset)";
            esp[(uint)Cods.Constante_1] = "Constante (Tipo 1)";
            esp[(uint)Cods.Lineal_2] = "Lineal (Tipo 2)";
            // The \n escape puts a line break inside the message, so get_texto returns it as two
            // lines. The English and Italian entries break at a similar point.
            esp[(uint)Cods.Valor_mínimo_puntos_comunes_erróneo] = "Valor del mínimo número de puntos en común\npara la orientación de dos fotogrmas erróneo";
            esp[(uint)Cods.Valor_parámetro_camino_erróneo] = "Valor del parmámetro de camino erróneo";
            esp[(uint)Cods.Tipo_de_ajuste] = "Tipo de ajuste";
            esp[(uint)Cods.Fuerza_mmcc] = "Fuerza mm.cc. puro";
            esp[(uint)Cods.Valores_aproximados] = "Valores aproximados";
            // Code 191 is the label for the value whose error message is code 186. The
            // model-forming pair, 245 and 246, is numbered separately.
            esp[(uint)Cods.Minimo_número_puntos_comunes] = "Mínimo nº de puntos en común para orientar dos fotogramas";
            esp[(uint)Cods.Deduce_automáticamente] = "Deduce automáticamente";
            esp[(uint)Cods.El_siguiente_valor] = "El siguiente valor";
            esp[(uint)Cods.Parámetro_de_camino] = "Parámetro de camino";
            esp[(uint)Cods.Uso_de_GPS] = "Uso de las coordenadas GPS e INS";
            esp[(uint)Cods.No_emplear] = "No emplear";
            esp[(uint)Cods.Emplear_si_todos] = "Emplear si están todos";
            esp[(uint)Cods.Para_los_ficheros_de_entrada] = "Para los ficheros de entrada";
            esp[(uint)Cods.Guardar_ruta_relativa] = "Guardar la ruta relativa";
            esp[(uint)Cods.Guardar_ruta_absoluta] = "Guardar la ruta absoluta";
            // Codes 201 to 204 hold four parallel error messages for the decimal digits of photo
            // coordinates, points, GPS and INS.
            esp[(uint)Cods.Valor_decimales_fotocoordenadas_erróneo] = "Valor erróneo para el número de cifas decimales de las fotocoordenadas";
            esp[(uint)Cods.Valor_decimales_puntos_erróneo] = "Valor erróneo para el número de cifas decimales de los puntos";
            esp[(uint)Cods.Valor_decimales_GPS_erróneo] = "Valor erróneo para el número de cifas decimales del GPS";
            esp[(uint)Cods.Valor_decimales_INS_erróneo] = "Valor erróneo para el número de cifas decimales del INS";
            // Escritura_de_los_residuos (205) heads the choices 206 and 207. Deducir and
            // Este_valor (208, 209) are separate slots.
            esp[(uint)Cods.Escritura_de_los_residuos] = "Escritura de los residuos";
            esp[(uint)Cods.dos_cifras_significativas] = "2 cifras significativas";
            esp[(uint)Cods.Número_de_decimales_fijo] = "Número de decimales fijo";
            esp[(uint)Cods.Deducir] = "Deducir";
            esp[(uint)Cods.Este_valor] = "Este valor";
            esp[(uint)Cods.Fotocoordenadas_breve] = "Fotocoordenadas";
            esp[(uint)Cods.Matrices_de_rotación] = "Matrices de rotación";
            // Ficheros_Digi1 and Ficheros_Digi2 (212, 213) list file extensions inside the text.
            // Ficheros_IMaster1 and Ficheros_IMaster2 (215, 216) do the same further down.
            esp[(uint)Cods.Ficheros_Digi1] = "Ficheros .rel, .abs y .abs2";
            esp[(uint)Cods.Ficheros_Digi2] = "Ficheros .f y .mod";
            esp[(uint)Cods.Directorio_de_generación_relativo_a_fotos] = "Directorio de generación, relativo al fichero de fotogramas";
            esp[(uint)Cods.Ficheros_IMaster1] = "Ficheros .ext, .pairlist y .rel";
            esp[(uint)Cods.Ficheros_IMaster2] = "Ficheros .imc";
            // Code 217 is an option label; it does not control which row get_texto picks.
            esp[(uint)Cods.Igual_que_el_idioma_del_programa] = "Igual que el idioma del programa";
            esp[(uint)Cods.Otro] = "Otro";
            esp[(uint)Cods.Log_del_ajuste] = "Log del ajuste";
            esp[(uint)Cods.Log_básico] = "Log básico";
            esp[(uint)Cods.Lectura_y_escritura_de_ficheros] = "Lectura y escritura de ficheros";
            esp[(uint)Cods.Proceso] = "Proceso";
            esp[(uint)Cods.Otros] = "Otros";
            // Codes 219 to 224 are the log labels. Code 223 is Otros, which is distinct from Otro
            // (218) and Otros_ficheros (78).
            esp[(uint)Cods.Logs_de_pdf] = "Logs de la generación de los pdf";
            esp[(uint)Cods.Observaciones_GPS] = "Observaciones GPS/INS";
            esp[(uint)Cods.Puntos_de_control] = "Puntos de control";
            esp[(uint)Cods.Estadísticas_de_los_residuos] = "Estadísticas de los residuos";
            esp[(uint)Cods.Puntos_con_algún_residuo_elevado] = "Puntos con algún residuo elevado";
            esp[(uint)Cods.Parámetros_ajustados] = "Parámetros ajustados";
            esp[(uint)Cods.Centros_de_proyección] = "Centros de proyección";
            esp[(uint)Cods.Puntos] = "Puntos";
            esp[(uint)Cods.Parámetros_GPS] = "Parámetros GPS/INS";
            esp[(uint)Cods.Matrices_de_rotación_de_los_fotogramas] = "Matrices de rotación de los fotogramas";
            esp[(uint)Cods.Muestra] = "Muestra";
            esp[(uint)Cods.Todos] = "Todos";
            // Code 236 is a single option sentence, kept separate from the nearby table labels 225
            // to 235.
            esp[(uint)Cods.Mostrar_html_al_final] = "Mostrar automáticamente html al terminar el cálculo";
            esp[(uint)Cods.Redundancias_parciales] = "Redundancias parciales";
            esp[(uint)Cods.Por_grupos] = "Por grupos";
            esp[(uint)Cods.Por_grupos_a_posteriori] = "Por grupos, a posteriori";
            // Covarianzas_Correlaciones (240) heads four labels, 241 to 244. They repeat its
            // abbreviations Cv. and Crr.
            esp[(uint)Cods.Covarianzas_Correlaciones] = "Covarianzas (Cv.) / Correlaciones (Crr.)";
            esp[(uint)Cods.Cv_ccpp] = "Cv. de los centros de proyección";
            esp[(uint)Cods.Crr_ccpp] = "Crr. de los centros de proyección";
            esp[(uint)Cods.Cv_apoyo] = "Cv. de los puntos de apoyo";
            esp[(uint)Cods.Crr_apoyo] = "Crr. de los puntos de apoyo";
            // Code 245 is the error message and code 246 the matching label, for the minimum
            // number of common points needed to form a model.
            esp[(uint)Cods.Valor_mínimo_puntos_comunes_modelo_erróneo] = "Valor erróneo para el mínimo número de puntos en común para formar modelo";
            esp[(uint)Cods.Mínimo_puntos_comunes_formar_modelo] = "Mínimo número de puntos en común para formar modelo";
            // Codes 247 to 251 are the pair-generation heading and its four choices, followed by
            // the strip-orientation pair 252 and 253.
            esp[(uint)Cods.Generación_de_pares] = "Generación de pares";
            esp[(uint)Cods.Solo_pares_principales] = "Solo pares principales";
            esp[(uint)Cods.Solo_pasadas_principales] = "Solo pasadas principales";
            esp[(uint)Cods.También_pasadas_secundarias] = "También pares de las pasadas secundarias";
            esp[(uint)Cods.Todos_con_minimo_puntos_comunes] = "Todos con el mínimo nº. de puntos en común";
            esp[(uint)Cods.Orientación_de_las_pasadas] = "Orientación de las pasadas";
            esp[(uint)Cods.Orientar_las_pasadas_en_el_mismo_sentido] = "Orientar las pasadas en el mismo sentido";
            // The four file-transformation titles, 254, 262, 272 and 273, are spread through the
            // numbering even though they are grouped in meaning.
            esp[(uint)Cods.Transformación_de_ficheros_de_fotogramas] = "Transformación de ficheros de fotogramas";
            esp[(uint)Cods.Fichero_de_origen] = "Fichero de origen";
            esp[(uint)Cods.Fichero_a_generar] = "Fichero a generar";
            esp[(uint)Cods.Transformar] = "Transformar";
            esp[(uint)Cods.Tarea_terminada] = "Tarea terminada";
            // Like ajbloque.dll above, the file name transfficheros.dll is written inside the text
            // of every language.
            esp[(uint)Cods.No_se_ha_podido_abrir_el_fichero_transfficheros] = "No se ha podido abrir el fichero transfficheros.dll";
            esp[(uint)Cods.Debe_indicar_ambos_ficheros] = "Debe indicar ambos ficheros";
            // Code 261 has its own wording and is separate from the relativa_ and ajbloque_ ftm
            // messages, 118 and 129.
            esp[(uint)Cods.La_extensión_ftm_está_reservada] = "La extensión ftm está reservada a ficheros marcados";
            esp[(uint)Cods.Transformación_de_ficheros_de_puntos] = "Transformación de ficheros de puntos";
            esp[(uint)Cods.Transformación_de_ficheros_de_ccpp] = "Transformación de ficheros de cc.pp. y eventos GPS";
            esp[(uint)Cods.Opciones_del_formato] = "Opciones del formato";
            // Codes 264 to 266 are the three marking choices listed under Opciones_del_formato
            // (263).
            esp[(uint)Cods.Sin_marcar] = "Sin marcar";
            esp[(uint)Cods.Marcado_prm] = "Marcado prm";
            esp[(uint)Cods.Marcado_pym] = "Marcado pym";
            // Tipo0 and Tipo1 (267, 268) are separate from the "(Tipo 0)" and "(Tipo 1)" text
            // inside codes 182 and 184.
            esp[(uint)Cods.Tipo0] = "Tipo 0";
            esp[(uint)Cods.Tipo1] = "Tipo 1";
            esp[(uint)Cods.Pares_a_generar] = "Pares a generar";
            // The ª characters are stored as written in the literal, and get_texto returns them
            // unchanged.
            esp[(uint)Cods.Pairs_one] = "Solamente 1ª-2ª";
            esp[(uint)Cods.Pairs_both] = "Ambos: 1ª-2ª y 2ª-1ª";
            // Code 272 is written before Imagen, Foto and Terreno (274 to 276). Code 273 was
            // written higher up.
            esp[(uint)Cods.Transformación_de_ficheros_de_camara] = "Transformación de ficheros de cámara";
            esp[(uint)Cods.Imagen] = "Imagen";
            esp[(uint)Cods.Foto] = "Fotografía";
            // Terreno is code 276, the highest index the row has. NTEXTOS comes right after it.
            esp[(uint)Cods.Terreno] = "Terreno";
        }

        /// <summary>
        /// Fills the English row; any code left null here is answered in Spanish by get_texto. Like
        /// setup_esp, it skips codes 127 to 131 and 135 to 139. The constructor then fills those
        /// from this row's own relativa_ entries, so the English ajbloque_ messages come out in
        /// English.
        /// </summary>
        private static void setup_eng()
        {
            eng[(uint)Cods.Caption] = "Aerotri";
            eng[(uint)Cods.MsgCaption] = "Aerotri";
            eng[(uint)Cods.Acercade] = "About Aerotri";
            eng[(uint)Cods.FullTitle] = "Aerotri: Aerotriangulacion Adjustment";
            // The English manual path differs from the Spanish one both in folder and in file
            // name.
            eng[(uint)Cods.Manualpath] = @"Manuales_html\eng\Aerotri_eng.htm";
            eng[(uint)Cods.AbrirTrabajo] = "Open work";
            eng[(uint)Cods.GuardarTrabajo] = "Save work";
            eng[(uint)Cods.Guardarconfiguración] = "Save current configuration as default...";
            eng[(uint)Cods.Unidades_de_los_giros] = "Angle units";
            eng[(uint)Cods.Radianes] = "Radians";
            eng[(uint)Cods.g_centesimales] = "Centesimal d.";
            eng[(uint)Cods.g_sexagesimales] = "Sexagesimal d.";
            eng[(uint)Cods.Herramientas] = "Tools";
            eng[(uint)Cods.Transformación_de_ficheros] = "File transformation";
            eng[(uint)Cods.Fotogramas] = "Photographs";
            eng[(uint)Cods.Valores_aproximados_y_apoyo] = "Approximate values and control";
            eng[(uint)Cods.GPS_INS_ccpp] = "Projection centers and GPS events";
            eng[(uint)Cods.Archivos_de_cámara] = "Camera files";
            eng[(uint)Cods.Ventana_de_comandos] = "Command Window";
            eng[(uint)Cods.Unión_de_modelos] = "Joining models";
            eng[(uint)Cods.Sensor] = "Sensor";
            eng[(uint)Cods.Cónico] = "Conic";
            eng[(uint)Cods.Modelo_local] = "Local model";
            eng[(uint)Cods.Datos_de_entrada] = "Input data";
            eng[(uint)Cods.Config_cálculo] = "Adjustment configuration";
            eng[(uint)Cods.Ficheros_de_salida] = "Output files";
            eng[(uint)Cods.Fichero_fotogramas] = "Photographs file";
            // Both 89 and 101 are set in this row, so neither needs the Spanish fallback for
            // English.
            eng[(uint)Cods.Fichero_valores_aproximados] = "Approximate values file";
            eng[(uint)Cods.Fichero_apoyo] = "Control file";
            eng[(uint)Cods.Fichero_gps] = "GPS/INS file";
            eng[(uint)Cods.Fichero_cámara] = "Camera file";
            eng[(uint)Cods.Un_fichero] = "A file";
            eng[(uint)Cods.Una_carpeta] = "A folder";
            eng[(uint)Cods.Son_ya_ajustados] = "These are adjusted values";
            // The padding spaces match the Spanish entry exactly.
            eng[(uint)Cods.Precisiones] = "   Precisions ";
            eng[(uint)Cods.Fotocoordenadas] = "Photo coordinates";
            eng[(uint)Cods.Apoyo] = "Control points";
            eng[(uint)Cods.Planimetría] = "Planimetric";
            eng[(uint)Cods.Altimetría] = "Altimetric";
            eng[(uint)Cods.GPS] = "GPS";
            eng[(uint)Cods.INS] = "INS";
            eng[(uint)Cods.Estimador] = "Estimator";
            eng[(uint)Cods.MMcc] = "Least squares";
            eng[(uint)Cods.Robusto] = "Robust";
            eng[(uint)Cods.Puntos_de_apoyo] = "Control";
            eng[(uint)Cods.Fijos] = "Fixed";
            eng[(uint)Cods.Variables] = "Variable";
            eng[(uint)Cods.Sistema_de_coordenadas] = "Coordinate system";
            eng[(uint)Cods.Config_valores_aproximados] = "Config. of the computation of approximate values";
            eng[(uint)Cods.Estimador_robusto] = "Robust estimator";
            eng[(uint)Cods.Autocalibración] = "Self calibration";
            eng[(uint)Cods.Tratamiento_de_las_coordenadas] = "Handling of the coordinates";
            eng[(uint)Cods.Fotocoordenadas_xy] = "Photo coordinates x/y";
            eng[(uint)Cods.Apoyo_XY] = "Control X/Y";
            eng[(uint)Cods.Apoyo_PlaniZ] = "Control Planim./Z";
            eng[(uint)Cods.Individual] = "Individual";
            eng[(uint)Cods.Conjunto] = "Together";
            eng[(uint)Cods.GPS_INS] = "GPS/INS";
            eng[(uint)Cods.Errores_sistemáticos] = "Systematic errors";
            eng[(uint)Cods.Offset] = "Offset";
            eng[(uint)Cods.No_error] = "No";
            eng[(uint)Cods.Constante] = "Constant";
            eng[(uint)Cods.Lineal] = "Linear";
            eng[(uint)Cods.Calcular_fotos_intermedias] = "Calculate intermediate photographs from GPS/INS file";
            eng[(uint)Cods.Interpolar_residuos] = "Interpolate residuals";
            eng[(uint)Cods.Diferencia_INS_kappa] = "In case of difference between the inertial system values and the photographs' rotations";
            eng[(uint)Cods.Cámara_girada] = "The camera was actually rotated";
            eng[(uint)Cods.Fotos_giradas] = "The images were rotated afterwards";
            eng[(uint)Cods.Escala_marcas_residuos] = "Scale for the residual marks";
            eng[(uint)Cods.Opciones_generales] = "General settings";
            eng[(uint)Cods.Ficheros_pdf] = "Pdf files";
            eng[(uint)Cods.Símbolos_unidades] = "unit symbols";
            eng[(uint)Cods.Cifras_decimales] = "Decimal digits";
            eng[(uint)Cods.Pares] = "Pairs";
            eng[(uint)Cods.Ficheros_de_información] = "Information files";
            eng[(uint)Cods.Texto] = "Text";
            eng[(uint)Cods.Binario] = "Binary";
            eng[(uint)Cods.Hoja_pdf] = "Pdf report sheet";
            eng[(uint)Cods.Valores_ajustados] = "Adjusted values";
            eng[(uint)Cods.Centros_puros] = "Naked centers";
            eng[(uint)Cods.Hoja_pdf_int] = "Pdf sheet";
            eng[(uint)Cods.Gráfico] = "Graphic";
            eng[(uint)Cods.Archivo_ini] = "Ini files";
            eng[(uint)Cods.Otros_ficheros] = "Other files";
            eng[(uint)Cods.Residuos] = "Residuals";
            eng[(uint)Cods.Incrementos] = "Increments to the approximate values";
            eng[(uint)Cods.Residuos_elevados] = "High residuals";
            eng[(uint)Cods.Estadísticas] = "Statistics";
            eng[(uint)Cods.Ficheros_log] = "Log files";
            eng[(uint)Cods.Gráfico_de_residuos] = "Residuals plot";
            eng[(uint)Cods.Sólo_valores_aproximados] = "Approximate values only";
            eng[(uint)Cods.Ajuste_completo] = "Complete adjustment";
            eng[(uint)Cods.Calcular] = "Calculate";
            eng[(uint)Cods.Cálculo_terminado] = "Calculation finished";
            eng[(uint)Cods.Calculando_valores_aproximados] = "Computing approximate values";
            eng[(uint)Cods.Realizando_el_ajuste_del_bloque] = "Carrying out block adjustment";
            eng[(uint)Cods.Esperando_a_que_termine_el_cálculo] = "Waiting for the end the computation";
            eng[(uint)Cods.Leyendo_el_fichero_de_trabajo] = "Reading the Aerotri work file";
            eng[(uint)Cods.Escribiendo_el_fichero_de_trabajo] = "Writting the Aerotri work file";
            eng[(uint)Cods.Escribiendo_el_fichero_de_configuración] = "Writing the configuration file";
            eng[(uint)Cods.De_esta_manera_la_configuración] = "The current configuration will become the configuration every time the program starts.";
            eng[(uint)Cods.Fichero_de_valores_aproximados] = "Approximate values file";
            eng[(uint)Cods.Fichero_de_modelo_local] = "Local model file";
            // The library name is repeated here as in the Spanish row; the text itself is
            // independent of the actual file on disk.
            eng[(uint)Cods.No_se_ha_podido_abrir_ajbloque] = "The file ajbloque.dll couldn't be opened";
            eng[(uint)Cods.Desea_continuar_con_el_ajuste] = "Would you like to continue the adjustment?";
            // The trailing colon and space are kept, matching the Spanish entry for code 105.
            eng[(uint)Cods.Error_en_valores_aproximados] = "Error computing approximate values: ";
            eng[(uint)Cods.Mirar_el_fichero_de_proceso] = "Look at the end of the process file (.pro)";
            // The leading comma is kept, so this English fragment has the same shape as the
            // Spanish one.
            eng[(uint)Cods.para_posibles_puntos_erróneos] = ", for information about possible wrong points.";
            eng[(uint)Cods.Si_desea_continuar] = "If you want to carry on and try to adjust the block, you will need to press the calculate button again";
            eng[(uint)Cods.Debe_indicar_modelo_local] = "A local model file has to be specified";
            eng[(uint)Cods.Debe_indicar_apoyo] = "A control file has to be specified";
            eng[(uint)Cods.Desea_calcular_en_sistema_arbitrario] = "Would you like the adjutment to take place nonetheless, in an arbitrary coordinate system (existing control points and GPS data will be respected)?";
            eng[(uint)Cods.Error_en_la_escritura_del_fichero_de_trabajo] = "Error when writing the work file.";
            eng[(uint)Cods.No_se_pudo_abrir_para_escribirlo] = "The file could not be opened for writting";
            eng[(uint)Cods.El_fichero_no_se_escribió_correctamente] = "The file could not be written properly";
            // Code 115 gets an explicit value here too, so English lookups for it never fall back.
            eng[(uint)Cods.PREPARA_RELATIVA_BASE] = "";
            eng[(uint)Cods.relativa_Debe_indicar_fotogramas] = "A photographs file has to be specified";
            eng[(uint)Cods.relativa_Nombre_fotogramas_no_válido] = "The name given for the photographs file includes invalid characters";
            eng[(uint)Cods.relativa_La_extensión_ftm_está_reservada] = "Error in the photographs file name: The extension ftm can only be used with Aerotri files";
            eng[(uint)Cods.relativa_Debe_indicar_cámara] = "An camera file has to be specified";
            eng[(uint)Cods.relativa_Nombre_cámara_no_válido] = "The name given for the camera file includes invalid characters";
            eng[(uint)Cods.relativa_Nombre_GPSINS_no_válido] = "The name given for the GPS/INS file includes invalid characters";
            eng[(uint)Cods.relativa_Debe_indicar_precisión_de_fotocoordenadas] = "A value for the photo coordinates precision must be specified";
            eng[(uint)Cods.relativa_Precisión_de_fotocoordenadas_no_número] = "The text written for the photo coordinates precision is not a number";
            eng[(uint)Cods.relativa_Precisión_de_fotocoordenadas_no_cero] = "The photo coordinates precision value cannot be zero";
            eng[(uint)Cods.relativa_Precisión_de_fotocoordenadas_positivo] = "The photo coordinages precision value must be a positive number";
            // After code 126 this row jumps to 132, leaving 127 to 131 for the constructor's copy.
            eng[(uint)Cods.PREPARA_ABSOLUTA_BASE] = "";
            eng[(uint)Cods.ajbloque_Debe_indicar_valores_aproximados] = "An approximate values file has to be specified";
            eng[(uint)Cods.ajbloque_Nombre_valores_aproximados_no_válido] = "The name given for the approximate values file includes invalid characters";
            eng[(uint)Cods.ajbloque_Nombre_apoyo_no_válido] = "The name given for the control file includes invalid characters";
            // The English precision blocks follow the same code order as the Spanish ones, 140 to
            // 163.
            eng[(uint)Cods.ajbloque_Debe_indicar_precisión_apoyo_plani] = "A value for the planimetric control point precision must be specified";
            eng[(uint)Cods.ajbloque_Precisión_de_apoyo_plani_no_número] = "The text written for the planimetric control point precision is not a number";
            eng[(uint)Cods.ajbloque_Precisión_de_apoyo_plani_no_cero] = "The planimetric control point precision value cannot be zero";
            eng[(uint)Cods.ajbloque_Precisión_de_apoyo_plani_positivo] = "The planimetric control point precision value must be a positive number";
            eng[(uint)Cods.ajbloque_Debe_indicar_precisión_apoyo_alti] = "A value for the altimetric control point precision must be specified";
            eng[(uint)Cods.ajbloque_Precisión_de_apoyo_alti_no_número] = "The text written for the altimetric control point precision is not a number";
            eng[(uint)Cods.ajbloque_Precisión_de_apoyo_alti_no_cero] = "The altimetric control point precision value cannot be zero";
            eng[(uint)Cods.ajbloque_Precisión_de_apoyo_alti_positivo] = "The altimetric control point precision value must be a positive number";
            eng[(uint)Cods.ajbloque_Debe_indicar_precisión_GPS_plani] = "A value for the planimetric GPS precision must be specified";
            eng[(uint)Cods.ajbloque_Precisión_de_GPS_plani_no_número] = "The text written for the planimetric GPS precision is not a number";
            eng[(uint)Cods.ajbloque_Precisión_de_GPS_plani_no_cero] = "The planimetric GPS precision value cannot be zero";
            eng[(uint)Cods.ajbloque_Precisión_de_GPS_plani_positivo] = "The planimetric GPS precision value must be a positive number";
            eng[(uint)Cods.ajbloque_Debe_indicar_precisión_GPS_alti] = "A value for the altimetric GPS precision must be specified";
            eng[(uint)Cods.ajbloque_Precisión_de_GPS_alti_no_número] = "The text written for the altimetric GPS precision is not a number";
            eng[(uint)Cods.ajbloque_Precisión_de_GPS_alti_no_cero] = "The altimetric GPS precision value cannot be zero";
            eng[(uint)Cods.ajbloque_Precisión_de_GPS_alti_positivo] = "The altimetric GPS precision value must be a positive number";
            // The Greek letters in the text match those in the enum member name.
            eng[(uint)Cods.ajbloque_Debe_indicar_precisión_INS_ΩΦ] = "A value for the INS Ω and Φ precision must be specified";
            eng[(uint)Cods.ajbloque_Precisión_de_INS_ΩΦ_no_número] = "The text written for the INS Ω and Φ precision is not a number";
            eng[(uint)Cods.ajbloque_Precisión_de_INS_ΩΦ_no_cero] = "The INS Ω and Φ precision value cannot be zero";
            eng[(uint)Cods.ajbloque_Precisión_de_INS_ΩΦ_positivo] = "The INS Ω and Φ precision value must be a positive number";
            eng[(uint)Cods.ajbloque_Debe_indicar_precisión_INS_Kappa] = "A value for the INS Kappa precision must be specified";
            eng[(uint)Cods.ajbloque_Precisión_de_INS_Kappa_no_número] = "The text written for the INS Kappa precision is not a number";
            eng[(uint)Cods.ajbloque_Precisión_de_INS_Kappa_no_cero] = "The INS Kappa precision value cannot be zero";
            eng[(uint)Cods.ajbloque_Precisión_de_INS_Kappa_positivo] = "The INS Kappa precision value must be a positive number";
            eng[(uint)Cods.Valor_de_ondulación_del_geoide_erróneo] = "Wrong value for the geoid ondulation";
            eng[(uint)Cods.Parámetros_a_calcular] = "Parameter settings";
            eng[(uint)Cods.Focal] = "Focal length";
            eng[(uint)Cods.Punto_principal] = "Principal point";
            eng[(uint)Cods.Modelo_polinómico] = "Polynomial model";
            eng[(uint)Cods.Impar] = "Odd";
            eng[(uint)Cods.Completo] = "Complete";
            eng[(uint)Cods.Radial_tangencial] = "Radial / tangential";
            eng[(uint)Cods.Vector_giratorio] = "Rotating vector";
            eng[(uint)Cods.Función_de_distorsión] = "Function of distortion";
            eng[(uint)Cods.Radial_simétrica] = "Radial, symmetric";
            eng[(uint)Cods.Tangencial_sim] = "Tangential, sym.";
            eng[(uint)Cods.Asimétricas] = "Asymmetric";
            eng[(uint)Cods.Radial] = "Radial";
            eng[(uint)Cods.Tangencial] = "Tangential";
            eng[(uint)Cods.Serie1] = "Series 1";
            eng[(uint)Cods.Serie2] = "Series 2";
            eng[(uint)Cods.Errores_sistemáticos_GPS] = "Systematic errors of GPS and INS";
            eng[(uint)Cods.Sin_errores_0] = "Error free (Type 0)";
            eng[(uint)Cods.Permanente_Offset] = "Permanent (Offset)";
            eng[(uint)Cods.Constante_1] = "Constant (Type 1)";
            eng[(uint)Cods.Lineal_2] = "Linear (Type 2)";
            // Like the Spanish entry, this English message contains a \n line break.
            eng[(uint)Cods.Valor_mínimo_puntos_comunes_erróneo] = "Wrong value for the minimum number of common\npoints to orientate two photographs";
            eng[(uint)Cods.Valor_parámetro_camino_erróneo] = "Wrong value for the path parameter";
            eng[(uint)Cods.Tipo_de_ajuste] = "Type of adjustment";
            eng[(uint)Cods.Fuerza_mmcc] = "Force plain least sq.";
            eng[(uint)Cods.Valores_aproximados] = "Approximate values";
            eng[(uint)Cods.Minimo_número_puntos_comunes] = "Minimum nº of common points to orientate two photographs";
            eng[(uint)Cods.Deduce_automáticamente] = "Automatically guess";
            eng[(uint)Cods.El_siguiente_valor] = "This value";
            eng[(uint)Cods.Parámetro_de_camino] = "Path parameter";
            eng[(uint)Cods.Uso_de_GPS] = "Usage of GPS and INS data";
            eng[(uint)Cods.No_emplear] = "Do not use";
            eng[(uint)Cods.Emplear_si_todos] = "Use if all are present";
            eng[(uint)Cods.Para_los_ficheros_de_entrada] = "For the input files";
            eng[(uint)Cods.Guardar_ruta_relativa] = "Save relative path";
            eng[(uint)Cods.Guardar_ruta_absoluta] = "Save absolute path";
            eng[(uint)Cods.Valor_decimales_fotocoordenadas_erróneo] = "Wrong value for the number of decimal figures for photo coordinates";
            eng[(uint)Cods.Valor_decimales_puntos_erróneo] = "Wrong value for the number of decimal figures for points";
            eng[(uint)Cods.Valor_decimales_GPS_erróneo] = "Wrong value for the number of decimal figures for the GPS";
            eng[(uint)Cods.Valor_decimales_INS_erróneo] = "Wrong value for the number of decimal figures for the INS";
            eng[(uint)Cods.Escritura_de_los_residuos] = "Displaying of residuals";
            eng[(uint)Cods.dos_cifras_significativas] = "2 significant digits";
            eng[(uint)Cods.Número_de_decimales_fijo] = "A fixed number of decimal places";
            eng[(uint)Cods.Deducir] = "Guess";
            eng[(uint)Cods.Este_valor] = "This value";
            // Matrices_de_rotación (211) is written before Fotocoordenadas_breve (210) here, the
            // reverse of setup_esp. Only the code values decide the slots.
            eng[(uint)Cods.Matrices_de_rotación] = "Rotation matrices";
            eng[(uint)Cods.Fotocoordenadas_breve] = "Photo coord.";
            eng[(uint)Cods.Ficheros_Digi1] = "Files .rel, .abs and .abs2";
            eng[(uint)Cods.Ficheros_Digi2] = "Files .f and .mod";
            eng[(uint)Cods.Directorio_de_generación_relativo_a_fotos] = "Directory where to place the files, relative to the photographs file";
            eng[(uint)Cods.Ficheros_IMaster1] = "Files .ext, .pairlist and .rel";
            eng[(uint)Cods.Ficheros_IMaster2] = "Files .imc";
            eng[(uint)Cods.Igual_que_el_idioma_del_programa] = "Same as program language";
            eng[(uint)Cods.Otro] = "Other";
            eng[(uint)Cods.Log_del_ajuste] = "Log of the adjustment";
            eng[(uint)Cods.Log_básico] = "Basic log";
            eng[(uint)Cods.Lectura_y_escritura_de_ficheros] = "File reading and writting";
            eng[(uint)Cods.Proceso] = "Process";
            eng[(uint)Cods.Otros] = "Others";
            eng[(uint)Cods.Logs_de_pdf] = "Logs of the pdf's generation";
            eng[(uint)Cods.Observaciones_GPS] = "GPS/INS observations";
            eng[(uint)Cods.Puntos_de_control] = "Check points";
            eng[(uint)Cods.Estadísticas_de_los_residuos] = "Statistics of the residuals";
            eng[(uint)Cods.Puntos_con_algún_residuo_elevado] = "Points with high residuals";
            eng[(uint)Cods.Parámetros_ajustados] = "Adjusted parametres";
            eng[(uint)Cods.Centros_de_proyección] = "Projection centres";
            eng[(uint)Cods.Puntos] = "Points";
            eng[(uint)Cods.Parámetros_GPS] = "GPS/INS parametres";
            eng[(uint)Cods.Matrices_de_rotación_de_los_fotogramas] = "Rotation matrices of the photographs";
            eng[(uint)Cods.Muestra] = "Sample";
            eng[(uint)Cods.Todos] = "All";
            eng[(uint)Cods.Mostrar_html_al_final] = "Automatically show html when finished the calculation";
            eng[(uint)Cods.Redundancias_parciales] = "Partial redundancies";
            eng[(uint)Cods.Por_grupos] = "Groups";
            eng[(uint)Cods.Por_grupos_a_posteriori] = "Groups, a posteriori";
            eng[(uint)Cods.Covarianzas_Correlaciones] = "Covariances (Cv.) / Correlations (Crr.)";
            eng[(uint)Cods.Cv_ccpp] = "Cv. of the projection centres";
            eng[(uint)Cods.Crr_ccpp] = "Crr. of the projection centres";
            eng[(uint)Cods.Cv_apoyo] = "Cv. of control points";
            eng[(uint)Cods.Crr_apoyo] = "Crr. of control points";
            eng[(uint)Cods.Valor_mínimo_puntos_comunes_modelo_erróneo] = "Wrong value for the minimum number of common points in order to form a model";
            eng[(uint)Cods.Mínimo_puntos_comunes_formar_modelo] = "Least number of common points in order to form a model";
            eng[(uint)Cods.Generación_de_pares] = "Pair generation";
            eng[(uint)Cods.Solo_pares_principales] = "Only the main pairs";
            eng[(uint)Cods.Solo_pasadas_principales] = "Only the main strips";
            eng[(uint)Cods.También_pasadas_secundarias] = "Pairs from secondary strips too";
            eng[(uint)Cods.Todos_con_minimo_puntos_comunes] = "All pairs having the least nº. of common points";
            eng[(uint)Cods.Orientación_de_las_pasadas] = "Strip orientation";
            eng[(uint)Cods.Orientar_las_pasadas_en_el_mismo_sentido] = "Make the strips follow a unique sense";
            eng[(uint)Cods.Transformación_de_ficheros_de_fotogramas] = "Transformation of files: photographs";
            eng[(uint)Cods.Fichero_de_origen] = "Fichero de origen";
            eng[(uint)Cods.Fichero_a_generar] = "Fichero a generar";
            eng[(uint)Cods.Transformar] = "Transformar";
            eng[(uint)Cods.Tarea_terminada] = "Task finished";
            eng[(uint)Cods.No_se_ha_podido_abrir_el_fichero_transfficheros] = "The file transfficheros.dll couldn't be opened";
            eng[(uint)Cods.Debe_indicar_ambos_ficheros] = "Both files have to be specified";
            eng[(uint)Cods.La_extensión_ftm_está_reservada] = "The extension ftm can only be used with marked files";
            eng[(uint)Cods.Transformación_de_ficheros_de_puntos] = "Transformation of files: points";
            eng[(uint)Cods.Transformación_de_ficheros_de_ccpp] = "Transformation of files: cc.pp. and GPS events";
            eng[(uint)Cods.Opciones_del_formato] = "File format options";
            eng[(uint)Cods.Sin_marcar] = "Not marked";
            eng[(uint)Cods.Marcado_prm] = "Marked prm";
            eng[(uint)Cods.Marcado_pym] = "Marked pym";
            eng[(uint)Cods.Tipo0] = "Type 0";
            eng[(uint)Cods.Tipo1] = "Type 1";
            // Code 272 is assigned before Pares_a_generar (269). As elsewhere, the order of lines
            // has no effect.
            eng[(uint)Cods.Transformación_de_ficheros_de_camara] = "Transformation of files: camera files";
            eng[(uint)Cods.Pares_a_generar] = "Pairs to be created";
            eng[(uint)Cods.Pairs_one] = "Only 1ª-2ª";
            eng[(uint)Cods.Pairs_both] = "Both: 1ª-2ª and 2ª-1ª";
            eng[(uint)Cods.Imagen] = "Image";
            eng[(uint)Cods.Foto] = "Photograph";
            // Terreno, code 276, is the last English entry, at the top index of the row.
            eng[(uint)Cods.Terreno] = "Terrain";
        }


        /// <summary>
        /// Fills the Italian row. Codes it leaves null are answered in Spanish by get_texto. As in
        /// the other setup methods, the ajbloque_ codes 127 to 131 and 135 to 139 are left for the
        /// constructor to copy from this row's relativa_ entries.
        /// </summary>
        private static void setup_it()
        {
            it[(uint)Cods.Caption] = "Aerotri";
            it[(uint)Cods.MsgCaption] = "Aerotri";
            it[(uint)Cods.Acercade] = "Su Aerotri";
            it[(uint)Cods.FullTitle] = "Aerotri: Calcolo di triangolazioni d'immagini";
            // This row uses its own manual path under the it folder.
            it[(uint)Cods.Manualpath] = @"Manuales_html\it\Aerotri_it.htm";
            it[(uint)Cods.AbrirTrabajo] = "Apri lavoro";
            it[(uint)Cods.GuardarTrabajo] = "Salva il lavoro";
            it[(uint)Cods.Guardarconfiguración] = "Salva la configurazione attuale come la configurazione per difetto...";
            it[(uint)Cods.Unidades_de_los_giros] = "Unità dei giri";
            it[(uint)Cods.Radianes] = "Radianti";
            it[(uint)Cods.g_centesimales] = "g. centesimali";
            it[(uint)Cods.g_sexagesimales] = "g. sessagesimali";
            it[(uint)Cods.Herramientas] = "Strumenti";
            it[(uint)Cods.Transformación_de_ficheros] = "Trasformazione di file";
            it[(uint)Cods.Fotogramas] = "Fotogrammi";
            it[(uint)Cods.Valores_aproximados_y_apoyo] = "Punti";
            it[(uint)Cods.GPS_INS_ccpp] = "Centri di proiezione ed eventi GPS";
            it[(uint)Cods.Archivos_de_cámara] = "File di camera";
            it[(uint)Cods.Ventana_de_comandos] = "Ventana di commandi";
            it[(uint)Cods.Unión_de_modelos] = "Unione di modelli";
            it[(uint)Cods.Sensor] = "Sensore";
            it[(uint)Cods.Cónico] = "Conico";
            it[(uint)Cods.Modelo_local] = "Modello locale";
            it[(uint)Cods.Datos_de_entrada] = "Dati di entrata";
            it[(uint)Cods.Config_cálculo] = "Configurazione del calcolo";
            it[(uint)Cods.Ficheros_de_salida] = "File d'uscita";
            it[(uint)Cods.Fichero_fotogramas] = "File di fotogrammi";
            // Code 89 is written nowhere in this method, only 101 further down. An Italian lookup
            // of 89 therefore returns the Spanish entry.
            it[(uint)Cods.Fichero_apoyo] = "File di appoggio";
            it[(uint)Cods.Fichero_gps] = "File di GPS/INS";
            it[(uint)Cods.Fichero_cámara] = "File di camera";
            it[(uint)Cods.Un_fichero] = "Un file";
            it[(uint)Cods.Una_carpeta] = "Una cartella";
            it[(uint)Cods.Son_ya_ajustados] = "Sono già valori compensati";
            // The padding spaces are the same as in the other two rows.
            it[(uint)Cods.Precisiones] = "   Precisioni ";
            it[(uint)Cods.Fotocoordenadas] = "Coordinate immagine";
            it[(uint)Cods.Apoyo] = "Appoggio";
            it[(uint)Cods.Planimetría] = "Planimetria";
            it[(uint)Cods.Altimetría] = "Altimetria";
            it[(uint)Cods.GPS] = "GPS";
            it[(uint)Cods.INS] = "INS";
            it[(uint)Cods.Estimador] = "Estimatore";
            it[(uint)Cods.MMcc] = "Minimi cuadrati";
            it[(uint)Cods.Robusto] = "Robusto";
            it[(uint)Cods.Puntos_de_apoyo] = "Punti di appoggio";
            it[(uint)Cods.Fijos] = "Fissi";
            it[(uint)Cods.Variables] = "Variabili";
            it[(uint)Cods.Sistema_de_coordenadas] = "Sistema di coordinate";
            it[(uint)Cods.Config_valores_aproximados] = "Configurazione del calcolo dei valori approssimati";
            it[(uint)Cods.Estimador_robusto] = "Estimatore robusto";
            it[(uint)Cods.Autocalibración] = "Autocalibrazione";
            it[(uint)Cods.Tratamiento_de_las_coordenadas] = "Tratamento delle coordinate";
            it[(uint)Cods.Fotocoordenadas_xy] = "Coordinate immagine x/y";
            it[(uint)Cods.Apoyo_XY] = "Appoggio X/Y";
            it[(uint)Cods.Apoyo_PlaniZ] = "Appoggio Planim./Z";
            it[(uint)Cods.Individual] = "Individuale";
            it[(uint)Cods.Conjunto] = "Congiunto";
            it[(uint)Cods.GPS_INS] = "GPS/INS";
            it[(uint)Cods.Errores_sistemáticos] = "Errori sistematici";
            it[(uint)Cods.Offset] = "Offset";
            it[(uint)Cods.No_error] = "No";
            it[(uint)Cods.Constante] = "Costante";
            it[(uint)Cods.Lineal] = "Lineare";
            it[(uint)Cods.Calcular_fotos_intermedias] = "Calcolare fotogrammi intermezzi del file GPS/INS";
            it[(uint)Cods.Interpolar_residuos] = "Interpolare residui";
            it[(uint)Cods.Diferencia_INS_kappa] = "In caso di differenza tra i valori del sistema inerziale e i giri delle fotografie";
            it[(uint)Cods.Cámara_girada] = "La camera era girata";
            it[(uint)Cods.Fotos_giradas] = "Le fotografie furono girate a posteriori";
            it[(uint)Cods.Escala_marcas_residuos] = "Scala per i segni dei residui";
            it[(uint)Cods.Opciones_generales] = "Opzioni generali";
            it[(uint)Cods.Ficheros_pdf] = "File pdf";
            it[(uint)Cods.Símbolos_unidades] = "Símboli delle unità";
            it[(uint)Cods.Cifras_decimales] = "Cifre decimali";
            it[(uint)Cods.Pares] = "Pari";
            it[(uint)Cods.Ficheros_de_información] = "File d'informazione";
            it[(uint)Cods.Texto] = "Testo";
            it[(uint)Cods.Binario] = "Binario";
            it[(uint)Cods.Hoja_pdf] = "Foglio di sintesi in pdf";
            it[(uint)Cods.Valores_ajustados] = "Valori compensati";
            it[(uint)Cods.Centros_puros] = "Centri puri";
            it[(uint)Cods.Hoja_pdf_int] = "Foglio pdf";
            it[(uint)Cods.Gráfico] = "Grafico";
            it[(uint)Cods.Archivo_ini] = "File ini";
            it[(uint)Cods.Otros_ficheros] = "Altri file";
            it[(uint)Cods.Residuos] = "Residui";
            it[(uint)Cods.Incrementos] = "Incrementi dei valori approssimati";
            it[(uint)Cods.Residuos_elevados] = "Residui elevati";
            it[(uint)Cods.Estadísticas] = "Statistiche";
            it[(uint)Cods.Ficheros_log] = "File log";
            it[(uint)Cods.Gráfico_de_residuos] = "Grafico dei residui";
            it[(uint)Cods.Sólo_valores_aproximados] = "Solo valori approssimati";
            it[(uint)Cods.Ajuste_completo] = "Compensazione completa";
            it[(uint)Cods.Calcular] = "Calcola";
            it[(uint)Cods.Cálculo_terminado] = "Calcolo finito";
            it[(uint)Cods.Calculando_valores_aproximados] = "Calcolando valori approssimati";
            it[(uint)Cods.Realizando_el_ajuste_del_bloque] = "Realizzando la compensazione del blocco";
            it[(uint)Cods.Esperando_a_que_termine_el_cálculo] = "Aspettando che finisca il calcolo";
            it[(uint)Cods.Leyendo_el_fichero_de_trabajo] = "Leggendo il file di lavoro";
            it[(uint)Cods.Escribiendo_el_fichero_de_trabajo] = "Scrivendo il file di lavoro";
            it[(uint)Cods.Escribiendo_el_fichero_de_configuración] = "Scrivendo il file di configurazione";
            it[(uint)Cods.De_esta_manera_la_configuración] = "La configurazione attuale sarà la che mostre il programa sempre nella sua apertura.";
            it[(uint)Cods.Fichero_de_valores_aproximados] = "File di valori approssimati";
            it[(uint)Cods.Fichero_de_modelo_local] = "File di modello locale";
            // The library name inside this text matches the other rows.
            it[(uint)Cods.No_se_ha_podido_abrir_ajbloque] = "Non è possibile aprire il file ajbloque.dll";
            it[(uint)Cods.Desea_continuar_con_el_ajuste] = "Vuoi continuare la compensazione?";
            // The trailing colon and space match the other rows for code 105.
            it[(uint)Cods.Error_en_valores_aproximados] = "Errore nel calcolo di valori approssimati: ";
            it[(uint)Cods.Mirar_el_fichero_de_proceso] = "Mira la fine del file di processo (.pro)";
            // The leading comma is kept here as well, so this is a tail fragment like the Spanish
            // and English entries.
            it[(uint)Cods.para_posibles_puntos_erróneos] = ", per l'informazione interessante ai possibile punti erronei.";
            // The \" escapes put literal double quotes around the button name inside the text.
            it[(uint)Cods.Si_desea_continuar] = "Se vuoi continuare e tentare di compensare il blocco, devi premere un'altra volta il pulsante \"Calcola\"";
            it[(uint)Cods.Debe_indicar_modelo_local] = "Deve indicare un file di modello locale";
            it[(uint)Cods.Debe_indicar_apoyo] = "Deve indicare un file di appoggio";
            it[(uint)Cods.Desea_calcular_en_sistema_arbitrario] = "Vuoi calcolare nonostante in un sistema di coordinate arbitrario (i punti di appoggio e i dati GPS esistenti saranno rispettati)?";
            it[(uint)Cods.Error_en_la_escritura_del_fichero_de_trabajo] = "Errore nella scritura del file di lavoro.";
            it[(uint)Cods.No_se_pudo_abrir_para_escribirlo] = "Non è stato possibile aprire il file per scriverlo";
            it[(uint)Cods.El_fichero_no_se_escribió_correctamente] = "Il file non è stato scrito correttamente";
            // As in the other rows, code 115 is set explicitly, so Italian lookups for it never
            // reach the Spanish fallback.
            it[(uint)Cods.PREPARA_RELATIVA_BASE] = "";
            it[(uint)Cods.relativa_Debe_indicar_fotogramas] = "Deve indicare un file di fotogrammi";
            it[(uint)Cods.relativa_Nombre_fotogramas_no_válido] = "Il nome indicato per il file di fotogrammi contiene caratteri invalidi";
            it[(uint)Cods.relativa_La_extensión_ftm_está_reservada] = "Errore nel nome del file di fotogrammi: l'estensione ftm solo può utilizzarsi con file di Aerotri";
            it[(uint)Cods.relativa_Debe_indicar_cámara] = "Deve indicare un file di camera";
            it[(uint)Cods.relativa_Nombre_cámara_no_válido] = "Il nome indicato per il file di camera contiene caratteri invalidi";
            it[(uint)Cods.relativa_Nombre_GPSINS_no_válido] = "Il nome indicato per il file di GPS/INS contiene caratteri invalidi";
            it[(uint)Cods.relativa_Debe_indicar_precisión_de_fotocoordenadas] = "Deve indicare un valore per la precisione delle coordinate immagine";
            it[(uint)Cods.relativa_Precisión_de_fotocoordenadas_no_número] = "Il testo scritto per la precisione delle coordinate immagine non è un numero";
            it[(uint)Cods.relativa_Precisión_de_fotocoordenadas_no_cero] = "Il valore indicato per la precisione delle coordinate immagine non può essere zero";
            it[(uint)Cods.relativa_Precisión_de_fotocoordenadas_positivo] = "Il valore indicato per la precisione delle coordinate immagine dev'essere positivo";
            // Code 126 is followed directly by 132 here too. The codes in between come from the
            // constructor's copy loop.
            it[(uint)Cods.PREPARA_ABSOLUTA_BASE] = "";
            it[(uint)Cods.ajbloque_Debe_indicar_valores_aproximados] = "Deve indicare un file di valori approssimati";
            it[(uint)Cods.ajbloque_Nombre_valores_aproximados_no_válido] = "Il nome indicato per il file di valori approssimati contiene caratteri invalidi";
            it[(uint)Cods.ajbloque_Nombre_apoyo_no_válido] = "Il nome indicato per il file di appoggio contiene caratteri invalidi";
            // The Italian precision blocks repeat the Spanish code order, 140 to 163, four
            // messages per quantity.
            it[(uint)Cods.ajbloque_Debe_indicar_precisión_apoyo_plani] = "Deve indicare un valore per la precisione planimetrica dell'appoggio";
            it[(uint)Cods.ajbloque_Precisión_de_apoyo_plani_no_número] = "Il testo scritto per la precisione planimetrica dell'appoggio non è un numero";
            it[(uint)Cods.ajbloque_Precisión_de_apoyo_plani_no_cero] = "Il valore indicato per la precisione planimetrica dell'appoggio non può essere zero";
            it[(uint)Cods.ajbloque_Precisión_de_apoyo_plani_positivo] = "Il valore indicato per la precisione planimetrica dell'appoggio dev'essere positivo";
            it[(uint)Cods.ajbloque_Debe_indicar_precisión_apoyo_alti] = "Deve indicare un valore per la precisione altimetrica dell'appoggio";
            it[(uint)Cods.ajbloque_Precisión_de_apoyo_alti_no_número] = "Il testo scritto per la precisione altimetrica dell'appoggio non è un numero";
            it[(uint)Cods.ajbloque_Precisión_de_apoyo_alti_no_cero] = "Il valore indicato per la precisione altimetrica dell'appoggio non può essere zero";
            it[(uint)Cods.ajbloque_Precisión_de_apoyo_alti_positivo] = "Il valore indicato per la precisione altimetrica dell'appoggio dev'essere positivo";
            it[(uint)Cods.ajbloque_Debe_indicar_precisión_GPS_plani] = "Deve indicare un valore per la precisione planimetrica del GPS";
            it[(uint)Cods.ajbloque_Precisión_de_GPS_plani_no_número] = "Il testo scritto per la precisione planimetrica del GPS non è un numero";
            it[(uint)Cods.ajbloque_Precisión_de_GPS_plani_no_cero] = "Il valore indicato per la precisione planimetrica del GPS non può essere zero";
            it[(uint)Cods.ajbloque_Precisión_de_GPS_plani_positivo] = "Il valore indicato per la precisione planimetrica del GPS dev'essere positivo";
            it[(uint)Cods.ajbloque_Debe_indicar_precisión_GPS_alti] = "Deve indicare un valore per la precisione altimetrica del GPS";
            it[(uint)Cods.ajbloque_Precisión_de_GPS_alti_no_número] = "Il testo scritto per la precisione altimetrica del GPS non è un numero";
            it[(uint)Cods.ajbloque_Precisión_de_GPS_alti_no_cero] = "Il valore indicato per la precisione altimetrica del GPS non può essere zero";
            it[(uint)Cods.ajbloque_Precisión_de_GPS_alti_positivo] = "Il valore indicato per la precisione altimetrica del GPS dev'essere positivo";
            // Ω and Φ appear in the text exactly as in the enum member name.
            it[(uint)Cods.ajbloque_Debe_indicar_precisión_INS_ΩΦ] = "Deve indicare un valore per la precisione Ω e Φ dell'INS";
            it[(uint)Cods.ajbloque_Precisión_de_INS_ΩΦ_no_número] = "Il testo scritto per la precisione Ω e Φ dell'INS non è un numero";
            it[(uint)Cods.ajbloque_Precisión_de_INS_ΩΦ_no_cero] = "Il valore indicato per la precisione Ω e Φ dell'INS non può essere zero";
            it[(uint)Cods.ajbloque_Precisión_de_INS_ΩΦ_positivo] = "Il valore indicato per la precisione Ω e Φ dell'INS dev'essere positivo";
            it[(uint)Cods.ajbloque_Debe_indicar_precisión_INS_Kappa] = "Deve indicare un valore per la precisione Kappa dell'INS";
            it[(uint)Cods.ajbloque_Precisión_de_INS_Kappa_no_número] = "Il testo scritto per la precisione Kappa dell'INS non è un numero";
            it[(uint)Cods.ajbloque_Precisión_de_INS_Kappa_no_cero] = "Il valore indicato per la precisione Kappa dell'INS non può essere zero";
            it[(uint)Cods.ajbloque_Precisión_de_INS_Kappa_positivo] = "Il valore indicato per la precisione Kappa dell'INS dev'essere positivo";
            it[(uint)Cods.Valor_de_ondulación_del_geoide_erróneo] = "Valore di ondulazione del geoide erroneo";
            it[(uint)Cods.Parámetros_a_calcular] = "Parametri da calcolare";
            it[(uint)Cods.Focal] = "Focale";
            it[(uint)Cods.Punto_principal] = "Punto principale";
            it[(uint)Cods.Modelo_polinómico] = "Modello polinomico";
            it[(uint)Cods.Impar] = "Impari";
            it[(uint)Cods.Completo] = "Completo";
            it[(uint)Cods.Radial_tangencial] = "Radiale / tangenziale";
            it[(uint)Cods.Vector_giratorio] = "Vettore giratorio";
            it[(uint)Cods.Función_de_distorsión] = "Funzione di distorsione";
            it[(uint)Cods.Radial_simétrica] = "Radiale simmetrica";
            it[(uint)Cods.Tangencial_sim] = "Tangenziale sim.";
            it[(uint)Cods.Asimétricas] = "Asimmetriche";
            it[(uint)Cods.Radial] = "Radiale";
            it[(uint)Cods.Tangencial] = "Tangenziale";
            it[(uint)Cods.Serie1] = "Serie 1";
            it[(uint)Cods.Serie2] = "Serie 2";
            it[(uint)Cods.Errores_sistemáticos_GPS] = "Errori sistematici del GPS e dell'INS";
            it[(uint)Cods.Sin_errores_0] = "Senza errori (Tipo 0)";
            it[(uint)Cods.Permanente_Offset] = "Permanente (Offset)";
            it[(uint)Cods.Constante_1] = "Costante (Tipo 1)";
            it[(uint)Cods.Lineal_2] = "Lineare (Tipo 2)";
            // The \n inside this message splits it into two lines, as in the other rows.
            it[(uint)Cods.Valor_mínimo_puntos_comunes_erróneo] = "Valore del minimo numero di punti comuni\nper l'orientazione di due fotogrammi erroneo";
            it[(uint)Cods.Valor_parámetro_camino_erróneo] = "Valore del parametro di camino erroneo";
            it[(uint)Cods.Tipo_de_ajuste] = "Tipo di calcolo";
            it[(uint)Cods.Fuerza_mmcc] = "Forza mm.cc. puro";
            it[(uint)Cods.Valores_aproximados] = "Valori approssimati";
            it[(uint)Cods.Minimo_número_puntos_comunes] = "Minimo nº di punti comuni per l'orientazione di due fotogrammi";
            it[(uint)Cods.Deduce_automáticamente] = "Deduce automaticamente";
            it[(uint)Cods.El_siguiente_valor] = "Questo valore";
            it[(uint)Cods.Parámetro_de_camino] = "Parametro di camino";
            it[(uint)Cods.Uso_de_GPS] = "Uso delle coordinate GPS e INS";
            it[(uint)Cods.No_emplear] = "Non impiegare";
            it[(uint)Cods.Emplear_si_todos] = "Impiegare se tutti sono presenti";
            it[(uint)Cods.Para_los_ficheros_de_entrada] = "Per i file di entrata";
            it[(uint)Cods.Guardar_ruta_relativa] = "Salva il pathname relativo";
            it[(uint)Cods.Guardar_ruta_absoluta] = "Salva il pathname assoluto";
            it[(uint)Cods.Valor_decimales_fotocoordenadas_erróneo] = "Valore erroneo di numero di cifre decimali per le coordinate immagine";
            it[(uint)Cods.Valor_decimales_puntos_erróneo] = "Valore erroneo di numero di cifre decimali per i punti";
            it[(uint)Cods.Valor_decimales_GPS_erróneo] = "Valore erroneo di numero di cifre decimali per il GPS";
            it[(uint)Cods.Valor_decimales_INS_erróneo] = "Valore erroneo di numero di cifre decimali per l'INS";
            it[(uint)Cods.Escritura_de_los_residuos] = "Escritura dei residui";
            it[(uint)Cods.dos_cifras_significativas] = "2 cifre significanti";
            it[(uint)Cods.Número_de_decimales_fijo] = "Numero di decimali fissi";
            it[(uint)Cods.Deducir] = "Dedurre";
            it[(uint)Cods.Este_valor] = "Questo valore";
            it[(uint)Cods.Matrices_de_rotación] = "Matrice di rotazione";
            it[(uint)Cods.Fotocoordenadas_breve] = "Coord. immagine";
            it[(uint)Cods.Ficheros_Digi1] = "File .rel, .abs e .abs2";
            it[(uint)Cods.Ficheros_Digi2] = "File .f e .mod";
            it[(uint)Cods.Directorio_de_generación_relativo_a_fotos] = "Direttorio dove generare i file, in relazione al file di fotogrammi";
            it[(uint)Cods.Ficheros_IMaster1] = "File .ext, .pairlist e .rel";
            it[(uint)Cods.Ficheros_IMaster2] = "File .imc";
            it[(uint)Cods.Igual_que_el_idioma_del_programa] = "Uguale che l'idioma del programma";
            it[(uint)Cods.Otro] = "Altro";
            it[(uint)Cods.Log_del_ajuste] = "Log della compensazione";
            it[(uint)Cods.Log_básico] = "Log basico";
            it[(uint)Cods.Lectura_y_escritura_de_ficheros] = "Lettura ed escritura di file";
            it[(uint)Cods.Proceso] = "Processo";
            it[(uint)Cods.Otros] = "Altri";
            it[(uint)Cods.Logs_de_pdf] = "Logs della generazione dei pdf";
            it[(uint)Cods.Observaciones_GPS] = "Osservazioni GPS/INS";
            it[(uint)Cods.Puntos_de_control] = "Punti di controllo";
            it[(uint)Cods.Estadísticas_de_los_residuos] = "Statistiche dei residui";
            it[(uint)Cods.Puntos_con_algún_residuo_elevado] = "Punti con residui elevati";
            it[(uint)Cods.Parámetros_ajustados] = "Parametri compensati";
            it[(uint)Cods.Centros_de_proyección] = "Centri di proiezione";
            it[(uint)Cods.Puntos] = "Punti";
            it[(uint)Cods.Parámetros_GPS] = "Parametri GPS/INS";
            it[(uint)Cods.Matrices_de_rotación_de_los_fotogramas] = "Matrice di rotazione dei fotogrammi";
            it[(uint)Cods.Muestra] = "Camipone";
            it[(uint)Cods.Todos] = "Tutti";
            it[(uint)Cods.Mostrar_html_al_final] = "Mostrare automaticamente html al terminare il calcolo";
            it[(uint)Cods.Redundancias_parciales] = "Ridondanza parziale";
            it[(uint)Cods.Por_grupos] = "Per gruppi";
            it[(uint)Cods.Por_grupos_a_posteriori] = "Per gruppi, a posteriori";
            it[(uint)Cods.Covarianzas_Correlaciones] = "Covarianze (Cv.) / Correlazioni (Crr.)";
            it[(uint)Cods.Cv_ccpp] = "Cvr. dei centri di proiezione";
            it[(uint)Cods.Crr_ccpp] = "Crr. dei centri di proiezione";
            it[(uint)Cods.Cv_apoyo] = "Cv. dei punti di appoggio";
            it[(uint)Cods.Crr_apoyo] = "Crr. dei punti di appoggio";
            it[(uint)Cods.Valor_mínimo_puntos_comunes_modelo_erróneo] = "Valore erroneo del minimo número di punti comuni per formare modello";
            it[(uint)Cods.Mínimo_puntos_comunes_formar_modelo] = "Minimo número di punti comuni per formare modello";
            it[(uint)Cods.Generación_de_pares] = "Generación de pares";
            it[(uint)Cods.Solo_pares_principales] = "Solo pares principales";
            it[(uint)Cods.Solo_pasadas_principales] = "Solo pasadas principales";
            it[(uint)Cods.También_pasadas_secundarias] = "También pares de las pasadas secundarias";
            it[(uint)Cods.Todos_con_minimo_puntos_comunes] = "Todos con el mínimo nº. de puntos en común";
            it[(uint)Cods.Orientación_de_las_pasadas] = "Orientación de las pasadas";
            it[(uint)Cods.Orientar_las_pasadas_en_el_mismo_sentido] = "Orientar las pasadas en el mismo sentido";
            it[(uint)Cods.Transformación_de_ficheros_de_fotogramas] = "Trasformazione di file di fotogrammi";
            it[(uint)Cods.Fichero_de_origen] = "File originale";
            it[(uint)Cods.Fichero_a_generar] = "File da generare";
            it[(uint)Cods.Transformar] = "Trasforma";
            it[(uint)Cods.Tarea_terminada] = "Compito finito";
            it[(uint)Cods.No_se_ha_podido_abrir_el_fichero_transfficheros] = "Non è possibile aprire il file transfficheros.dll";
            it[(uint)Cods.Debe_indicar_ambos_ficheros] = "Deve indicare ambedue file";
            it[(uint)Cods.La_extensión_ftm_está_reservada] = "L'estensione ftm solo può utilizzarsi con file segnati";
            it[(uint)Cods.Transformación_de_ficheros_de_puntos] = "Trasformazione di file di punti";
            it[(uint)Cods.Transformación_de_ficheros_de_ccpp] = "Trasformazione di file di cc.pp. ed eventi GPS";
            it[(uint)Cods.Opciones_del_formato] = "Opzioni del formato";
            it[(uint)Cods.Sin_marcar] = "Senza segnare";
            it[(uint)Cods.Marcado_prm] = "Segnato prm";
            it[(uint)Cods.Marcado_pym] = "Segnato pym";
            it[(uint)Cods.Tipo0] = "Tipo 0";
            it[(uint)Cods.Tipo1] = "Tipo 1";
            it[(uint)Cods.Transformación_de_ficheros_de_camara] = "Trasformazione di file di camera";
            it[(uint)Cods.Pares_a_generar] = "Pari da generare";
            it[(uint)Cods.Pairs_one] = "Soltanto 1ª-2ª";
            // The ª characters are kept as written, as in the other rows.
            it[(uint)Cods.Pairs_both] = "Ambedue: 1ª-2ª e 2ª-1ª";
            it[(uint)Cods.Imagen] = "Immagine";
            it[(uint)Cods.Foto] = "Foto";
            // Terreno is the last Italian entry, at index 276.
            it[(uint)Cods.Terreno] = "Terreno";
        }


        // Códigos de los textos
        public enum Cods : uint
        {
            /// <summary>
            /// Every member has an explicit value, so reordering members never changes a code. Two
            /// members with the same number would share one slot in each row, and the later
            /// assignment in a setup method would win. A skipped number only leaves a slot that
            /// stays null.
            /// </summary>
            Caption = 0, MsgCaption = 1, Acercade = 2, FullTitle = 3, Manualpath = 4, AbrirTrabajo = 5, GuardarTrabajo = 6,
            Guardarconfiguración = 7, Unidades_de_los_giros = 8, Radianes = 9, g_centesimales = 10, g_sexagesimales = 11,
            /// <summary>
            /// The numbering does not follow the setup methods' order. For example,
            /// Valores_ajustados is 65 while its neighbours in the setup lines are 74 and 75.
            /// </summary>
            Herramientas = 12, Transformación_de_ficheros = 13, Fotogramas = 14, Valores_aproximados_y_apoyo = 15,
            Unión_de_modelos = 16, Sensor = 17, Cónico = 18, Modelo_local = 19, Datos_de_entrada = 20, Config_cálculo = 21, Ficheros_de_salida = 22, Fichero_fotogramas = 23,
            Fichero_apoyo = 24, Fichero_gps = 25, Fichero_cámara = 26, Un_fichero = 27, Una_carpeta = 28, Son_ya_ajustados = 29,
            Precisiones = 30, Fotocoordenadas = 31, Apoyo = 32, Planimetría = 33, Altimetría = 34, GPS = 35, INS = 36, Estimador = 37, MMcc = 38, Robusto = 39,
            Puntos_de_apoyo = 40, Fijos = 41, Variables = 42, Sistema_de_coordenadas = 43, Config_valores_aproximados = 44, Estimador_robusto = 45,
            Autocalibración = 46, Tratamiento_de_las_coordenadas = 47, Fotocoordenadas_xy = 48, Apoyo_XY = 49, Apoyo_PlaniZ = 50, Individual = 51,
            Conjunto = 52, GPS_INS = 53, Errores_sistemáticos = 54, Offset = 55, No_error = 56, Constante = 57, Lineal = 58, Calcular_fotos_intermedias = 59,
            Interpolar_residuos = 60, Diferencia_INS_kappa = 61, Cámara_girada = 62, Fotos_giradas = 63, Escala_marcas_residuos = 64, Valores_ajustados = 65,
            Opciones_generales = 66, Ficheros_pdf = 67, Símbolos_unidades = 68, Cifras_decimales = 69, Pares = 70, Ficheros_de_información = 71, Texto = 72, Binario = 73,
            Hoja_pdf = 74, Centros_puros = 75, Gráfico = 76, Archivo_ini = 77, Otros_ficheros = 78, Residuos = 79, Estadísticas = 80, Ficheros_log = 81,
            /// <summary>
            /// GPS_INS_ccpp, Archivos_de_cámara and Ventana_de_comandos take codes 86 to 88, after
            /// the general labels, even though the setup lines place them near 15.
            /// </summary>
            Gráfico_de_residuos = 82, Sólo_valores_aproximados = 83, Ajuste_completo = 84, Calcular = 85, GPS_INS_ccpp = 86, Archivos_de_cámara = 87,
            /// <summary>
            /// Code 89 (Fichero_valores_aproximados) and code 101 (Fichero_de_valores_aproximados)
            /// are different members, and the Italian row sets only 101.
            /// </summary>
            Ventana_de_comandos = 88, Fichero_valores_aproximados = 89, Incrementos = 90, Residuos_elevados = 91, Hoja_pdf_int = 92, Cálculo_terminado = 93, Calculando_valores_aproximados = 94,
            Realizando_el_ajuste_del_bloque = 95, Esperando_a_que_termine_el_cálculo = 96, Leyendo_el_fichero_de_trabajo = 97, Escribiendo_el_fichero_de_trabajo = 98,
            Escribiendo_el_fichero_de_configuración = 99, De_esta_manera_la_configuración = 100, Fichero_de_valores_aproximados = 101, Fichero_de_modelo_local = 102,
            No_se_ha_podido_abrir_ajbloque = 103, Desea_continuar_con_el_ajuste = 104, Error_en_valores_aproximados = 105, Mirar_el_fichero_de_proceso = 106, para_posibles_puntos_erróneos = 107,
            Si_desea_continuar = 108, Debe_indicar_modelo_local = 109, Debe_indicar_apoyo = 110, Desea_calcular_en_sistema_arbitrario = 111, Error_en_la_escritura_del_fichero_de_trabajo = 112,
            No_se_pudo_abrir_para_escribirlo = 113, El_fichero_no_se_escribió_correctamente = 114,
            /// <summary>
            /// The relativa_ group spans 116 to 125, right after the marker 115. All ten of its
            /// members are copied into ajbloque_ codes by the constructor.
            /// </summary>
            PREPARA_RELATIVA_BASE = 115, relativa_Debe_indicar_fotogramas = 116, relativa_Nombre_fotogramas_no_válido = 117, relativa_La_extensión_ftm_está_reservada = 118, relativa_Debe_indicar_cámara = 119,
            relativa_Nombre_cámara_no_válido = 120, relativa_Nombre_GPSINS_no_válido = 121, relativa_Debe_indicar_precisión_de_fotocoordenadas = 122, relativa_Precisión_de_fotocoordenadas_no_número = 123,
            relativa_Precisión_de_fotocoordenadas_no_cero = 124, relativa_Precisión_de_fotocoordenadas_positivo = 125,
            /// <summary>
            /// The ajbloque_ group spans 127 to 163 after the marker 126. Codes 127 to 131 and 135
            /// to 139 are filled by copying, and the rest are written by each setup method.
            /// </summary>
            PREPARA_ABSOLUTA_BASE = 126, ajbloque_Debe_indicar_fotogramas = 127, ajbloque_Nombre_fotogramas_no_válido = 128, ajbloque_La_extensión_ftm_está_reservada = 129, ajbloque_Debe_indicar_cámara = 130,
            ajbloque_Nombre_cámara_no_válido = 131, ajbloque_Debe_indicar_valores_aproximados = 132,
            ajbloque_Nombre_valores_aproximados_no_válido = 133, ajbloque_Nombre_apoyo_no_válido = 134, ajbloque_Nombre_GPSINS_no_válido = 135,
            /// <summary>
            /// Codes 136 to 139 are the copied photo-coordinate precision messages. The directly
            /// written precision blocks start at 140.
            /// </summary>
            ajbloque_Debe_indicar_precisión_de_fotocoordenadas = 136, ajbloque_Precisión_de_fotocoordenadas_no_número = 137, ajbloque_Precisión_de_fotocoordenadas_no_cero = 138,
            ajbloque_Precisión_de_fotocoordenadas_positivo = 139, ajbloque_Debe_indicar_precisión_apoyo_plani = 140, ajbloque_Precisión_de_apoyo_plani_no_número = 141, ajbloque_Precisión_de_apoyo_plani_no_cero = 142,
            ajbloque_Precisión_de_apoyo_plani_positivo = 143, ajbloque_Debe_indicar_precisión_apoyo_alti = 144, ajbloque_Precisión_de_apoyo_alti_no_número = 145, ajbloque_Precisión_de_apoyo_alti_no_cero = 146,
            ajbloque_Precisión_de_apoyo_alti_positivo = 147, ajbloque_Debe_indicar_precisión_GPS_plani = 148, ajbloque_Precisión_de_GPS_plani_no_número = 149, ajbloque_Precisión_de_GPS_plani_no_cero = 150,
            ajbloque_Precisión_de_GPS_plani_positivo = 151, ajbloque_Debe_indicar_precisión_GPS_alti = 152, ajbloque_Precisión_de_GPS_alti_no_número = 153, ajbloque_Precisión_de_GPS_alti_no_cero = 154,
            ajbloque_Precisión_de_GPS_alti_positivo = 155, ajbloque_Debe_indicar_precisión_INS_ΩΦ = 156, ajbloque_Precisión_de_INS_ΩΦ_no_número = 157, ajbloque_Precisión_de_INS_ΩΦ_no_cero = 158,
            ajbloque_Precisión_de_INS_ΩΦ_positivo = 159, ajbloque_Debe_indicar_precisión_INS_Kappa = 160, ajbloque_Precisión_de_INS_Kappa_no_número = 161, ajbloque_Precisión_de_INS_Kappa_no_cero = 162,
            /// <summary>
            /// Code 163 closes the ajbloque_ group. The codes from 164 on are ordinary labels and
            /// messages.
            /// </summary>
            ajbloque_Precisión_de_INS_Kappa_positivo = 163, Valor_de_ondulación_del_geoide_erróneo = 164, Parámetros_a_calcular = 165,
            Focal = 166, Punto_principal = 167, Modelo_polinómico = 168, Impar = 169, Completo = 170, Radial_tangencial = 171, Vector_giratorio = 172, Función_de_distorsión = 173, Radial_simétrica = 174,
            Tangencial_sim = 175, Asimétricas = 176, Radial = 177, Tangencial = 178, Serie1 = 179, Serie2 = 180, Errores_sistemáticos_GPS = 181, Sin_errores_0 = 182, Permanente_Offset = 183,
            Constante_1 = 184, Lineal_2 = 185, Valor_mínimo_puntos_comunes_erróneo = 186, Valor_parámetro_camino_erróneo = 187,
            Tipo_de_ajuste = 188, Fuerza_mmcc = 189, Valores_aproximados = 190, Minimo_número_puntos_comunes = 191, Deduce_automáticamente = 192, El_siguiente_valor = 193, Parámetro_de_camino = 194,
            Uso_de_GPS = 195, No_emplear = 196, Emplear_si_todos = 197, Para_los_ficheros_de_entrada = 198, Guardar_ruta_relativa = 199, Guardar_ruta_absoluta = 200, Valor_decimales_fotocoordenadas_erróneo = 201,
            Valor_decimales_puntos_erróneo = 202, Valor_decimales_GPS_erróneo = 203, Valor_decimales_INS_erróneo = 204, Escritura_de_los_residuos = 205, dos_cifras_significativas = 206, Número_de_decimales_fijo = 207,
            Deducir = 208, Este_valor = 209, Fotocoordenadas_breve = 210, Matrices_de_rotación = 211, Ficheros_Digi1 = 212, Ficheros_Digi2 = 213, Directorio_de_generación_relativo_a_fotos = 214, Ficheros_IMaster1 = 215, Ficheros_IMaster2 = 216,
            Igual_que_el_idioma_del_programa = 217, Otro = 218, Log_del_ajuste = 219, Log_básico = 220, Lectura_y_escritura_de_ficheros = 221, Proceso = 222, Otros = 223, Logs_de_pdf = 224, Observaciones_GPS = 225,
            Puntos_de_control = 226, Estadísticas_de_los_residuos = 227, Puntos_con_algún_residuo_elevado = 228, Parámetros_ajustados = 229, Centros_de_proyección = 230, Puntos = 231, Parámetros_GPS = 232,
            Matrices_de_rotación_de_los_fotogramas = 233, Muestra = 234, Todos = 235, Mostrar_html_al_final = 236, Redundancias_parciales = 237, Por_grupos = 238, Por_grupos_a_posteriori = 239,
            Covarianzas_Correlaciones = 240, Cv_ccpp = 241, Crr_ccpp = 242, Cv_apoyo = 243, Crr_apoyo = 244, Valor_mínimo_puntos_comunes_modelo_erróneo = 245, Mínimo_puntos_comunes_formar_modelo = 246,
            Generación_de_pares = 247, Solo_pares_principales = 248, Solo_pasadas_principales = 249, También_pasadas_secundarias = 250, Todos_con_minimo_puntos_comunes = 251,
            Orientación_de_las_pasadas = 252, Orientar_las_pasadas_en_el_mismo_sentido = 253, Transformación_de_ficheros_de_puntos = 254, Fichero_de_origen = 255, Fichero_a_generar = 256, Transformar = 257,
            Tarea_terminada = 258, No_se_ha_podido_abrir_el_fichero_transfficheros = 259, Debe_indicar_ambos_ficheros = 260, La_extensión_ftm_está_reservada = 261, Transformación_de_ficheros_de_ccpp = 262, Opciones_del_formato = 263,
            Sin_marcar = 264, Marcado_prm = 265, Marcado_pym = 266, Tipo0 = 267, Tipo1 = 268, Pares_a_generar = 269, Pairs_one = 270, Pairs_both = 271, Transformación_de_ficheros_de_camara = 272,
            /// <summary>
            /// Imagen, Foto and Terreno, 274 to 276, are the highest text codes.
            /// </summary>
            Transformación_de_ficheros_de_fotogramas = 273, Imagen = 274, Foto = 275, Terreno = 276,
            /// <summary>
            /// NTEXTOS is not a text code. With no explicit value it equals Terreno + 1 = 277 and
            /// sizes every language row. It has to stay the last member. Passing it to get_texto
            /// reads one past the end of the row and throws IndexOutOfRangeException.
            /// </summary>
            NTEXTOS
        }
    }
}
