/*
 * Holds a 3D point or vector as three public doubles, with difference, dot product, cross product
 * and the plane through three points.
 */
namespace EvnoMex
{
/**************************/
	public class Point3L
	{
		public double X;
		public double Y;
		public double Z;

	#region CONSTRUCTORS
		public Point3L()
		{
			X= double.NaN; Y= double.NaN; Z= double.NaN;
		}
		
		public Point3L( double pX, double pY, double pZ )
		{
			X= pX; Y= pY; Z= pZ;
		}

		public Point3L( PointL P2, double pZ )
		{
			X= P2.X; Y= P2.Y; Z= pZ;
		}
	#endregion

		public Point3L GetVectorFrom( Point3L P0)
		{
			return ( new Point3L( X-P0.X, Y-P0.Y, Z-P0.Z) );
		}

		public double ScalarProduct( Point3L V0)
		{
			return ( this.X*V0.X + this.Y*V0.Y + this.Z*V0.Z );
		}

		public Point3L VectorialProduct( Point3L V0)
		{
			return( new Point3L( this.Y*V0.Z - this.Z*V0.Y ,
						 this.Z*V0.X - this.X*V0.Z ,
						 this.X*V0.Y - this.Y*V0.X) );
		}

		/// <summary>
		/// Returns {a, b, c, d} for a*x + b*y + c*z = d: the normal is the cross product of the
		/// vectors from P1 and P2 to this point, and d is this point dotted with it.
		/// </summary>
		public double[] GetPlaneEquation( Point3L P1, Point3L P2)
		{
			Point3L V1= this.GetVectorFrom( P1 );
			Point3L V2= this.GetVectorFrom( P2 );
			Point3L V3= V1.VectorialProduct( V2 );
			double constant= this.ScalarProduct( V3 );

			return new double[]{ V3.X, V3.Y, V3.Z, constant };
		}
	}
/**************************/
}
