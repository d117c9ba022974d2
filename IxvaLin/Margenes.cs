/*
 * Holds four edge margins; H sums Left and Right, V sums Top and Bottom (Left 5, Right 3 gives H
 * 8).
 */
namespace IxvaLin
{
	public struct Margenes
	{
		public int Left, Right, Top, Bottom;

		public Margenes(int Left, int Right, int Top, int Bottom)
		{
			this.Left=Left;
			this.Right=Right;
			this.Top=Top;
			this.Bottom=Bottom;
		}

		public int H {get {return this.Left+this.Right;}}
		public int V {get {return this.Top+this.Bottom;}}
	}
}
