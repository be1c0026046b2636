using System;

namespace EvnoMex
{
    /// <summary>
    /// A point in 2D linear GIS with double as data type. An empty point holds NaN coordinates.
    /// </summary>
    public class PointL
    {
        public double X;
        public double Y;

        public PointL()
        {
            X = double.NaN; Y = double.NaN;
        }

        public PointL(double pX, double pY)
        {
            X = pX; Y = pY;
        }

        /// <summary>
        /// Middle point between p1 and p2.
        /// </summary>
        public PointL(PointL p1, PointL p2)
        {
            X = (p1.X + p2.X) / 2d; Y = (p1.Y + p2.Y) / 2d;
        }

        public PointL Copy()
        {
            return new PointL(X, Y);
        }

        public string ToString(string sDoubleFormat)
        {
            return "(" + X.ToString(sDoubleFormat) + "," + Y.ToString(sDoubleFormat) + ")";
        }

        public bool IsNaN()
        {
            return double.IsNaN(X) || double.IsNaN(Y);
        }

        public bool Equal(PointL p0, double presXY)
        {
            return Math.Abs(X - p0.X) <= presXY && Math.Abs(Y - p0.Y) <= presXY;
        }

        /// <summary>
        /// True when the point lies inside the rectangle spanned by p1 and p2, widened by presXY.
        /// </summary>
        public bool IsInRange(PointL p1, PointL p2, double presXY)
        {
            return Math.Min(p1.X, p2.X) - presXY <= X && X <= Math.Max(p1.X, p2.X) + presXY &&
                Math.Min(p1.Y, p2.Y) - presXY <= Y && Y <= Math.Max(p1.Y, p2.Y) + presXY;
        }

        public double Distance(PointL p0)
        {
            return Math.Sqrt((X - p0.X) * (X - p0.X) + (Y - p0.Y) * (Y - p0.Y));
        }

        /// <summary>
        /// Slope dY/dX of the line from p0 to this point.
        /// </summary>
        public double Slope(PointL p0)
        {
            return (Y - p0.Y) / (X - p0.X);
        }

        /// <summary>
        /// Angle (0 to 2PI, counter-clockwise) at vertex p1 from the direction p1-p2 to the direction p1-this point.
        /// </summary>
        public double Angle(PointL p1, PointL p2)
        {
            double a = Math.Atan2(Y - p1.Y, X - p1.X) - Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);
            return a < 0 ? a + 2 * Math.PI : a;
        }

        /// <summary>
        /// Finds the grid cell (0-based kX, kY) holding this point, for a grid with corner P0 and cell size dXY
        /// (negative for decreasing coordinates), and returns the centre of that cell. A point on a cell border
        /// goes to the cell on the side of pRef.
        /// </summary>
        public PointL GetPointAtGrid(PointL P0, PointL dXY, PointL pRef, out int kX, out int kY)
        {
            double tX = (X - P0.X) / dXY.X;
            double tY = (Y - P0.Y) / dXY.Y;
            kX = (int)Math.Floor(tX);
            kY = (int)Math.Floor(tY);
            if (kX == tX && (pRef.X - P0.X) / dXY.X < tX) kX--;
            if (kY == tY && (pRef.Y - P0.Y) / dXY.Y < tY) kY--;
            return new PointL(P0.X + (kX + 0.5) * dXY.X, P0.Y + (kY + 0.5) * dXY.Y);
        }
    }
}
