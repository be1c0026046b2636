using System;
using System.Linq;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// A 1-dimensional class for points.
    /// </summary>
    public class PointL1D
    {
        /// <summary>
        /// Deep copies an array of points into another array.
        /// </summary>
        /// <param name="p">Array of PointL objects to be copied.</param>
        /// <returns>The new copied PointL array.</returns>
        public static PointL[] Copy(PointL[] p)
        {
            PointL[] q = new PointL[p.Length];
            for (int t = 0; t < p.Length; t++) q[t] = p[t].Copy();
            return q;
        }

        /// <summary>
        /// Deep copies a part of an array of points to another array.
        /// </summary>
        /// <param name="p">PointL array to be copied.</param>
        /// <param name="k1">Starting index in p array.</param>
        /// <param name="k2">Ending index in p array.</param>
        /// <returns>The new copied PointL array.</returns>
        public static PointL[] Copy(PointL[] p, int k1, int k2)
        {
            PointL[] q = new PointL[k2 - k1 + 1];
            for (int t = k1; t <= k2; t++)
                q[t - k1] = p[t].Copy();
            return q;
        }

        /// <summary>
        /// Changes the length of a PointL array by copying.
        /// </summary>
        /// <param name="p">Points to be copied.</param>
        /// <param name="nP1"> new array length.</param>
        /// <returns>The new PointL array with copied points up to the end or up to the maximum length of p.</returns>
        public static PointL[] ReDim(PointL[] p, int nP1)
        {
            PointL[] q = new PointL[nP1];
            int nS = (nP1 < p.Length) ? nP1 : p.Length; //Size to be finally copied
            for (int t = 0; t < nS; t++)
                q[t] = p[t].Copy();
            return q;
        }

        /// <summary>
        /// Converts a PointL array into a string.
        /// </summary>
        /// <param name="p">PointL array.</param>
        /// <param name="sDoubleFormat">String format for double values in the double array.</param>
        /// <param name="nPointsPerRow">Number of points per row.</param>
        /// <returns>string.</returns>
        public static string ToString(PointL[] p, string sDoubleFormat, int nPointsPerRow)
        {
            string s = "";
            for (int j = 0; j < p.Length; j++)
            {
                s = s + j.ToString() + ":" + p[j].ToString(sDoubleFormat);
                if (j < p.Length - 1) s = s + ";";
                // A line break follows every nPointsPerRow points, but never after the last point.
                if ((j < p.Length - 1) && ((j + 1) % nPointsPerRow == 0)) s = s + Environment.NewLine;
            }
            return s;
        }

        /// <summary>
        /// Converts two float arrays into more PointL points. Number of generated points = Min{pX.Length,pY.Length}.
        /// </summary>
        public static PointL[] GetPointLArray(float[] pX, float[] pY)
        {
            int nP = (pX.Length < pY.Length) ? pX.Length : pY.Length;
            PointL[] p = new PointL[nP];
            for (int j = 0; j < nP; j++) p[j] = new PointL(pX[j], pY[j]);
            return p;
        }

        /// <summary>
        /// Converts two double arrays into more PointL points. Number of generated points = Min{pX.Length,pY.Length}.
        /// </summary>
        public static PointL[] GetPointLArray(double[] pX, double[] pY)
        {
            int nP = (pX.Length < pY.Length) ? pX.Length : pY.Length;
            PointL[] p = new PointL[nP];
            for (int j = 0; j < nP; j++) p[j] = new PointL(pX[j], pY[j]);
            return p;
        }

        /// <summary>
        /// Converts two float arrays into more PointL points. Number of generated points = Min{nP,pX.Length,pY.Length} if nP > 0, Min{pX.Length,pY.Length} otherwise.
        /// </summary>
        public static PointL[] GetPointLArray(float[] pX, float[] pY, int nP)
        {
            // A positive nP only limits the count; it never pads beyond the shorter array.
            nP = (nP > 0) ? new int[3] { nP, pX.Length, pY.Length }.Min() : (pX.Length < pY.Length) ? pX.Length : pY.Length;
            PointL[] p = new PointL[nP];
            for (int j = 0; j < nP; j++) p[j] = new PointL(pX[j], pY[j]);
            return p;
        }

        /// <summary>
        /// Returns an array of random PointL.
        /// </summary>
        /// <param name="xmin">Minimum value of x.</param>
        /// <param name="xmax">Maximum value of x.</param>
        /// <param name="ymin">Minimum value of y.</param>
        /// <param name="ymax">Maximum value of y.</param>
        /// <param name="nP">Number of points to be generated.</param>
        /// <param name="seed">Seed for random generation.</param>
        /// <param name="nDecimals">Number of decimals.</param>
        /// <returns>The generated PointL array.</returns>
        public static PointL[] GetPointLArray(double xmin, double xmax, double ymin, double ymax, int nP, int seed, int nDecimals)
        {
            double r = xmax - xmin;
            double h = ymax - ymin;
            double[] pX = new double[nP];
            double[] pY = new double[nP];
            Random ra = new Random(seed);
            for (int j = 0; j < nP; j++)
            {
                // Each point draws X and then Y from the same generator, so a seed gives a
                // repeatable set only for the same nP and order.
                pX[j] = Math.Round(r * ra.NextDouble() + xmin, nDecimals);
                pY[j] = Math.Round(h * ra.NextDouble() + ymin, nDecimals);
            }
            return GetPointLArray(pX, pY);
        }

        /// <summary>
        /// Adds a PointL point in a PointL array. ReturnS a new PointL array.
        /// </summary>
        /// <remarks>
        /// Attention: Careful use of this function is recommended.
        /// </remarks>
        public static PointL[] AddPointL(PointL[] p, PointL p0, int k0)
        {
            int nP = p.Length;
            PointL[] q = new PointL[nP + 1];
            // Out-of-range positions are clamped, so a negative k0 inserts first and one past the
            // end appends.
            if (k0 < 0) k0 = 0; else if (k0 > nP) k0 = nP;
            for (int j = 0; j < k0; j++) q[j] = p[j].Copy();
            q[k0] = p0.Copy();
            for (int j = k0; j < nP; j++) q[j + 1] = p[j].Copy();
            return q;
        }

        /// <summary>
        /// Removes invalid points in a PointL array, like NaN, or points that are too near considering presXY as precision.
        /// presXY represents the precision for equality. Recommended valure = 0.000001.
        /// Returns a new PointL array with any other repeated point.
        /// </summary>
        public static PointL[] CleanPoints(PointL[] p, double presXY)
        {
            int nP = p.Length;
            int nQ = 0;
            bool[] ok = new bool[nP];
            int k = 0;
            while (k < nP && p[k].IsNaN())
            {
                ok[k] = false;
                k++;
            }
            // If all points are NaN, nQ stays 0 and an empty array is returned.
            if (k < nP)
            {
                ok[k] = true;
                nQ = 1;
                for (int j = k + 1; j < nP; j++)
                {
                    // Each point is compared only with the last point kept, so only consecutive
                    // near-duplicates are removed; equal points apart in the array both stay.
                    ok[j] = !p[j].IsNaN() && !p[j].Equal(p[k], presXY);
                    if (ok[j])
                    {
                        k = j;
                        nQ++;
                    }
                }
            }
            // If nothing is removed, the same array is returned, not a copy; otherwise the new
            // array holds the input points themselves.
            PointL[] q = p;
            if (nQ < nP)
            {
                q = new PointL[nQ];
                nQ = 0;
                for (int j = 0; j < nP; j++)
                {
                    if (ok[j])
                    {
                        q[nQ] = p[j];
                        nQ++;
                    }
                }
            }
            return q;
        }

        /// <summary>
        /// Extracts a portion of PointL points.
        /// </summary>
        public static PointL[] CopyPoints(PointL[] p, int k0, int k1)
        {
            int nP = k1 - k0 + 1;
            PointL[] q = new PointL[nP];
            for (int j = k0; j <= k1; j++) q[j - k0] = p[j];
            return q;
        }

        /// <summary>
        /// Concate two PointL arrays into a new one.
        /// </summary>
        public static PointL[] ConcatePoints(PointL[] p0, PointL[] p1)
        {
            PointL[] pts = new PointL[p0.Length + p1.Length];
            for (int j = 0; j < p0.Length; j++)
                pts[j] = p0[j];
            for (int j = 0; j < p1.Length; j++)
                pts[p0.Length + j] = p1[j];
            return pts;
        }

        /// <summary>
        /// Appends a new point to a PointL array.
        /// </summary>
        public static PointL[] AppendPoint(PointL[] p0, PointL p1)
        {
            PointL[] pts = new PointL[p0.Length + 1];
            for (int j = 0; j < p0.Length; j++)
                pts[j] = p0[j];
            pts[p0.Length] = p1;
            return pts;
        }

        /// <summary>
        /// Appends two PointL array into a new one.
        /// </summary>
        public static PointL[] AppendPoints(PointL[] p0, PointL[] p1)
        {
            PointL[] pts = new PointL[p0.Length + p1.Length];
            for (int j = 0; j < p0.Length; j++)
                pts[j] = p0[j];
            for (int j = 0; j < p1.Length; j++)
                pts[p0.Length + j] = p1[j];
            return pts;
        }

        /// <summary>
        /// Removes duplicated points considering presXY as precision for equality between point coordinates.
        /// </summary>
        public static PointL[] DeletePoints(PointL[] p, double presXY)
        {
            // n counts points with no earlier equal point; the first point always counts, so an
            // empty input would index p[0] in the second pass.
            int n = 1;
            for (int k = 1; k < p.Length; k++)
            {
                for (int j = 0; j < k; j++)
                    if (p[k].Equal(p[j], presXY)) { n--; j = k + 1; }
                n++;
            }
            PointL[] pts = p;
            if (n < p.Length)
            {
                pts = new PointL[n];
                n = 0;
                pts[n] = p[0];
                n++;
                for (int k = 1; k < p.Length; k++)
                {
                    bool ok = false;
                    for (int j = 0; j < k; j++)
                        if (p[k].Equal(p[j], presXY)) { ok = true; j = k + 1; }

                    if (!ok)
                    {
                        pts[n] = p[k];
                        n++;
                    }
                }
            }
            return pts;
        }

        /// <summary>
        /// Computes minimum and maximum values of x and y.
        /// </summary>
        /// <returns>
        /// Returns an array of four points. The first one contains the minimum x and y coordinates. The second one the maximum x and y coordinates. The two last ones are points from other corners.
        /// </returns>
        public static PointL[] RangePoints(PointL[] p)
        {
            // The min and max points start at the extreme double values, so an empty input returns
            // them unchanged.
            PointL[] p0 = new PointL[4] { new PointL(double.MaxValue, double.MaxValue), new PointL(double.MinValue, double.MinValue), new PointL(), new PointL() };
            foreach (PointL p1 in p)
            {
                if (p0[0].X > p1.X) p0[0].X = p1.X;
                if (p0[0].Y > p1.Y) p0[0].Y = p1.Y;
                if (p0[1].X < p1.X) p0[1].X = p1.X;
                if (p0[1].Y < p1.Y) p0[1].Y = p1.Y;
            }
            p0[2] = new PointL(p0[0].X, p0[1].Y);
            p0[3] = new PointL(p0[1].X, p0[0].Y);
            return p0;
        }

        /// <summary>
        /// Computes a frame area for PointL objects.
        /// </summary>
        /// <param name="p">Points to be framed.</param>
        /// <param name="dXYmin">Minimum distance between any points coordenate.</param>
        /// <param name="dXdYmin">Minimum rate between dX and dY.</param>
        /// <param name="fZoom">Frame increment factor.</param>
        /// <param name="nPint">Number of division points. The points of frame are also included.</param>
        /// <returns>The frame corner points followed by the division points.</returns>
        public static PointL[] FramePoints(PointL[] p, double dXYmin, double dXdYmin, double fZoom, int nPint)
        {
            PointL[] q = RangePoints(p);
            double dx = q[1].X - q[0].X;
            double dy = q[1].Y - q[0].Y;
            // dXYmin keeps a width or height of zero, as with collinear points, from making the
            // frame flat or the ratio below infinite.
            if (dXYmin > dx) dx = dXYmin;
            if (dXYmin > dy) dy = dXYmin;
            double r = dx / dy;
            // The ratio is kept at least dXdYmin each way; with dx = 10, dy = 1 and dXdYmin = 0.5,
            // dy becomes 5.
            if (dXdYmin > r) dx = dy * dXdYmin;
            else if (dXdYmin > (1 / r)) dy = dx * dXdYmin;
            // The margin added on each side is fZoom times the spread, so fZoom = 1 makes the
            // frame three times as wide as the points.
            dx *= fZoom;
            dy *= fZoom;
            q[0].X -= dx;
            q[0].Y -= dy;
            q[1].X += dx;
            q[1].Y += dy;
            q[2].X -= dx;
            q[2].Y += dy;
            q[3].X += dx;
            q[3].Y -= dy;
            if (nPint > 0)
            {
                PointL[] q0 = new PointL[nPint];
                PointL[] q1 = new PointL[nPint];
                PointL[] q2 = new PointL[nPint];
                PointL[] q3 = new PointL[nPint];
                // The spacing uses the margin dx, not the whole frame width, so the division
                // points span only the first margin width from each corner.
                double sx = dx / (nPint + 1);
                double sy = dy / (nPint + 1);
                for (int j = 0; j < nPint; j++)
                {
                    double ax = sx * (j + 1);
                    q0[j] = new PointL(q[2].X + ax, q[2].Y);
                    q1[j] = new PointL(q[0].X + ax, q[0].Y);
                    double ay = sy * (j + 1);
                    q2[j] = new PointL(q[0].X, q[0].Y + ay);
                    q3[j] = new PointL(q[3].X, q[3].Y + ay);
                }
                q = AppendPoints(q, q0);
                q = AppendPoints(q, q1);
                q = AppendPoints(q, q2);
                q = AppendPoints(q, q3);
            }
            return q;
        }


        /// <summary>
        /// Sorts a list of PointL by the X or Y coordinates.
        /// </summary>
        /// <param name="p">Original PointL array.</param>
        /// <param name="okSortByX">Sorting only by X coordinates if true, only by Y coordinates if false.</param>
        /// <param name="okDeepSort">Deep sorting if true. When true, the algorithm sorts first by X and then it sorts by Y coordenates among all points with equal X coordenate.</param>
        /// <param name="kp">Index for new PointL array from the original PointL array. For example, new.X[0] = original.X[kp[0]]. You can check this by comparing new Y to original Y.</param>
        /// <returns>A new sorted array.</returns>
        /// <example>
        /// <code>
        /// PointL[] P = new PointL[8]
        ///  {new PointL(1, 8), new PointL(1, 7), new PointL(3, 9), new PointL(6, 4),
        ///   new PointL(13, 0), new PointL(50, 5), new PointL(2, 3), new PointL(0, 2)};
        /// int[] kp;
        /// PointL1D.SortPoints(P, true, false, out kp);
        /// The index returned for the sorted P points= 7, 6, 0, 1, 2, 3, 4, 5.
        /// </code>
        /// </example>
        public static PointL[] SortPoints(PointL[] p, bool okSortByX, bool okDeepSort, out int[] kp)
        {
            double[] px = new double[p.Length];
            double[] py = new double[p.Length];
            for (int j = 0; j < p.Length; j++)
            {
                px[j] = p[j].X;
                py[j] = p[j].Y;
            }
            // kp starts as the identity, and Array.Sort moves it together with the keys, so kp[j]
            // is the original index of sorted point j.
            kp = Math1D.Index(p.Length);
            if (okSortByX)
            {
                Array.Sort(px, kp);
                py = Math1D.ReOrder(py, kp);
                if (okDeepSort)
                {
                    for (int j = 0; j < p.Length - 1; j++)
                    {
                        int n = 0;
                        int k = j + 1;
                        // Runs of equal X are sorted again by Y, together with their indices; j
                        // then jumps to the end of the run.
                        while ((k < p.Length) && (px[j] == px[k]))
                        {
                            n++;
                            k++;
                        }
                        if (n > 0)
                        {
                            k = j + n;
                            double[] y = Math1D.Copy(py, j, k);
                            int[] kx = Math1D.Copy(kp, j, k);
                            Array.Sort(y, kx);
                            Math1D.Replace(py, y, j);
                            Math1D.Replace(kp, kx, j);
                            j = k;
                        }
                    }
                }
            }
            else
            {
                Array.Sort(py, kp);
                px = Math1D.ReOrder(px, kp);
                if (okDeepSort)
                {
                    for (int j = 0; j < p.Length - 1; j++)
                    {
                        int n = 0;
                        int k = j + 1;
                        while ((k < p.Length) && (py[j] == py[k]))
                        {
                            n++;
                            k++;
                        }
                        if (n > 0)
                        {
                            k = j + n;
                            double[] x = Math1D.Copy(px, j, k);
                            int[] ky = Math1D.Copy(kp, j, k);
                            Array.Sort(x, ky);
                            Math1D.Replace(px, x, j);
                            Math1D.Replace(kp, ky, j);
                            j = k;
                        }
                    }
                }
            }
            // The result holds new points built from the sorted coordinates, not the input
            // objects.
            return GetPointLArray(px, py);
        }

        /// <summary>
        /// Generates an array of grid vertices points, with order: x0 to xn (left to right), y0 to yn (top to right).
        /// </summary>
        public static PointL[] GenerateGridVertices(double x0, double dx, int nx, double y0, double dy, int ny)
        {
            PointL[] p = new PointL[((nx + 1) * (ny + 1))];
            int kp = 0;
            for (int j = 0; j <= nx; j++)
            {
                for (int k = 0; k <= ny; k++)
                {
                    p[kp] = new PointL(x0 + j * dx, y0 + k * dy);
                    kp++;
                }
            }
            return p;
        }


        /// <summary>
        /// Computes the dual vertices from the Thiessen Polygons associated to some profiling points.<para></para>
        /// </summary>
        /// <param name="Pnt1">Profiling points.</param>
        /// <param name="kP1">First profiling point index.</param>
        /// <param name="kP2">Last profiling point index.</param>
        /// <param name="presXY">Precission for points coordinates</param>
        /// <param name="fZoom">Size factor for frame with respect to Pnt1 size.</param>
        /// <param name="TP">Vertices of Theissen Polygons compute for the range from kP1 to kP2.</param>
        public static string GetThiessenPoly(PointL[] Pnt1, int kP1, int kP2, double presXY, double fZoom, ref PointL[][] TP)
        {
            //Set methods and variables
            bool okShowProcess = false;
            string s = "";
            // The start time is read here only to report the elapsed time in the returned text.
            DateTime t1 = DateTime.Now; //solo calcular tiempo de consumo
            //Compute a rectangular frame larger that profiling
            PointL[] p0 = PointL1D.FramePoints(Pnt1, 1, 0.5, fZoom, 0);
            LineL[] l0 = new LineL[4]
            { new LineL(p0[0], p0[2], presXY), new LineL(p0[0], p0[3], presXY),
              new LineL(p0[1], p0[2], presXY), new LineL(p0[1], p0[3], presXY) };
            int nP0 = Pnt1.Length - 1;
            double[] d = new double[nP0];
            int[] k = new int[nP0];
            LineL[] l1 = new LineL[nP0];
            // Size bound: n(n-1)/2 pairs of perpendiculars, plus four frame sides per
            // perpendicular and the four frame corners, where n = nP0 is the neighbour count in
            // the worst case.
            int nI1 = nP0 * (nP0 - 1) / 2 + 4 * (nP0 + 1);
            PointL[] p1 = new PointL[nI1];
            int[,] k1 = new int[nI1, 2];
            bool[] i1 = new bool[nI1];
            double[] r1 = new double[nI1];
            //Compute all points for each Thiessen Triangle
            for (int j0 = kP1; j0 <= kP2; j0++)
            {
                PointL pt0 = new PointL(Pnt1[j0].X, Pnt1[j0].Y);
                //Sorting by distance
                int n = 0;
                k = new int[nP0];
                d = new double[nP0];
                for (int j1 = 0; j1 < Pnt1.Length; j1++)
                {
                    // Points that coincide with the centre within presXY are left out, because
                    // they have no perpendicular bisector.
                    if (j0 != j1 && !pt0.Equal(Pnt1[j1], presXY))
                    {
                        k[n] = j1;
                        d[n] = Pnt1[j0].Distance(Pnt1[j1]);
                        n++;
                    }
                }
                // Only the n neighbours found are kept before sorting, so a coincident point
                // leaves no zero entries that would sort first.
                k = Math1D.Copy(k, 0, n - 1);
                d = Math1D.Copy(d, 0, n - 1);
                Array.Sort(d, k);
                //Computing interceptions
                int nI = 0;
                if (okShowProcess) s = s + "Central point index= " + j0.ToString("0") + ", (X,Y)= (" + pt0.X.ToString() + "," + pt0.Y.ToString() + ") ------------------------------------------ " + Environment.NewLine;
                for (int j1 = 0; j1 < n; j1++)
                {
                    PointL pt1 = new PointL(Pnt1[k[j1]].X, Pnt1[k[j1]].Y);
                    if (okShowProcess) s = s + " Neighbor point index= " + k[j1].ToString("0") + ", (X,Y)= (" + pt1.X.ToString() + "," + pt1.Y.ToString() + ") => distance= " + d[j1].ToString() + Environment.NewLine;
                    //Compute line between center point and neighbor
                    LineL ln1 = new LineL(pt0, pt1, presXY);
                    if (okShowProcess) s = s + "  Line Eq (aY,aX,a0,ok)= (" + ln1.aY.ToString() + "," + ln1.aX.ToString() + "," + ln1.a0.ToString() + ")" + Environment.NewLine;
                    //Compute middle point
                    PointL p1lm = new PointL(pt0, pt1);
                    if (okShowProcess) s = s + "  Mean Point (X,Y)= (" + p1lm.X.ToString() + "," + p1lm.Y.ToString() + ") " + Environment.NewLine;
                    //Compute perpendicular to this line in the middle point
                    l1[j1] = new LineL(p1lm, ln1);
                    if (okShowProcess) s = s + "  Perpendicular Line Index= " + j1.ToString("0") + " Eq (aY,aX,a0,ok)= (" + l1[j1].aY.ToString() + "," + l1[j1].aX.ToString() + "," + l1[j1].a0.ToString() + ")" + Environment.NewLine;
                    //Compute line interception with others
                    //With perpendicular lines
                    for (int j2 = 0; j2 < j1; j2++)
                    {
                        p1[nI] = l1[j1].IntersectionPointWith(l1[j2]);
                        if (!double.IsNaN(p1[nI].X) && !double.IsNaN(p1[nI].Y))
                        {
                            k1[nI, 0] = j1;
                            k1[nI, 1] = j2;
                            // A bisector crossing outside the frame is kept in the list but marked
                            // unusable, so it never becomes a polygon vertex.
                            i1[nI] = p1[nI].IsInRange(p0[0], p0[1], presXY);
                            r1[nI] = pt0.Distance(p1[nI]);
                            if (okShowProcess) s = s + "   Interception Point " + nI.ToString("0") + " between perpendicular lines " + k1[nI, 0].ToString() + "," + k1[nI, 1].ToString() + ", (X,Y)= (" + p1[nI].X.ToString() + "," + p1[nI].Y.ToString() + "), distance to center= " + r1[nI].ToString() + Environment.NewLine;
                            nI++;
                        }
                    }
                    //With box sides
                    for (int j2 = 0; j2 < l0.Length; j2++)
                    {
                        p1[nI] = l1[j1].IntersectionPointWith(l0[j2]);
                        // Each perpendicular can cross at most two of the four frame lines inside
                        // the frame; crossings on the extended lines outside it are dropped.
                        if (p1[nI].IsInRange(p0[0], p0[1], presXY))
                        {
                            k1[nI, 0] = j1;
                            k1[nI, 1] = -1;
                            i1[nI] = true;
                            r1[nI] = pt0.Distance(p1[nI]);
                            if (okShowProcess) s = s + "   Interception Point " + nI.ToString("0") + " of perpendicular line " + k1[nI, 0].ToString() + " with frame " + j2.ToString("0") + ", (X,Y)= (" + p1[nI].X.ToString() + "," + p1[nI].Y.ToString() + "), distance to center= " + r1[nI].ToString() + Environment.NewLine;
                            nI++;
                        }
                    }
                } //End of loop for neighbors

                //Including frame vertices to avoid extremal inconsistences
                foreach (PointL q in p0)
                {
                    p1[nI] = q;
                    k1[nI, 0] = -1;
                    k1[nI, 1] = -1;
                    i1[nI] = true;
                    r1[nI] = pt0.Distance(p1[nI]);
                    if (okShowProcess) s = s + "Interception Point " + nI.ToString("0") + " of frame lines, (X,Y)= (" + p1[nI].X.ToString() + "," + p1[nI].Y.ToString() + "), distance to center= " + r1[nI].ToString() + Environment.NewLine;
                    nI++;
                }

                //Deleting intersection when perpendicular proyection is higher than half distance between points
                double f = Math.PI / 2;
                double g = 3 * Math.PI / 2;
                double aa = 0;
                for (int j1 = 0; j1 < n; j1++)
                {
                    if (okShowProcess) s = s + "Excluding intersection points farter from perpendicular line " + j1.ToString("0") + " ..." + Environment.NewLine;
                    PointL pt1 = new PointL(Pnt1[k[j1]].X, Pnt1[k[j1]].Y);
                    double dp = d[j1] / 2;
                    for (int ni = 0; ni < nI; ni++)
                    {
                        // Points made by perpendicular j1 itself are skipped, since they lie on
                        // that bisector and always pass the test.
                        if (i1[ni] && k1[ni, 0] != j1 && k1[ni, 1] != j1)
                        {
                            double aa0 = p1[ni].Angle(pt0, pt1);
                            // Only points on the near side of pt1 can be cut off by the bisector
                            // of pt0 and pt1; angles in [pi/2, 3pi/2] are never tested, which also
                            // keeps the cosine below away from zero.
                            if (aa0 < f || aa0 > g)
                            {
                                // Along a ray at angle aa0 from the pt0-pt1 direction, the
                                // bisector lies at dp/cos(aa0); with d = 10 and aa0 = 60 degrees,
                                // the limit is 5 / 0.5 = 10.
                                aa = dp / Math.Cos(aa0);
                                // A point is kept only if it is no farther than the bisector along
                                // its own ray, so the vertices left belong to the region closer to
                                // pt0 than to pt1.
                                i1[ni] = (r1[ni] <= aa + presXY);
                                if (okShowProcess && !i1[ni]) s = s + " Interception Point " + ni.ToString("0") + " excluded. di= " + r1[ni].ToString() + " > dp= " + aa.ToString() + Environment.NewLine;
                            }
                        }
                    }
                }

                //Sorting applicable intersections
                int nII = 0;
                for (int ni = 0; ni < nI; ni++)
                    if (i1[ni]) nII++;
                if (okShowProcess) s = s + "Remaining intersection points = " + nII.ToString("0") + Environment.NewLine;
                int[] kP = new int[nII];
                double[] aP = new double[nII];
                nII = 0;
                PointL pz = new PointL(1, 0);
                for (int ni = 0; ni < nI; ni++)
                {
                    if (i1[ni])
                    {
                        kP[nII] = ni;
                        // The sort key is the negated angle from the +X direction, so after the
                        // sort the vertices run around pt0 in order of decreasing angle.
                        aP[nII] = -p1[ni].Angle(pt0, pz);
                        nII++;
                    }
                }
                Array.Sort(aP, kP);
                //Put sorted points in return array
                TP[j0] = new PointL[nII];
                int m = 0;
                while (m < nII)
                {
                    TP[j0][m] = new PointL(p1[kP[m]].X, p1[kP[m]].Y);
                    m++;
                }
                //Discarding duplicated points considering precision presXY
                TP[j0] = DeletePoints(TP[j0], presXY);
                if (okShowProcess) s = s + "After deleting duplicated points, number of Thiessen Polygon vertices = " + TP[j0].Length.ToString("0") + Environment.NewLine;
                //Closing polygon
                TP[j0] = AppendPoint(TP[j0], TP[j0][0]);

            } //End of loop for central points
            s = s + "Elapsed Time computing " + (kP2 - kP1 + 1).ToString("0") + " Thiessen Polygons= " + (DateTime.Now.Subtract(t1).TotalSeconds).ToString("0.00") + " seconds.";
            return s;
        } //Final de GetThiessenPoly

        /// <summary>
        /// Performs a triangulation of all profiling points using sweepline method.
        /// The algorithm flips all obtuse triangles trying to maximize the minimum angle of all triangles and to reach a true triangulation.
        /// </summary>
        /// <param name="P">PointL profiling.</param>
        /// <param name="presXY"> Precision for equality between points coordinates.</param>
        /// <param name="fZoom">Size factor for frame with respect to P size.</param>
        /// <param name="T"> Output triangles in PointL format. The profiling points and there order are NOT modified.</param>
        /// <returns>Information about the process.</returns>
        public static string TriangulationSweeplineFlip(PointL[] P, double presXY, double fZoom, out TriangleL[] T)
        {
            T = new TriangleL[0];
            string s = "";
            if (P.Length < 3)
                s = "Error: Number of points = " + P.Length.ToString() + " has to be equal to or higher than 3";
            else
            {
                DateTime t1 = DateTime.Now;

                //Including frame vertices to avoid extremal inconsistences
                PointL[] QP = PointL1D.FramePoints(P, 1, 0.5, fZoom, 0);
                PointL[] PQ = PointL1D.AppendPoints(P, QP);

                //Sorting PQ points by X, looking left to right
                int[] kdn;
                // Only the index order kdn is used; the sorted array returned is discarded.
                PointL1D.SortPoints(PQ, true, true, out kdn); //Sorting from left to right

                //First triangle
                int[] kxa = new int[] { kdn[0], kdn[1] };
                // The triangle count is bounded by the 2(n + 4) - 2 - h triangles of a
                // triangulation of the n points plus the four frame corners; the size used here,
                // 2n + 2, is that count when h = 4.
                int[][] TI = new int[P.Length * 2 + 2][]; //Triangle vertices
                // The frame corners make sure the outer front always surrounds the later points.
                int nTA = 0;

                //Working loop
                for (int k = 2; k < PQ.Length; k++)
                {
                    //Searching suitable end points
                    int kan = 0;
                    while ((kan < kxa.Length - 1) && (PQ[kxa[kan + 1]].Y < PQ[kdn[k]].Y)) kan++;

                    TI[nTA] = new int[] { kxa[kan], kdn[k], kxa[kan + 1] };
                    nTA++;

                    int kat = kan - 1;
                    int kanf = kan;
                    bool termTL = false;
                    // Walking down the front, another triangle is added while the new point sees
                    // the next lower edge at an angle between 0 and pi, that is, from the outer
                    // side.
                    while ((!termTL) && (kat >= 0) && (0 < PQ[kxa[kat]].Angle(PQ[kdn[k]], PQ[kxa[kat + 1]])) && (PQ[kxa[kat]].Angle(PQ[kdn[k]], PQ[kxa[kat + 1]]) < Math.PI))
                    {
                        double ddist = PQ[kdn[k]].Distance(PQ[kxa[kat]]);
                        for (int j = k + 1; j < PQ.Length; j++)
                        {
                            //chekcing points convenience
                            if (PQ[kdn[j]].X - PQ[kxa[kat]].X >= ddist) { j = PQ.Length; break; }
                            if (PQ[kdn[j]].Y >= PQ[kdn[k]].Y) continue;
                            double d12 = PQ[kdn[j]].Distance(PQ[kxa[kat + 1]]);
                            // A later point below the new one that is nearer to the far vertex
                            // than ddist stops the fan, leaving that edge for the nearer point to
                            // close.
                            termTL = (d12 < ddist);
                            if (termTL) { j = PQ.Length; break; }
                        }
                        if (!termTL)
                        {
                            TI[nTA] = new int[] { kxa[kat], kdn[k], kxa[kat + 1] };
                            nTA++;
                            kanf = kat;
                        }
                        kat--;
                    }

                    kat = kan + 1;
                    int kapf = kat;
                    bool termTR = false;
                    // The upward walk is the mirror of the downward one: it goes on while the
                    // angle at the next upper front point is above pi.
                    while ((!termTR) && (kat + 1 < kxa.Length) && (PQ[kxa[kat + 1]].Angle(PQ[kdn[k]], PQ[kxa[kat]]) > Math.PI))
                    {
                        double ddist = PQ[kdn[k]].Distance(PQ[kxa[kat + 1]]);
                        for (int j = k + 1; j < PQ.Length; j++)
                        {
                            //chekcing points convenience
                            if (PQ[kdn[j]].X - PQ[kxa[kat + 1]].X >= ddist) { j = PQ.Length; break; }
                            if (PQ[kdn[j]].Y <= PQ[kdn[k]].Y) continue;
                            double d12 = PQ[kdn[j]].Distance(PQ[kxa[kat]]);
                            termTR = (d12 < ddist);
                            if (termTR) { j = PQ.Length; break; }
                        }
                        if (!termTR)
                        {
                            TI[nTA] = new int[] { kxa[kat], kdn[k], kxa[kat + 1] };
                            nTA++;
                            kapf = kat + 1;
                            kat++;
                        }
                    }

                    //Adding new points and deleting useless points
                    int[] kxa0 = new int[(kanf + 1) + 1 + (kxa.Length - kapf)];
                    int kxa0n = 0;
                    for (int j = 0; j <= kanf; j++)
                    {
                        kxa0[kxa0n] = kxa[j];
                        kxa0n++;
                    }
                    kxa0[kxa0n] = kdn[k];
                    kxa0n++;
                    for (int j = kapf; j < kxa.Length; j++)
                    {
                        kxa0[kxa0n] = kxa[j];
                        kxa0n++;
                    }
                    kxa = kxa0;


                }

                s = s + "Number of preliminary triangles found = " + nTA.ToString() + Environment.NewLine;

                //Switching pair of vertices in triangles to increase the minimum angle.
                s = s + "Flipping triangles to increase the minimum angle ..." + Environment.NewLine;
                // FlipTriangles rewrites the TI entries in place, so the triangles built below use
                // the flipped vertices.
                s = s + FlipTriangles(PQ, TI, nTA, presXY);

                //Transform PointL triangles
                T = new TriangleL[nTA];
                for (int j = 0; j < nTA; j++)
                {
                    // The triangles index into PQ, which still holds the points in input order
                    // followed by the frame corners, so frame vertices also show up in T.
                    T[j] = new TriangleL(PQ, TI[j], presXY);
                }

                //Elapsed time
                s = s + "Elapsed Time computing " + nTA.ToString("0") + " Delaunay Triangles= " + (DateTime.Now.Subtract(t1).TotalSeconds).ToString("0.00") + " seconds.";
            }
            return s;
        }


        /// <summary>
        /// Flips a pair of triangles if the triangulaton is not acute.
        /// </summary>
        /// <param name="P">Profiling points (with frame limits).</param>
        /// <param name="TI">Triangle points index.</param>
        /// <param name="nT">Number of triangles.</param>
        /// <param name="presXY">Precision for equality between points coordinates.</param>
        /// <returns>Information about investigation process.</returns>
        public static string FlipTriangles(PointL[] P, int[][] TI, int nT, double presXY)
        {
            string s = "";
            TriangleL[] T = new TriangleL[nT];
            for (int j = 0; j < nT; j++)
                T[j] = new TriangleL(P, TI[j][0], TI[j][1], TI[j][2], presXY);

            // A triangulation with nT triangles has fewer than 2nT shared edges, so these arrays
            // cannot overflow.
            int ndh = nT * 2;
            int[] kt = new int[ndh];
            int[] iqt = new int[ndh];
            int[] ip = new int[ndh];
            int[] iq = new int[ndh];
            int[] ir = new int[ndh];
            int[] iu = new int[ndh];
            bool[] okf = new bool[ndh];
            int nFlip = 1;
            int nIter = 0;

            //Iterative algorithm to flip triangles
            while (nFlip > 0)
            {
                //Finding common bases
                int nH = 0;
                int[] kv1 = new int[3];
                int[] kv2 = new int[3];
                for (int k1 = 0; k1 < nT - 1; k1++)
                {
                    for (int k2 = k1 + 1; k2 < nT; k2++)
                    {
                        // For each pair sharing an edge, the shared vertices are recorded as ip
                        // and iq, the vertex of k1 off the edge as ir, and that of k2 as iu.
                        if (TriangleL.HaveCommonBase(TI[k1], TI[k2], ref kv1, ref kv2))
                        {
                            kt[nH] = k1;
                            iqt[nH] = k2;
                            ip[nH] = TI[k1][kv1[0]];
                            iq[nH] = TI[k1][kv1[1]];
                            ir[nH] = TI[k1][kv1[2]];
                            iu[nH] = TI[k2][kv2[2]];
                            okf[nH] = TriangleL.ToBeFlipped(P[ip[nH]], P[iq[nH]], P[ir[nH]], P[iu[nH]]);
                            nH++;
                        }
                    }
                }

                //Flipping
                nFlip = 0;
                for (int k = 0; k < nH; k++)
                {
                    if (okf[k])
                    {
                        int i0 = ip[k];
                        int i1 = iq[k];
                        int i2 = ir[k];
                        int i3 = iu[k];
                        // The flip replaces the shared edge ip-iq by ir-iu, forming triangles (ir,
                        // iu, ip) and (ir, iu, iq).
                        ip[k] = i2;
                        iq[k] = i3;
                        ir[k] = i0;
                        iu[k] = i1;
                        TI[kt[k]] = new int[] { ip[k], iq[k], ir[k] };
                        TI[iqt[k]] = new int[] { ip[k], iq[k], iu[k] };
                        okf[k] = false;
                        nFlip++;

                        // The pairs found before this pass are now stale for the two changed
                        // triangles, so other flips touching them wait for the next pass, when
                        // shared edges are found again.
                        for (int j = 0; j < nH; j++)
                        {
                            if ((j != k) && okf[j])
                                if ((kt[j] == kt[k]) || (kt[j] == iqt[k]) || (iqt[j] == kt[k]) || (iqt[j] == iqt[k]))
                                    okf[j] = false;
                        }
                    }
                }
                nIter++;
                s = s + "Iteration " + nIter.ToString() + ", Number of triangles flipped = " + nFlip.ToString() + Environment.NewLine;
            }
            return s;
        }

        /// <summary>
        /// Computes the couple of points with the shortest distance, if n > 1; N and S otherwise.
        /// </summary>
        /// <param name="P">PointL array.</param>
        /// <param name="nP">Number of points from the first one.</param>
        /// <param name="kP1">Index of the first point obtained in the PointL array.</param>
        /// <param name="kP2">Index of the second point obtained in the PointL array.</param>
        /// <returns>Centroid point of the shortest segment.</returns>
        public static PointL CentroidClosestPoints(PointL[] P, int nP, out int kP1, out int kP2)
        {
            PointL pc = new PointL();
            double dMin = double.MaxValue;
            kP1 = 0;
            kP2 = 0;
            // With fewer than two points, both indices stay 0 and the centroid is a default
            // PointL.
            if (nP > 1)
            {
                for (int j1 = 0; j1 < nP - 1; j1++)
                {
                    for (int j2 = j1 + 1; j2 < nP; j2++)
                    {
                        double dist = P[j1].Distance(P[j2]);
                        if (dist < dMin)
                        {
                            dMin = dist;
                            kP1 = j1;
                            kP2 = j2;
                        }
                    }
                }
                pc = new PointL(P[kP1], P[kP2]);
            }
            return pc;
        }

        /// <summary>
        /// Gets directional derivatives at points in a PointL array using the Catmull-Rom approach.
        /// </summary>
        public static double[] GetDerivativesAtPoints(PointL[] P)
        {
            int nP = P.Length;
            double[] d = new double[nP];
            if (nP > 1)
            {
                // End points use one-sided slopes; inner points use the slope between their two
                // neighbours.
                d[0] = P[1].Slope(P[0]);
                for (int j = 1; j < nP - 1; j++)
                    d[j] = P[j + 1].Slope(P[j - 1]);
                d[nP - 1] = P[nP - 1].Slope(P[nP - 2]);
            }
            return d;
        }

        /// <summary>
        /// Inserts intermediate points in a PointL array, computing them by interpolation using the Catmull-Rom approach.
        /// </summary>
        public static PointL[] InsertMidPoints(PointL[] P)
        {
            int nP0 = P.Length;
            // Arrays with fewer than two points are returned as deep copies.
            if (nP0 < 2) return Copy(P);
            else
            {
                // Each gap gets one new point, so n points become 2n - 1.
                int nP1 = nP0 * 2 - 1;
                PointL[] Q = new PointL[nP1];
                double[] d = GetDerivativesAtPoints(P);
                for (int j = 0; j < (nP0 - 1); j++)
                {
                    Q[2 * j] = P[j].Copy();
                    double xP = (P[j].X + P[j + 1].X) / 2;
                    double dxP = (P[j + 1].X - P[j].X) / 2;
                    // Equal X in neighbouring points makes this a division by zero, giving an
                    // infinite or NaN middle Y.
                    double dy = (P[j + 1].Y - P[j].Y) / (P[j + 1].X - P[j].X);
                    // Each end gives a mid estimate from its tangent averaged with the chord
                    // slope; the mid Y is their mean. With P = (0,0), (2,2) and both slopes 1,
                    // both give 1.
                    double y0 = P[j].Y + dxP * (d[j] + dy) / 2;
                    double y1 = P[j + 1].Y - dxP * (dy + d[j + 1]) / 2;
                    Q[2 * j + 1] = new PointL(xP, (y0 + y1) / 2);
                }
                Q[nP1 - 1] = P[nP0 - 1].Copy();
                return Q;
            }
        }
    }
}
