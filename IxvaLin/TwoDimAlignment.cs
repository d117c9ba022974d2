/*
 * Represents text alignment as two fractions: 0 for left or top, 0.5 for centre and 1 for right or
 * bottom. It converts to and from the nine ContentAlignment values.
 */
using System.Drawing;

namespace IxvaLin
{
	public struct TwoDimAlignment
	{
		public float AlignX;
		public float AlignY;

		/// <summary>
		/// Abajo y en el centro
		/// </summary>
		public static readonly TwoDimAlignment BCent = new TwoDimAlignment(0.5F, 1.0F);

		public TwoDimAlignment(float X, float Y)
		{
			AlignX=X;
			AlignY=Y;
		}

		public static implicit operator TwoDimAlignment(ContentAlignment alignment)
		{
			TwoDimAlignment td;

			// Any value outside the nine cases leaves (0,0), the same as TopLeft; this assignment
			// also makes the struct local definitely assigned before it is returned.
			td.AlignX=td.AlignY=0;
			switch(alignment)
			{
				case ContentAlignment.TopLeft:
					td.AlignX=0.0F;
					td.AlignY=0.0F;
					break;
				case ContentAlignment.TopCenter:
					td.AlignX=0.5F;
					td.AlignY=0.0F;
					break;
				case ContentAlignment.TopRight:
					td.AlignX=1.0F;
					td.AlignY=0.0F;
					break;
				case ContentAlignment.MiddleLeft:
					td.AlignX=0.0F;
					td.AlignY=0.5F;
					break;
				case ContentAlignment.MiddleCenter:
					td.AlignX=0.5F;
					td.AlignY=0.5F;
					break;
				case ContentAlignment.MiddleRight:
					td.AlignX=1.0F;
					td.AlignY=0.5F;
					break;
				case ContentAlignment.BottomLeft:
					td.AlignX=0.0F;
					td.AlignY=1.0F;
					break;
				case ContentAlignment.BottomCenter:
					td.AlignX=0.5F;
					td.AlignY=1.0F;
					break;
				case ContentAlignment.BottomRight:
					td.AlignX=1.0F;
					td.AlignY=1.0F;
					break;
			}
			return td;
		}

		/// <summary>
		/// Snaps each fraction: at most 0 means left or top, at least 1 means right or bottom, and
		/// anything between means centre, so (0.3, 1.2) becomes BottomCenter.
		/// </summary>
		public static explicit operator ContentAlignment(TwoDimAlignment a)
		{
			if(a.AlignX<=0.0F)
			{
				if(a.AlignY<=0.0F) return ContentAlignment.TopLeft;
				if(a.AlignY>=1.0F) return ContentAlignment.BottomLeft;
				return ContentAlignment.MiddleLeft;
			}
			if(a.AlignX>=1.0F)
			{
				if(a.AlignY<=0.0F) return ContentAlignment.TopRight;
				if(a.AlignY>=1.0F) return ContentAlignment.BottomRight;
				return ContentAlignment.MiddleRight;
			}
			if(a.AlignY<=0.0F) return ContentAlignment.TopCenter;
			if(a.AlignY>=1.0F) return ContentAlignment.BottomCenter;
			return ContentAlignment.MiddleCenter;
		}
	}
}
