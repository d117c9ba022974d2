using System;
using System.Runtime.InteropServices;

namespace Calibracion.InterComCalibracion
{
	// Modelo de distorsión: va dentro del trabajo de Aerotri (autocalibración), tiene que ser blittable
	[StructLayout(LayoutKind.Sequential)]
	public struct ConfigDistorsion {
		/// <summary>
		/// Uses the same codes as FormDistorsiones.modelo in FormSimetrica: 1 odd, 2 complete.
		/// </summary>
		public byte modelo_poli;   // 1 impar, 2 completo
		public byte modelo_asim;   // 1 radial/tangencial, 2 vector giratorio
		public byte condicion;     // definición de la focal: 0 ortogonalidad, 1 dr1=0, 2 |drmin|=|drmax|
		/// <summary>
		/// Example: terms 1, 2 and 3 marked gives the mask 0b111 = 7.
		/// </summary>
		public uint param_radsim;  // máscaras de los términos marcados (bit i-1 = término i)
		public uint param_tansim;
		public uint param_asim1;
		public uint param_asim2;
		}

	// Malla de la salida gráfica
	public struct ConfigGrafico {
		public ushort nx, ny;
		}

	public class CConfigGrafico {
		public ConfigGrafico S;
		}

	// Un parámetro de la calibración: a calcular (con su valor aproximado) o conocido
	public struct Parametro {
		public byte calcula;
		public double valor;
		}

	// El trabajo de calibración que se entrega al motor
	public struct TrabajoCalibracion {
		/// <summary>
		/// The strings and arrays make this struct non-blittable, unlike ConfigDistorsion.
		/// </summary>
		public string fich_medidas;     // fotocoordenadas medidas
		public string fich_puntos;      // coordenadas de los puntos
		public string fich_informe;     // informe de resultados

		public byte dextrogiro;         // sistema de las coordenadas medidas
		public ushort pixel_x, pixel_y; // relación píxel x/y
		/// <summary>
		/// Same order as Chk1 in FormCal1.
		/// </summary>
		public Parametro[] medidas;     // traslación x, y, giro, escala, escalas x/y, ángulo de ejes
		public Parametro[] interna;     // focal, punto principal x, y
		public double r1;               // r1 para dr1=0
		/// <summary>
		/// Same order as ChkExterna in FormCalExterna.
		/// </summary>
		public Parametro[] externa;     // X, Y, Z, Ω, Φ, Κ
		public double pixel;            // tamaño de píxel

		public byte radsim, tansim, asimetricas; // componentes de la distorsión que se calculan
		public ConfigDistorsion distorsion;
		public ConfigGrafico grafico;
		}
}
