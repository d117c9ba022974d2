// Sustituto de transformacion.dll (transforma_terreno_a_local, el "Modelo local" de Aerotri). Lee los puntos
// de apoyo, los pasa de la proyección y el elipsoide del Sistema recibido a coordenadas geográficas con el
// paquete ProjNET, de ahí a geocéntricas y a un sistema cartesiano local (X este, Y norte, Z arriba) con
// origen en el centro de los puntos, y escribe el fichero del modelo local en el formato de aproximadas (-pp).
// Nada da el meridiano central de la proyección (Λ0): el mensaje dice la latitud del origen, no su longitud.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using IxvaLin.SistemadeCoordenadas;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace Aerotri
{
    /// <summary>
    /// Returns 0 on success and puts the summary, with the point count and origin latitude, in the
    /// message buffer. It returns 1 for the Conforme projection, 2 when the control file cannot be
    /// read or gives no line with four fields, and 3 when the output cannot be written. The
    /// undulation ond is added to every height before any conversion. With Rectangular the points
    /// are written as read, apart from that height, and the reported latitude stays 0. Otherwise
    /// the local origin is the plain mean of the points' longitudes and latitudes, at height 0 on
    /// the ellipsoid.
    /// </summary>
    internal static unsafe class transformacion
    {
        private static readonly string[][] textos = {
            new[] { "No se ha podido leer el fichero de apoyo ", "No se ha podido escribir el fichero ", "Este sustituto no transforma desde la proyección Conforme genérica",
                    "Modelo local escrito en {0}: {1} puntos, origen en latitud {2:F6}°" },
            new[] { "The control point file could not be read: ", "The file could not be written: ", "This replacement does not transform from the generic Conformal projection",
                    "Local model written to {0}: {1} points, origin at latitude {2:F6}°" },
            new[] { "Non è stato possibile leggere il file di appoggio ", "Non è stato possibile scrivere il file ", "Questo sostituto non trasforma dalla proiezione Conforme generica",
                    "Modello locale scritto in {0}: {1} punti, origine in latitudine {2:F6}°" } };

        private static int mensaje(IntPtr buf, uint idioma, int k, string s, int m)
        {
            ATcrt.copia16(buf, 512, textos[idioma < 3 ? idioma : 0][k] + s);
            return m;
        }

        // el sistema proyectado de ProjNET que corresponde a la proyección del Sistema
        private static ProjectedCoordinateSystem proyectado(CoordinateSystemFactory f, GeographicCoordinateSystem geo, Sistema* s)
        {
            string nombre;
            var pars = new List<ProjectionParameter> {
                new ProjectionParameter("central_meridian", s->sis.Λ0 * 180 / Math.PI),
                new ProjectionParameter("scale_factor", s->sis.k0 == 0 ? 1 : s->sis.k0),
                new ProjectionParameter("false_easting", s->sis.xO),
                new ProjectionParameter("false_northing", s->sis.yS) };
            switch (s->sis.proy) {
                case Proyeccion.Lambert:
                    nombre = "lambert_conformal_conic_1sp";
                    pars.Add(new ProjectionParameter("latitude_of_origin", s->sis.param1.par1 / 3600));
                    break;
                case Proyeccion.Mercator:
                    nombre = "mercator_1sp";
                    pars.Add(new ProjectionParameter("latitude_of_origin", 0));
                    break;
                default: // transversa de Mercator y UTM
                    nombre = "transverse_mercator";
                    pars.Add(new ProjectionParameter("latitude_of_origin", 0));
                    break;
            }
            var proy = f.CreateProjection(nombre, nombre, pars);
            return f.CreateProjectedCoordinateSystem(nombre, geo, proy, LinearUnit.Metre,
                new AxisInfo("E", AxisOrientationEnum.East), new AxisInfo("N", AxisOrientationEnum.North));
        }

        public static int transforma_terreno_a_local(IntPtr ficheroapr1, uint prm1, Sistema* sis1, IntPtr ficheroapr2, uint prm2, uint escala, IntPtr mensaje, uint idioma)
        {
            string origen = Marshal.PtrToStringUni(ficheroapr1), destino = Marshal.PtrToStringUni(ficheroapr2);
            if (sis1->sis.proy == Proyeccion.Conforme)
                return transformacion.mensaje(mensaje, idioma, 2, "", 1);

            var nombres = new List<string>();
            var puntos = new List<double[]>();
            try {
                foreach (var b in FicherosAerotri.lee(origen).bloques)
                    foreach (string[] l in b.lineas)
                        if (l.Length >= 4) {
                            nombres.Add(l[0]);
                            puntos.Add(new[] { FicherosAerotri.num(l[1]), FicherosAerotri.num(l[2]), FicherosAerotri.num(l[3]) + sis1->sis.ond });
                        }
            }
            catch (Exception) {
                return transformacion.mensaje(mensaje, idioma, 0, origen, 2);
            }
            if (puntos.Count == 0)
                return transformacion.mensaje(mensaje, idioma, 0, origen, 2);

            double lat0 = 0, lon0 = 0;
            if (sis1->sis.proy != Proyeccion.Rectangular) {
                var f = new CoordinateSystemFactory();
                double a = sis1->sis.a, b = a * Math.Sqrt(1 - sis1->sis.e); // e es la excentricidad al cuadrado
                var datum = f.CreateHorizontalDatum("datum", DatumType.HD_Geocentric, f.CreateEllipsoid("elipsoide", a, b, LinearUnit.Metre), null);
                var geo = f.CreateGeographicCoordinateSystem("geo", AngularUnit.Degrees, datum, PrimeMeridian.Greenwich,
                    new AxisInfo("Lon", AxisOrientationEnum.East), new AxisInfo("Lat", AxisOrientationEnum.North));
                var gc = f.CreateGeocentricCoordinateSystem("geocentricas", datum, LinearUnit.Metre, PrimeMeridian.Greenwich);
                var ctf = new CoordinateTransformationFactory();
                var ageo = sis1->sis.proy == Proyeccion.Geograficas ? null : ctf.CreateFromCoordinateSystems(proyectado(f, geo, sis1), geo).MathTransform;
                var agc = ctf.CreateFromCoordinateSystems(geo, gc).MathTransform;
                // par1 con 1 en su primer byte: las geográficas vienen como longitud, latitud
                bool longlat = *(sbyte*)&sis1->sis.param1.par1 == 1;
                var geocentricas = new List<double[]>();
                foreach (double[] p in puntos) {
                    double[] ll = ageo != null ? ageo.Transform(new[] { p[0], p[1] }) : longlat ? new[] { p[0], p[1] } : new[] { p[1], p[0] };
                    lon0 += ll[0] / puntos.Count;
                    lat0 += ll[1] / puntos.Count;
                    geocentricas.Add(agc.Transform(new[] { ll[0], ll[1], p[2] }));
                }
                // sistema local: origen en el centro de los puntos, ejes este, norte y arriba
                double[] o = agc.Transform(new[] { lon0, lat0, 0.0 });
                double sl = Math.Sin(lon0 * Math.PI / 180), cl = Math.Cos(lon0 * Math.PI / 180);
                double sf = Math.Sin(lat0 * Math.PI / 180), cf = Math.Cos(lat0 * Math.PI / 180);
                for (int i = 0; i < puntos.Count; i++) {
                    double dx = geocentricas[i][0] - o[0], dy = geocentricas[i][1] - o[1], dz = geocentricas[i][2] - o[2];
                    puntos[i] = new[] { -sl * dx + cl * dy, -sf * cl * dx - sf * sl * dy + cf * dz, cf * cl * dx + cf * sl * dy + sf * dz };
                }
            }

            var sb = new StringBuilder("-pp" + Environment.NewLine);
            for (int i = 0; i < puntos.Count; i++)
                sb.AppendLine(nombres[i].PadLeft(9) + string.Format(CultureInfo.InvariantCulture, " {0,13:F3} {1,13:F3} {2,13:F3}", puntos[i][0], puntos[i][1], puntos[i][2]));
            try {
                File.WriteAllText(destino, sb.ToString(), Encoding.Default);
            }
            catch (Exception) {
                return transformacion.mensaje(mensaje, idioma, 1, destino, 3);
            }
            ATcrt.copia16(mensaje, 512, string.Format(CultureInfo.InvariantCulture, textos[idioma < 3 ? idioma : 0][3], destino, puntos.Count, lat0));
            return 0;
        }
    }
}
