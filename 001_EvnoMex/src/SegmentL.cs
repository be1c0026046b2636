/*
 * Models a 2D line segment for GIS work with doubles. The constructor caches the end points P1 and
 * P2, their distance D12, the unit direction V12 from P1 to P2 and a LineL through both, and the
 * other methods read these cached values, so changing P1 or P2 afterwards leaves them stale. Point
 * tests and intersections compare against a tolerance presXY and signal failure with NaN
 * coordinates or distances. The grid methods snap the segment onto a regular grid with origin P0
 * and cell size dXY, returning the visited grid points and their cell indices.
 */
using System;
using System.Linq;

namespace EvnoMex
{
    public class SegmentL
    {
        //very basic functions for use in 2D linear GIS with double as data type. No error checking is done
        public PointL P1;
        public PointL P2;
        public LineL LE;
        /// <summary>
        /// Unit vector from P1 to P2; left as a default PointL for zero-length segments.
        /// </summary>
        public PointL V12;
        /// <summary>
        /// Length of the segment, from P1.Distance(P2).
        /// </summary>
        public double D12;
        public SegmentL()
        {
            this.P1=new PointL();
            this.P2=new PointL();
            this.LE=new LineL();
            this.V12=new PointL();
            this.D12=0;
        }
        /// <summary>
        /// A zero-length segment keeps a default LE and V12, and Distance then returns NaN for it.
        /// Example: (0,0) to (3,4) gives D12 5 and V12 (0.6, 0.8).
        /// </summary>
        public SegmentL (PointL p10, PointL p20, double presXY)
        {
            this.P1=p10;
            this.P2=p20;
            this.D12=p10.Distance(p20);
            if (this.D12 > 0)
            {
                this.LE = new LineL(p10, p20, presXY);
                this.V12 = new PointL(p20.X - p10.X, p20.Y - p10.Y);
                this.V12.X = this.V12.X / this.D12;
                this.V12.Y = this.V12.Y / this.D12;
            }
            else
            {
                this.LE = new LineL();
                this.V12 = new PointL();
            }
        }
        /// <summary>
        /// Deep copy: each point and the line are copied rather than shared.
        /// </summary>
        public SegmentL Copy()
        {
            SegmentL A = new SegmentL();
            A.P1 = this.P1.Copy();
            A.P2 = this.P2.Copy();
            A.LE = this.LE.Copy();
            A.V12 = this.V12.Copy();
            A.D12 = this.D12;
            return A;
        }
        public string ToString(string sDoubleFormat)
        {
            return this.P1.ToString(sDoubleFormat) + "-" + this.P2.ToString(sDoubleFormat);
        }
        /// <summary>
        /// Checks whether p0 lies on the segment within presXY. d receives p0's distance from P1
        /// along the segment, or stays NaN when p0 has NaN coordinates or fails the end-point or
        /// range test.
        /// </summary>
        public bool IsPointOnSegment(PointL p0, double presXY, out double d)
        {
            bool okSeg = !double.IsNaN(p0.X) && !double.IsNaN(p0.Y);
            d = double.NaN;
            if (okSeg)
            {
                // Segments no longer than the tolerance are treated as points: p0 must match
                // either end, and d is then 0.
                if (this.D12 <= presXY)
                {
                    okSeg = this.P1.Equal(p0, presXY) || this.P2.Equal(p0, presXY);
                    if (okSeg) d = 0;
                }
                else
                {
                    // Longer segments first need p0 inside the P1 to P2 range, and then its signed
                    // distance from P1 must fall in 0..D12 + presXY; a point off the line gives
                    // NaN, which fails both comparisons.
                    okSeg = p0.IsInRange(this.P1, this.P2, presXY);
                    if (okSeg)
                    {
                        d = this.Distance(p0, presXY);
                        okSeg = 0 <= d && d <= this.D12 + presXY;
                    }
                }
            }
            return okSeg;
        }
        /// <summary>
        /// Signed distance from P1 to p0 measured along V12, or NaN when the segment has zero
        /// length or p0 is off the line. It divides by the larger component of V12 to avoid a
        /// near-zero divisor: with V12 (0.6, 0.8), P1 at the origin and p0 (1.5, 2) it uses Y and
        /// gives 2 / 0.8 = 2.5. Points before P1 give negative values.
        /// </summary>
        public double Distance(PointL p0, double presXY)
        {
            double d = double.NaN;
            if (this.D12 > 0)
            {
                if (this.LE.IsPointOnLine(p0, presXY))
                    d = Math.Abs(this.V12.X) < Math.Abs(this.V12.Y) ? (p0.Y - this.P1.Y) / this.V12.Y : (p0.X - this.P1.X) / this.V12.X;
            }
            return d;
        }
        /// <summary>
        /// Intersects the two supporting lines, then sets both coordinates to NaN unless the point
        /// lies on both segments within presXY.
        /// </summary>
        public PointL IntersectionPointWith(SegmentL SE0, double presXY)
        {
            PointL p0 = this.LE.IntersectionPointWith(SE0.LE);
            if (!double.IsNaN(p0.X) && !double.IsNaN(p0.Y))
            {
                double d;
                if (!this.IsPointOnSegment(p0, presXY, out d) || !SE0.IsPointOnSegment(p0, presXY, out d))
                {
                    p0.Y = double.NaN; p0.X = double.NaN;
                }
            }
            return p0;
        }
        /// <summary>
        /// Point d units from P1 along V12; d is not clamped, so negative values or values beyond
        /// D12 give points off the segment.
        /// </summary>
        public PointL GetPointAtDistance(double d)
        {
            return new PointL(this.P1.X + this.V12.X * d, this.P1.Y + this.V12.Y * d);
        }
        /// <summary>
        /// Rotates V12 by tita radians, so (0.6, 0.8) turned by pi/2 gives (-0.8, 0.6); the result
        /// keeps V12's length.
        /// </summary>
        public PointL GetRotatedVector(double tita)
        {
            //tita is the angle counter clockwise (when X positve to the right aned Y positive up)
            PointL p0 = new PointL();
            double ct = Math.Cos(tita);
            double st = Math.Sin(tita);
            p0.X = this.V12.X * ct - this.V12.Y * st; //remember from the rotation matrix
            p0.Y = this.V12.X * st + this.V12.Y * ct;
            return p0;
        }
        public PointL GetPerpendicularVector(bool okClockwise)
        {
            //if okClockwise==true ==> positive X to the right, positive Y is up (clockwise)
            //if okClockwise==false ==> positive X to the right, positive Y is down (counter-clockwise)
            int i = okClockwise ? -1 : 1;
            // With V12 (1, 0), true gives (0, -1) and false gives (0, 1), the same as
            // GetRotatedVector(pi/2).
            return new PointL(-i * this.V12.Y, i * this.V12.X);
        }

        public double Angle(PointL P)
        {
            return P.Angle(this.P1, this.P2);
        }
        /// <summary>
        /// Snaps P1 and P2 to grid cells, each toward the other end, then places n+1 evenly spaced
        /// samples from P1 to P2, where n is the larger change in cell index, and snaps each one.
        /// Along each axis whose change equals n, indices are forced to step by exactly one from
        /// the previous point. Example: cells (2,5) to (6,6) give dkx 4 and dky 1, so five points
        /// with X indices 2 to 6, or four without the first when okFirstEq0 is false.
        /// </summary>
        public PointL[] GetPointsAtGrid(PointL P0, PointL dXY, bool okFirstEq0, out int[] kX, out int[] kY)
        {
            int k0x, k0y;
            PointL p0 = this.P1.GetPointAtGrid(P0, dXY, P2, out k0x, out k0y);

            int kXf, kYf;
            PointL p1 = this.P2.GetPointAtGrid(P0, dXY, this.P1, out kXf, out kYf);

            int dkx = kXf > k0x ? kXf - k0x : k0x - kXf ;
            int dky = kYf > k0y ? kYf - k0y : k0y - kYf;
            int n = dkx > dky ? dkx : dky;

            bool okX = (n == dkx);
            bool okY = (n == dky);

            n++;
            int o = okFirstEq0 ? 0 : 1;
            PointL[] Piout = new PointL[n - o];
            kX = new int[n - o];
            kY = new int[n - o];
            if (n - o > 0)
            {
                Piout[n - o - 1] = p1;
                kX[n - o - 1] = kXf;
                kY[n - o - 1] = kYf;
                // Step between samples in real coordinates; n - 1 intervals span the whole
                // segment.
                double dx = (this.P2.X - this.P1.X) / (n - 1);
                double dy = (this.P2.Y - this.P1.Y) / (n - 1);
                int dirx = k0x < kX[n - o - 1] ? 1 : -1;
                int diry = k0y < kY[n - o - 1] ? 1 : -1;
                if (okFirstEq0)
                {
                    Piout[0] = p0;
                    kX[0] = k0x;
                    kY[0] = k0y;
                }
                else
                {
                    // Without the first point, slot 0 holds the sample one step from P1.
                    PointL pt = new PointL(this.P1.X + dx * 1, this.P1.Y + dy * 1);
                    Piout[0] = pt.GetPointAtGrid(P0, dXY, this.P2, out kX[0], out kY[0]);
                }
                for (int i = 1 + o; i < n - 1; i++)
                {
                    PointL pt = new PointL(this.P1.X + dx * i, this.P1.Y + dy * i);
                    Piout[i-o] = pt.GetPointAtGrid(P0, dXY, this.P2, out kX[i-o], out kY[i-o]);
                    if (okX) kX[i-o] = kX[i-o - 1] + dirx;
                    if (okY) kY[i-o] = kY[i-o - 1] + diry;
                }
            }

            return Piout;
        }
        /// <summary>
        /// Like GetPointsAtGrid but always keeps P1's cell and snaps interior samples
        /// independently, without forcing indices to advance by one; when both ends fall in the
        /// same cell the result is that single point.
        /// </summary>
        public PointL[] GetPointsAtGridSimple(PointL P0, PointL dXY, out int[] kX, out int[] kY)
        {
            int k0x, k0y;
            PointL p0 = this.P1.GetPointAtGrid(P0, dXY, P2,out k0x,out k0y);
            int kXf, kYf;
            PointL p1 = this.P2.GetPointAtGrid(P0, dXY, this.P1,out kXf,out kYf);
            int dkx = kXf > k0x ? kXf - k0x : k0x - kXf ;
            int dky = kYf > k0y ? kYf - k0y : k0y - kYf;
            int n = dkx > dky ? dkx : dky;
            n++;
            PointL[] Piout = new PointL[n];
            kX=new int[n];
            kY=new int[n];
            Piout[0] = p0;
            kX[0] = k0x;
            kY[0] = k0y;
            if (n > 1)
            {
                Piout[n-1] = p1;
                kX[n-1] = kXf;
                kY[n-1] = kYf;
                double dx = (this.P2.X - this.P1.X) / (n - 1);
                double dy = (this.P2.Y - this.P1.Y) / (n - 1);
                for (int i = 1; i < n-1; i++)
                {
                    PointL pt = new PointL(this.P1.X + dx * i, this.P1.Y + dy * i);
                    Piout[i] = pt.GetPointAtGrid(P0, dXY, this.P2, out kX[i], out kY[i]);
                }
            }

            return Piout;
        }
        /// <summary>
        /// Like GetPointsAtGridSimple, but interior indices come straight from (coordinate - P0) /
        /// dXY and their points are placed from p0 by whole cell steps; with firstSeg false P1's
        /// cell is left out and the rest shift down by one slot.
        /// </summary>
        public PointL[] GetPointsAtGridSimple2(PointL P0, PointL dXY, bool firstSeg, out int[] kX, out int[] kY)
        {
            int k0x, k0y;
            PointL p0 = this.P1.GetPointAtGrid(P0, dXY, P2, out k0x, out k0y);
            int kXf, kYf;
            PointL p1 = this.P2.GetPointAtGrid(P0, dXY, this.P1, out kXf, out kYf);
            int dkx = kXf > k0x ? kXf - k0x : k0x - kXf;
            int dky = kYf > k0y ? kYf - k0y : k0y - kYf;
            int n = dkx > dky ? dkx : dky;
            n++;
            int o = firstSeg ? 0 : 1;
            PointL[] Piout = new PointL[n - o];
            kX = new int[n - o];
            kY = new int[n - o];
            if (n - o > 0)
            {
                Piout[n - 1-o] = p1;
                kX[n - 1-o] = kXf;
                kY[n - 1-o] = kYf;
                if (firstSeg)
                {
                    Piout[0] = p0;
                    kX[0] = k0x;
                    kY[0] = k0y;
                }
                double dx = (this.P2.X - this.P1.X) / (n - 1);
                double dy = (this.P2.Y - this.P1.Y) / (n - 1);
                for (int i = 1 - o; i < n - 1 - o; i++)
                {
                    // The cast truncates toward zero, so for samples below or left of P0 the index
                    // rounds toward P0 rather than down.
                    int kXi = (int)((this.P1.X + dx*(i+o)- P0.X) / dXY.X);
                    int kYi = (int)((this.P1.Y + dy*(i+o) - P0.Y) / dXY.Y);
                    kX[i] = kXi;
                    kY[i] = kYi;
                    Piout[i] = new PointL(p0.X+(kXi-k0x)*dXY.X, p0.Y + (kYi - k0y) * dXY.Y);
                }
            }

            return Piout;
        }
        /// <summary>
        /// Starts from the nearer end point, then drops a perpendicular from P0 onto the segment;
        /// if its foot lies on the segment it is returned and okInternal is true, otherwise the
        /// nearer end point is returned.
        /// </summary>
        public PointL GetClosestPointToPoint(PointL P0, double presXY, out bool okInternal)
        {
            PointL p0 = this.P1.Copy();
            okInternal = false;
            if (this.D12 > 0)
            {
                double d0 = this.P1.Distance(P0);
                double d1 = this.P2.Distance(P0);
                double d2 = d1;
                if (d0 > d1)
                {
                    p0 = this.P2.Copy();
                    d2 = d0;
                }
                // A segment through P0 perpendicular to this one, reaching d2 each way; d2 is the
                // farther end's distance, which is at least P0's distance to the line, so the
                // perpendicular always reaches it.
                PointL p = this.GetRotatedVector(Math.PI / 2d);
                PointL p7 = new PointL(P0.X + p.X * d2, P0.Y + p.Y * d2);
                PointL p8 = new PointL(P0.X - p.X * d2, P0.Y - p.Y * d2);
                SegmentL SE7 = new SegmentL(p7, p8, presXY);
                PointL p9 = this.IntersectionPointWith(SE7, presXY);
                double d;
                okInternal = this.IsPointOnSegment(p9, presXY, out d);
                if (okInternal) p0 = p9;
            }
            return p0;
        }
        /// <summary>
        /// X on the segment at height y via LE, or NaN when y lies outside the inclusive Y span of
        /// the two ends.
        /// </summary>
        public double GetXgivenY(double y)
        {
            double c1, c2;
            if (this.P1.Y < this.P2.Y)
            {
                c1 = this.P1.Y;
                c2 = this.P2.Y;
            }
            else
            {
                c1 = this.P2.Y;
                c2 = this.P1.Y;
            }

            return c1 <= y && y <= c2 ? this.LE.GetXgivenY(y) : double.NaN;
        }
        /// <summary>
        /// Y on the segment at x via LE, or NaN when x lies outside the inclusive X span of the two
        /// ends.
        /// </summary>
        public double GetYgivenX(double x)
        {
            double c1, c2;
            if (this.P1.X < this.P2.X)
            {
                c1 = this.P1.X;
                c2 = this.P2.X;
            }
            else
            {
                c1 = this.P2.X;
                c2 = this.P1.X;
            }

            return c1 <= x && x <= c2 ? this.LE.GetYgivenX(x) : double.NaN;
        }
        /// <summary>
        /// Dot product of the two unnormalised direction vectors: zero when the segments are
        /// perpendicular, positive when they point the same general way.
        /// </summary>
        public double DotProduct(SegmentL S)
        {
            return (this.P2.X - this.P1.X) * (S.P2.X - S.P1.X) + (this.P2.Y - this.P1.Y) * (S.P2.Y - S.P1.Y);
        }
        /// <summary>
        /// Z component of the cross product of the two direction vectors; with Y up, a positive
        /// value means S turns counterclockwise from this segment, so (1,0) with (0,1) gives 1, and
        /// zero means parallel.
        /// </summary>
        public double CrossProduct(SegmentL S)
        {
            return (this.P2.X - this.P1.X) * (S.P2.Y - S.P1.Y) - (this.P2.Y - this.P1.Y) * (S.P2.X - S.P1.X);
        }
    }
}
