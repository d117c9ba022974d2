/*
 * Pairs the flags for which parameters to compute with the distortion model settings that
 * FormAutoCalib edits.
 */
using static Aerotri.InterComAerotri;
using Calibracion.InterComCalibracion;

namespace Aerotri
{
	public class CConfigInterna
	{
		public AutoClibCheckeds DChk;
		public ConfigDistorsion S;
	}
}
