/*
 * Reports PanelAerotri as the panel type, returning its Type without creating an instance.
 */
using System;
using PanelesSub;
using System.Windows.Forms;

namespace Aerotri {
	public class PrincipalSubordinadoInfo {
		public static Type getTypePanel() { return typeof(PanelAerotri); }
	}
}
