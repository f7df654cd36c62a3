/*
 * Holds a mutable pair of double coordinates, both set at construction.
 */
namespace ObviTia
{
	public class Point
	{
		// Auto-implemented properties. 

		public double X { get; set; }   
		public double Y { get; set; }

		// Constructor. 
		public Point(double xx, double yy)
		{
			X = xx;
			Y = yy;
		}
	}
}
