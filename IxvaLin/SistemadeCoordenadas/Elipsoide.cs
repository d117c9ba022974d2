using System.Windows.Forms;

namespace IxvaLin.SistemadeCoordenadas
{
	/// <summary>
	/// Descripción breve de Elipsoide.
	/// </summary>
	public struct Elipsoide
	{
		public double a;
		public double e;
		
		/// <summary>
		/// Private, so outside code gets an Elipsoide only from conocidos or as the default value
		/// with a and e at zero.
		/// </summary>
		private Elipsoide(double _a, double _e)
		{
			a = _a;
			e = _e;
		}
		
		/// <summary>
		/// readonly fixes only the array reference. The entries' public fields can still be
		/// overwritten.
		/// </summary>
		public static readonly Elipsoide[] conocidos = new Elipsoide[] {
			new Elipsoide(6378388.0, 0.00672267), //internacional
			new Elipsoide(6378137.0, 0.006694380022900787), // WGS84
			new Elipsoide(6377397.155, 0.006674372230614),	// Bessel 1841
			new Elipsoide(6378245.0, 0.006693421622966),	// Krasovsky 1940
			new Elipsoide(6378160.0, 0.006694542966323),	// Australian
		};// International elipsoide, WGS84, Bessel elipsoide, Krasovsky elipsoide, Australian elipsoide
	}
	
	public class CElipsoide : CData
	{
		public ElipsoideOtro V;
	}
	
	public class CTierra : CData
	{
		public IxvaLin.SistemadeCoordenadas.Tierra V;
	}
	public class CValoresSistemas : CData
	{
		public ValoresSistemas V;
	}

}
