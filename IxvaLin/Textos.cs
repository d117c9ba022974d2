/*
 * Supplies user-interface strings in Spanish, English and Italian. Each text is identified by a
 * Cods value, which is also its index into three parallel string arrays that the static
 * constructor fills once. get_texto picks the array by the numeric value of an Idioma, then the
 * entry by the code. It falls back to the Spanish table when a language array or a single entry is
 * missing. Adding a text means adding a code before NTEXTOS and an entry in each setup method.
 */
using System;

namespace IxvaLin
{
	static class Textos
	{
		/// <summary>
		/// Values run consecutively from 0, so each member is an array index. NTEXTOS is not a text
		/// but the count that sizes the arrays, so new codes must go before it: with 43 texts
		/// NTEXTOS is 43 and the valid indices are 0 to 42.
		/// </summary>
		public enum Cods:uint
		{
			Versión=0, Elipsoide, Sistema, Ondulación, Geográficas, Conforme_genérico,
			Rectangular, Otro, Esfera, BuscarReemplazar, BR_entodos, Buscar, Reemplazar_con,
			Reemplazar, Reemplazar_todo, LatLong, LongLat, 
			Valor_R_erróneo, Radio, Valor_a_erróneo, Valor_N_erróneo, Valor_ρ_erróneo, 
			Valor_convergencia_erróneo, Valor_k_erróneo, Radio_mayor, Radio_menor, 
			Conv_meridianos, Factor_de_escala, Valor_X_erróneo, Valor_Y_erróneo, 
			Valor_lat_origen_erróneo, Latitud_origen, Escala_central, Desplazamiento_X, 
			Desplazamiento_Y, Valor_e_erróneo, Semieje_mayor, Excentricidad, Sistema_imagen, 
			Sistema_terreno, Sistema_de_medida, Sistema_fiducial, Tipo_de_grupo, NTEXTOS
		};

		/// <summary>
		/// One array per language, each sized to NTEXTOS; any entry its setup method does not
		/// assign stays null, which get_texto treats as missing.
		/// </summary>
		static readonly string[] esp=new string[(uint)Cods.NTEXTOS];
		static readonly string[] eng=new string[(uint)Cods.NTEXTOS];
		static readonly string[] it=new string[(uint)Cods.NTEXTOS];

		/// <summary>
		/// Row 0 must stay the Spanish table, because get_texto falls back to textos[0] for missing
		/// languages and entries.
		/// </summary>
		static readonly string[][] textos=new string[3][];

		/// <summary>
		/// The field initializers have already allocated the arrays when this runs, so the setup
		/// methods only fill them; the tables are built once, on first use of the class.
		/// </summary>
		static Textos()
		{
			setup_esp();
			setup_eng();
			setup_it();
			textos[0]=esp;
			textos[1]=eng;
			textos[2]=it;
		}

		/// <summary>
		/// The idioma value is cast to uint and used directly as a row index, so it must be 0, 1 or
		/// 2; any other value falls outside textos and throws. For example, idioma 1 with
		/// Cods.Buscar (index 11) returns "Find".
		/// </summary>
		public static string get_texto(Cods cod, Globales.Idioma idioma)
		{
			string[] t;
			string s;

			t=textos[(uint)idioma];
			// A language row that was never assigned falls back to Spanish.
			if(t==null) t=textos[0];
			s=t[(uint)cod];
			// A code with no text in the chosen language is shown in Spanish instead; if Spanish
			// also lacks it, null is returned.
			if(s==null) s=textos[0][(uint)cod];
			return s;
		}

		/// <summary>
		/// Fills the Spanish table, which is also the fallback for the other languages, so a code
		/// missing here has no fallback at all.
		/// </summary>
		static void setup_esp()
		{
			esp[(uint)Cods.Versión]="Versión";
			esp[(uint)Cods.Elipsoide]="Elipsoide";
			esp[(uint)Cods.Sistema]="Sistema";
			// Spanish and Italian split this label over two lines with \n, while the English text
			// stays on one line.
			esp[(uint)Cods.Ondulación]="Ondulación\ndel geoide";
			esp[(uint)Cods.Geográficas]="Geográficas";
			esp[(uint)Cods.Conforme_genérico]="Conforme genérico";
			esp[(uint)Cods.Rectangular]="Rectangular";
			esp[(uint)Cods.Otro]="Otro";
			esp[(uint)Cods.Esfera]="Esfera";
			esp[(uint)Cods.BuscarReemplazar]="Buscar/Reemplazar";
			esp[(uint)Cods.BR_entodos]="Buscar/Reemplazar en todos los ficheros";
			esp[(uint)Cods.Buscar]="Buscar";
			esp[(uint)Cods.Reemplazar_con]="Reemplazar con";
			esp[(uint)Cods.Reemplazar]="Reemplazar";
			esp[(uint)Cods.Reemplazar_todo]="Reemplazar todo";
			esp[(uint)Cods.LatLong]="Lat.-Long.";
			esp[(uint)Cods.LongLat]="Long.-Lat.";
			esp[(uint)Cods.Valor_R_erróneo]="Valor de R erróneo";
			esp[(uint)Cods.Radio]="Radio";
			esp[(uint)Cods.Valor_a_erróneo]="Valor de a erróneo";
			esp[(uint)Cods.Valor_N_erróneo]="Valor de N erróneo";
			esp[(uint)Cods.Valor_ρ_erróneo]="Valor de ρ erróneo";
			esp[(uint)Cods.Valor_convergencia_erróneo]="Valor de convergencia de meridianos erróneo";
			esp[(uint)Cods.Valor_k_erróneo]="Valor de k erróneo";
			esp[(uint)Cods.Radio_mayor]="Radio mayor (N)";
			esp[(uint)Cods.Radio_menor]="Radio menor (ρ)";
			esp[(uint)Cods.Conv_meridianos]="Conv. de meridianos (°)";
			esp[(uint)Cods.Factor_de_escala]="Factor de escala (k)";
			esp[(uint)Cods.Valor_X_erróneo]="Valor de X erróneo";
			esp[(uint)Cods.Valor_Y_erróneo]="Valor de Y erróneo";
			esp[(uint)Cods.Valor_lat_origen_erróneo]="Valor de latitud origen erróneo";
			esp[(uint)Cods.Latitud_origen]="Latitud origen (°)";
			esp[(uint)Cods.Escala_central]="Escala central (K0)";
			esp[(uint)Cods.Desplazamiento_X]="Desplazamiento X";
			esp[(uint)Cods.Desplazamiento_Y]="Desplazamiento Y";
			esp[(uint)Cods.Valor_e_erróneo]="Valor de e erróneo";
			esp[(uint)Cods.Semieje_mayor]="Semieje mayor (a)";
			esp[(uint)Cods.Excentricidad]="Excentricidad (e2)";
			esp[(uint)Cods.Sistema_imagen]="Sistema imagen";
			esp[(uint)Cods.Sistema_terreno]="Sistema terreno";
			esp[(uint)Cods.Sistema_de_medida]="Sistema de medida";
			esp[(uint)Cods.Sistema_fiducial]="Sistema fiducial";
			esp[(uint)Cods.Tipo_de_grupo]="Tipo de grupo";
		}

		/// <summary>
		/// Fills the English table, which is used when idioma is 1.
		/// </summary>
		static void setup_eng()
		{
			eng[(uint)Cods.Versión]="Version";
			eng[(uint)Cods.Elipsoide]="Ellipsoid";
			eng[(uint)Cods.Sistema]="System";
			eng[(uint)Cods.Ondulación]="Geoid ondulation";
			eng[(uint)Cods.Geográficas]="Geographical";
			eng[(uint)Cods.Conforme_genérico]="Conformal generic";
			eng[(uint)Cods.Rectangular]="Rectangular";
			eng[(uint)Cods.Otro]="Other";
			eng[(uint)Cods.Esfera]="Sphere";
			eng[(uint)Cods.BuscarReemplazar]="Find/Replace";
			eng[(uint)Cods.BR_entodos]="Find/Replace in all files";
			eng[(uint)Cods.Buscar]="Find";
			eng[(uint)Cods.Reemplazar_con]="Replace with";
			eng[(uint)Cods.Reemplazar]="Replace";
			eng[(uint)Cods.Reemplazar_todo]="Replace all";
			eng[(uint)Cods.LatLong]="Lat.-Long.";
			eng[(uint)Cods.LongLat]="Long.-Lat.";
			eng[(uint)Cods.Valor_R_erróneo]="Wrong value for R";
			eng[(uint)Cods.Radio]="Radius";
			eng[(uint)Cods.Valor_a_erróneo]="Wrong value for a";
			eng[(uint)Cods.Valor_N_erróneo]="Wrong value for N";
			eng[(uint)Cods.Valor_ρ_erróneo]="Wrong value for ρ";
			eng[(uint)Cods.Valor_convergencia_erróneo]="Wrong value for the meridian convergence";
			eng[(uint)Cods.Valor_k_erróneo]="Wrong value for k";
			eng[(uint)Cods.Radio_mayor]="Greatest radius (N)";
			eng[(uint)Cods.Radio_menor]="Smallest radius (ρ)";
			eng[(uint)Cods.Conv_meridianos]="Meridian conv. (°)";
			eng[(uint)Cods.Factor_de_escala]="Scale factor (k)";
			eng[(uint)Cods.Valor_X_erróneo]="Wrong value for X";
			eng[(uint)Cods.Valor_Y_erróneo]="Wrong value for Y";
			eng[(uint)Cods.Valor_lat_origen_erróneo]="Wrong value for the origin latitude";
			eng[(uint)Cods.Latitud_origen]="Origin latitude (°)";
			eng[(uint)Cods.Escala_central]="Central scale (K0)";
			eng[(uint)Cods.Desplazamiento_X]="X displacement";
			eng[(uint)Cods.Desplazamiento_Y]="Y displacement";
			eng[(uint)Cods.Valor_e_erróneo]="Wrong value for e";
			eng[(uint)Cods.Semieje_mayor]="Semi-mayor axis (a)";
			eng[(uint)Cods.Excentricidad]="Eccentricity (e2)";
			eng[(uint)Cods.Sistema_imagen]="Image system";
			eng[(uint)Cods.Sistema_terreno]="Terrain system";
			eng[(uint)Cods.Sistema_de_medida]="Measure system";
			eng[(uint)Cods.Sistema_fiducial]="Fiducial system";
			eng[(uint)Cods.Tipo_de_grupo]="Group type";
		}

		/// <summary>
		/// Fills the Italian table, which is used when idioma is 2.
		/// </summary>
		static void setup_it()
		{
			it[(uint)Cods.Versión]="Versione";
			it[(uint)Cods.Elipsoide]="Ellissoide";
			it[(uint)Cods.Sistema]="Sistema";
			it[(uint)Cods.Ondulación]="Ondulazione\ndel geoide";
			it[(uint)Cods.Geográficas]="Geografiche";
			it[(uint)Cods.Conforme_genérico]="Conforme generico";
			it[(uint)Cods.Rectangular]="Rettangolare";
			it[(uint)Cods.Otro]="Altro";
			it[(uint)Cods.Esfera]="Sfera";
			it[(uint)Cods.BuscarReemplazar]="Ricerca/Sostituzione";
			it[(uint)Cods.BR_entodos]="Ricerca/Sostituzione in tutti i file";
			it[(uint)Cods.Buscar]="Trova";
			it[(uint)Cods.Reemplazar_con]="Sostituisci con";
			it[(uint)Cods.Reemplazar]="Sostituisci";
			it[(uint)Cods.Reemplazar_todo]="Sostituisci tutto";
			it[(uint)Cods.LatLong]="Lat.-Long";
			it[(uint)Cods.LongLat]="Long.-Lat.";
			it[(uint)Cods.Valor_R_erróneo]="Valore di R erroneo";
			it[(uint)Cods.Radio]="Raggio";
			it[(uint)Cods.Valor_a_erróneo]="Valore di a erroneo";
			it[(uint)Cods.Valor_N_erróneo]="Valore di N erroneo";
			it[(uint)Cods.Valor_ρ_erróneo]="Valore di ρ erroneo";
			it[(uint)Cods.Valor_convergencia_erróneo]="Valore di convergenza di meridiani erroneo";
			it[(uint)Cods.Valor_k_erróneo]="Valore di k erroneo";
			it[(uint)Cods.Radio_mayor]="Raggio maggiore (N)";
			it[(uint)Cods.Radio_menor]="Raggio menore (ρ)";
			it[(uint)Cods.Conv_meridianos]="Conv. di meridiani (°)";
			it[(uint)Cods.Factor_de_escala]="Fattore di scala (k)";
			it[(uint)Cods.Valor_X_erróneo]="Valore di X erroneo";
			it[(uint)Cods.Valor_Y_erróneo]="Valore di Y erroneo";
			it[(uint)Cods.Valor_lat_origen_erróneo]="Valore di latitude origine erroneo";
			it[(uint)Cods.Latitud_origen]="Latitude origine (°)";
			it[(uint)Cods.Escala_central]="Scala centrale (K0)";
			it[(uint)Cods.Desplazamiento_X]="Spostamento X";
			it[(uint)Cods.Desplazamiento_Y]="Spostamento Y";
			it[(uint)Cods.Valor_e_erróneo]="Valore di e erroneo";
			it[(uint)Cods.Semieje_mayor]="Semiasse maggiore (a)";
			it[(uint)Cods.Excentricidad]="Eccentricità (e2)";
			it[(uint)Cods.Sistema_imagen]="Sistema immagine";
			it[(uint)Cods.Sistema_terreno]="Sistema terreno";
			it[(uint)Cods.Sistema_de_medida]="Sistema di misura";
			it[(uint)Cods.Sistema_fiducial]="Sistema fiduciale";
			it[(uint)Cods.Tipo_de_grupo]="Tipo d'insieme";
		}
	}
}
