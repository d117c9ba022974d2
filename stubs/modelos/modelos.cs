// Sustituto de la DLL de unión de modelos (transforma_facil y transforma_completo de InterComModelos).
// Lee el fichero de referencia y el fichero a transformar (aproximadas de Aerotri, como las escribe el editor
// de datos: bloque -ccpp con líneas "nombre X Y Z Ω Φ Κ", giros en grados centesimales, y bloque -pp con
// líneas "nombre X Y Z"), ajusta por mínimos cuadrados la transformación 3D de semejanza (7 parámetros; 6 sin
// escala) del fichero a transformar sobre el de referencia con los centros de proyección y puntos comunes
// (por nombre), pesando cada coordenada con las precisiones recibidas (las de la referencia no cuentan si sus
// coordenadas son fijas; en transforma_facil todas valen 1), la aplica a todos los centros (posición y giros)
// y puntos del fichero a transformar, escribe <fichero>_transformado.<ext> y el informe
// <fichero>_transformado.inf con los parámetros y los residuos, y deja el resultado o el error en el búfer
// de 512 bytes (UTF-16) en el idioma pedido. Las aproximaciones iniciales (método de Horn) valen para
// cualquier giro, se marque o no "Rotaciones grandes".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Modelos
{
	/// <summary>
	/// transforma_completo reads both files with lee and pairs elements by name in busca_comunes,
	/// centres first and points after. escribe_informe depends on that order, using ncc and npp to
	/// split the residuals. ajusta fits the transformation; the result is applied to every element
	/// of the file to transform, and copia returns the TransformaModelos code along with the
	/// message. transforma_facil only forwards its arguments, with unit precisions, fijas2 0 and
	/// force_apriori 0. When a name repeats in the reference list, its last element is the one
	/// used; when a name repeats in the list to transform, each copy forms its own pair.
	/// grandes_rotaciones is never read.
	/// </summary>
	internal static class modelos
	{
		static readonly string[][] textos = {
			new[] { "No se ha podido leer el fichero de referencia ", "No se ha podido leer el fichero a transformar ",
			        "Hay {0} fotogramas y puntos comunes a los dos ficheros; hacen falta al menos 3 que no estén alineados",
			        "Este sustituto sólo lee ficheros de aproximadas de Aerotri (cc.pp.)", "No se ha podido escribir el fichero ",
			        "Transformados {0} fotogramas y {1} puntos ({2} fotogramas y {3} puntos comunes)\nEscala: {4}\nΩ Φ Κ (g): {5}\nT: {6}\nEmc: {7}\n{8}",
			        "Unión de modelos", "Fichero de referencia", "Fichero a transformar", "Fichero transformado",
			        "Parámetros de la transformación", "Residuos de los fotogramas", "Residuos de los puntos", "fija", "Redundancia", "Fotogramas comunes: {0}    puntos comunes: {1}" },
			new[] { "The reference file could not be read: ", "The file to transform could not be read: ",
			        "There are {0} photographs and points common to both files; at least 3 not aligned are needed",
			        "This replacement only reads Aerotri approximation files (cc.pp.)", "The file could not be written: ",
			        "{0} photographs and {1} points transformed ({2} photographs and {3} points in common)\nScale: {4}\nΩ Φ Κ (g): {5}\nT: {6}\nRms: {7}\n{8}",
			        "Joining models", "Reference file", "File to transform", "Transformed file",
			        "Transformation parameters", "Residuals of the photographs", "Residuals of the points", "fixed", "Redundancy", "Photographs in common: {0}    points in common: {1}" },
			new[] { "Non è stato possibile leggere il file di riferimento ", "Non è stato possibile leggere il file da trasformare ",
			        "Ci sono {0} fotogrammi e punti comuni ai due file; ne servono almeno 3 non allineati",
			        "Questo sostituto legge soltanto file di approssimati di Aerotri (cc.pp.)", "Non è stato possibile scrivere il file ",
			        "Trasformati {0} fotogrammi e {1} punti ({2} fotogrammi e {3} punti comuni)\nScala: {4}\nΩ Φ Κ (g): {5}\nT: {6}\nEqm: {7}\n{8}",
			        "Unione di modelli", "File di riferimento", "File da trasformare", "File trasformato",
			        "Parametri della trasformazione", "Residui dei fotogrammi", "Residui dei punti", "fissa", "Ridondanza", "Fotogrammi comuni: {0}    punti comuni: {1}" } };

		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		// un centro de proyección (con giros) o un punto de un fichero de aproximadas
		class Elemento
		{
			public string nombre, resto;
			public double[] X = new double[3];
			public double[] giros;
		}

		class Fichero
		{
			public List<Elemento> cc = new List<Elemento>(), pp = new List<Elemento>();
		}

		// una coordenada común: a en el fichero a transformar, b en el de referencia, varianzas de cada uno
		class Comun
		{
			public Elemento a, b;
			public double v1xy, v1z, v2xy, v2z;
			public double[] v = new double[3];
		}

		public static int transforma_facil(IntPtr ficheroapr1, uint apr1, IntPtr sis1, IntPtr ficheroapr2, uint apr2, IntPtr sis2,
		                                   uint fijas1, uint escala, uint grandes_rotaciones, InterComModelos.ConfigSalida salida, IntPtr mensaje, uint idioma)
		{
			InterComModelos.PrecFichero p = new InterComModelos.PrecFichero { cpXY = 1, cpZ = 1, pXY = 1, pZ = 1 };
			return transforma_completo(ficheroapr1, apr1, sis1, ficheroapr2, apr2, sis2, fijas1, p, 0, p, escala, 0, grandes_rotaciones, salida, mensaje, idioma);
		}

		public static int transforma_completo(IntPtr ficheroapr1, uint apr1, IntPtr sis1, IntPtr ficheroapr2, uint apr2, IntPtr sis2,
		                                      uint fijas1, InterComModelos.PrecFichero prec1, uint fijas2, InterComModelos.PrecFichero prec2,
		                                      uint escala, uint force_apriori, uint grandes_rotaciones, InterComModelos.ConfigSalida salida, IntPtr mensaje, uint idioma)
		{
			string[] tx = textos[idioma < 3 ? idioma : 0];
			string nombre1 = Marshal.PtrToStringUni(ficheroapr1), nombre2 = Marshal.PtrToStringUni(ficheroapr2);
			if (apr1 != 1 || apr2 != 1)
				return copia(mensaje, tx[3], InterComModelos.TransformaModelos.formato);
			Fichero f1, f2;
			try { f1 = lee(nombre1); }
			catch (Exception) { return copia(mensaje, tx[0] + nombre1, InterComModelos.TransformaModelos.error_ficheroref); }
			try { f2 = lee(nombre2); }
			catch (Exception) { return copia(mensaje, tx[1] + nombre2, InterComModelos.TransformaModelos.error_ficherotrans); }
			if (fijas2 != 0)
				prec2 = prec1;
			double k1 = fijas1 != 0 ? 0.0 : 1.0;

			// fotogramas y puntos comunes, por nombre
			List<Comun> comunes = new List<Comun>();
			int ncc = busca_comunes(f1.cc, f2.cc, comunes, k1 * prec1.cpXY * prec1.cpXY, k1 * prec1.cpZ * prec1.cpZ, prec2.cpXY * prec2.cpXY, prec2.cpZ * prec2.cpZ);
			int npp = busca_comunes(f1.pp, f2.pp, comunes, k1 * prec1.pXY * prec1.pXY, k1 * prec1.pZ * prec1.pZ, prec2.pXY * prec2.pXY, prec2.pZ * prec2.pZ);
			double[,] R;
			double[] T, prec;
			double s, sigma0;
			if (comunes.Count < 3 || !ajusta(comunes, escala != 0, force_apriori != 0, out R, out T, out s, out prec, out sigma0))
				return copia(mensaje, string.Format(tx[2], comunes.Count), InterComModelos.TransformaModelos.fewpoints);

			// transforma el fichero y lo escribe
			string salida_f = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(nombre2)), Path.GetFileNameWithoutExtension(nombre2) + "_transformado" + Path.GetExtension(nombre2));
			string informe = Path.ChangeExtension(salida_f, ".inf");
			StringBuilder sb = new StringBuilder();
			if (f2.cc.Count > 0) {
				sb.AppendLine("-ccpp");
				foreach (Elemento e in f2.cc) {
					double[] X = aplica(R, T, s, e.X);
					double[] g = giros(mult(R, matriz(e.giros)));
					sb.Append(e.nombre.PadLeft(9));
					foreach (double x in X) sb.Append(' ').Append(x.ToString("F3", inv).PadLeft(13));
					foreach (double x in g) sb.Append(' ').Append((x * 200.0 / Math.PI).ToString("F6", inv).PadLeft(10));
					sb.Append("   ").AppendLine(e.resto);
				}
			}
			if (f2.pp.Count > 0) {
				if (f2.cc.Count > 0) sb.AppendLine();
				sb.AppendLine("-pp");
				foreach (Elemento e in f2.pp) {
					double[] X = aplica(R, T, s, e.X);
					sb.Append(e.nombre.PadLeft(9));
					foreach (double x in X) sb.Append(' ').Append(x.ToString("F3", inv).PadLeft(13));
					sb.Append("   ").AppendLine(e.resto);
				}
			}
			double[] ang = giros(R);
			string sang = string.Join(" ", Array.ConvertAll(ang, x => (x * 200.0 / Math.PI).ToString("F5", inv)));
			string sT = string.Join(" ", Array.ConvertAll(T, x => x.ToString("F3", inv)));
			string sS = escala != 0 ? s.ToString("F7", inv) : "1 (" + tx[13] + ")";
			double emc = 0.0;
			foreach (Comun c in comunes) emc += c.v[0] * c.v[0] + c.v[1] * c.v[1] + c.v[2] * c.v[2];
			emc = Math.Sqrt(emc / comunes.Count);
			try {
				File.WriteAllText(salida_f, sb.ToString(), Encoding.Default);
				File.WriteAllText(informe, escribe_informe(tx, nombre1, nombre2, salida_f, comunes, ncc, npp, escala != 0, ang, T, s, prec, sigma0, salida), Encoding.Default);
			}
			catch (Exception) { return copia(mensaje, tx[4] + salida_f, InterComModelos.TransformaModelos.minorerr_write); }
			return copia(mensaje, string.Format(tx[5], f2.cc.Count, f2.pp.Count, ncc, npp, sS, sang, sT, emc.ToString("F4", inv), Path.GetFileName(salida_f)),
			             InterComModelos.TransformaModelos.OK);
		}

		// deja el texto en el búfer de 512 bytes del llamador (256 caracteres con el final)
		static int copia(IntPtr mensaje, string s, InterComModelos.TransformaModelos codigo)
		{
			if (s.Length > 255) s = s.Substring(0, 255);
			Marshal.Copy((s + "\0").ToCharArray(), 0, mensaje, s.Length + 1);
			return (int)codigo;
		}

		static Fichero lee(string fichero)
		{
			Fichero f = new Fichero();
			List<Elemento> lista = null;
			foreach (string linea in File.ReadAllLines(fichero, Encoding.Default)) {
				string[] c = linea.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (c.Length == 0) continue;
				if (c[0].StartsWith("-") && c[0].Length > 1 && char.IsLetter(c[0][1])) {
					lista = c[0] == "-ccpp" ? f.cc : c[0] == "-pp" ? f.pp : null;
					continue;
				}
				if (lista == null) continue;
				int n = lista == f.cc ? 6 : 3;
				if (c.Length < n + 1) throw new FormatException(linea);
				Elemento e = new Elemento { nombre = c[0], resto = string.Join(" ", c, n + 1, c.Length - n - 1) };
				for (int i = 0; i < 3; i++) e.X[i] = double.Parse(c[i + 1], inv);
				if (n == 6) {
					e.giros = new double[3];
					for (int i = 0; i < 3; i++) e.giros[i] = double.Parse(c[i + 4], inv) * Math.PI / 200.0;
				}
				lista.Add(e);
			}
			return f;
		}

		static int busca_comunes(List<Elemento> l1, List<Elemento> l2, List<Comun> comunes, double v1xy, double v1z, double v2xy, double v2z)
		{
			Dictionary<string, Elemento> d = new Dictionary<string, Elemento>();
			foreach (Elemento e in l1) d[e.nombre] = e;
			int n = 0;
			foreach (Elemento e in l2) {
				Elemento b;
				if (!d.TryGetValue(e.nombre, out b)) continue;
				comunes.Add(new Comun { a = e, b = b, v1xy = v1xy, v1z = v1z, v2xy = v2xy, v2z = v2z });
				n++;
			}
			return n;
		}

		// Ajuste de b = T + s R a: aproximación de Horn sobre coordenadas reducidas al centro de gravedad
		// y Gauss-Newton con el peso de cada coordenada (1 / (σ1² + s² σ2²)). Falso si no hay solución.
		static bool ajusta(List<Comun> comunes, bool escala, bool apriori, out double[,] R, out double[] T, out double s, out double[] prec, out double sigma0)
		{
			int n = comunes.Count, u = escala ? 7 : 6;
			double[] ca = new double[3], cb = new double[3];
			foreach (Comun c in comunes)
				for (int i = 0; i < 3; i++) { ca[i] += c.a.X[i] / n; cb[i] += c.b.X[i] / n; }
			double[][] a = new double[n][], b = new double[n][];
			double[,] S = new double[3, 3];
			for (int k = 0; k < n; k++) {
				a[k] = new double[3]; b[k] = new double[3];
				for (int i = 0; i < 3; i++) { a[k][i] = comunes[k].a.X[i] - ca[i]; b[k][i] = comunes[k].b.X[i] - cb[i]; }
				for (int i = 0; i < 3; i++)
					for (int j = 0; j < 3; j++) S[i, j] += a[k][i] * b[k][j];
			}
			double[,] N4 = {
				{ S[0,0] + S[1,1] + S[2,2], S[1,2] - S[2,1], S[2,0] - S[0,2], S[0,1] - S[1,0] },
				{ S[1,2] - S[2,1], S[0,0] - S[1,1] - S[2,2], S[0,1] + S[1,0], S[2,0] + S[0,2] },
				{ S[2,0] - S[0,2], S[0,1] + S[1,0], -S[0,0] + S[1,1] - S[2,2], S[1,2] + S[2,1] },
				{ S[0,1] - S[1,0], S[2,0] + S[0,2], S[1,2] + S[2,1], -S[0,0] - S[1,1] + S[2,2] } };
			double desp = 1e-30;
			foreach (double x in N4) desp += Math.Abs(x);
			double[] q = { 1.0, 0.3, 0.2, 0.1 };
			for (int it = 0; it < 2000; it++) {	// vector propio del mayor valor propio
				double[] q2 = new double[4];
				double m = 0.0;
				for (int i = 0; i < 4; i++) {
					q2[i] = desp * q[i];
					for (int j = 0; j < 4; j++) q2[i] += N4[i, j] * q[j];
					m += q2[i] * q2[i];
				}
				m = Math.Sqrt(m);
				for (int i = 0; i < 4; i++) q[i] = q2[i] / m;
			}
			R = cuaternio(q[0], q[1], q[2], q[3]);
			s = 1.0;
			if (escala) {
				double num = 0.0, den = 0.0;
				for (int k = 0; k < n; k++) {
					double[] ra = aplica(R, new double[3], 1.0, a[k]);
					for (int i = 0; i < 3; i++) { num += b[k][i] * ra[i]; den += a[k][i] * a[k][i]; }
				}
				if (den > 0.0) s = num / den;
			}
			double[] t = new double[3];
			double[,] Ninv = null;
			double vtpv = 0.0;
			for (int it = 0; it < 50; it++) {
				double[,] N = new double[u, u];
				double[] h = new double[u];
				vtpv = 0.0;
				for (int k = 0; k < n; k++) {
					Comun c = comunes[k];
					double[] ra = aplica(R, new double[3], 1.0, a[k]);
					double[][] dg = new double[3][];
					for (int j = 0; j < 3; j++) {
						double[] e = new double[3];
						e[j] = 1.0;
						dg[j] = aplica(R, new double[3], s, new[] { e[1] * a[k][2] - e[2] * a[k][1], e[2] * a[k][0] - e[0] * a[k][2], e[0] * a[k][1] - e[1] * a[k][0] });
					}
					for (int i = 0; i < 3; i++) {
						double p = 1.0 / (i < 2 ? c.v1xy + s * s * c.v2xy : c.v1z + s * s * c.v2z);
						double[] A = new double[u];
						A[i] = 1.0;
						for (int j = 0; j < 3; j++) A[3 + j] = dg[j][i];
						if (escala) A[6] = ra[i];
						double v = b[k][i] - t[i] - s * ra[i];
						c.v[i] = v;
						vtpv += p * v * v;
						for (int j = 0; j < u; j++) {
							h[j] += A[j] * p * v;
							for (int l = 0; l < u; l++) N[j, l] += A[j] * p * A[l];
						}
					}
				}
				Ninv = invierte(N);
				if (Ninv == null)
					break;
				double[] d = new double[u];
				double dmax = 0.0;
				for (int j = 0; j < u; j++) {
					for (int l = 0; l < u; l++) d[j] += Ninv[j, l] * h[l];
					dmax = Math.Max(dmax, Math.Abs(j < 3 ? d[j] / (1.0 + Math.Abs(t[j])) : d[j]));
				}
				if (dmax < 1e-13)
					break;
				for (int i = 0; i < 3; i++) t[i] += d[i];
				R = mult(R, cuaternio(1.0, d[3] / 2, d[4] / 2, d[5] / 2));
				if (escala) s += d[6];
			}
			T = new double[3];
			prec = new double[u];
			sigma0 = 1.0;
			if (Ninv == null)
				return false;
			double[] rc = aplica(R, new double[3], s, ca);
			for (int i = 0; i < 3; i++) T[i] = cb[i] + t[i] - rc[i];
			int r = 3 * n - u;
			if (!apriori && r > 0) sigma0 = Math.Sqrt(vtpv / r);
			for (int j = 0; j < u; j++) prec[j] = sigma0 * Math.Sqrt(Math.Max(Ninv[j, j], 0.0));
			return true;
		}

		// inversa por Gauss-Jordan con pivote; null si es singular
		static double[,] invierte(double[,] N)
		{
			int u = N.GetLength(0);
			double[,] M = (double[,])N.Clone(), I = new double[u, u];
			double maxdiag = 0.0;
			for (int i = 0; i < u; i++) { I[i, i] = 1.0; maxdiag = Math.Max(maxdiag, Math.Abs(N[i, i])); }
			for (int c = 0; c < u; c++) {
				int p = c;
				for (int i = c + 1; i < u; i++) if (Math.Abs(M[i, c]) > Math.Abs(M[p, c])) p = i;
				if (Math.Abs(M[p, c]) <= 1e-12 * maxdiag) return null;
				for (int j = 0; j < u; j++) {
					double x = M[c, j]; M[c, j] = M[p, j]; M[p, j] = x;
					x = I[c, j]; I[c, j] = I[p, j]; I[p, j] = x;
				}
				double piv = M[c, c];
				for (int j = 0; j < u; j++) { M[c, j] /= piv; I[c, j] /= piv; }
				for (int i = 0; i < u; i++) {
					if (i == c || M[i, c] == 0.0) continue;
					double f = M[i, c];
					for (int j = 0; j < u; j++) { M[i, j] -= f * M[c, j]; I[i, j] -= f * I[c, j]; }
				}
			}
			return I;
		}

		static double[,] cuaternio(double w, double x, double y, double z)
		{
			double m = Math.Sqrt(w * w + x * x + y * y + z * z);
			w /= m; x /= m; y /= m; z /= m;
			return new double[,] {
				{ 1 - 2 * (y * y + z * z), 2 * (x * y - w * z), 2 * (x * z + w * y) },
				{ 2 * (x * y + w * z), 1 - 2 * (x * x + z * z), 2 * (y * z - w * x) },
				{ 2 * (x * z - w * y), 2 * (y * z + w * x), 1 - 2 * (x * x + y * y) } };
		}

		static double[] aplica(double[,] R, double[] T, double s, double[] X)
		{
			double[] Y = new double[3];
			for (int i = 0; i < 3; i++) Y[i] = T[i] + s * (R[i, 0] * X[0] + R[i, 1] * X[1] + R[i, 2] * X[2]);
			return Y;
		}

		static double[,] mult(double[,] A, double[,] B)
		{
			double[,] C = new double[3, 3];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					for (int k = 0; k < 3; k++) C[i, j] += A[i, k] * B[k, j];
			return C;
		}

		// matriz de giro de un fotograma: R(Ω) R(Φ) R(Κ)
		static double[,] matriz(double[] g)
		{
			double so = Math.Sin(g[0]), co = Math.Cos(g[0]), sf = Math.Sin(g[1]), cf = Math.Cos(g[1]), sk = Math.Sin(g[2]), ck = Math.Cos(g[2]);
			return mult(mult(new double[,] { { 1, 0, 0 }, { 0, co, -so }, { 0, so, co } },
			                 new double[,] { { cf, 0, sf }, { 0, 1, 0 }, { -sf, 0, cf } }),
			            new double[,] { { ck, -sk, 0 }, { sk, ck, 0 }, { 0, 0, 1 } });
		}

		// Ω Φ Κ (radianes) de una matriz R(Ω) R(Φ) R(Κ)
		static double[] giros(double[,] M)
		{
			return new[] { Math.Atan2(-M[1, 2], M[2, 2]), Math.Asin(Math.Max(-1.0, Math.Min(1.0, M[0, 2]))), Math.Atan2(-M[0, 1], M[0, 0]) };
		}

		static string escribe_informe(string[] tx, string nombre1, string nombre2, string salida_f, List<Comun> comunes, int ncc, int npp,
		                              bool escala, double[] ang, double[] T, double s, double[] prec, double sigma0, InterComModelos.ConfigSalida salida)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(tx[6]);
			sb.AppendLine(tx[7] + ": " + nombre1);
			sb.AppendLine(tx[8] + ": " + nombre2);
			sb.AppendLine(tx[9] + ": " + salida_f);
			sb.AppendLine();
			sb.AppendLine(string.Format(tx[15], ncc, npp));
			sb.AppendLine(string.Format(inv, "{0}: {1}    σ0: {2:F4}", tx[14], 3 * comunes.Count - prec.Length, sigma0));
			bool conprec = (salida.SalidaInf.ParamPrec & 8) != 0;
			if ((salida.SalidaInf.ParamPrec & 4) != 0) {
				sb.AppendLine();
				sb.AppendLine(tx[10]);
				string[] nombres = { "Tx", "Ty", "Tz", "Ω (g)", "Φ (g)", "Κ (g)", "s" };
				double[] valores = { T[0], T[1], T[2], ang[0] * 200 / Math.PI, ang[1] * 200 / Math.PI, ang[2] * 200 / Math.PI, s };
				for (int j = 0; j < 7; j++) {
					sb.Append(nombres[j].PadRight(6)).Append(valores[j].ToString(j < 3 ? "F4" : "F7", inv).PadLeft(16));
					if (j == 6 && !escala) sb.Append("  (" + tx[13] + ")");
					else if (conprec) sb.Append("  ± ").Append((j < 3 ? prec[j] : j < 6 ? prec[j] * 200 / Math.PI : prec[6]).ToString(j < 3 ? "F4" : "F7", inv));
					sb.AppendLine();
				}
			}
			for (int tipo = 0; tipo < 2; tipo++) {
				if ((salida.SalidaInf.Residuos & (tipo == 0 ? 4 : 8)) == 0) continue;
				sb.AppendLine();
				sb.AppendLine(tx[11 + tipo]);
				for (int k = tipo == 0 ? 0 : ncc; k < (tipo == 0 ? ncc : ncc + npp); k++) {
					sb.Append(comunes[k].a.nombre.PadLeft(9));
					foreach (double v in comunes[k].v) sb.Append(' ').Append(v.ToString("F4", inv).PadLeft(10));
					sb.AppendLine();
				}
			}
			return sb.ToString();
		}
	}
}
