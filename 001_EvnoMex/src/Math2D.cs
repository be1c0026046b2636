/*
 * Static helpers for grids held as two-dimensional arrays. They build, copy and convert grids, do
 * arithmetic and statistics that skip a no-data marker, fill gaps, smooth, resample one regular or
 * irregular grid onto another, and interpolate scattered points onto grid cells. Sizes are passed
 * separately and most methods read only that leading block, so arrays may be larger but not
 * smaller. Missing cells are found by exact equality with the marker, so a NaN marker never
 * matches. The Fast initializers build point-index, target-cell and weight lists that
 * InterpolateMatrixFromWeights later applies to new values.
 */
using System;
using System.Linq;
using System.Security;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// Every member is static and no state is kept between calls. The methods that break ties at
    /// random create a new Random on each call, so their results can differ between runs.
    /// </summary>
    public class Math2D
    {
        /// <summary>
        /// Allocates n1 by n2 cells and sets each to c. Resampling and interpolation methods call
        /// the numeric overloads to preset their output to the target no-data value, so any cell
        /// that no branch writes stays marked missing.
        /// </summary>
        public static bool[,] Uniform(int n1, int n2, bool c)
        {
            bool[,] m = new bool[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = c;
            return m;
        }

        /// <summary>
        /// The int overload is how GetIndexes presets every cell to -1 before filling in list
        /// positions.
        /// </summary>
        public static int[,] Uniform(int n1, int n2, int c)
        {
            int[,] m = new int[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = c;
            return m;
        }

        /// <summary>
        /// Float overload; AreaAverage uses it with 0 to start its running sums of values and
        /// weights.
        /// </summary>
        public static float[,] Uniform(int n1, int n2, float c)
        {
            float[,] m = new float[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = c;
            return m;
        }

        /// <summary>
        /// Double overload with the same loop; a size of zero gives an empty array.
        /// </summary>
        public static double[,] Uniform(int n1, int n2, double c)
        {
            double[,] m = new double[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = c;
            return m;
        }

        /// <summary>
        /// Copies only the leading n1 by n2 block of m0. m0 may be bigger, while a smaller m0
        /// throws IndexOutOfRangeException. FillSelectionWithinDistance relies on this copy so that
        /// its in-place line filling never changes the caller's mask.
        /// </summary>
        public static bool[,] Copy(bool[,] m0, int n1, int n2)
        {
            bool[,] m = new bool[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = m0[i, j];
            return m;
        }

        /// <summary>
        /// Byte overload with the same bounds rule: the source must be at least n1 by n2.
        /// </summary>
        public static byte[,] Copy(byte[,] m0, int n1, int n2)
        {
            byte[,] m = new byte[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = m0[i, j];
            return m;
        }

        /// <summary>
        /// Bound calls this before clamping, so the clamped result never shares storage with the
        /// input.
        /// </summary>
        public static int[,] Copy(int[,] m0, int n1, int n2)
        {
            int[,] m = new int[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = m0[i, j];
            return m;
        }

        /// <summary>
        /// AddOffset, MultFactor, Capping, Smoothing and NearestNeighborFillingS start from this
        /// copy and then change cells in it, which keeps m0 intact.
        /// </summary>
        public static float[,] Copy(float[,] m0, int n1, int n2)
        {
            float[,] m = new float[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = m0[i, j];
            return m;
        }

        /// <summary>
        /// Double overload. NearestNeighborFilling also uses it after each pass to snapshot the
        /// grid it reads in the next pass.
        /// </summary>
        public static double[,] Copy(double[,] m0, int n1, int n2)
        {
            double[,] m = new double[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = m0[i, j];
            return m;
        }

        /// <summary>
        /// Flattens every cell in the order foreach walks a rectangular array, last index fastest.
        /// For a 2 by 3 array, m0[1, 0] lands at index 3. Unlike most methods here it reads the
        /// whole array, not an n1 by n2 block.
        /// </summary>
        public static double[] CopyTo1D(double[,] m0)
        {
            double[] v = new double[m0.Length];
            int i = 0;
            foreach (double vi in m0)
            {
                v[i] = vi;
                i++;
            }
            return v;
        }

        /// <summary>
        /// Same flattening, but cells equal to NoData are skipped: a 2 by 2 array holding 1,
        /// NoData, 3, 4 yields 1, 3, 4. The float percentile helpers feed their grids through this.
        /// </summary>
        public static float[] CopyTo1D(float[,] m0, float NoData)
        {
            float[] v = new float[m0.Length];
            int i = 0;
            foreach (float vi in m0)
                if (vi != NoData)
                {
                    v[i] = vi;
                    i++;
                }
            // With every cell missing, the result is empty rather than a full-length buffer of
            // zeros that would bias a statistic.
            if (i == 0)
            {
                v = new float[0];
            }
            else if (i < m0.Length)
            {
                // Keeps only the i filled entries by passing the index range 0 to i - 1. If
                // nothing was skipped, the full buffer is returned unchanged.
                v = Math1D.Copy(v, 0, i - 1);
            }
            return v;
        }

        /// <summary>
        /// Double twin of the overload above, used by the double GetPercentile methods.
        /// </summary>
        public static double[] CopyTo1D(double[,] m0, double NoData)
        {
            double[] v = new double[m0.Length];
            int i = 0;
            foreach (double vi in m0)
                if (vi != NoData)
                {
                    v[i] = vi;
                    i++;
                }
            if (i == 0)
            {
                v = new double[0];
            }
            else if (i < m0.Length)
            {
                v = Math1D.Copy(v, 0, i - 1);
            }
            return v;
        }

        /// <summary>
        /// Flattens only cells that are both selected in Sel and not NoData, scanning the n1 by n2
        /// block row by row; Sel must cover that block. The buffer is sized from the whole of m0,
        /// which is why the trim test compares against m0.Length.
        /// </summary>
        public static float[] CopyTo1D(float[,] m0, int n1, int n2, float NoData, bool[,] Sel)
        {
            float[] v = new float[m0.Length];
            int i = 0;
            for (int j1 = 0; j1 < n1; j1++)
                for (int j2 = 0; j2 < n2; j2++)
                    if (Sel[j1, j2] && m0[j1, j2] != NoData)
                    {
                        v[i] = m0[j1, j2];
                        i++;
                    }
            // An empty selection, or one holding only missing cells, yields an empty array.
            if (i == 0)
            {
                v = new float[0];
            }
            else if (i < m0.Length)
            {
                v = Math1D.Copy(v, 0, i - 1);
            }
            return v;
        }

        /// <summary>
        /// Double twin. For a 3 by 3 grid with five selected cells, one of them missing, four
        /// values come back in row order.
        /// </summary>
        public static double[] CopyTo1D(double[,] m0, int n1, int n2, double NoData, bool[,] Sel)
        {
            double[] v = new double[m0.Length];
            int i = 0;
            for (int j1 = 0; j1 < n1; j1++)
                for (int j2 = 0; j2 < n2; j2++)
                    if (Sel[j1, j2] && m0[j1, j2] != NoData)
                    {
                        v[i] = m0[j1, j2];
                        i++;
                    }
            if (i == 0)
            {
                v = new double[0];
            }
            else if (i < m0.Length)
            {
                v = Math1D.Copy(v, 0, i - 1);
            }
            return v;
        }

        /// <summary>
        /// Inverse of the row-major flattening: the first n2 values of v fill row 0, the next n2
        /// fill row 1, and so on. v needs at least n1 * n2 entries, and any extra entries are
        /// ignored. With v = a, b, c, d, e, f and n1 = 2, n2 = 3, row 1 is d, e, f.
        /// </summary>
        public static float[,] Reformat1DTo2D(float[] v, int n1, int n2)
        {
            float[,] m0 = new float[n1, n2];
            int i = 0;
            for (int j1 = 0; j1 < n1; j1++)
                for (int j2 = 0; j2 < n2; j2++)
                {
                    m0[j1, j2] = v[i];
                    i++;
                }
            return m0;
        }

        /// <summary>
        /// Pads the grid with one extra row and column on each side, filled by repeating the
        /// nearest edge value, so a 3 by 3 stencil centred on any original cell stays inside the
        /// array. Original cell (i, j) moves to (i + 1, j + 1). n1 and n2 must be at least 1.
        /// </summary>
        public static float[,] ExtendBoundary(float[,] m0, int n1, int n2, float noData)
        {
            float[,] m0e = new float[n1 + 2, n2 + 2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m0e[i + 1, j + 1] = m0[i, j];
            // The left and right pad columns copy the first and last original columns.
            for (int i = 0; i < n1; i++)
            {
                m0e[i + 1, 0] = m0[i, 0];
                m0e[i + 1, n2 + 1] = m0[i, n2 - 1];
            }
            // The top and bottom pad rows copy the first and last original rows. These loops never
            // reach the four corner cells.
            for (int j = 0; j < n2; j++)
            {
                m0e[0, j + 1] = m0[0, j];
                m0e[n1 + 1, j + 1] = m0[n1 - 1, j];
            }
            // The corners have no single edge cell to copy, so they are set to noData, and the
            // bilinear weighting later skips them.
            m0e[0, 0] = noData;
            m0e[n1 + 1, 0] = noData;
            m0e[0, n2 + 1] = noData;
            m0e[n1 + 1, n2 + 1] = noData;
            return m0e;
        }

        /// <summary>
        /// Double twin; a 2 by 2 input gives a 4 by 4 result whose middle 2 by 2 block is the
        /// input.
        /// </summary>
        public static double[,] ExtendBoundary(double[,] m0, int n1, int n2, double noData)
        {
            double[,] m0e = new double[n1 + 2, n2 + 2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m0e[i + 1, j + 1] = m0[i, j];
            for (int i = 0; i < n1; i++)
            {
                m0e[i + 1, 0] = m0[i, 0];
                m0e[i + 1, n2 + 1] = m0[i, n2 - 1];
            }
            for (int j = 0; j < n2; j++)
            {
                m0e[0, j + 1] = m0[0, j];
                m0e[n1 + 1, j + 1] = m0[n1 - 1, j];
            }
            m0e[0, 0] = noData;
            m0e[n1 + 1, 0] = noData;
            m0e[0, n2 + 1] = noData;
            m0e[n1 + 1, n2 + 1] = noData;
            return m0e;
        }

        /// <summary>
        /// Pads like the overload above and also extends the axis coordinate lists by one step at
        /// each end. The sizes come from x10 and x20, not from m0, so m0 must have at least
        /// x10.Length rows and x20.Length columns.
        /// </summary>
        public static float[,] ExtendBoundary(float[,] m0, float[] x10, float[] x20, float noData, out float[] x1, out float[] x2)
        {
            int n1 = x10.Length;
            int n2 = x20.Length;
            int n1e = n1 + 2;
            int n2e = n2 + 2;
            float[,] m = new float[n1e, n2e];
            x1 = new float[n1e];
            x2 = new float[n2e];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i + 1, j + 1] = m0[i, j];
            for (int i = 0; i < n1; i++)
            {
                m[i + 1, 0] = m0[i, 0];
                m[i + 1, n2 + 1] = m0[i, n2 - 1];
                x1[i + 1] = x10[i];
            }
            // The new first coordinate steps back by the spacing of the first pair, or by 1 when
            // there is a single coordinate. For x10 = 10, 12, 15 the extended list is 8, 10, 12,
            // 15, 18.
            x1[0] = x10[0] - (n1 > 1 ? x10[1] - x10[0] : 1f);
            // The new last coordinate steps forward by the spacing of the last pair, which is 15 -
            // 12 = 3 in that example.
            x1[n1 + 1] = x10[n1 - 1] + (n1 > 1 ? x10[n1 - 1] - x10[n1 - 2] : 1f);
            for (int j = 0; j < n2; j++)
            {
                m[0, j + 1] = m0[0, j];
                m[n1 + 1, j + 1] = m0[n1 - 1, j];
                x2[j + 1] = x20[j];
            }
            // Column coordinates get the same one-step extension at both ends.
            x2[0] = x20[0] - (n2 > 1 ? x20[1] - x20[0] : 1f);
            x2[n2 + 1] = x20[n2 - 1] + (n2 > 1 ? x20[n2 - 1] - x20[n2 - 2] : 1f);
            m[0, 0] = noData;
            m[n1 + 1, 0] = noData;
            m[0, n2 + 1] = noData;
            m[n1 + 1, n2 + 1] = noData;
            return m;
        }

        /// <summary>
        /// Double twin, used by the double Bilinear that takes coordinate lists.
        /// </summary>
        public static double[,] ExtendBoundary(double[,] m0, double[] x10, double[] x20, double noData, out double[] x1, out double[] x2)
        {
            int n1 = x10.Length;
            int n2 = x20.Length;
            int n1e = n1 + 2;
            int n2e = n2 + 2;
            double[,] m = new double[n1e, n2e];
            x1 = new double[n1e];
            x2 = new double[n2e];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i + 1, j + 1] = m0[i, j];
            for (int i = 0; i < n1; i++)
            {
                m[i + 1, 0] = m0[i, 0];
                m[i + 1, n2 + 1] = m0[i, n2 - 1];
                x1[i + 1] = x10[i];
            }
            x1[0] = x10[0] - (n1 > 1 ? x10[1] - x10[0] : 1.0);
            x1[n1 + 1] = x10[n1 - 1] + (n1 > 1 ? x10[n1 - 1] - x10[n1 - 2] : 1.0);
            for (int j = 0; j < n2; j++)
            {
                m[0, j + 1] = m0[0, j];
                m[n1 + 1, j + 1] = m0[n1 - 1, j];
                x2[j + 1] = x20[j];
            }
            x2[0] = x20[0] - (n2 > 1 ? x20[1] - x20[0] : 1.0);
            x2[n2 + 1] = x20[n2 - 1] + (n2 > 1 ? x20[n2 - 1] - x20[n2 - 2] : 1.0);
            m[0, 0] = noData;
            m[n1 + 1, 0] = noData;
            m[0, n2 + 1] = noData;
            m[n1 + 1, n2 + 1] = noData;
            return m;
        }

        /// <summary>
        /// Cell-wise arithmetic on the n1 by n2 block. Option 1 adds, 2 subtracts, 3 multiplies, 4
        /// divides and 5 raises x to the power y; any other option leaves every cell at 0. No
        /// no-data test is made, so marker values take part in the arithmetic. Dividing by a zero
        /// cell gives infinity or NaN, as IEEE doubles do.
        /// </summary>
        public static double[,] Operation(double[,] x, double[,] y, int n1, int n2, int option)
        {
            double[,] z = new double[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (option == 1)
                        z[i, j] = x[i, j] + y[i, j];
                    else if (option == 2)
                        z[i, j] = x[i, j] - y[i, j];
                    else if (option == 3)
                        z[i, j] = x[i, j] * y[i, j];
                    else if (option == 4)
                        z[i, j] = x[i, j] / y[i, j];
                    else if (option == 5)
                        z[i, j] = Math.Pow(x[i, j], y[i, j]);
            return z;
        }

        /// <summary>
        /// Mirrors the grid. okR1 flips the first index, okR2 flips the second, both together turn
        /// the grid by 180 degrees, and neither copies it. With n1 = 3, the cell in row 0 moves to
        /// row 2 and row 1 stays put. Each source cell is written exactly once because the reversed
        /// index is a one-to-one map.
        /// </summary>
        public static float[,] Reflection(float[,] m0, int n1, int n2, bool okR1, bool okR2)
        {
            float[,] m = new float[n1, n2];
            for (int i1 = 0; i1 < n1; i1++)
            {
                // i1r is the mirror row, so rows 0 and n1 - 1 trade places.
                int i1r = n1 - 1 - i1;
                for (int i2 = 0; i2 < n2; i2++)
                {
                    int i2r = n2 - 1 - i2;
                    if (okR1 & !okR2)
                    {
                        m[i1r, i2] = m0[i1, i2];
                    }
                    else if (!okR1 & okR2)
                    {
                        m[i1, i2r] = m0[i1, i2];
                    }
                    else if (okR1 & okR2)
                    {
                        m[i1r, i2r] = m0[i1, i2];
                    }
                    else
                    {
                        m[i1, i2] = m0[i1, i2];
                    }
                }
            }
            return m;
        }

        /// <summary>
        /// Double twin of the mirroring above.
        /// </summary>
        public static double[,] Reflection(double[,] m0, int n1, int n2, bool okR1, bool okR2)
        {
            double[,] m = new double[n1, n2];
            for (int i1 = 0; i1 < n1; i1++)
            {
                int i1r = n1 - 1 - i1;
                for (int i2 = 0; i2 < n2; i2++)
                {
                    int i2r = n2 - 1 - i2;
                    if (okR1 & !okR2)
                    {
                        m[i1r, i2] = m0[i1, i2];
                    }
                    else if (!okR1 & okR2)
                    {
                        m[i1, i2r] = m0[i1, i2];
                    }
                    else if (okR1 & okR2)
                    {
                        m[i1r, i2r] = m0[i1, i2];
                    }
                    else
                    {
                        m[i1, i2] = m0[i1, i2];
                    }
                }
            }
            return m;
        }

        /// <summary>
        /// Enlarges the grid by an integer factor n, copying every cell into an n by n block, with
        /// no interpolation. A 2 by 2 input with n = 3 becomes 6 by 6, and cell (1, 0) fills rows 3
        /// to 5 in columns 0 to 2.
        /// </summary>
        public static float[,] ZoomIn(float[,] m0, int n01, int n02, int n)
        {
            // For n below 2 the input array itself is returned, not a copy, so a caller that
            // changes the result also changes m0.
            if (n < 2)
                return m0;
            float[,] m = new float[n01 * n, n02 * n];
            for (int i1 = 0; i1 < n01; i1++)
                for (int i2 = 0; i2 < n02; i2++)
                    for (int ii1 = 0; ii1 < n; ii1++)
                        for (int ii2 = 0; ii2 < n; ii2++)
                        {
                            m[i1 * n + ii1, i2 * n + ii2] = m0[i1, i2];
                        }
            return m;
        }

        /// <summary>
        /// Double twin. The result is n01 * n by n02 * n, so memory grows with n squared.
        /// </summary>
        public static double[,] ZoomIn(double[,] m0, int n01, int n02, int n)
        {
            if (n < 2)
                return m0;
            double[,] m = new double[n01 * n, n02 * n];
            for (int i1 = 0; i1 < n01; i1++)
                for (int i2 = 0; i2 < n02; i2++)
                    for (int ii1 = 0; ii1 < n; ii1++)
                        for (int ii2 = 0; ii2 < n; ii2++)
                        {
                            m[i1 * n + ii1, i2 * n + ii2] = m0[i1, i2];
                        }
            return m;
        }

        /// <summary>
        /// Rounds each cell with Math.Round's default rule, which sends halves to the even
        /// neighbour: 2.5 becomes 2 and 3.5 becomes 4. No-data markers are rounded like any value,
        /// which is why ReassignValuesForMaxContrast first replaces them with Int32.MinValue.
        /// </summary>
        public static int[,] ToInt(float[,] m0, int n1, int n2)
        {
            int[,] m = new int[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = (int)Math.Round(m0[i, j]);
            return m;
        }

        /// <summary>
        /// Double twin; under the same to-even rule, -0.5 rounds to 0 and 1.5 to 2.
        /// </summary>
        public static int[,] ToInt(double[,] m0, int n1, int n2)
        {
            int[,] m = new int[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = (int)Math.Round(m0[i, j]);
            return m;
        }

        /// <summary>
        /// Narrows each double to float, keeping only about seven significant digits. The kriging
        /// and triangulation float wrappers use this to return their double results.
        /// </summary>
        public static float[,] ToFloat(double[,] m0d, int n1, int n2)
        {
            float[,] m = new float[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = Convert.ToSingle(m0d[i, j]);
            return m;
        }

        /// <summary>
        /// Widens ints to float; integers above 2^24 in magnitude may not be exact as floats.
        /// </summary>
        public static float[,] ToFloat(int[,] m0i, int n1, int n2)
        {
            float[,] m = new float[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = m0i[i, j];
            return m;
        }

        /// <summary>
        /// Widens ints to double, which is exact for every int.
        /// </summary>
        public static double[,] ToDouble(int[,] m0i, int n1, int n2)
        {
            double[,] m = new double[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = m0i[i, j];
            return m;
        }

        /// <summary>
        /// Returns a copy in which every cell exactly equal to m1 becomes m2 and every other cell
        /// is kept. Used to swap a no-data marker in and out around integer processing.
        /// </summary>
        public static int[,] Replace(int[,] m0, int n1, int n2, int m1, int m2)
        {
            int[,] m = new int[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m0[i, j] == m1)
                        m[i, j] = m2;
                    else
                        m[i, j] = m0[i, j];
            return m;
        }

        /// <summary>
        /// Float twin; a NaN m1 never matches, because NaN compares unequal to itself.
        /// </summary>
        public static float[,] Replace(float[,] m0, int n1, int n2, float m1, float m2)
        {
            float[,] m = new float[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m0[i, j] == m1)
                        m[i, j] = m2;
                    else
                        m[i, j] = m0[i, j];
            return m;
        }

        /// <summary>
        /// Double twin of the exact-match replacement.
        /// </summary>
        public static double[,] Replace(double[,] m0, int n1, int n2, double m1, double m2)
        {
            double[,] m = new double[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m0[i, j] == m1)
                        m[i, j] = m2;
                    else
                        m[i, j] = m0[i, j];
            return m;
        }

        /// <summary>
        /// Adds x0 to every cell that is not NoData. Missing cells keep their marker instead of
        /// drifting to NoData + x0.
        /// </summary>
        public static float[,] AddOffset(float[,] x, int n1, int n2, float NoData, float x0)
        {
            float[,] m = Math2D.Copy(x, n1, n2);
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m[i, j] != NoData) m[i, j] += x0;
            return m;
        }

        /// <summary>
        /// Multiplies every known cell by f and leaves missing cells as they are, so f = 0 zeroes
        /// the data but not the marker.
        /// </summary>
        public static float[,] MultFactor(float[,] x, int n1, int n2, float NoData, float f)
        {
            float[,] m = Math2D.Copy(x, n1, n2);
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m[i, j] != NoData) m[i, j] *= f;
            return m;
        }

        /// <summary>
        /// Scans all cells, counts those equal to noData and tracks the extremes of the rest; the
        /// count of missing cells is returned. When x is null or every cell is missing, xmin stays
        /// at Int32.MaxValue and xmax at Int32.MinValue, so xmin &gt; xmax signals that no data was
        /// found.
        /// </summary>
        public static int GetMinMax(int[,] x, int noData, out int xmin, out int xmax)
        {
            int n = 0;
            xmin = Int32.MaxValue;
            xmax = Int32.MinValue;
            if (x != null)
                foreach (int xi in x)
                    if (xi == noData)
                        n++;
                    else
                    {
                        if (xi < xmin) xmin = xi;
                        if (xi > xmax) xmax = xi;
                    }
            return n;
        }

        /// <summary>
        /// Float twin. float.MinValue is the most negative float, not the smallest positive one, so
        /// it is a valid starting maximum.
        /// </summary>
        public static int GetMinMax(float[,] x, float noData, out float xmin, out float xmax)
        {
            int n = 0;
            xmin = float.MaxValue;
            xmax = float.MinValue;
            if (x != null)
                foreach (float xi in x)
                    if (xi == noData)
                        n++;
                    else
                    {
                        if (xi < xmin) xmin = xi;
                        if (xi > xmax) xmax = xi;
                    }
            return n;
        }

        /// <summary>
        /// Double twin with the same empty-input signal, using double.MaxValue and double.MinValue.
        /// </summary>
        public static int GetMinMax(double[,] x, double noData, out double xmin, out double xmax)
        {
            int n = 0;
            xmin = double.MaxValue;
            xmax = double.MinValue;
            if (x != null)
                foreach (double xi in x)
                    if (xi == noData)
                        n++;
                    else
                    {
                        if (xi < xmin) xmin = xi;
                        if (xi > xmax) xmax = xi;
                    }
            return n;
        }

        /// <summary>
        /// Drops missing cells, then lets Math1D.GetPercentile compute percentile p over the
        /// remaining values. A fully missing grid hands it an empty array.
        /// </summary>
        public static float GetPercentile(float[,] x, float noData, float p)
        {
            float[] x1 = Math2D.CopyTo1D(x, noData);
            return Math1D.GetPercentile(x1, p);
        }

        /// <summary>
        /// Percentile over only the cells that are selected in Sel and not missing.
        /// </summary>
        public static float GetPercentile(float[,] x, int n1, int n2, float noData, bool[,] Sel, float p)
        {
            float[] x1 = Math2D.CopyTo1D(x, n1, n2, noData, Sel);
            return Math1D.GetPercentile(x1, p);
        }

        /// <summary>
        /// Double version of the whole-grid percentile.
        /// </summary>
        public static double GetPercentile(double[,] x, double noData, double p)
        {
            double[] x1 = Math2D.CopyTo1D(x, noData);
            return Math1D.GetPercentile(x1, p);
        }

        /// <summary>
        /// Several percentile levels from one flattened copy, so the grid is flattened once rather
        /// than once per level.
        /// </summary>
        public static float[] GetPercentile(float[,] x, float noData, float[] p)
        {
            float[] x1 = Math2D.CopyTo1D(x, noData);
            return Math1D.GetPercentile(x1, p);
        }

        /// <summary>
        /// Double version of the multi-level percentile.
        /// </summary>
        public static double[] GetPercentile(double[,] x, double noData, double[] p)
        {
            double[] x1 = Math2D.CopyTo1D(x, noData);
            return Math1D.GetPercentile(x1, p);
        }

        /// <summary>
        /// Clamps every known cell into [xmin, xmax] and keeps missing cells as they are.
        /// ReassignValuesForMaxContrastS uses bounds 0 and xmax to turn negative cells into 0, and
        /// bounds xmin and 0 to turn positive cells into 0.
        /// </summary>
        public static int[,] Bound(int[,] x, int n1, int n2, int noData, int xmin, int xmax)
        {
            int[,] m = Math2D.Copy(x, n1, n2);
            if (x != null)
            {
                for (int i = 0; i < n1; i++)
                    for (int j = 0; j < n2; j++)
                        if (x[i, j] != noData)
                        {
                            // Tests read the original x and writes go to the copy, so clamping one
                            // cell never affects another cell's test.
                            if (x[i, j] < xmin)
                                m[i, j] = xmin;
                            else if (x[i, j] > xmax)
                                m[i, j] = xmax;
                        }
            }
            return m;
        }

        /// <summary>
        /// Cell-wise sum. A cell missing from either grid becomes dv1, so the result uses the first
        /// grid's marker. With dv1 = -9999, 3 plus a missing cell gives -9999, while 3 plus 4 gives
        /// 7.
        /// </summary>
        public static int[,] Sum(int[,] m1, int[,] m2, int n1, int n2, int dv1, int dv2)
        {
            int[,] m = new int[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                {
                    if (m1[i, j] != dv1 && m2[i, j] != dv2)
                        m[i, j] = m1[i, j] + m2[i, j];
                    else
                        m[i, j] = dv1;
                }
            return m;
        }

        /// <summary>
        /// Float twin of the marker-aware sum.
        /// </summary>
        public static float[,] Sum(float[,] m1, float[,] m2, int n1, int n2, float dv1, float dv2)
        {
            float[,] m = new float[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                {
                    if (m1[i, j] != dv1 && m2[i, j] != dv2)
                        m[i, j] = m1[i, j] + m2[i, j];
                    else
                        m[i, j] = dv1;
                }
            return m;
        }

        /// <summary>
        /// Cell-wise m1 - m2 under the same rule: a cell missing in either input becomes dv1.
        /// </summary>
        public static float[,] Diff(float[,] m1, float[,] m2, int n1, int n2, float dv1, float dv2)
        {
            float[,] m = new float[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                {
                    if (m1[i, j] != dv1 && m2[i, j] != dv2)
                        m[i, j] = m1[i, j] - m2[i, j];
                    else
                        m[i, j] = dv1;
                }
            return m;
        }

        /// <summary>
        /// Resamples a regular grid onto another regular grid by taking the source cell that holds
        /// each target cell centre. r0, dr0, c0 and dc0 give the source origin and spacing, and the
        /// r1 and c1 arguments give the target's. Target cells whose centre falls outside the
        /// source stay noData1. So do those whose chosen source cell is missing with no usable
        /// border neighbour.
        /// </summary>
        public static float[,] NearestNeighbor(float[,] m0, int nr0, int nc0, float r0, float dr0, float c0, float dc0, float noData0,
            int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1)
        {
            float[,] m1 = Math2D.Uniform(nr1, nc1, noData1);  // Value of NaN signals a unknown value that will be interpolated
            // Target cell centres lie at the origin plus half a step and then one step apart. With
            // r1 = 0 and dr1 = 5 they are 2.5, 7.5, 12.5 and so on.
            float[] r1c = Math1D.Linspace(r1 + 0.5f * dr1, dr1, nr1, true);
            float[] c1c = Math1D.Linspace(c1 + 0.5f * dc1, dc1, nc1, true);
            // Turns each centre into a fractional source index, in which the centre of source cell
            // k is k: scale by 1/dr0, then shift by -r0/dr0 - 0.5. With r0 = 0 and dr0 = 10, the
            // centres 2.5, 7.5 and 12.5 become -0.25, 0.25 and 0.75.
            r1c = Math1D.LinearT(r1c, 1f / dr0, (-r0 / dr0 - 0.5f));
            c1c = Math1D.LinearT(c1c, 1f / dc0, (-c0 / dc0 - 0.5f));

            //Find bounding indices
            int[] iFloorR1 = Math1D.Round(r1c); // rounding down (-0.5=>-1.0, 0.0=>0.0, 0.5=>1.0)              = Floor(r1c); 
            // Rounding those gives 0, 0 and 1, the source rows whose spans hold each target
            // centre.
            int[] iFloorC1 = Math1D.Round(c1c);
            // The offset of each fractional index from its rounded value. A magnitude of exactly
            // 0.5 means the centre lies on the border between two source cells.
            float[] iR1p = Math1D.Operation(r1c, Math1D.ToFloat(iFloorR1), 2);
            float[] iC1p = Math1D.Operation(c1c, Math1D.ToFloat(iFloorC1), 2);
            // Rows and columns are range-checked separately, so a whole target row is skipped when
            // its source row lies outside 0 to nr0 - 1.
            for (int i = 0; i < nr1; i++)
                if (iFloorR1[i] >= 0 && iFloorR1[i] <= nr0 - 1)
                    for (int j = 0; j < nc1; j++)
                        if (iFloorC1[j] >= 0 && iFloorC1[j] <= nc0 - 1)
                            if (m0[iFloorR1[i], iFloorC1[j]] != noData0)
                            {
                                m1[i, j] = m0[iFloorR1[i], iFloorC1[j]];
                            }
                            else if (Math.Abs(iR1p[i]) == 0.5 || Math.Abs(iC1p[j]) == 0.5)
                            {
                                // On a border where the chosen cell is missing, the cell across
                                // the border is tried. The order is the next row, the previous
                                // row, the next column, the previous column, then the four
                                // diagonal cells, each only when it exists and holds data.
                                if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[j]] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j]];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && m0[iFloorR1[i] - 1, iFloorC1[j]] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j]];
                                else if (iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i], iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i], iFloorC1[j] + 1];
                                else if (iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i], iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i], iFloorC1[j] - 1];
                                else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j] + 1];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i] - 1, iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j] - 1];
                                else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i] + 1, iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j] - 1];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i] - 1, iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j] + 1];
                            }
            return m1;
        }

        /// <summary>
        /// Double twin of the regular-grid nearest-neighbour resampling; the same 2.5, 7.5, 12.5
        /// example maps to source rows 0, 0 and 1.
        /// </summary>
        public static double[,] NearestNeighbor(double[,] m0, int nr0, int nc0, double r0, double dr0, double c0, double dc0, double noData0,
            int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1)
        {
            double[,] m1 = Math2D.Uniform(nr1, nc1, noData1);  // Value of NaN signals a unknown value that will be interpolated
            double[] r1c = Math1D.Linspace(r1 + 0.5 * dr1, dr1, nr1, true);
            double[] c1c = Math1D.Linspace(c1 + 0.5 * dc1, dc1, nc1, true);
            r1c = Math1D.LinearT(r1c, 1.0 / dr0, (-r0 / dr0 - 0.5));
            c1c = Math1D.LinearT(c1c, 1.0 / dc0, (-c0 / dc0 - 0.5));

            //Find bounding indices
            int[] iFloorR1 = Math1D.Round(r1c); // rounding down (-0.5=>-1.0, 0.0=>0.0, 0.5=>1.0)              = Floor(r1c); 
            int[] iFloorC1 = Math1D.Round(c1c);
            double[] iR1p = Math1D.Operation(r1c, Math1D.ToDouble(iFloorR1), 2);
            double[] iC1p = Math1D.Operation(c1c, Math1D.ToDouble(iFloorC1), 2);
            for (int i = 0; i < nr1; i++)
                if (iFloorR1[i] >= 0 && iFloorR1[i] <= nr0 - 1)
                    for (int j = 0; j < nc1; j++)
                        if (iFloorC1[j] >= 0 && iFloorC1[j] <= nc0 - 1)
                            if (m0[iFloorR1[i], iFloorC1[j]] != noData0)
                            {
                                m1[i, j] = m0[iFloorR1[i], iFloorC1[j]];
                            }
                            else if (Math.Abs(iR1p[i]) == 0.5 || Math.Abs(iC1p[j]) == 0.5)
                            {
                                if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[j]] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j]];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && m0[iFloorR1[i] - 1, iFloorC1[j]] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j]];
                                else if (iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i], iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i], iFloorC1[j] + 1];
                                else if (iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i], iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i], iFloorC1[j] - 1];
                                else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j] + 1];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i] - 1, iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j] - 1];
                                else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i] + 1, iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j] - 1];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i] - 1, iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j] + 1];
                            }
            return m1;
        }

        /// <summary>
        /// Nearest-neighbour resampling from a source with arbitrary row and column coordinate
        /// lists r0 and c0 onto a regular target grid. Only the step from coordinates to fractional
        /// indices differs from the regular version; the border fallback is the same.
        /// </summary>
        public static float[,] NearestNeighbor(float[,] m0, int nr0, int nc0, float[] r0, float[] c0, float noData0,
            int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1)
        {
            float[,] m1 = Math2D.Uniform(nr1, nc1, noData1);  // Value of NaN signals a unknown value that will be interpolated
            float[] r1c = Math1D.Linspace(r1 + 0.5f * dr1, dr1, nr1, true);
            float[] c1c = Math1D.Linspace(c1 + 0.5f * dc1, dc1, nc1, true);
            // Math1D.FindIndex maps each target centre to a fractional index along the r0 list,
            // replacing the fixed-spacing formula.
            r1c = Math1D.FindIndex(r0, r1c);
            c1c = Math1D.FindIndex(c0, c1c);

            //Find bounding indices
            int[] iFloorR1 = Math1D.Round(r1c); // rounding down (-0.5=>-1.0, 0.0=>0.0, 0.5=>1.0)              = Floor(r1c); 
            int[] iFloorC1 = Math1D.Round(c1c);
            float[] iR1p = Math1D.Operation(r1c, Math1D.ToFloat(iFloorR1), 2);
            float[] iC1p = Math1D.Operation(c1c, Math1D.ToFloat(iFloorC1), 2);
            for (int i = 0; i < nr1; i++)
                if (iFloorR1[i] >= 0 && iFloorR1[i] <= nr0 - 1)
                    for (int j = 0; j < nc1; j++)
                        if (iFloorC1[j] >= 0 && iFloorC1[j] <= nc0 - 1)
                            if (m0[iFloorR1[i], iFloorC1[j]] != noData0)
                            {
                                m1[i, j] = m0[iFloorR1[i], iFloorC1[j]];
                            }
                            else if (Math.Abs(iR1p[i]) == 0.5 || Math.Abs(iC1p[j]) == 0.5)
                            {
                                if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[j]] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j]];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && m0[iFloorR1[i] - 1, iFloorC1[j]] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j]];
                                else if (iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i], iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i], iFloorC1[j] + 1];
                                else if (iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i], iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i], iFloorC1[j] - 1];
                                else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j] + 1];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i] - 1, iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j] - 1];
                                else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i] + 1, iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j] - 1];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i] - 1, iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j] + 1];
                            }
            return m1;
        }

        /// <summary>
        /// Double twin of the coordinate-list variant.
        /// </summary>
        public static double[,] NearestNeighbor(double[,] m0, int nr0, int nc0, double[] r0, double[] c0, double noData0,
            int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1)
        {
            double[,] m1 = Math2D.Uniform(nr1, nc1, noData1);  // Value of NaN signals a unknown value that will be interpolated
            double[] r1c = Math1D.Linspace(r1 + 0.5 * dr1, dr1, nr1, true);
            double[] c1c = Math1D.Linspace(c1 + 0.5 * dc1, dc1, nc1, true);
            r1c = Math1D.FindIndex(r0, r1c);
            c1c = Math1D.FindIndex(c0, c1c);

            //Find bounding indices
            int[] iFloorR1 = Math1D.Round(r1c); // rounding down (-0.5=>-1.0, 0.0=>0.0, 0.5=>1.0)              = Floor(r1c); 
            int[] iFloorC1 = Math1D.Round(c1c);
            double[] iR1p = Math1D.Operation(r1c, Math1D.ToDouble(iFloorR1), 2);
            double[] iC1p = Math1D.Operation(c1c, Math1D.ToDouble(iFloorC1), 2);
            for (int i = 0; i < nr1; i++)
                if (iFloorR1[i] >= 0 && iFloorR1[i] <= nr0 - 1)
                    for (int j = 0; j < nc1; j++)
                        if (iFloorC1[j] >= 0 && iFloorC1[j] <= nc0 - 1)
                            if (m0[iFloorR1[i], iFloorC1[j]] != noData0)
                            {
                                m1[i, j] = m0[iFloorR1[i], iFloorC1[j]];
                            }
                            else if (Math.Abs(iR1p[i]) == 0.5 || Math.Abs(iC1p[j]) == 0.5)
                            {
                                if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[j]] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j]];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && m0[iFloorR1[i] - 1, iFloorC1[j]] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j]];
                                else if (iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i], iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i], iFloorC1[j] + 1];
                                else if (iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i], iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i], iFloorC1[j] - 1];
                                else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j] + 1];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i] - 1, iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j] - 1];
                                else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[j] == -0.5 && iFloorC1[j] > 0 && m0[iFloorR1[i] + 1, iFloorC1[j] - 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] + 1, iFloorC1[j] - 1];
                                else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[j] == 0.5 && iFloorC1[j] < nc0 - 1 && m0[iFloorR1[i] - 1, iFloorC1[j] + 1] != noData0)
                                    m1[i, j] = m0[iFloorR1[i] - 1, iFloorC1[j] + 1];
                            }
            return m1;
        }

        /// <summary>
        /// Fills missing cells by spreading known values inward one ring per pass, using only the
        /// four edge neighbours. Each pass reads a frozen snapshot, so a value filled in this pass
        /// feeds other cells only from the next pass on. This keeps the result independent of scan
        /// order, apart from the random tie-break.
        /// </summary>
        public static float[,] NearestNeighborFilling(float[,] m0, int n1, int n2, float noData)
        {
            float[,] m1 = Math2D.Copy(m0, n1, n2);  // Value of m0 and m1 (to be filled) signal a unknown value
            // Holds the known neighbour values of the current cell; only the first ii entries are
            // meaningful.
            float[] m0i = new float[4];
            Random rndi = new Random();
            // n1old is the missing count before a pass and n0old the count after it. Starting them
            // at n1 * n2 and one less lets the first pass run. The loop then continues while cells
            // remain and the last pass filled at least one. A 1 by 1 grid starts at 0 and skips
            // the loop.
            int n1old = n1 * n2, n0old = n1old - 1;
            while (n0old > 0 && n0old < n1old) // while not all unknown values are filled
            {
                n1old = n0old;
                n0old = 0;
                for (int i = 0; i < n1; i++)
                    for (int j = 0; j < n2; j++)
                        if (m0[i, j] == noData)
                        {
                            // ii counts known neighbours and nii counts neighbours inside the
                            // grid; the difference is the number of neighbours still missing.
                            int ii = 0;
                            int nii = 0;
                            if (i > 0)
                            {
                                if (m0[i - 1, j] != noData)
                                {
                                    m0i[ii] = m0[i - 1, j];
                                    ii++;
                                }
                                nii++;
                            }
                            if (i < n1 - 1)
                            {
                                if (m0[i + 1, j] != noData)
                                {
                                    m0i[ii] = m0[i + 1, j];
                                    ii++;
                                }
                                nii++;
                            }
                            if (j > 0)
                            {
                                if (m0[i, j - 1] != noData)
                                {
                                    m0i[ii] = m0[i, j - 1];
                                    ii++;
                                }
                                nii++;
                            }
                            if (j < n2 - 1)
                            {
                                if (m0[i, j + 1] != noData)
                                {
                                    m0i[ii] = m0[i, j + 1];
                                    ii++;
                                }
                                nii++;
                            }

                            // A single known neighbour is copied outright.
                            if (ii == 1)
                            {                                
                                m1[i, j] = m0i[0];
                            }
                            else if (ii == 2)
                            {
                                // Two known neighbours fill the cell only when they agree.
                                if (m0i[0] == m0i[1])
                                    m1[i, j] = m0i[0];
                            }
                            else if (ii == 3)
                            {
                                // With three, any value shared by at least two of them wins. Three
                                // different values leave the decision to the fallback below.
                                if (m0i[0] == m0i[1] || m0i[0] == m0i[2])
                                    m1[i, j] = m0i[0];
                                else if (m0i[1] == m0i[2])
                                    m1[i, j] = m0i[1];
                            }
                            else if (ii == 4)
                            {
                                // With four, the sorted values decide by majority: 2, 2, 5, 7
                                // gives 2, and 2, 5, 5, 7 gives 5. The tie 2, 2, 5, 5 passes none
                                // of the tests below.
                                Array.Sort(m0i);
                                if (m0i[0] == m0i[1] && m0i[2] != m0i[3])
                                    m1[i, j] = m0i[0];
                                else if (m0i[1] == m0i[2])
                                    m1[i, j] = m0i[1];
                                else if (m0i[0] != m0i[1] && m0i[2] == m0i[3])
                                    m1[i, j] = m0i[3];
                            }

                            // A cell still unresolved is settled at random among its known
                            // neighbours, but only when all its in-grid neighbours are known.
                            // Otherwise it waits for a later pass and is counted as still missing.
                            // The tie 2, 2, 5, 5 therefore picks one of its four entries, giving 2
                            // or 5 with equal chance.
                            if (m1[i, j] == noData)
                                if (ii == nii)
                                {
                                    m1[i, j] = m0i[rndi.Next(0, nii)];
                                }
                                else
                                {
                                    n0old++;
                                }
                        }
                // Takes the snapshot for the next pass. m0 is a local parameter here, so
                // reassigning it leaves the caller's array alone.
                m0 = Math2D.Copy(m1, n1, n2);
            }
            return m1;
        }

        /// <summary>
        /// Double twin. Growth stops as soon as a pass fills nothing, so a grid with no known cell
        /// at all comes back unchanged.
        /// </summary>
        public static double[,] NearestNeighborFilling(double[,] m0, int n1, int n2, double noData)
        {
            double[,] m1 = Math2D.Copy(m0, n1, n2);  // Value of m0 and m1 (to be filled) signal a unknown value
            double[] m0i = new double[4];
            Random rndi = new Random();
            int n1old = n1 * n2, n0old = n1old - 1;
            while (n0old > 0 && n0old < n1old) // while not all unknown values are filled
            {
                n1old = n0old;
                n0old = 0;
                for (int i = 0; i < n1; i++)
                    for (int j = 0; j < n2; j++)
                        if (m0[i, j] == noData)
                        {
                            int ii = 0;
                            int nii = 0;
                            if (i > 0)
                            {
                                if (m0[i - 1, j] != noData)
                                {
                                    m0i[ii] = m0[i - 1, j];
                                    ii++;
                                }
                                nii++;
                            }
                            if (i < n1 - 1)
                            {
                                if (m0[i + 1, j] != noData)
                                {
                                    m0i[ii] = m0[i + 1, j];
                                    ii++;
                                }
                                nii++;
                            }
                            if (j > 0)
                            {
                                if (m0[i, j - 1] != noData)
                                {
                                    m0i[ii] = m0[i, j - 1];
                                    ii++;
                                }
                                nii++;
                            }
                            if (j < n2 - 1)
                            {
                                if (m0[i, j + 1] != noData)
                                {
                                    m0i[ii] = m0[i, j + 1];
                                    ii++;
                                }
                                nii++;
                            }

                            if (ii == 1)
                            {
                                m1[i, j] = m0i[0];
                            }
                            else if (ii == 2)
                            {
                                if (m0i[0] == m0i[1])                               
                                    m1[i, j] = m0i[0];
                            }
                            else if (ii == 3)
                            {
                                if (m0i[0] == m0i[1] || m0i[0] == m0i[2]) 
                                    m1[i, j] = m0i[0];
                                else if (m0i[1] == m0i[2]) 
                                    m1[i, j] = m0i[1];
                            }
                            else if (ii == 4)
                            {
                                Array.Sort(m0i);
                                if (m0i[0] == m0i[1] && m0i[2] != m0i[3]) 
                                    m1[i, j] = m0i[0];
                                else if (m0i[1] == m0i[2]) 
                                    m1[i, j] = m0i[1];
                                else if (m0i[0] != m0i[1] && m0i[2] == m0i[3]) 
                                    m1[i, j] = m0i[3];
                            }

                            if (m1[i, j] == noData)
                                if (ii == nii)
                                {
                                    m1[i, j] = m0i[rndi.Next(0, nii)];
                                }
                                else
                                {
                                    n0old++;
                                }
                        }
                m0 = Math2D.Copy(m1, n1, n2);
            }
            return m1;
        }

        /// <summary>
        /// Fills each missing cell with the value of the closest known cell, by squared index
        /// distance, searching the whole grid. Cost grows with the square of the cell count.
        /// Distances are measured only to known cells of the original m0, so filled values never
        /// spread any further.
        /// </summary>
        public static float[,] NearestNeighborFillingS(float[,] m0, int n1, int n2, float noData)
        {
            float[,] m = Math2D.Copy(m0, n1, n2);  // Value of NaN signals a unknown value to be filled            
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m[i, j] == noData)
                    {
                        // The starting bound n1² + n2² exceeds any squared distance possible
                        // inside the grid, so the first known cell found always becomes the
                        // candidate. The test is strict, so ties keep the earliest cell in row
                        // order. For a gap whose only known cells are two steps left and two steps
                        // right in its row, the left one wins.
                        int d2old = n1 * n1 + n2 * n2;
                        float mold = noData; // Value of NaN signals a unknown value
                        for (int ii = 0; ii < n1; ii++)
                            for (int jj = 0; jj < n2; jj++)
                                if (m0[ii, jj] != noData)
                                {
                                    int d2 = (i - ii) * (i - ii) + (j - jj) * (j - jj);
                                    if (d2 < d2old)
                                    {
                                        d2old = d2;
                                        mold = m0[ii, jj];
                                    }
                                }
                        // If the grid holds no known cell, mold is still noData and the cell stays
                        // missing.
                        m[i, j] = mold;
                    }
            return m;
        }

        /// <summary>
        /// Double twin of the exhaustive nearest fill.
        /// </summary>
        public static double[,] NearestNeighborFillingS(double[,] m0, int n1, int n2, double noData)
        {
            double[,] m = Math2D.Copy(m0, n1, n2);  // Value of NaN signals a unknown value to be filled            
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m[i, j] == noData)
                    {
                        int d2old = n1 * n1 + n2 * n2;
                        double mold = noData; // Value of NaN signals a unknown value
                        for (int ii = 0; ii < n1; ii++)
                            for (int jj = 0; jj < n2; jj++)
                                if (m0[ii, jj] != noData)
                                {
                                    int d2 = (i - ii) * (i - ii) + (j - jj) * (j - jj);
                                    if (d2 < d2old)
                                    {
                                        d2old = d2;
                                        mold = m0[ii, jj];
                                    }
                                }
                        m[i, j] = mold;
                    }
            return m;
        }

        /// <summary>
        /// Moving-window smoothing over a circular neighbourhood of radius r, in cell units. Each
        /// output cell averages the known cells of the original grid inside its window, either
        /// equally or weighted by inverse distance. countMax returns the window's cell count, and
        /// countAve the mean number of known cells used per grid cell.
        /// </summary>
        public static float[,] Smoothing(float[,] m0, int n1, int n2, float noData, float r, bool okOnlyGapFilling,
            int weightType, float rCenter, out int countMax, out float countAve)
        {
            // set weightType = 0, for a box smoothing
            // set weightType = 1, for an inverse distance weighted smoothing
            // any other weightType gives an inverse squared distance weighted smoothing
            float[,] m = Math2D.Copy(m0, n1, n2);
            // A radius below 1 would cover only the centre cell, so the copy is returned untouched
            // with both counts set to 1.
            if (r >= 1.0f)
            {
                // Size of neighborhood:
                // Index deviations should satisfy: i1^2 + i2^2 <= r2. 
                // In other words: r is the radius of the smoothing filter.
                float r2 = r * r;
                int w = (int)(r); // integer(real) number to the left must be still same as i1, thus i1 <= r
                // Caps the half-width at the larger grid side minus one, which keeps the mask
                // small for huge radii. The clamped ranges below keep every access inside the grid
                // anyway.
                if (w > Math.Max(n1, n2) - 1) w = Math.Max(n1, n2) - 1;
                int w12 = 2 * w + 1;

                // Selection
                bool[,] dataOkSel = new bool[w12, w12];
                countMax = 0;
                // Builds the circular mask: offset (a, b) from the centre is inside when a² + b² ≤
                // r². For r = 1 this is a plus shape of 5 cells. For r = 1.5 the corners join too,
                // since their squared distance 2 is at most 2.25, giving the full 3 by 3 block and
                // countMax = 9.
                for (int i1 = 0; i1 < w12; i1++)
                    for (int i2 = 0; i2 < w12; i2++)
                    {
                        float sqr = Convert.ToSingle(Math.Pow(i1 - w, 2) + Math.Pow(i2 - w, 2));
                        dataOkSel[i1, i2] = sqr <= r2;
                        if (dataOkSel[i1, i2]) countMax++;
                    }
                // rCenter is squared once so it can stand in for the centre cell's squared
                // distance. That distance would otherwise be 0 and give an infinite weight, so
                // rCenter must be positive in the weighted modes.
                rCenter *= rCenter;

                // Smoothing for every grid point
                countAve = 0;
                for (int n11d = 0; n11d < n1; n11d++)
                {
                    // Window rows are clipped to the grid, so edge cells average over fewer cells
                    // rather than reading outside the array.
                    int n11Min = n11d - w;
                    if (n11Min < 0) n11Min = 0;
                    int n11Max = n11d + w;
                    if (n11Max > n1 - 1) n11Max = n1 - 1;
                    for (int n12d = 0; n12d < n2; n12d++)
                    {
                        int n12Min = n12d - w;
                        if (n12Min < 0) n12Min = 0;
                        int n12Max = n12d + w;
                        if (n12Max > n2 - 1) n12Max = n2 - 1;

                        // With okOnlyGapFilling, known cells are skipped and keep their values;
                        // only missing cells get a window average.
                        if (!okOnlyGapFilling || m0[n11d, n12d] == noData)
                        {
                            float HSum = 0;
                            int mSum = 0;
                            float uWeightSum = 0;
                            float uWeight = 0;
                            for (int n1s = n11Min; n1s <= n11Max; n1s++)
                            {
                                // w1s maps a grid row to its row in the mask, which runs from 0 to
                                // 2w with the centre at w.
                                int w1s = n1s - n11d + w;
                                for (int n2s = n12Min; n2s <= n12Max; n2s++)
                                {
                                    int w2s = n2s - n12d + w;
                                    // Only cells inside the circle and holding data contribute.
                                    // All reads come from m0, so values smoothed earlier in the
                                    // scan never feed later cells.
                                    if (dataOkSel[w1s, w2s] && m0[n1s, n2s] != noData)
                                    {
                                        if (weightType == 0)
                                            HSum += m0[n1s, n2s];
                                        else
                                        {
                                            // The squared distance to the centre, or the squared
                                            // rCenter for the centre cell itself.
                                            float rs = (n1s == n11d && n2s == n12d) ? rCenter :
                                                ((float)Math.Pow(Math.Abs(n1s - n11d), 2) + (float)Math.Pow(Math.Abs(n2s - n12d), 2));
                                            // weightType 1 weights by 1/d and any other non-zero
                                            // type by 1/d². For example, with type 2 and rCenter =
                                            // 0.5 the centre weight is 1/0.25 = 4 and each edge
                                            // neighbour's is 1, so the centre counts like four
                                            // neighbours.
                                            uWeight = (weightType == 1) ? 1 / (float)Math.Sqrt(rs) : (1 / rs);
                                            HSum += m0[n1s, n2s] * uWeight;
                                            uWeightSum += uWeight;
                                        }
                                        mSum++;
                                    }
                                }
                            }
                            // A window with no known cell leaves the output missing. Otherwise the
                            // box mode divides by the number of known cells, and the weighted
                            // modes divide by the summed weights.
                            if (mSum == 0)
                                m[n11d, n12d] = noData;
                            else
                                m[n11d, n12d] = HSum / (weightType == 0 ? mSum : uWeightSum);
                            // countAve sums, over the processed cells, how many known cells each
                            // one used. The division below is by all n1 * n2 cells, so under
                            // gap-filling-only the unprocessed cells count as zero.
                            countAve += mSum;
                        }
                    }
                }
                countAve /= (n1 * n2);
            }
            else
            {
                countMax = 1;
                countAve = 1;
            }
            return m;
        }

        /// <summary>
        /// Double twin of the windowed smoothing. With weightType 0 and known neighbours 2, 4 and 6
        /// inside the window, the cell becomes 12 / 3 = 4.
        /// </summary>
        public static double[,] Smoothing(double[,] m0, int n1, int n2, double noData, double r, bool okOnlyGapFilling,
            int weightType, double rCenter, out int countMax, out double countAve)
        {
            // set weightType = 0, for a box smoothing
            // set weightType = 1, for an inverse distance weighted smoothing
            // any other weightType gives an inverse squared distance weighted smoothing
            double[,] m = Math2D.Copy(m0, n1, n2);
            if (r >= 1.0)
            {
                // Size of neighborhood:
                // Index deviations should satisfy: i1^2 + i2^2 <= r2. 
                // In other words: r is the radius of the smoothing filter.
                double r2 = r * r;
                int w = (int)(r); // integer(real) number to the left must be still same as i1, thus i1 <= r
                if (w > Math.Max(n1, n2) - 1) w = Math.Max(n1, n2) - 1;
                int w12 = 2 * w + 1;

                // Selection
                bool[,] dataOkSel = new bool[w12, w12];
                countMax = 0;
                for (int i1 = 0; i1 < w12; i1++)
                    for (int i2 = 0; i2 < w12; i2++)
                    {
                        double sqr = Math.Pow(i1 - w, 2) + Math.Pow(i2 - w, 2);
                        dataOkSel[i1, i2] = sqr <= r2;
                        if (dataOkSel[i1, i2]) countMax++;
                    }
                rCenter *= rCenter;

                // Smoothing for every grid point
                countAve = 0;
                for (int n11d = 0; n11d < n1; n11d++)
                {
                    int n11Min = n11d - w;
                    if (n11Min < 0) n11Min = 0;
                    int n11Max = n11d + w;
                    if (n11Max > n1 - 1) n11Max = n1 - 1;
                    for (int n12d = 0; n12d < n2; n12d++)
                    {
                        int n12Min = n12d - w;
                        if (n12Min < 0) n12Min = 0;
                        int n12Max = n12d + w;
                        if (n12Max > n2 - 1) n12Max = n2 - 1;

                        if (!okOnlyGapFilling || m0[n11d, n12d] == noData)
                        {
                            double HSum = 0;
                            int mSum = 0;
                            double uWeightSum = 0;
                            double uWeight = 0;
                            for (int n1s = n11Min; n1s <= n11Max; n1s++)
                            {
                                int w1s = n1s - n11d + w;
                                for (int n2s = n12Min; n2s <= n12Max; n2s++)
                                {
                                    int w2s = n2s - n12d + w;
                                    if (dataOkSel[w1s, w2s] && m0[n1s, n2s] != noData)
                                    {
                                        if (weightType == 0)
                                            HSum += m0[n1s, n2s];
                                        else
                                        {
                                            double rs = (n1s == n11d && n2s == n12d) ? rCenter :
                                                Math.Pow(Math.Abs(n1s - n11d), 2) + Math.Pow(Math.Abs(n2s - n12d), 2);
                                            uWeight = (weightType == 1) ? 1 / Math.Sqrt(rs) : (1 / rs);
                                            HSum += m0[n1s, n2s] * uWeight;
                                            uWeightSum += uWeight;
                                        }
                                        mSum++;
                                    }
                                }
                            }
                            if (mSum == 0)
                                m[n11d, n12d] = noData;
                            else
                                m[n11d, n12d] = HSum / (weightType == 0 ? mSum : uWeightSum);
                            countAve += mSum;
                        }
                    }
                }
                countAve /= (n1 * n2);
            }
            else
            {
                countMax = 1;
                countAve = 1;
            }
            return m;
        }

        /// <summary>
        /// Clamps known cells into [dMin, dMax] and counts how many were raised and how many
        /// lowered. With dMin = 0 and dMax = 10, the values -3, 5 and 12 become 0, 5 and 10, with
        /// countMin = 1 and countMax = 1.
        /// </summary>
        public static float[,] Capping(float[,] m0, int n1, int n2, float noData, float dMin, float dMax, out int countMin, out int countMax)
        {
            float[,] m = Math2D.Copy(m0, n1, n2);
            countMin = 0;
            countMax = 0;
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m[i,j] != noData)
                        if (m[i, j] < dMin)
                        {
                            m[i, j] = dMin;
                            countMin++;
                        }
                        else if (m[i, j] > dMax)
                        {
                            m[i, j] = dMax;
                            countMax++;
                        }
                
            return m;
        }

        /// <summary>
        /// Double twin. The lower test runs first, so when dMin &gt; dMax a value below dMin is
        /// raised to dMin.
        /// </summary>
        public static double[,] Capping(double[,] m0, int n1, int n2, double noData, double dMin, double dMax, out int countMin, out int countMax)
        {
            double[,] m = Math2D.Copy(m0, n1, n2);
            countMin = 0;
            countMax = 0;
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m[i, j] != noData)
                        if (m[i, j] < dMin)
                        {
                            m[i, j] = dMin;
                            countMin++;
                        }
                        else if (m[i, j] > dMax)
                        {
                            m[i, j] = dMax;
                            countMax++;
                        }

            return m;
        }

        /// <summary>
        /// Bilinear resampling from a regular grid onto a regular target grid. Each target cell
        /// centre gets the distance-weighted blend of the four source cell centres around it.
        /// Missing corners are left out and the remaining weights are renormalized. Target cells
        /// outside the padded source range, or with all four corners missing, stay noData1.
        /// </summary>
        public static float[,] Bilinear(float[,] m0, int nr0, int nc0, float r0, float dr0, float c0, float dc0, float noData0,
            int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1)
        {
            // See description of GridMatch for an explanation of the underlying principles
            // used in the following code.

            // Create an extended boundary in m0 for the 3x3 filter
            float[,] m0e = Math2D.ExtendBoundary(m0, nr0, nc0, noData0);
            // nf0 is the padded row count and nr0e the padded column count.
            int nf0 = nr0 + 2, nr0e = nc0 + 2;

            // Support variables for more concise syntax
            float r0m = r0 - dr0;
            // r0m and c0m are the coordinates of the pad row and pad column, one step before the
            // first source cell, so index 0 of the padded grid corresponds to them.
            float c0m = c0 - dc0;

            float[,] m1 = Math2D.Uniform(nr1, nc1, noData1);  // Value of NaN signals a unknown value that will be interpolated
            float[] r1c = Math1D.Linspace(r1 + 0.5f * dr1, dr1, nr1, true);
            float[] c1c = Math1D.Linspace(c1 + 0.5f * dc1, dc1, nc1, true);
            // Maps each target centre to a fractional index in the padded grid, where integer k is
            // the centre of padded cell k and source cell k sits at k + 1. With r0 = 0, dr0 = 10
            // and a centre at 12.5, the index is (12.5 + 10)/10 - 0.5 = 1.75.
            r1c = Math1D.LinearT(r1c, 1f / dr0, (-r0m / dr0 - 0.5f));
            c1c = Math1D.LinearT(c1c, 1f / dc0, (-c0m / dc0 - 0.5f));

            //Find bounding indices
            int[] iFloorR1 = Math1D.Floor(r1c);
            int[] iFloorC1 = Math1D.Floor(c1c);
            // The lower corner indices are clamped to nf0 - 2 so that corner + 1 stays inside the
            // array. An index exactly on the last row floors to nf0 - 1 and is clamped to nf0 - 2,
            // so its fraction becomes 1 and all the weight goes to the upper corner.
            iFloorR1 = Math1D.Bound(iFloorR1, 0, nf0 - 2);
            iFloorC1 = Math1D.Bound(iFloorC1, 0, nr0e - 2);
 
            // Only target centres inside the padded span, 0 to nf0 - 1 by 0 to nr0e - 1, are
            // interpolated; centres further out stay missing.
            for (int i = 0; i < nr1; i++)
                for (int j = 0; j < nc1; j++)
                    if (r1c[i] >= 0 && r1c[i] <= nf0 - 1 && c1c[j] >= 0 && c1c[j] <= nr0e - 1)
                    {
                        bool okR = false, okC = false;
                        int ir0 = Convert.ToInt32(Math.Round(r1c[i])), jc0 = Convert.ToInt32(Math.Round(c1c[j]));
                        if ((Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1) || (Math.Abs(jc0 - c1c[j]) < 1e-10 && jc0 < nr0e - 1))
                        {  // Left-Right or Upper-Bottom placement of x1(i,j) between all known points
                            if (Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1)
                            {   // near grid lines
                                okR = true;
                                if (ir0 == 0)
                                    okR = false;
                                else if (ir0 == nf0 - 1)
                                {
                                    ir0--;
                                    okR = false;
                                }
                            }
                            else
                                ir0 = iFloorR1[i];
                            if (Math.Abs(jc0 - c1c[j]) < 1e-10 && jc0 < nr0e - 1)
                            {   // near grid lines
                                okC = true;
                                if (jc0 == 0)
                                    okC = false;
                                else if (jc0 == nf0 - 1)
                                {
                                    jc0--;
                                    okC = false;
                                }
                            }
                            else
                                jc0 = iFloorC1[j];
                            if (okR && okC)
                            {   // Corner point placement of m[i,j]
                                int un00 = Convert.ToInt32(m0e[ir0 - 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                                int un01 = Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                                int un10 = Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                                int un11 = Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                                int[] unC = new int[] { un00, un01, un10, un11 };
                                int unMax = unC.Max();
                                if (un00 == unMax || un01 == unMax)
                                    ir0--;
                                if (un00 == unMax || un10 == unMax)
                                    jc0--;
                            }
                            else if (okR)
                            {   // okR = true, okC = false => Left-Right placement of m[i,j] 
                                int unL = Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0);
                                int unR = Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                                if (unL > unR)
                                    ir0--;
                            }
                            else if (okC)
                            {   // okR = false, okC = true => Upper-Bottom placement of m[i,j] 
                                int unU = Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0);
                                int unB = Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                                if (unU > unB)
                                    jc0--;
                            }
                        }
                        // Weights use the fractions fr = r1c - floor and fc = c1c - floor. The
                        // corners (r, c), (r+1, c), (r, c+1) and (r+1, c+1) get (1 - fr)(1 - fc),
                        // fr(1 - fc), (1 - fr)fc and fr·fc. At fractional index (1.25, 2.5) these
                        // are 0.375, 0.125, 0.375 and 0.125.
                        float m1wSum = 0,  dwSum = 0;
                        float w;
                        if (m0e[iFloorR1[i] + 0, iFloorC1[j] + 0] != noData0)
               	        {
                            w = (iFloorR1[i] + 1 - r1c[i]) * (iFloorC1[j] + 1 - c1c[j]);
                            m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[j] + 0] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 1, iFloorC1[j] + 0] != noData0)
                        {
                            w = (r1c[i] - iFloorR1[i]) * (iFloorC1[j] + 1 - c1c[j]);
                            m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[j] + 0] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 0, iFloorC1[j] + 1] != noData0)
                        {
                            w = (iFloorR1[i] + 1 - r1c[i]) * (c1c[j] - iFloorC1[j]);
                            m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[j] + 1] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 1, iFloorC1[j] + 1] != noData0)
                        {
                            w = (r1c[i] - iFloorR1[i]) * (c1c[j] - iFloorC1[j]);
                            m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[j] + 1] * w;
                            dwSum += w;
                        }
                        // Dividing by the sum of the weights actually used renormalizes around
                        // missing corners. If the last corner in that example is missing, the
                        // other three are divided by 0.875. A zero sum leaves the cell missing.
                        if (dwSum > 0)
                        {
                            m1[i, j] = m1wSum / dwSum;
                        }
                    }
            return m1;
        }

        /// <summary>
        /// Double twin of the regular-grid bilinear resampling.
        /// </summary>
        public static double[,] Bilinear(double[,] m0, int nr0, int nc0, double r0, double dr0, double c0, double dc0, double noData0,
            int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1)
        {
            // See description of GridMatch for an explanation of the underlying principles
            // used in the following code.

            // Create an extended boundary in m0 for the 3x3 filter
            double[,] m0e = Math2D.ExtendBoundary(m0, nr0, nc0, noData0);
            int nf0 = nr0 + 2, nr0e = nc0 + 2;

            // Support variables for more concise syntax
            double r0m = r0 - dr0;
            double c0m = c0 - dc0;

            double[,] m1 = Math2D.Uniform(nr1, nc1, noData1);  // Value of NaN signals a unknown value that will be interpolated
            double[] r1c = Math1D.Linspace(r1 + 0.5f * dr1, dr1, nr1, true);
            double[] c1c = Math1D.Linspace(c1 + 0.5f * dc1, dc1, nc1, true);
            r1c = Math1D.LinearT(r1c, 1f / dr0, (-r0m / dr0 - 0.5f));
            c1c = Math1D.LinearT(c1c, 1f / dc0, (-c0m / dc0 - 0.5f));

            //Find bounding indices
            int[] iFloorR1 = Math1D.Floor(r1c);
            int[] iFloorC1 = Math1D.Floor(c1c);
            // The same clamping of the lower corner; with a single source row nf0 is 3, so floors
            // are clamped to at most 1.
            iFloorR1 = Math1D.Bound(iFloorR1, 0, nf0 - 2);
            iFloorC1 = Math1D.Bound(iFloorC1, 0, nr0e - 2);
            
            for (int i = 0; i < nr1; i++)
                for (int j = 0; j < nc1; j++)
                    if (r1c[i] >= 0f && r1c[i] <= nf0 - 1 && c1c[j] >= 0f && c1c[j] <= nr0e - 1)
                    {
                        bool okR = false, okC = false;
                        int ir0 = Convert.ToInt32(Math.Round(r1c[i])), jc0 = Convert.ToInt32(Math.Round(c1c[j]));
                        if ((Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1) || (Math.Abs(jc0 - c1c[j]) < 1e-10 && jc0 < nr0e - 1))
                        {  // Left-Right or Upper-Bottom placement of x1(i,j) between all known points
                            if (Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1)
                            {   // near grid lines
                                okR = true;
                                if (ir0 == 0)
                                    okR = false;
                                else if (ir0 == nf0 - 1)
                                {
                                    ir0--;
                                    okR = false;
                                }
                            }
                            else
                                ir0 = iFloorR1[i];
                            if (Math.Abs(jc0 - c1c[j]) < 1e-10 && jc0 < nr0e - 1)
                            {   // near grid lines
                                okC = true;
                                if (jc0 == 0)
                                    okC = false;
                                else if (jc0 == nf0 - 1)
                                {
                                    jc0--;
                                    okC = false;
                                }
                            }
                            else
                                jc0 = iFloorC1[j];
                            if (okR && okC)
                            {   // Corner point placement of m[i,j]
                                int un00 = Convert.ToInt32(m0e[ir0 - 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                                int un01 = Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                                int un10 = Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                                int un11 = Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                                int[] unC = new int[] { un00, un01, un10, un11 };
                                int unMax = unC.Max();
                                if (un00 == unMax || un01 == unMax)
                                    ir0--;
                                if (un00 == unMax || un10 == unMax)
                                    jc0--;
                            }
                            else if (okR)
                            {   // okR = true, okC = false => Left-Right placement of m[i,j] 
                                int unL = Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0);
                                int unR = Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                                if (unL > unR)
                                    ir0--;
                            }
                            else if (okC)
                            {   // okR = false, okC = true => Upper-Bottom placement of m[i,j] 
                                int unU = Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0);
                                int unB = Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                                if (unU > unB)
                                    jc0--;
                            }
                        }
                        double m1wSum = 0, dwSum = 0;
                        double w;
                        if (m0e[iFloorR1[i] + 0, iFloorC1[j] + 0] != noData0)
                        {
                            w = (iFloorR1[i] + 1 - r1c[i]) * (iFloorC1[j] + 1 - c1c[j]);
                            m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[j] + 0] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 1, iFloorC1[j] + 0] != noData0)
                        {
                            w = (r1c[i] - iFloorR1[i]) * (iFloorC1[j] + 1 - c1c[j]);
                            m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[j] + 0] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 0, iFloorC1[j] + 1] != noData0)
                        {
                            w = (iFloorR1[i] + 1 - r1c[i]) * (c1c[j] - iFloorC1[j]);
                            m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[j] + 1] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 1, iFloorC1[j] + 1] != noData0)
                        {
                            w = (r1c[i] - iFloorR1[i]) * (c1c[j] - iFloorC1[j]);
                            m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[j] + 1] * w;
                            dwSum += w;
                        }
                        // The four weights sum to 1 when all corners are known, so this division
                        // only changes the result around missing data.
                        if (dwSum > 0)
                        {
                            m1[i, j] = m1wSum / dwSum;
                        }
                    }
            return m1;
        }
        
        /// <summary>
        /// Bilinear resampling from a source with row and column coordinate lists onto a regular
        /// target grid. The coordinate lists are padded along with the values, FindIndex works
        /// against them, and the same four-corner weighting applies.
        /// </summary>
        public static float[,] Bilinear(float[,] m0, int nr0, int nc0, float[] r0, float[] c0, float noData0,
            int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1)
        {
            // See description of GridMatch for an explanation of the underlying principles
            // used in the following code.

            // Create an extended boundary in m0 for the 3x3 filter
            float[] r0e, c0e;
            // r0e and c0e each gain one extrapolated coordinate at both ends, matching the padded
            // rows and columns of m0e.
            float[,] m0e = Math2D.ExtendBoundary(m0, r0, c0, noData0, out r0e, out c0e);
            int nf0 = nr0 + 2, nr0e = nc0 + 2;

            float[,] m1 = Math2D.Uniform(nr1, nc1, noData1);  // Value of NaN signals a unknown value that will be interpolated
            float[] r1c = Math1D.Linspace(r1 + 0.5f * dr1, dr1, nr1, true);
            float[] c1c = Math1D.Linspace(c1 + 0.5f * dc1, dc1, nc1, true);
            // FindIndex maps target centres to fractional positions along the padded coordinate
            // lists, which the floor and fraction steps below then use as they do in the regular
            // version.
            r1c = Math1D.FindIndex(r0e, r1c);
            c1c = Math1D.FindIndex(c0e, c1c);

            //Find bounding indices
            int[] iFloorR1 = Math1D.Floor(r1c);
            int[] iFloorC1 = Math1D.Floor(c1c);
            iFloorR1 = Math1D.Bound(iFloorR1, 0, nf0 - 2);
            iFloorC1 = Math1D.Bound(iFloorC1, 0, nr0e - 2);
            
            for (int i = 0; i < nr1; i++)
                for (int j = 0; j < nc1; j++)
                    if (r1c[i] >= 0f && r1c[i] <= nf0 - 1 && c1c[j] >= 0f && c1c[j] <= nr0e - 1)
                    {
                        bool okR = false, okC = false;
                        int ir0 = Convert.ToInt32(Math.Round(r1c[i])), jc0 = Convert.ToInt32(Math.Round(c1c[j]));
                        if ((Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0-1) || (Math.Abs(jc0 - c1c[j]) < 1e-10 && jc0 < nr0e - 1))
                        {  // Left-Right or Upper-Bottom placement of x1(i,j) between all known points
                            if (Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1)
                            {   // near grid lines
                                okR = true;
                                if (ir0 == 0)
                                    okR = false;
                                else if (ir0 == nf0 - 1)
                                {
                                    ir0--;
                                    okR = false;
                                }
                            }
                            else
                                ir0 = iFloorR1[i];
                            if (Math.Abs(jc0 - c1c[j]) < 1e-10 && jc0 < nr0e - 1)
                            {   // near grid lines
                                okC = true;
                                if (jc0 == 0)
                                    okC = false;
                                else if (jc0 == nf0 - 1)
                                {
                                    jc0--;
                                    okC = false;
                                }
                            }
                            else
                                jc0 = iFloorC1[j];
                            if (okR && okC)
                            {   // Corner point placement of m[i,j]
                                int un00 = Convert.ToInt32(m0e[ir0 - 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                                int un01 = Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                                int un10 = Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                                int un11 = Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                                int[] unC = new int[] { un00, un01, un10, un11 };
                                int unMax = unC.Max();
                                if (un00 == unMax || un01 == unMax)
                                    ir0--;
                                if (un00 == unMax || un10 == unMax)
                                    jc0--;
                            }
                            else if (okR)
                            {   // okR = true, okC = false => Left-Right placement of m[i,j] 
                                int unL = Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0);
                                int unR = Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                                if (unL > unR)
                                    ir0--;
                            }
                            else if (okC)
                            {   // okR = false, okC = true => Upper-Bottom placement of m[i,j] 
                                int unU = Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0);
                                int unB = Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                                if (unU > unB)
                                    jc0--;
                            }
                        }
                        float m1wSum = 0, dwSum = 0;
                        float w;
                        if (m0e[iFloorR1[i] + 0, iFloorC1[j] + 0] != noData0)
                        {
                            w = (iFloorR1[i] + 1 - r1c[i]) * (iFloorC1[j] + 1 - c1c[j]);
                            m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[j] + 0] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 1, iFloorC1[j] + 0] != noData0)
                        {
                            w = (r1c[i] - iFloorR1[i]) * (iFloorC1[j] + 1 - c1c[j]);
                            m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[j] + 0] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 0, iFloorC1[j] + 1] != noData0)
                        {
                            w = (iFloorR1[i] + 1 - r1c[i]) * (c1c[j] - iFloorC1[j]);
                            m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[j] + 1] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 1, iFloorC1[j] + 1] != noData0)
                        {
                            w = (r1c[i] - iFloorR1[i]) * (c1c[j] - iFloorC1[j]);
                            m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[j] + 1] * w;
                            dwSum += w;
                        }
                        if (dwSum > 0)
                        {
                            m1[i, j] = m1wSum / dwSum;
                        }
                    }
            return m1;
        }

        /// <summary>
        /// Double twin of the coordinate-list bilinear resampling.
        /// </summary>
        public static double[,] Bilinear(double[,] m0, int nr0, int nc0, double[] r0, double[] c0, double noData0,
            int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1)
        {
            // See description of GridMatch for an explanation of the underlying principles
            // used in the following code.

            // Create an extended boundary in m0 for the 3x3 filter
            double[] r0e, c0e;
            double[,] m0e = Math2D.ExtendBoundary(m0, r0, c0, noData0, out r0e, out c0e);
            int nf0 = nr0 + 2, nr0e = nc0 + 2;

            double[,] m1 = Math2D.Uniform(nr1, nc1, noData1);  // Value of NaN signals a unknown value that will be interpolated
            double[] r1c = Math1D.Linspace(r1 + 0.5 * dr1, dr1, nr1, true);
            double[] c1c = Math1D.Linspace(c1 + 0.5 * dc1, dc1, nc1, true);
            r1c = Math1D.FindIndex(r0e, r1c);
            c1c = Math1D.FindIndex(c0e, c1c);

            //Find bounding indices
            int[] iFloorR1 = Math1D.Floor(r1c);
            int[] iFloorC1 = Math1D.Floor(c1c);
            iFloorR1 = Math1D.Bound(iFloorR1, 0, nf0 - 2);
            iFloorC1 = Math1D.Bound(iFloorC1, 0, nr0e - 2);

            for (int i = 0; i < nr1; i++)
                for (int j = 0; j < nc1; j++)
                    if (r1c[i] >= 0.0 && r1c[i] <= nf0 - 1 && c1c[j] >= 0.0 && c1c[j] <= nr0e - 1)
                    {
                        bool okR = false, okC = false;
                        int ir0 = Convert.ToInt32(Math.Round(r1c[i])), jc0 = Convert.ToInt32(Math.Round(c1c[j]));
                        if ((Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1) || (Math.Abs(jc0 - c1c[j]) < 1e-10 && jc0 < nr0e - 1))
                        {  // Left-Right or Upper-Bottom placement of x1(i,j) between all known points
                            if (Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1)
                            {   // near grid lines
                                okR = true;
                                if (ir0 == 0)
                                    okR = false;
                                else if (ir0 == nf0 - 1)
                                {
                                    ir0--;
                                    okR = false;
                                }
                            }
                            else
                                ir0 = iFloorR1[i];
                            if (Math.Abs(jc0 - c1c[j]) < 1e-10 && jc0 < nr0e - 1)
                            {   // near grid lines
                                okC = true;
                                if (jc0 == 0)
                                    okC = false;
                                else if (jc0 == nf0 - 1)
                                {
                                    jc0--;
                                    okC = false;
                                }
                            }
                            else
                                jc0 = iFloorC1[j];
                            if (okR && okC)
                            {   // Corner point placement of m[i,j]
                                int un00 = Convert.ToInt32(m0e[ir0 - 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                                int un01 = Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                                int un10 = Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                                int un11 = Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                                int[] unC = new int[] { un00, un01, un10, un11 };
                                int unMax = unC.Max();
                                if (un00 == unMax || un01 == unMax)
                                    ir0--;
                                if (un00 == unMax || un10 == unMax)
                                    jc0--;
                            }
                            else if (okR)
                            {   // okR = true, okC = false => Left-Right placement of m[i,j] 
                                int unL = Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0);
                                int unR = Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                                if (unL > unR)
                                    ir0--;
                            }
                            else if (okC)
                            {   // okR = false, okC = true => Upper-Bottom placement of m[i,j] 
                                int unU = Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0);
                                int unB = Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                                if (unU > unB)
                                    jc0--;
                            }
                        }
                        double m1wSum = 0, dwSum = 0;
                        double w;
                        if (m0e[iFloorR1[i] + 0, iFloorC1[j] + 0] != noData0)
                        {
                            w = (iFloorR1[i] + 1 - r1c[i]) * (iFloorC1[j] + 1 - c1c[j]);
                            m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[j] + 0] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 1, iFloorC1[j] + 0] != noData0)
                        {
                            w = (r1c[i] - iFloorR1[i]) * (iFloorC1[j] + 1 - c1c[j]);
                            m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[j] + 0] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 0, iFloorC1[j] + 1] != noData0)
                        {
                            w = (iFloorR1[i] + 1 - r1c[i]) * (c1c[j] - iFloorC1[j]);
                            m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[j] + 1] * w;
                            dwSum += w;
                        }
                        if (m0e[iFloorR1[i] + 1, iFloorC1[j] + 1] != noData0)
                        {
                            w = (r1c[i] - iFloorR1[i]) * (c1c[j] - iFloorC1[j]);
                            m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[j] + 1] * w;
                            dwSum += w;
                        }
                        if (dwSum > 0)
                        {
                            m1[i, j] = m1wSum / dwSum;
                        }
                    }
            return m1;
        }

        /// <summary>
        /// Resamples by weighted averaging. CompareSpatialArrays, called once per axis, returns
        /// parallel lists of source index, target index and weight. Pairing each row entry with
        /// each column entry links one source cell to one target cell, with the product of the two
        /// weights.
        /// </summary>
        public static float[,] AreaAverage(float[,] m0, int nr0, int nc0, float r0, float dr0, float c0, float dc0, float noData0,
            int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1)
        {
            int[] ir0o1o, ir1, ic0o2o, ic2;
            float[] ir0o1ower, ic0o2ower;
            Math1D.CompareSpatialArrays(r0, dr0, nr0, r1, dr1, nr1, out ir0o1o, out ir1, out ir0o1ower);
            Math1D.CompareSpatialArrays(c0, dc0, nc0, c1, dc1, nc1, out ic0o2o, out ic2, out ic0o2ower);
            float[,] m1w = Math2D.Uniform(nr1, nc1, 0f);
            float[,] m1wSum = Math2D.Uniform(nr1, nc1, 0f);
            // Missing source cells are skipped, so they neither add value nor dilute the weights.
            for (int k = 0; k < ir0o1o.Length; k++)
                for (int l = 0; l < ic0o2o.Length; l++)
                    if (m0[ir0o1o[k], ic0o2o[l]] != noData0)
                    {
                        float w = ir0o1ower[k] * ic0o2ower[l];                        
                        m1wSum[ir1[k], ic2[l]] += w;
                        m1w[ir1[k], ic2[l]] += m0[ir0o1o[k], ic0o2o[l]] * w;
                    }
            // Takes the weighted mean for each target. Contributions of 2 with weight 0.6 and 4
            // with weight 0.2 give (1.2 + 0.8)/0.8 = 2.5. Targets that received no weight become
            // noData1.
            for (int i = 0; i < nr1; i++)
                for (int j = 0; j < nc1; j++)
                    if (m1wSum[i, j] > 0)
                    {
                        m1w[i, j] /= m1wSum[i, j];
                    }
                    else
                    {
                        m1w[i, j] = noData1;
                    }
            return m1w;
        }

        /// <summary>
        /// Double twin of the weighted area average.
        /// </summary>
        public static double[,] AreaAverage(double[,] m0, int nr0, int nc0, double r0, double dr0, double c0, double dc0, double noData0,
            int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1)
        {
            int[] ir0o1o, ir1, ic0o2o, ic2;
            double[] ir0o1ower, ic0o2ower;
            Math1D.CompareSpatialArrays(r0, dr0, nr0, r1, dr1, nr1, out ir0o1o, out ir1, out ir0o1ower);
            Math1D.CompareSpatialArrays(c0, dc0, nc0, c1, dc1, nc1, out ic0o2o, out ic2, out ic0o2ower);
            double[,] m1w = Math2D.Uniform(nr1, nc1, 0d);
            double[,] m1wSum = Math2D.Uniform(nr1, nc1, 0d);
            for (int k = 0; k < ir0o1o.Length; k++)
                for (int l = 0; l < ic0o2o.Length; l++)
                    if (m0[ir0o1o[k], ic0o2o[l]] != noData0)
                    {
                        double w = ir0o1ower[k] * ic0o2ower[l];
                        m1wSum[ir1[k], ic2[l]] += w;
                        m1w[ir1[k], ic2[l]] += m0[ir0o1o[k], ic0o2o[l]] * w;
                    }
            for (int i = 0; i < nr1; i++)
                for (int j = 0; j < nc1; j++)
                    if (m1wSum[i, j] > 0)
                    {
                        m1w[i, j] /= m1wSum[i, j];
                    }
                    else
                    {
                        m1w[i, j] = noData1;
                    }
            return m1w;
        }

        /// <summary>
        /// Majority-area resampling: each target cell takes the single source value with the
        /// largest total weight among the source cells paired with it, rather than a mean, so the
        /// output holds only values present in the source.
        /// </summary>
        public static float[,] BiggestArea(float[,] m0, int nr0, int nc0, float r0, float dr0, float c0, float dc0, float noData0,
            int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1)
        {
            int[] ir0o1o, ir1, ic0o2o, ic2;
            float[] ir0o1ower, ic0o2ower;
            Math1D.CompareSpatialArrays(r0, dr0, nr0, r1, dr1, nr1, out ir0o1o, out ir1, out ir0o1ower);
            Math1D.CompareSpatialArrays(c0, dc0, nc0, c1, dc1, nc1, out ic0o2o, out ic2, out ic0o2ower);

            // Capacity estimate for the overlap list. Each target cell is assumed to meet at most
            // (ceil(dr1/dr0) + 1)·(ceil(dc1/dc0) + 1) source cells. For ratios of 2.5 that is 16
            // per target cell.
            int k = Convert.ToInt32(Math.Ceiling(dr1 / dr0)) + 1;
            k = nr1 * nc1 * k * (Convert.ToInt32(Math.Ceiling(dc1 / dc0)) + 1);
            // Four parallel lists with one entry per known source-target pairing: target row,
            // target column, weight and source value.
            int[] n = new int[k];
            int[] nr = new int[k];
            float[] wr = new float[k];
            float[] dr = new float[k];
            k = 0;
            for (int i = 0; i < ir0o1o.Length; i++)
                for (int j = 0; j < ic0o2o.Length; j++)
                    if (m0[ir0o1o[i], ic0o2o[j]] != noData0)
                    {
                        n[k] = ir1[i];
                        nr[k] = ic2[j];
                        wr[k] = ir0o1ower[i] * ic0o2ower[j];
                        dr[k] = m0[ir0o1o[i], ic0o2o[j]];
                        k++;
                    }

            // Bubble sort until a pass makes no swap, ordering entries by target row, then target
            // column, then value, so entries for the same target and value end up next to each
            // other.
            int change = 1;
            while (change > 0)
            {
                change = 0;
                for (int i = 0; i < k-1; i++)
                    if (n[i] > n[i + 1] || (n[i] == n[i + 1] && nr[i] > nr[i + 1]) || (n[i] == n[i + 1] && nr[i] == nr[i + 1] && dr[i] > dr[i + 1]))
                    {
                        Math1D.Swapping(n, i, i + 1);
                        Math1D.Swapping(nr, i, i + 1);
                        Math1D.Swapping(wr, i, i + 1);
                        Math1D.Swapping(dr, i, i + 1);
                        change++;
                    }
            }

            // sum of equal entries:
            int iq = 0;
            // Merges adjacent entries with the same target and value by adding their weights. iq
            // is not advanced after a merge, so a third equal entry merges too, and k shrinks by
            // one each time.
            while (iq < k - 1)
                if (n[iq] == n[iq + 1] && nr[iq] == nr[iq + 1] && dr[iq] == dr[iq + 1])
                {
                    wr[iq] += wr[iq + 1];
                    Math1D.Removing(n, iq + 1, k);
                    Math1D.Removing(nr, iq + 1, k);
                    Math1D.Removing(wr, iq + 1, k);
                    Math1D.Removing(dr, iq + 1, k);
                    k--;
                }
                else
                    iq++;

            // sort with respect to weights:
            change = 1;
            // A second bubble sort, swapping only neighbours for the same target, puts each
            // target's candidates in ascending weight order. Swaps happen only on a strictly
            // greater weight, so equal weights keep the ascending value order from the first sort.
            while (change > 0)
            {
                change = 0;
                for (int i = 0; i < k-1; i++)
                    if (n[i] == n[i + 1] && nr[i] == nr[i + 1] && wr[i] > wr[i + 1])
                    {
                        Math1D.Swapping(n, i, i + 1);
                        Math1D.Swapping(nr, i, i + 1);
                        Math1D.Swapping(wr, i, i + 1);
                        Math1D.Swapping(dr, i, i + 1);
                        change++;
                    }
            }

            // resampling
            float[,] m1 = Math2D.Uniform(nr1, nc1, noData1);
            // Writing the list in order leaves the last and heaviest candidate in each cell, and
            // ties go to the larger value. For example, value 3 with weights 0.4 and 0.3 merges to
            // 0.7 and beats value 5 with 0.5, so the cell gets 3.
            for (int i = 0; i < k; i++)
            {
                m1[n[i], nr[i]] = dr[i];
            }
            return m1;
        }

        /// <summary>
        /// Double twin of the majority-area resampling.
        /// </summary>
        public static double[,] BiggestArea(double[,] m0, int nr0, int nc0, double r0, double dr0, double c0, double dc0, double noData0,
            int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1)
        {
            int[] ir0o1o, ir1, ic0o2o, ic2;
            double[] ir0o1ower, ic0o2ower;
            Math1D.CompareSpatialArrays(r0, dr0, nr0, r1, dr1, nr1, out ir0o1o, out ir1, out ir0o1ower);
            Math1D.CompareSpatialArrays(c0, dc0, nc0, c1, dc1, nc1, out ic0o2o, out ic2, out ic0o2ower);

            // k is first the capacity of the lists and, from its reset to 0 onward, the number of
            // entries filled.
            int k = Convert.ToInt32(Math.Ceiling(dr1 / dr0)) + 1;
            k = nr1 * nc1 * k * (Convert.ToInt32(Math.Ceiling(dc1 / dc0)) + 1);
            int[] n = new int[k];
            int[] nr = new int[k];
            double[] wr = new double[k];
            double[] dr = new double[k];
            k = 0;
            for (int i = 0; i < ir0o1o.Length; i++)
                for (int j = 0; j < ic0o2o.Length; j++)
                    if (m0[ir0o1o[i], ic0o2o[j]] != noData0)
                    {
                        n[k] = ir1[i];
                        nr[k] = ic2[j];
                        wr[k] = ir0o1ower[i] * ic0o2ower[j];
                        dr[k] = m0[ir0o1o[i], ic0o2o[j]];
                        k++;
                    }

            // Both sorts are bubble sorts, so their time grows with the square of the entry count.
            int change = 1;
            while (change > 0)
            {
                change = 0;
                for (int i = 0; i < k - 1; i++)
                    if (n[i] > n[i + 1] || (n[i] == n[i + 1] && nr[i] > nr[i + 1]) || (n[i] == n[i + 1] && nr[i] == nr[i + 1] && dr[i] > dr[i + 1]))
                    {
                        Math1D.Swapping(n, i, i + 1);
                        Math1D.Swapping(nr, i, i + 1);
                        Math1D.Swapping(wr, i, i + 1);
                        Math1D.Swapping(dr, i, i + 1);
                        change++;
                    }
            }

            // sum of equal entries:
            int iq = 0;
            while (iq < k - 1)
                if (n[iq] == n[iq + 1] && nr[iq] == nr[iq + 1] && dr[iq] == dr[iq + 1])
                {
                    wr[iq] += wr[iq + 1];
                    Math1D.Removing(n, iq + 1, k);
                    Math1D.Removing(nr, iq + 1, k);
                    Math1D.Removing(wr, iq + 1, k);
                    Math1D.Removing(dr, iq + 1, k);
                    k--;
                }
                else
                    iq++;

            // sort with respect to weights:
            change = 1;
            while (change > 0)
            {
                change = 0;
                for (int i = 0; i < k - 1; i++)
                    if (n[i] == n[i + 1] && nr[i] == nr[i + 1] && wr[i] > wr[i + 1])
                    {
                        Math1D.Swapping(n, i, i + 1);
                        Math1D.Swapping(nr, i, i + 1);
                        Math1D.Swapping(wr, i, i + 1);
                        Math1D.Swapping(dr, i, i + 1);
                        change++;
                    }
            }

            // resampling
            double[,] m1 = Math2D.Uniform(nr1, nc1, noData1);
            for (int i = 0; i < k; i++)
                m1[n[i], nr[i]] = dr[i];
            return m1;
        }

        /// <summary>
        /// Boolean mask marking the cells of the nr by nc block that hold data.
        /// </summary>
        public static bool[,] IsData(float[,] m, int nr, int nc, float noData)
        {
            bool[,] mOk = new bool[nr, nc];
            for (int i = 0; i < nr; i++)
                for (int j = 0; j < nc; j++)
                    mOk[i, j] = m[i, j] != noData;
            return mOk;
        }

        /// <summary>
        /// Double twin; with a NaN marker every cell counts as data.
        /// </summary>
        public static bool[,] IsData(double[,] m, int nr, int nc, double noData)
        {
            bool[,] mOk = new bool[nr, nc];
            for (int i = 0; i < nr; i++)
                for (int j = 0; j < nc; j++)
                    mOk[i, j] = m[i, j] != noData;
            return mOk;
        }

        /// <summary>
        /// Extends a boolean selection by joining selected cells with straight digital lines up to
        /// length d and marking the cells on those lines. Passes repeat until one adds nothing,
        /// since newly marked cells can become line ends. Each pass tries the distances 2, 3 and so
        /// on, then d itself. It works inside a row and column window that shrinks to the area
        /// around the cells changed before.
        /// </summary>
        public static bool[,] FillSelectionWithinDistance(bool[,] dataOk0, int nr, int nc, float d)
        {
            bool[,] dataOk = Math2D.Copy(dataOk0, nr, nc);

            int nrmin = 0, nrmax = nr - 1, ncmin = 0, ncmax = nc - 1;
            // counter starts at 1 only to enter the loop; each pass resets it to the number of
            // cells newly marked.
            long counter = 1;
            while (counter > 0)
            {
                counter = 0;
                // Distance 1 joins only touching cells, which have nothing between them, so the
                // sweep starts at 2.
                float di = 2;
                int nrnew = nr - 1, nrold = 0, ncnew = nc - 1, ncold = 0;
                while (di <= d)
                {
                    int mirmin = nrmin, mirmax = nrmax, micmin = ncmin, micmax = ncmax;
                    long counti = Math2D.FillSelectionWithinDistanceAux(dataOk, nr, nc, di, ref mirmin, ref mirmax, ref micmin, ref micmax);
                    // Progress is written to the console for every distance tried.
                    Console.WriteLine("di=" + di.ToString() + ", counti=" + counti.ToString());
                    di++;
                    // A fractional d gets one last step at exactly d. For d = 4.5 the distances
                    // are 2, 3, 4 and 4.5, after which di = 5.5 ends the loop.
                    if (di > d && di - 1 < d) 
                        di = d;
                    counter += counti;
                    // The window for the next pass is the union, over all distances, of the boxes
                    // that Aux reports around the cells it marked.
                    if (nrnew > mirmin) 
                        nrnew = mirmin;
                    if (nrold < mirmax) 
                        nrold = mirmax;
                    if (ncnew > micmin) 
                        ncnew = micmin;
                    if (ncold < micmax) 
                        ncold = micmax;
                }
                nrmin = nrnew;
                nrmax = nrold;
                ncmin = ncnew;
                ncmax = ncold;
            }
            return dataOk;
        }
        /// <summary>
        /// Marks cells on digital lines between selected pairs whose offset (k1 rows down, k2
        /// columns across) lies on the rim of radius d, and returns how many cells it newly marked.
        /// It rewrites the ref window to the box around those cells, widened by the integer part of
        /// d and clipped to the grid.
        /// </summary>
        private static long FillSelectionWithinDistanceAux(bool[,] dataOk, int nr, int nc, float d, ref int krmin0, ref int krmax0, ref int kcmin0, ref int kcmax0)
        { 
            // Only integer offsets up to nd are possible. For d below 1 nothing is done and the
            // window is left as given.
            int nd = (int)d;
            long counter = 0;
            if (nd >= 1)
            {
                int kr0oldmax = nr - 1, kr0oldmin = 0, kc0oldmax = nc - 1, kc0oldmin = 0;
                float d2 = d * d;
                // For each row offset k1, k2 is raised to the largest column offset still inside
                // the circle. For d = 3, k1 = 0 gives k2 = 3, k1 = 1 gives 2, k1 = 2 gives 2
                // (since 4 + 4 = 8 ≤ 9) and k1 = 3 gives 0. Shorter offsets are covered by the
                // caller's smaller distances.
                for (int k1 = 0; k1 <= nd; k1++)
                {
                    int k2 = nd - k1;
                    int k1sq = k1 * k1;
                    while ((k2 + 1) * (k2 + 1) + k1sq <= d2)
                        k2 += 1;
                    // Anchors run over the window minus the offset, so both ends of every line
                    // stay inside the array.
                    for (int kr = krmin0; kr < krmax0 + 1 - k1; kr++)
                        for (int kc = kcmin0; kc < kcmax0 + 1 - k2; kc++)
                        {
                            // The main line runs from (kr, kc) to (kr + k1, kc + k2). The
                            // selection is modified in place, so cells marked earlier in this call
                            // can serve as line ends later in it.
                            if (dataOk[kr, kc] && dataOk[kr + k1, kc + k2])
                            {
                                // Steps along the longer axis and rounds the other coordinate. A
                                // step that lands exactly on .5 is skipped as ambiguous. For k1 =
                                // 4 and k2 = 2 the steps give 0.5, 1 and 1.5, so only (kr + 2, kc
                                // + 1) is marked.
                                if (k1 > k2)
                                {
                                    for (int j1 = 1; j1 < k1; j1++)
                                    {
                                        double t10 = (double)j1 * (double)k2 / k1;
                                        int t11 = (int)t10;
                                        if (t10 - t11 != 0.5)
                                        {
                                            int i1 = kr + j1;
                                            int i2 = kc + (int)Math.Round(t10);
                                            if (!dataOk[i1, i2])
                                            {
                                                dataOk[i1, i2] = true;
                                                counter++;
                                                // kr0oldmax collects the smallest marked row and
                                                // kr0oldmin the largest; the column pair works the
                                                // same way.
                                                if (kr0oldmax > i1) kr0oldmax = i1;
                                                if (kr0oldmin < i1) kr0oldmin = i1;
                                                if (kc0oldmax > i2) kc0oldmax = i2;
                                                if (kc0oldmin < i2) kc0oldmin = i2;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    for (int j2 = 1; j2 < k2; j2++)
                                    {
                                        double t20 = (double)j2 * (double)k1 / k2;
                                        int t21 = (int)t20;
                                        if (t20 - t21 != 0.5)
                                        {
                                            int i1 = kr + (int)Math.Round(t20);
                                            int i2 = kc + j2;
                                            if (!dataOk[i1, i2])
                                            {
                                                dataOk[i1, i2] = true;
                                                counter++;
                                                if (kr0oldmax > i1) kr0oldmax = i1;
                                                if (kr0oldmin < i1) kr0oldmin = i1;
                                                if (kc0oldmax > i2) kc0oldmax = i2;
                                                if (kc0oldmin < i2) kc0oldmin = i2;
                                            }
                                        }
                                    }
                                }
                            }
                            // The second line joins the other diagonal of the same box, from (kr +
                            // k1, kc) to (kr, kc + k2). It only differs from the first when both
                            // offsets are non-zero.
                            if (k1 > 0 && k2 > 0)
                            {
                                if (dataOk[kr + k1, kc] && dataOk[kr, kc + k2])
                                {
                                    if (k1 > k2)
                                    {
                                        for (int j1 = 1; j1 < k1; j1++)
                                        {
                                            double t10 = (double)j1 * (double)k2 / k1;
                                            int t11 = (int)t10;
                                            if (t10 - t11 != 0.5)
                                            {
                                                // Along this line the row counts back from kr + k1
                                                // while the column advances, mirroring the first
                                                // line.
                                                int i1 = kr + k1 - j1;
                                                int i2 = kc + (int)Math.Round(t10);
                                                if (!dataOk[i1, i2])
                                                {
                                                    dataOk[i1, i2] = true;
                                                    counter++;
                                                    if (kr0oldmax > i1) kr0oldmax = i1;
                                                    if (kr0oldmin < i1) kr0oldmin = i1;
                                                    if (kc0oldmax > i2) kc0oldmax = i2;
                                                    if (kc0oldmin < i2) kc0oldmin = i2;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int j2 = 1; j2 < k2; j2++)
                                        {
                                            double t20 = (double)j2 * (double)k1 / k2;
                                            int t21 = (int)t20;
                                            if (t20 - t21 != 0.5)
                                            {
                                                int i1 = kr + k1 - (int)Math.Round(t20);
                                                int i2 = kc + j2;
                                                if (!dataOk[i1, i2])
                                                {
                                                    dataOk[i1, i2] = true;
                                                    counter++; 
                                                    if (kr0oldmax > i1) kr0oldmax = i1;
                                                    if (kr0oldmin < i1) kr0oldmin = i1;
                                                    if (kc0oldmax > i2) kc0oldmax = i2;
                                                    if (kc0oldmin < i2) kc0oldmin = i2;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                }
                // The next window is the box of newly marked cells, widened by nd on every side so
                // that lines from a new cell to any partner within reach fall inside it, then
                // clipped to the grid.
                krmin0 = kr0oldmax - nd;
                if (krmin0 < 0) krmin0 = 0;
                krmax0 = kr0oldmin + nd;
                if (krmax0 >= nr) krmax0 = nr - 1;
                kcmin0 = kc0oldmax - nd;
                if (kcmin0 < 0) kcmin0 = 0;
                kcmax0 = kc0oldmin + nd;
                if (kcmax0 >= nc) kcmax0 = nc - 1;
            }
            return counter;
        }
        
        /// <summary>
        /// Converts a mask into a grid that holds 1 for selected cells and noData elsewhere.
        /// </summary>
        public static float[,] ToSelection(bool[,] dataOk, int nr, int nc, float noData)
        {
            float[,] sel = new float[nr, nc];
            for (int i = 0; i < nr; i++)
                for (int j = 0; j < nc; j++)
                    sel[i,j] = dataOk[i,j] ? 1 : noData;
            return sel;
        }

        /// <summary>
        /// Double twin of the mask-to-grid conversion.
        /// </summary>
        public static double[,] ToSelection(bool[,] dataOk, int nr, int nc, double noData)
        {
            double[,] sel = new double[nr, nc];
            for (int i = 0; i < nr; i++)
                for (int j = 0; j < nc; j++)
                    sel[i,j] = dataOk[i,j] ? 1 : noData;
            return sel;
        }

        /// <summary>
        /// Grids scattered points by nearest neighbour. For each target cell (i, j), the squared
        /// distance to point k comes straight from r0[k] and c0[k], so point positions must already
        /// be in target row and column index units. All points tied at the smallest distance within
        /// searchR are kept. With several, the cell takes their mean, or with okDiscrete their
        /// mode, choosing at random among equally common modes.
        /// </summary>
        public static float[,] NearestNeighbor(float[] a0, float[] r0, float[] c0, int n0, float noData0, bool okDiscrete, float searchR, bool okForceSearchR,
                    int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1)
        {
            float[,] a1 = Math2D.Uniform(nr1, nc1, noData1);
            Random rndi = new Random();
            // Works with the squared radius, so no square roots are needed.
            float searchR2 = searchR * searchR;
            // The buffers hold n0 entries, so they fit even if every point ties at the same
            // distance.
            float[] xPos = new float[n0];
            float[] d2Pos = new float[n0];

            for (int i = 0; i < nr1; i++)
            {
                for (int j = 0; j < nc1; j++)
                {
                    // Locate SearchR2
                    int nPos = 0;
                    // xNeg and d2Neg track the overall nearest point regardless of radius; they
                    // are used when nothing lies within searchR and okForceSearchR is false.
                    float xNeg = noData1, d2Neg = float.MaxValue;
                    for (int k = 0; k < n0; k++)
                    {
                        if (a0[k] != noData0)
                        {
                            float sqr = (r0[k] - i) * (r0[k] - i) + (c0[k] - j) * (c0[k] - j);
                            if (sqr <= searchR2)
                            {
                                // A strictly closer point restarts the tie list, and one at the
                                // same distance joins it. Farther points inside the radius are
                                // ignored.
                                if (nPos == 0 || d2Pos[0] > sqr)
                                {
                                    nPos = 0;
                                    xPos[nPos] = a0[k];
                                    d2Pos[nPos] = sqr;
                                    nPos++;
                                }
                                else if (d2Pos[0] == sqr)
                                {
                                    xPos[nPos] = a0[k];
                                    d2Pos[nPos] = sqr;
                                    nPos++;
                                }
                            }
                            if (!okForceSearchR && sqr < d2Neg)
                            {
                                xNeg = a0[k];
                                d2Neg = sqr;
                            }
                        }
                    }
                    // Without a forced radius, a cell with no point inside it falls back to the
                    // nearest point anywhere; with a forced radius it stays noData1. With no
                    // usable points at all, xNeg is noData1, so the cell ends up noData1 either
                    // way.
                    if (!okForceSearchR && nPos == 0)
                    {
                        xPos[nPos] = xNeg;
                        d2Pos[nPos] = d2Neg;
                        nPos++;
                    }

                    if (nPos == 1)
                    {
                        a1[i, j] = xPos[0];
                    }
                    else if (nPos > 1)
                    {
                        float[] x = new float[nPos];
                        for (int k = 0; k < nPos; k++)
                            x[k] = xPos[k];
                        // Two points tied at squared distance 2 with values 3 and 5 give 4 as a
                        // mean. As discrete values both are modes, so one is chosen at random.
                        if (!okDiscrete)
                        {
                            a1[i, j] = x.Average();
                        }
                        else
                        {
                            float[] xmod;
                            Math1D.GetMode(x, out xmod);
                            if (xmod.Length == 1)
                            {
                                a1[i, j] = xmod[0];
                            }
                            else
                            {
                                a1[i, j] = xmod[rndi.Next(xmod.Length)];
                            }
                        }
                    }
                }
            }
            return a1;
        }

        /// <summary>
        /// Double twin of scattered nearest-neighbour gridding.
        /// </summary>
        public static double[,] NearestNeighbor(double[] a0, double[] r0, double[] c0, int n0, double noData0, bool okDiscrete, double searchR, bool okForceSearchR,
                    int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1)
        {
            double[,] a1 = Math2D.Uniform(nr1, nc1, noData1);
            // A fresh Random on each call, so the discrete tie-break can differ between runs.
            Random rndi = new Random();
            double searchR2 = searchR * searchR;
            double[] xPos = new double[n0];
            double[] d2Pos = new double[n0];

            for (int i = 0; i < nr1; i++)
            {
                for (int j = 0; j < nc1; j++)
                {
                    // Locate SearchR2
                    int nPos = 0;
                    double xNeg = noData1, d2Neg = double.MaxValue;
                    for (int k = 0; k < n0; k++)
                    {
                        if (a0[k] != noData0)
                        {
                            double sqr = (r0[k] - i) * (r0[k] - i) + (c0[k] - j) * (c0[k] - j);
                            if (sqr <= searchR2)
                            {
                                if (nPos == 0 || d2Pos[0] > sqr)
                                {
                                    nPos = 0;
                                    xPos[nPos] = a0[k];
                                    d2Pos[nPos] = sqr;
                                    nPos++;
                                }
                                else if (d2Pos[0] == sqr)
                                {
                                    xPos[nPos] = a0[k];
                                    d2Pos[nPos] = sqr;
                                    nPos++;
                                }
                            }
                            if (!okForceSearchR && sqr < d2Neg)
                            {
                                xNeg = a0[k];
                                d2Neg = sqr;
                            }
                        }
                    }
                    if (!okForceSearchR && nPos == 0)
                    {
                        xPos[nPos] = xNeg;
                        d2Pos[nPos] = d2Neg;
                        nPos++;
                    }

                    if (nPos == 1)
                    {
                        a1[i, j] = xPos[0];
                    }
                    else if (nPos > 1)
                    {
                        double[] x = new double[nPos];
                        for (int k = 0; k < nPos; k++)
                            x[k] = xPos[k];
                        if (!okDiscrete)
                        {
                            a1[i, j] = x.Average();
                        }
                        else
                        {
                            double[] xmod;
                            Math1D.GetMode(x, out xmod);
                            if (xmod.Length == 1)
                            {
                                a1[i, j] = xmod[0];
                            }
                            else
                            {
                                a1[i, j] = xmod[rndi.Next(xmod.Length)];
                            }
                        }
                    }
                }
            }
            return a1;
        }

        /// <summary>
        /// Runs the neighbour search of scattered nearest-neighbour gridding once and stores, for
        /// each target cell, which points to use and with what weight. InterpolateMatrixFromWeights
        /// can then regrid new values at the same points cheaply. The four out arrays are parallel,
        /// holding source point index, target row, target column and weight, and are trimmed to
        /// nKA0 entries.
        /// </summary>
        public static void NearestNeighborFastInitialize(float[] a0, float[] r0, float[] c0, int n0, float noData0, bool okDiscrete, float searchR, bool okForceSearchR,
                    int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1,
                    out int[] KA0, out int[] KR1, out int[] KC1, out float[] w, out int nKA0)
        {
            nKA0 = 0;
            // The buffers allow four entries per target cell; a tie among several equidistant
            // points adds one entry per point.
            int nMax = 4 * nr1 * nc1;
            KA0 = new int[nMax];
            KR1 = new int[nMax];
            KC1 = new int[nMax];
            w = new float[nMax];
            Random rndi = new Random();
            float searchR2 = searchR * searchR;
            int[] kPos = new int[n0];
            float[] d2Pos = new float[n0];

            for (int i = 0; i < nr1; i++)
            {
                for (int j = 0; j < nc1; j++)
                {
                    // Locate SearchR2
                    int nPos = 0;
                    int kNeg = 0;
                    float d2Neg = float.MaxValue;
                    for (int k = 0; k < n0; k++)
                    {
                        if (a0[k] != noData0)
                        {
                            float sqr = (r0[k] - i) * (r0[k] - i) + (c0[k] - j) * (c0[k] - j);
                            if (sqr <= searchR2)
                            {
                                if (nPos == 0 || d2Pos[0] > sqr)
                                {
                                    nPos = 0;
                                    kPos[nPos] = k;
                                    d2Pos[nPos] = sqr;
                                    nPos++;
                                }
                                else if (d2Pos[0] == sqr)
                                {
                                    kPos[nPos] = k;
                                    d2Pos[nPos] = sqr;
                                    nPos++;
                                }
                            }
                            if (!okForceSearchR && sqr < d2Neg)
                            {
                                kNeg = k;
                                d2Neg = sqr;
                            }
                        }
                    }
                    if (!okForceSearchR && nPos == 0)
                    {
                        kPos[nPos] = kNeg;
                        d2Pos[nPos] = d2Neg;
                        nPos++;
                    }

                    // A single nearest point gets weight 1.
                    if (nPos == 1)
                    {
                        KA0[nKA0] = kPos[0];
                        KR1[nKA0] = i;
                        KC1[nKA0] = j;
                        w[nKA0] = 1f;
                        nKA0++;
                    }
                    else if (nPos > 1)
                    {
                        // Non-discrete ties get weight 1/nPos each, so after normalization the
                        // cell is their mean; three tied points get 1/3 each.
                        if (!okDiscrete)
                        {
                            float wk = 1f / nPos;
                            for (int k = 0; k < nPos; k++)
                            {
                                KA0[nKA0] = kPos[k];
                                KR1[nKA0] = i;
                                KC1[nKA0] = j;
                                w[nKA0] = wk;
                                nKA0++;
                            }
                        }
                        else
                        {
                            // For discrete data one tied point is drawn now and reused for every
                            // later interpolation, instead of taking a mode of the values each
                            // time.
                            int kr = rndi.Next(nPos);
                            KA0[nKA0] = kPos[kr];
                            KR1[nKA0] = i;
                            KC1[nKA0] = j;
                            w[nKA0] = 1f;
                            nKA0++;
                        }
                    }
                }
            }
            // Trims each list to the nKA0 filled entries by passing the index range 0 to nKA0 - 1.
            KA0 = Math1D.Copy(KA0, 0, nKA0 - 1);
            KR1 = Math1D.Copy(KR1, 0, nKA0 - 1);
            KC1 = Math1D.Copy(KC1, 0, nKA0 - 1);
            w = Math1D.Copy(w, 0, nKA0 - 1);
        }

        /// <summary>
        /// Double twin of the nearest-neighbour weight-table builder.
        /// </summary>
        public static void NearestNeighborFastInitialize(double[] a0, double[] r0, double[] c0, int n0, double noData0, bool okDiscrete, double searchR, bool okForceSearchR,
                    int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1,
                    out int[] KA0, out int[] KR1, out int[] KC1, out double[] w, out int nKA0)
        {
            nKA0 = 0;
            int nMax = 4 * nr1 * nc1;
            KA0 = new int[nMax];
            KR1 = new int[nMax];
            KC1 = new int[nMax];
            w = new double[nMax];
            Random rndi = new Random();
            double searchR2 = searchR * searchR;
            int[] kPos = new int[n0];
            double[] d2Pos = new double[n0];

            for (int i = 0; i < nr1; i++)
            {
                for (int j = 0; j < nc1; j++)
                {
                    // Locate SearchR2
                    int nPos = 0;
                    int kNeg = 0;
                    double d2Neg = double.MaxValue;
                    for (int k = 0; k < n0; k++)
                    {
                        if (a0[k] != noData0)
                        {
                            double sqr = (r0[k] - i) * (r0[k] - i) + (c0[k] - j) * (c0[k] - j);
                            if (sqr <= searchR2)
                            {
                                if (nPos == 0 || d2Pos[0] > sqr)
                                {
                                    nPos = 0;
                                    kPos[nPos] = k;
                                    d2Pos[nPos] = sqr;
                                    nPos++;
                                }
                                else if (d2Pos[0] == sqr)
                                {
                                    kPos[nPos] = k;
                                    d2Pos[nPos] = sqr;
                                    nPos++;
                                }
                            }
                            if (!okForceSearchR && sqr < d2Neg)
                            {
                                kNeg = k;
                                d2Neg = sqr;
                            }
                        }
                    }
                    if (!okForceSearchR && nPos == 0)
                    {
                        kPos[nPos] = kNeg;
                        d2Pos[nPos] = d2Neg;
                        nPos++;
                    }

                    if (nPos == 1)
                    {
                        KA0[nKA0] = kPos[0];
                        KR1[nKA0] = i;
                        KC1[nKA0] = j;
                        w[nKA0] = 1.0;
                        nKA0++;
                    }
                    else if (nPos > 1)
                    {
                        if (!okDiscrete)
                        {
                            double wk = 1.0 / nPos;
                            for (int k = 0; k < nPos; k++)
                            {
                                KA0[nKA0] = kPos[k];
                                KR1[nKA0] = i;
                                KC1[nKA0] = j;
                                w[nKA0] = wk;
                                nKA0++;
                            }
                        }
                        else
                        {
                            int kr = rndi.Next(nPos);
                            KA0[nKA0] = kPos[kr];
                            KR1[nKA0] = i;
                            KC1[nKA0] = j;
                            w[nKA0] = 1.0;
                            nKA0++;
                        }
                    }
                }
            }
            KA0 = Math1D.Copy(KA0, 0, nKA0 - 1);
            KR1 = Math1D.Copy(KR1, 0, nKA0 - 1);
            KC1 = Math1D.Copy(KC1, 0, nKA0 - 1);
            w = Math1D.Copy(w, 0, nKA0 - 1);
        }

        /// <summary>
        /// Grids scattered points by inverse squared distance. Every point with data within searchR
        /// of cell (i, j), in index units, contributes its value with weight w0[k] / (d² + 1e-10).
        /// The tiny term keeps a point lying exactly on a cell from dividing by zero; such a point
        /// gets a weight near 1e10 and dominates.
        /// </summary>
        public static float[,] InverseSquaredDistance(float[] a0, float[] w0, float[] r0, float[] c0, int n0, float noData0, float searchR, bool okForceSearchR,
                    int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1)
        {
            // A null w0 means every point has weight 1.
            if (w0 == null)
                w0 = Math1D.Uniform(a0.Length, 1f);
            float[,] a1 = Math2D.Uniform(nr1, nc1, noData1);
            float searchR2 = searchR * searchR;
            float[] xPos = new float[n0];
            float[] d2Pos = new float[n0];
            int[] kPos = new int[n0];

            for (int i = 0; i < nr1; i++)
            {
                for (int j = 0; j < nc1; j++)
                {
                    // Locate SearchR2
                    int nPos = 0;
                    float xNeg = noData1, d2Neg = float.MaxValue;
                    for (int k = 0; k < n0; k++)
                    {
                        if (a0[k] != noData0)
                        {
                            float sqr = (r0[k] - i) * (r0[k] - i) + (c0[k] - j) * (c0[k] - j);
                            if (sqr <= searchR2)
                            {
                                xPos[nPos] = a0[k];
                                d2Pos[nPos] = sqr;
                                kPos[nPos] = k;
                                nPos++;
                            }
                            // Tracks the overall nearest point, the fallback used when none lies
                            // in the radius and the radius is not forced.
                            if (!okForceSearchR && sqr < d2Neg)
                            {
                                xNeg = a0[k];
                                d2Neg = sqr;
                            }
                        }
                    }
                    if (!okForceSearchR && nPos == 0)
                    {
                        xPos[nPos] = xNeg;
                        d2Pos[nPos] = d2Neg;
                        nPos++;
                    }

                    // A single contributor is copied directly, whatever its weight.
                    if (nPos == 1)
                    {
                        a1[i, j] = xPos[0];
                    }
                    else if (nPos > 1)
                    {
                        // Weighted mean. Values 10 at d² = 1 and 20 at d² = 4, with unit w0, get
                        // weights of about 1 and 0.25, giving (10 + 5)/1.25 = 12.
                        float xwSum = 0f;
                        float wSum = 0f;
                        for (int k = 0; k < nPos; k++)
                        {
                            float wk = w0[kPos[k]] / (d2Pos[k] + 1e-10f);
                            xwSum += xPos[k] * wk;
                            wSum += wk;
                        }
                        a1[i, j] = xwSum / wSum;
                    }
                }
            }
            return a1;
        }

        /// <summary>
        /// Double twin of inverse-squared-distance gridding.
        /// </summary>
        public static double[,] InverseSquaredDistance(double[] a0, double[] w0, double[] r0, double[] c0, int n0, double noData0, double searchR, bool okForceSearchR,
                    int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1)
        {
            if (w0 == null)
                w0 = Math1D.Uniform(a0.Length, 1.0);
            double[,] a1 = Math2D.Uniform(nr1, nc1, noData1);
            double searchR2 = searchR * searchR;
            double[] xPos = new double[n0];
            double[] d2Pos = new double[n0];
            int[] kPos = new int[n0];

            for (int i = 0; i < nr1; i++)
            {
                for (int j = 0; j < nc1; j++)
                {
                    // Locate SearchR2
                    int nPos = 0;
                    double xNeg = noData1, d2Neg = double.MaxValue;
                    for (int k = 0; k < n0; k++)
                    {
                        if (a0[k] != noData0)
                        {
                            double sqr = (r0[k] - i) * (r0[k] - i) + (c0[k] - j) * (c0[k] - j);
                            if (sqr <= searchR2)
                            {
                                xPos[nPos] = a0[k];
                                d2Pos[nPos] = sqr;
                                kPos[nPos] = k;
                                nPos++;
                            }
                            if (!okForceSearchR && sqr < d2Neg)
                            {
                                xNeg = a0[k];
                                d2Neg = sqr;
                            }
                        }
                    }
                    if (!okForceSearchR && nPos == 0)
                    {
                        xPos[nPos] = xNeg;
                        d2Pos[nPos] = d2Neg;
                        nPos++;
                    }

                    if (nPos == 1)
                    {
                        a1[i, j] = xPos[0];
                    }
                    else if (nPos > 1)
                    {
                        double xwSum = 0.0;
                        double wSum = 0.0;
                        for (int k = 0; k < nPos; k++)
                        {
                            double wk = w0[kPos[k]] / (d2Pos[k] + 1e-10);
                            xwSum += xPos[k] * wk;
                            wSum += wk;
                        }
                        a1[i, j] = xwSum / wSum;
                    }
                }
            }
            return a1;
        }

        /// <summary>
        /// Precomputes inverse-squared-distance weights for every point-cell pairing within the
        /// radius, in the same parallel-list layout as the nearest-neighbour builder. The weights
        /// are left unnormalized; InterpolateMatrixFromWeights divides by their per-cell sum later.
        /// </summary>
        public static void InverseSquaredDistanceFastInitialize(float[] a0, float[] w0, float[] r0, float[] c0, int n0, float noData0, float searchR, bool okForceSearchR,
                    int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1,
                    out int[] KA0, out int[] KR1, out int[] KC1, out float[] w, out int nKA0)
        {
            if (w0 == null)
                w0 = Math1D.Uniform(a0.Length, 1f);
            nKA0 = 0;
            // Room for every point at every cell, the worst case when the radius covers the whole
            // grid, so memory grows with n0 * nr1 * nc1.
            int nMax = n0 * nr1 * nc1;
            KA0 = new int[nMax];
            KR1 = new int[nMax];
            KC1 = new int[nMax];
            w = new float[nMax];
            float searchR2 = searchR * searchR;
            int[] kPos = new int[n0];
            float[] d2Pos = new float[n0];

            for (int i = 0; i < nr1; i++)
            {
                for (int j = 0; j < nc1; j++)
                {
                    // Locate SearchR2
                    int nPos = 0;
                    int kNeg = 0;
                    float d2Neg = float.MaxValue;
                    for (int k = 0; k < n0; k++)
                    {
                        if (a0[k] != noData0)
                        {
                            float sqr = (r0[k] - i) * (r0[k] - i) + (c0[k] - j) * (c0[k] - j);
                            if (sqr <= searchR2)
                            {
                                kPos[nPos] = k;
                                d2Pos[nPos] = sqr;
                                nPos++;
                            }
                            if (!okForceSearchR && sqr < d2Neg)
                            {
                                kNeg = k;
                                d2Neg = sqr;
                            }
                        }
                    }
                    if (!okForceSearchR && nPos == 0)
                    {
                        kPos[nPos] = kNeg;
                        d2Pos[nPos] = d2Neg;
                        nPos++;
                    }

                    // Unlike InverseSquaredDistance, a lone contributor stores its raw weight
                    // instead of being copied. As long as that weight is positive, per-cell
                    // normalization still returns its value.
                    for (int k = 0; k < nPos; k++)
                    {
                        KA0[nKA0] = kPos[k];
                        KR1[nKA0] = i;
                        KC1[nKA0] = j;
                        w[nKA0] = w0[kPos[k]] / (d2Pos[k] + 1e-10f);
                        nKA0++;
                    }
                }
            }
            KA0 = Math1D.Copy(KA0, 0, nKA0 - 1);
            KR1 = Math1D.Copy(KR1, 0, nKA0 - 1);
            KC1 = Math1D.Copy(KC1, 0, nKA0 - 1);
            w = Math1D.Copy(w, 0, nKA0 - 1);
        }

        /// <summary>
        /// Double twin of the inverse-squared-distance weight builder.
        /// </summary>
        public static void InverseSquaredDistanceFastInitialize(double[] a0, double[] w0, double[] r0, double[] c0, int n0, double noData0, double searchR, bool okForceSearchR,
                    int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1,
                    out int[] KA0, out int[] KR1, out int[] KC1, out double[] w, out int nKA0)
        {
            if (w0 == null)
                w0 = Math1D.Uniform(a0.Length, 1.0);
            nKA0 = 0;
            int nMax = n0 * nr1 * nc1;
            KA0 = new int[nMax];
            KR1 = new int[nMax];
            KC1 = new int[nMax];
            w = new double[nMax];
            double searchR2 = searchR * searchR;
            int[] kPos = new int[n0];
            double[] d2Pos = new double[n0];

            for (int i = 0; i < nr1; i++)
            {
                for (int j = 0; j < nc1; j++)
                {
                    // Locate SearchR2
                    int nPos = 0;
                    int kNeg = 0;
                    double d2Neg = double.MaxValue;
                    for (int k = 0; k < n0; k++)
                    {
                        if (a0[k] != noData0)
                        {
                            double sqr = (r0[k] - i) * (r0[k] - i) + (c0[k] - j) * (c0[k] - j);
                            if (sqr <= searchR2)
                            {
                                kPos[nPos] = k;
                                d2Pos[nPos] = sqr;
                                nPos++;
                            }
                            if (!okForceSearchR && sqr < d2Neg)
                            {
                                kNeg = k;
                                d2Neg = sqr;
                            }
                        }
                    }
                    if (!okForceSearchR && nPos == 0)
                    {
                        kPos[nPos] = kNeg;
                        d2Pos[nPos] = d2Neg;
                        nPos++;
                    }

                    for (int k = 0; k < nPos; k++)
                    {
                        KA0[nKA0] = kPos[k];
                        KR1[nKA0] = i;
                        KC1[nKA0] = j;
                        w[nKA0] = w0[kPos[k]] / (d2Pos[k] + 1e-10);
                        nKA0++;
                    }
                }
            }
            KA0 = Math1D.Copy(KA0, 0, nKA0 - 1);
            KR1 = Math1D.Copy(KR1, 0, nKA0 - 1);
            KC1 = Math1D.Copy(KC1, 0, nKA0 - 1);
            w = Math1D.Copy(w, 0, nKA0 - 1);
        }

        /// <summary>
        /// Applies a weight table from one of the Fast initializers to a new set of point values
        /// a0. Each entry adds a0 times its weight to its target cell, and the weight to that
        /// cell's sum. Cells are then divided by their sums, and cells whose sum is below 1e-10
        /// become noData1.
        /// </summary>
        public static float[,] InterpolateMatrixFromWeights(float[] a0, float noData0, int nr1, int nc1, float noData1,
                    int[] KA0, int[] KR1, int[] KC1, float[] w, int nKA0)
        {
            float[,] a1 = new float[nr1, nc1];
            float[,] wSum = new float[nr1, nc1];
            bool okContinue = true;
            for (int k = 0; k < nKA0; k++)
            {
                // The table was built for the points that held data when it was made, so an entry
                // that now points at a missing value cannot be used.
                if (a0[KA0[k]] != noData0)
                {
                    int i = KR1[k];
                    int j = KC1[k];
                    a1[i, j] += a0[KA0[k]] * w[k];
                    wSum[i, j] += w[k];
                }
                else
                {
                    // Asks the user whether to abort. Yes ends the loop by moving the index to the
                    // end, and the method returns null. No skips this entry and continues, so the
                    // cell is averaged over its remaining entries, and the dialog can reappear for
                    // later missing entries.
                    okContinue = MessageBox.Show("Warning: Nodata value detected at grid cell (" + KR1[k].ToString("0") + "," + KC1[k].ToString("0") +
                        "). A slower method that checks the NoData values for each time step is recommended. Do you want to abort ?",
                        "Warning Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No;
                    if (!okContinue)
                        k = nKA0;
                }
            }
            // Normalization example: a cell with entries 10 at weight 1 and 20 at weight 0.25
            // holds 15 and 1.25, and becomes 12.
            if (okContinue)
            {
                for (int i = 0; i < nr1; i++)
                    for (int j = 0; j < nc1; j++)
                        a1[i, j] = wSum[i, j] < 1e-10 ? noData1 : a1[i, j] / wSum[i, j];
            }
            else
            {
                a1 = null;
            }
            return a1;
        }

        /// <summary>
        /// Double twin of the weight-table interpolation; a null return means the user chose to
        /// abort.
        /// </summary>
        public static double[,] InterpolateMatrixFromWeights(double[] a0, double noData0, int nr1, int nc1, double noData1,
                    int[] KA0, int[] KR1, int[] KC1, double[] w, int nKA0)
        {
            double[,] a1 = new double[nr1, nc1];
            double[,] wSum = new double[nr1, nc1];
            bool okContinue = true;
            for (int k = 0; k < nKA0; k++)
            {
                if (a0[KA0[k]] != noData0)
                {
                    int i = KR1[k];
                    int j = KC1[k];
                    a1[i, j] += a0[KA0[k]] * w[k];
                    wSum[i, j] += w[k];
                }
                else
                {
                    okContinue = MessageBox.Show("Warning: Nodata value detected at grid cell (" + KR1[k].ToString("0") + "," + KC1[k].ToString("0") +
                        "). A slower method that checks the NoData values for each time step is recommended. Do you want to abort ?",
                        "Warning Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No;
                    if (!okContinue)
                        k = nKA0;
                }
            }
            if (okContinue)
            {
                for (int i = 0; i < nr1; i++)
                    for (int j = 0; j < nc1; j++)
                        a1[i, j] = wSum[i, j] < 1e-10 ? noData1 : a1[i, j] / wSum[i, j];
            }
            else
            {
                a1 = null;
            }
            return a1;
        }

        /// <summary>
        /// Float entry point: converts the points to double, runs the double kriging and narrows
        /// the grid back to float. The float markers widen to double exactly.
        /// </summary>
        public static float[,] SimpleKriging(float[] a0, float[] r0, float[] c0, int n0, float noData0,
                    int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1, out string sMessage)
        {
            double[] a0d = Math1D.ToDouble(a0);
            double[] r0d = Math1D.ToDouble(r0);
            double[] c0d = Math1D.ToDouble(c0);
            double[,] a1 = Math2D.SimpleKriging(a0d, r0d, c0d, n0, noData0, nr1, nc1, r1, dr1, c1, dc1, noData1, out sMessage);
            return Math2D.ToFloat(a1, nr1, nc1);
        }

        /// <summary>
        /// Kriging of scattered points onto grid cells (i, j), with point positions in index units.
        /// It fits a power variogram alpha·h^1.5 + nugsq to all point pairs, builds the bordered
        /// variogram system once, LU-factors it and solves it for every cell. The estimate is the
        /// weighted sum of the point values. Warnings and the fitted parameters are returned in
        /// sMessage.
        /// </summary>
        public static double[,] SimpleKriging(double[] a0, double[] r0, double[] c0, int n0, double noData0,
                    int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1, out string sMessage)
        {
            double[,] a1 = Math2D.Uniform(nr1, nc1, noData1);
            sMessage = "";

            // Merge points closer than dMerge
            double dMerge = 0.01;
            double[] am, rm, cm;
            int[] km;
            int nm;
            // Merging matters because two points at one spot would give equal rows in the
            // variogram matrix and make it singular.
            Math1D.RemoveMergePoints(a0, r0, c0, n0, noData0, dMerge, out am, out rm, out cm, out km, out nm);

            // Power variogram v(r) = alpha * r ^ beta + nugsq
            double beta = 1.5;
            double alpha = 0;
            double nugsq = 0;
            double[,] d2 = new double[nm, nm];
            // There are np = nm(nm - 1)/2 pairs. At least two merged points are needed; otherwise
            // vp is empty and vp.Average() throws InvalidOperationException.
            int np = nm * (nm - 1) / 2;
            double[] vp = new double[np];
            double[] rp = new double[np];
            double[,] A = new double[np, 2];
            double halfBeta = 0.5 * beta;
            int k = 0;
            for (int i = 0; i < nm; i++)
                for (int j = i + 1; j < nm; j++)
                {
                    // For each pair, rp is the distance raised to beta, taken as d² raised to
                    // beta/2 to avoid a square root, and vp is half the squared value difference.
                    // Points 3 apart with values 4 and 6 give rp = 9^0.75 ≈ 5.196 and vp = 2.
                    double dr = rm[i] - rm[j];
                    double dc = cm[i] - cm[j];
                    d2[i, j] = dr * dr + dc * dc;
                    rp[k] = Math.Pow(d2[i, j], halfBeta);
                    double da = am[i] - am[j];
                    vp[k] = 0.5 * da * da;
                    A[k, 0] = rp[k];
                    A[k, 1] = 1;
                    k++;
                }
            double vAve = vp.Average();
            double[] coef;
            // Solves the pair rows A·(alpha, nugsq) = vp for the two coefficients. A negative
            // nugget or slope is replaced by a fallback that fixes the nugget at a fraction of the
            // mean semivariance and picks alpha so that the model matches that mean at the mean
            // rp.
            if (Matrix.SolveSE(A, vp, out coef))
            {
                alpha = coef[0];
                nugsq = coef[1];
                if (nugsq < 0)
                {
                    sMessage += "  Warning: fitted power variogram nugsq < 0 => nugsq = <V>/20.";
                    nugsq = vAve / 20;
                    // Fallback example: a mean vp of 10 and a mean rp of 4 give nugsq = 10/20 =
                    // 0.5 and alpha = (10 - 0.5)/4 = 2.375.
                    alpha = (vAve - nugsq) / rp.Average();
                }
                else if (alpha < 0)
                {
                    sMessage += "  Warning: fitted power variogram alpha < 0 => nugsq = <V>/5.";
                    nugsq = vAve / 5;
                    alpha = (vAve - nugsq) / rp.Average();
                }
            }
            else
            {
                sMessage += "  Warning: fitted power variogram by using Matrix.SolveSE crashed => nugsq = <V>/5";
                nugsq = vAve / 5;
                // With the /5 fallback, the same numbers give nugsq = 2 and alpha = 2.
                alpha = (vAve - nugsq) / rp.Average();
            }
            if (sMessage.Length > 0)
                sMessage += Environment.NewLine;
            // A remaining negative alpha is replaced by a flat model, with alpha 0 and nugsq equal
            // to the mean semivariance.
            if (alpha < 0)
            {
                sMessage += "  Warning: still power variogram alpha < 0 => nugsq = <V> and alpha = 0." + Environment.NewLine;
                nugsq = vAve;
                alpha = 0;
            }
            sMessage += "  In power variogram v(r)= alpha * r ^ beta + nugsq, alpha=" + alpha.ToString() + ", beta=" + beta.ToString("0.0") + ", nugsq=" + nugsq.ToString();
            // The pair arrays are released before the large matrix is built.
            vp = null;
            rp = null;
            A = null;

            // Variogram matrix
            Matrix VM = new Matrix(nm + 1, nm + 1);
            // The system is (nm + 1) square: point-to-point variogram values bordered by a row and
            // column of ones. With the final 1 in each right-hand side, the border forces the
            // kriging weights to sum to 1.
            for (int i = 0; i < nm; i++)
            {
                VM.M[nm, i] = 1;
                VM.M[i, nm] = 1;
            }
            for (int i = 0; i < nm; i++)
            {
                // The diagonal holds the nugget, which is this model's variogram value at zero
                // distance.
                VM.M[i, i] = nugsq;
                for (int j = i + 1; j < nm; j++)
                {
                    VM.M[i, j] = alpha * Math.Pow(d2[i, j], halfBeta) + nugsq;
                    VM.M[j, i] = VM.M[i, j];
                }
            }
            // Rows nm - 1 and nm are swapped before factorization. The same swap is applied to
            // every right-hand side vb below, so the factors and vectors stay consistent.
            VM.PermuteRows(nm - 1, nm);
            Matrix L, U;
            // The factorization is done once. On failure the grid stays all noData1 and sMessage
            // reports the error.
            if (!VM.LUfactorization(out L, out U))
            {
                if (sMessage.Length > 0)
                    sMessage += Environment.NewLine;
                sMessage += "  Error: LUfactorization of VM failed.";
                return a1;
            }
            VM = null;

            // Kriging weights for every grid point
            Matrix vb = new Matrix(nm + 1, 1);
            // For each cell, the right-hand side holds the variogram between the cell and every
            // point, plus a final 1. Every entry is rewritten each time, so the permutation from
            // the previous cell does not carry over.
            for (int i = 0; i < nr1; i++)
            {
                for (int j = 0; j < nc1; j++)
                {
                    for (int kk = 0; kk < nm; kk++)
                    {
                        double dr = rm[kk] - i;
                        double dc = cm[kk] - j;
                        double d2k = dr * dr + dc * dc;
                        vb.M[kk, 0] = alpha * Math.Pow(d2k, halfBeta) + nugsq;
                    }
                    vb.M[nm, 0] = 1;
                    vb.PermuteRows(nm - 1, nm);
                    // Solving with the stored factors gives nm weights followed by one extra entry
                    // for the bordered row, which is left out of the sum.
                    double[] wk = Matrix.SolveSE(L, U, vb);
                    a1[i, j] = 0;
                    for (int kk = 0; kk < nm; kk++)
                        a1[i, j] += wk[kk] * am[kk];
                }
            }
            return a1;
        }

        /// <summary>
        /// Float entry point for triangulation-based interpolation: converts to double, delegates
        /// and narrows back. T, Pg and KPT pass through by reference so a triangulation can be
        /// reused between calls.
        /// </summary>
        public static float[,] TriangularBased(float[] a0, float[] r0, float[] c0, int n0, float noData0,
                    int nr1, int nc1, float r1, float dr1, float c1, float dc1, float noData1, out string sMessage,
                    bool okExtrapolate, bool okReUse, ref TriangleL[] T, ref PointL[] Pg, ref int[] KPT)
        {
            double[] a0d = Math1D.ToDouble(a0);
            double[] r0d = Math1D.ToDouble(r0);
            double[] c0d = Math1D.ToDouble(c0);
            double[,] a1 = Math2D.TriangularBased(a0d, r0d, c0d, n0, noData0, nr1, nc1, r1, dr1, c1, dc1, noData1, out sMessage,
                okExtrapolate, okReUse, ref T, ref Pg, ref KPT);
            return Math2D.ToFloat(a1, nr1, nc1);
        }

        /// <summary>
        /// Linear interpolation on a triangulation of the points. Unless okReUse is set, it
        /// triangulates the merged points, builds one vertex per target cell and finds the triangle
        /// holding each vertex, returning these through T, Pg and KPT. Every triangle then gets a
        /// plane through its corner values, and each vertex lying in a triangle with a plane is
        /// evaluated on that plane.
        /// </summary>
        public static double[,] TriangularBased(double[] a0, double[] r0, double[] c0, int n0, double noData0,
                    int nr1, int nc1, double r1, double dr1, double c1, double dc1, double noData1, out string sMessage,
                    bool okExtrapolate, bool okReUse, ref TriangleL[] T, ref PointL[] Pg, ref int[] KPT)
        {
            double[,] a1 = Math2D.Uniform(nr1, nc1, noData1);
            sMessage = "";

            // Merge points closer than dMerge
            double dMerge = 0.01;
            double[] am, rm, cm;
            int[] km;
            int nm;
            Math1D.RemoveMergePoints(a0, r0, c0, n0, noData0, dMerge, out am, out rm, out cm, out km, out nm);

            // okReUse skips triangulation and point location entirely. It only fits when the
            // merged point positions and the target size match the call that produced T, Pg and
            // KPT.
            if (!okReUse)
            {
                // Points are passed as column then row, so X is the column and Y the row
                // throughout.
                PointL[] P = PointL1D.GetPointLArray(cm, rm);
                double eps = 1e-10;
                PointL1D.TriangulationSweeplineFlip(P, eps, 1.0, out T);
                sMessage += "  Number of points with data = " + nm.ToString() + " => number of triangles = " + T.Length.ToString();
                // Vertices are generated from 0 in steps of 1 along both axes, up to nc1 - 1
                // columns and nr1 - 1 rows, one per target cell.
                Pg = PointL1D.GenerateGridVertices(0.0, 1.0, nc1 - 1, 0.0, 1.0, nr1 - 1);
                KPT = TriangleL1D.LocatePointsInTriangles(Pg, T, eps);
            }

            // Plane equation for every triangle
            foreach (TriangleL t in T)
            {
                bool okEq = true;
                double[] z = new double[3];
                for (int u = 0; u < 3; u++)
                {
                    // Triangle corners with an index at or above nm are not merged data points and
                    // carry no value.
                    if (t.KP[u] < nm)
                        z[u] = am[t.KP[u]];
                    else if (okExtrapolate)
                    {
                        // With okExtrapolate, such a corner takes the mean of the other two
                        // corners when both are data points, or the value of the one that is. A
                        // triangle with two or three valueless corners gets no plane. Corners
                        // holding 4 and 6 give the third corner 5.
                        int u1 = TriangleL.NextIndex(u);
                        int u2 = TriangleL.NextIndex(u1);
                        if (t.KP[u1] < nm && t.KP[u2] < nm)
                            z[u] = (am[t.KP[u1]] + am[t.KP[u2]]) / 2;
                        else if (t.KP[u1] < nm)
                            z[u] = am[t.KP[u1]];
                        else if (t.KP[u2] < nm)
                            z[u] = am[t.KP[u2]];
                        else
                            okEq = false;
                    }
                    else
                        okEq = false;
                }
                // Triangles without all three corner values get no plane here and are skipped
                // below.
                if (okEq)
                    t.EvaluateEqParam(z[0], z[1], z[2]);
            }

            // Interpolation at the grid vertices
            for (int i = 0; i < Pg.Length; i++)
            {
                // KPT holds a triangle index for each vertex, negative when the vertex lies in
                // none; such cells stay noData1.
                int kt = KPT[i];
                if (kt >= 0 && T[kt].okEqPar)
                {
                    // Vertex coordinates are rounded back to an integer column and row to address
                    // the output cell.
                    int ic = (int)Math.Round(Pg[i].X, 0);
                    int ir = (int)Math.Round(Pg[i].Y, 0);
                    a1[ir, ic] = T[kt].InterpolateInPlane(Pg[i]);
                }
            }
            return a1;
        }

        /// <summary>
        /// Nearest-neighbour sampling of a grid at a list of points. R1[i] and C1[i] are used
        /// directly as fractional row and column indices of m0, with the centre of cell k at k, and
        /// the border fallback matches the grid-to-grid version. Points off the grid, or on a
        /// missing cell with no usable border neighbour, get noData1.
        /// </summary>
        public static float[] NearestNeighbor(float[,] m0, int nr0, int nc0, float r0, float dr0, float c0, float dc0, float noData0, int n1, float[] R1, float[] C1, float noData1)
        {
            float[] m1 = Math1D.Uniform(n1, noData1);  // Value of NaN signals a unknown value that will be interpolated

            //Find bounding indices
            int[] iFloorR1 = Math1D.Round(R1); // rounding down (-0.5=>-1.0, 0.0=>0.0, 0.5=>1.0)              = Floor(r1c); 
            int[] iFloorC1 = Math1D.Round(C1);
            float[] iR1p = Math1D.Operation(R1, Math1D.ToFloat(iFloorR1), 2);
            float[] iC1p = Math1D.Operation(C1, Math1D.ToFloat(iFloorC1), 2);
            // Each point's row and column are checked together, unlike the grid version, which
            // checks rows and columns independently.
            for (int i = 0; i < n1; i++)
                if (iFloorR1[i] >= 0 && iFloorR1[i] <= nr0 - 1 && iFloorC1[i] >= 0 && iFloorC1[i] <= nc0 - 1)
                    if (m0[iFloorR1[i], iFloorC1[i]] != noData0)
                    {
                        m1[i] = m0[iFloorR1[i], iFloorC1[i]];
                    }
                    else if (Math.Abs(iR1p[i]) == 0.5 || Math.Abs(iC1p[i]) == 0.5)
                    {
                        if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[i]] != noData0)
                            m1[i] = m0[iFloorR1[i] + 1, iFloorC1[i]];
                        else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && m0[iFloorR1[i] - 1, iFloorC1[i]] != noData0)
                            m1[i] = m0[iFloorR1[i] - 1, iFloorC1[i]];
                        else if (iC1p[i] == 0.5 && iFloorC1[i] < nc0 - 1 && m0[iFloorR1[i], iFloorC1[i] + 1] != noData0)
                            m1[i] = m0[iFloorR1[i], iFloorC1[i] + 1];
                        else if (iC1p[i] == -0.5 && iFloorC1[i] > 0 && m0[iFloorR1[i], iFloorC1[i] - 1] != noData0)
                            m1[i] = m0[iFloorR1[i], iFloorC1[i] - 1];
                        else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[i] == 0.5 && iFloorC1[i] < nc0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[i] + 1] != noData0)
                            m1[i] = m0[iFloorR1[i] + 1, iFloorC1[i] + 1];
                        else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[i] == -0.5 && iFloorC1[i] > 0 && m0[iFloorR1[i] - 1, iFloorC1[i] - 1] != noData0)
                            m1[i] = m0[iFloorR1[i] - 1, iFloorC1[i] - 1];
                        else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[i] == -0.5 && iFloorC1[i] > 0 && m0[iFloorR1[i] + 1, iFloorC1[i] - 1] != noData0)
                            m1[i] = m0[iFloorR1[i] + 1, iFloorC1[i] - 1];
                        else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[i] == 0.5 && iFloorC1[i] < nc0 - 1 && m0[iFloorR1[i] - 1, iFloorC1[i] + 1] != noData0)
                            m1[i] = m0[iFloorR1[i] - 1, iFloorC1[i] + 1];
                    }
            return m1;
        }

        /// <summary>
        /// Double twin; R1 = 2.4 and C1 = 0.6 read cell (2, 1).
        /// </summary>
        public static double[] NearestNeighbor(double[,] m0, int nr0, int nc0, double r0, double dr0, double c0, double dc0, double noData0, int n1, double[] R1, double[] C1, double noData1)
        {
            double[] m1 = Math1D.Uniform(n1, noData1);  // Value of NaN signals a unknown value that will be interpolated

            //Find bounding indices
            int[] iFloorR1 = Math1D.Round(R1); // rounding down (-0.5=>-1.0, 0.0=>0.0, 0.5=>1.0)              = Floor(r1c); 
            int[] iFloorC1 = Math1D.Round(C1);
            double[] iR1p = Math1D.Operation(R1, Math1D.ToDouble(iFloorR1), 2);
            double[] iC1p = Math1D.Operation(C1, Math1D.ToDouble(iFloorC1), 2);
            for (int i = 0; i < n1; i++)
                if (iFloorR1[i] >= 0 && iFloorR1[i] <= nr0 - 1 && iFloorC1[i] >= 0 && iFloorC1[i] <= nc0 - 1)
                    if (m0[iFloorR1[i], iFloorC1[i]] != noData0)
                    {
                        m1[i] = m0[iFloorR1[i], iFloorC1[i]];
                    }
                    else if (Math.Abs(iR1p[i]) == 0.5 || Math.Abs(iC1p[i]) == 0.5)
                    {
                        if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[i]] != noData0)
                            m1[i] = m0[iFloorR1[i] + 1, iFloorC1[i]];
                        else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && m0[iFloorR1[i] - 1, iFloorC1[i]] != noData0)
                            m1[i] = m0[iFloorR1[i] - 1, iFloorC1[i]];
                        else if (iC1p[i] == 0.5 && iFloorC1[i] < nc0 - 1 && m0[iFloorR1[i], iFloorC1[i] + 1] != noData0)
                            m1[i] = m0[iFloorR1[i], iFloorC1[i] + 1];
                        else if (iC1p[i] == -0.5 && iFloorC1[i] > 0 && m0[iFloorR1[i], iFloorC1[i] - 1] != noData0)
                            m1[i] = m0[iFloorR1[i], iFloorC1[i] - 1];
                        else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[i] == 0.5 && iFloorC1[i] < nc0 - 1 && m0[iFloorR1[i] + 1, iFloorC1[i] + 1] != noData0)
                            m1[i] = m0[iFloorR1[i] + 1, iFloorC1[i] + 1];
                        else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[i] == -0.5 && iFloorC1[i] > 0 && m0[iFloorR1[i] - 1, iFloorC1[i] - 1] != noData0)
                            m1[i] = m0[iFloorR1[i] - 1, iFloorC1[i] - 1];
                        else if (iR1p[i] == 0.5 && iFloorR1[i] < nr0 - 1 && iC1p[i] == -0.5 && iFloorC1[i] > 0 && m0[iFloorR1[i] + 1, iFloorC1[i] - 1] != noData0)
                            m1[i] = m0[iFloorR1[i] + 1, iFloorC1[i] - 1];
                        else if (iR1p[i] == -0.5 && iFloorR1[i] > 0 && iC1p[i] == 0.5 && iFloorC1[i] < nc0 - 1 && m0[iFloorR1[i] - 1, iFloorC1[i] + 1] != noData0)
                            m1[i] = m0[iFloorR1[i] - 1, iFloorC1[i] + 1];
                    }
            return m1;
        }

        /// <summary>
        /// Bilinear sampling of a grid at a list of points, with the same missing-corner
        /// renormalization as the grid version. R1 and C1 are fractional indices of m0 and are
        /// shifted by 1 to index the padded grid.
        /// </summary>
        public static float[] Bilinear(float[,] m0, int nr0, int nc0, float r0, float dr0, float c0, float dc0, float noData0, int n1, float[] R1, float[] C1, float noData1)
        {
            // See description of GridMatch for an explanation of the underlying principles
            // used in the following code.

            // Create an extended boundary in m0 for the 3x3 filter
            float[,] m0e = Math2D.ExtendBoundary(m0, nr0, nc0, noData0);
            int nf0 = nr0 + 2, nr0e = nc0 + 2;

            float[] r1c = new float[n1], c1c = new float[n1];
            for (int k = 0; k < n1; k++)
            {
                // Shift for the pad: R1 = 0 becomes padded index 1, the centre of source row 0,
                // and R1 = -1 becomes the pad row itself.
                r1c[k] = R1[k] + 1;
                c1c[k] = C1[k] + 1;
            }

            float[] m1 = Math1D.Uniform(n1, noData1);  // Value of NaN signals a unknown value that will be interpolated

            //Find bounding indices
            int[] iFloorR1 = Math1D.Floor(r1c);
            int[] iFloorC1 = Math1D.Floor(c1c);
            iFloorR1 = Math1D.Bound(iFloorR1, 0, nf0 - 2);
            iFloorC1 = Math1D.Bound(iFloorC1, 0, nr0e - 2);

            // Points are kept while they lie inside the padded span, which reaches one cell beyond
            // the outer source centres on each side.
            for (int i = 0; i < n1; i++)
                if (r1c[i] >= 0 && r1c[i] <= nf0 - 1 && c1c[i] >= 0 && c1c[i] <= nr0e - 1)
                {
                    bool okR = false, okC = false;
                    int ir0 = Convert.ToInt32(Math.Round(r1c[i])), jc0 = Convert.ToInt32(Math.Round(c1c[i]));
                    if ((Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1) || (Math.Abs(jc0 - c1c[i]) < 1e-10 && jc0 < nr0e - 1))
                    {  // Left-Right or Upper-Bottom placement of x1(i,j) between all known points
                        if (Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1)
                        {   // near grid lines
                            okR = true;
                            if (ir0 == 0)
                                okR = false;
                            else if (ir0 == nf0 - 1)
                            {
                                ir0--;
                                okR = false;
                            }
                        }
                        else
                            ir0 = iFloorR1[i];
                        if (Math.Abs(jc0 - c1c[i]) < 1e-10 && jc0 < nr0e - 1)
                        {   // near grid lines
                            okC = true;
                            if (jc0 == 0)
                                okC = false;
                            else if (jc0 == nf0 - 1)
                            {
                                jc0--;
                                okC = false;
                            }
                        }
                        else
                            jc0 = iFloorC1[i];
                        if (okR && okC)
                        {   // Corner point placement of m[i,j]
                            int un00 = Convert.ToInt32(m0e[ir0 - 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                            int un01 = Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                            int un10 = Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                            int un11 = Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                            int[] unC = new int[] { un00, un01, un10, un11 };
                            int unMax = unC.Max();
                            if (un00 == unMax || un01 == unMax)
                                ir0--;
                            if (un00 == unMax || un10 == unMax)
                                jc0--;
                        }
                        else if (okR)
                        {   // okR = true, okC = false => Left-Right placement of m[i,j] 
                            int unL = Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0);
                            int unR = Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                            if (unL > unR)
                                ir0--;
                        }
                        else if (okC)
                        {   // okR = false, okC = true => Upper-Bottom placement of m[i,j] 
                            int unU = Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0);
                            int unB = Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                            if (unU > unB)
                                jc0--;
                        }
                    }
                    // Example: R1 = 0.5 and C1 = 0 become (1.5, 1) with floors (1, 1), so the
                    // result is the mean of source cells (0, 0) and (1, 0) when both are known.
                    float m1wSum = 0, dwSum = 0;
                    float w;
                    if (m0e[iFloorR1[i] + 0, iFloorC1[i] + 0] != noData0)
                    {
                        w = (iFloorR1[i] + 1 - r1c[i]) * (iFloorC1[i] + 1 - c1c[i]);
                        m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[i] + 0] * w;
                        dwSum += w;
                    }
                    if (m0e[iFloorR1[i] + 1, iFloorC1[i] + 0] != noData0)
                    {
                        w = (r1c[i] - iFloorR1[i]) * (iFloorC1[i] + 1 - c1c[i]);
                        m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[i] + 0] * w;
                        dwSum += w;
                    }
                    if (m0e[iFloorR1[i] + 0, iFloorC1[i] + 1] != noData0)
                    {
                        w = (iFloorR1[i] + 1 - r1c[i]) * (c1c[i] - iFloorC1[i]);
                        m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[i] + 1] * w;
                        dwSum += w;
                    }
                    if (m0e[iFloorR1[i] + 1, iFloorC1[i] + 1] != noData0)
                    {
                        w = (r1c[i] - iFloorR1[i]) * (c1c[i] - iFloorC1[i]);
                        m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[i] + 1] * w;
                        dwSum += w;
                    }
                    if (dwSum > 0)
                    {
                        m1[i] = m1wSum / dwSum;
                    }
                }
            return m1;
        }

        /// <summary>
        /// Double twin of bilinear point sampling.
        /// </summary>
        public static double[] Bilinear(double[,] m0, int nr0, int nc0, double r0, double dr0, double c0, double dc0, double noData0, int n1, double[] R1, double[] C1, double noData1)
        {
            // See description of GridMatch for an explanation of the underlying principles
            // used in the following code.

            // Create an extended boundary in m0 for the 3x3 filter
            double[,] m0e = Math2D.ExtendBoundary(m0, nr0, nc0, noData0);
            int nf0 = nr0 + 2, nr0e = nc0 + 2;

            double[] r1c = new double[n1], c1c = new double[n1];
            for (int k = 0; k < n1; k++)
            {
                r1c[k] = R1[k] + 1;
                c1c[k] = C1[k] + 1;
            }

            double[] m1 = Math1D.Uniform(n1, noData1);  // Value of NaN signals a unknown value that will be interpolated

            //Find bounding indices
            int[] iFloorR1 = Math1D.Floor(r1c);
            int[] iFloorC1 = Math1D.Floor(c1c);
            iFloorR1 = Math1D.Bound(iFloorR1, 0, nf0 - 2);
            iFloorC1 = Math1D.Bound(iFloorC1, 0, nr0e - 2);

            for (int i = 0; i < n1; i++)
                if (r1c[i] >= 0.0 && r1c[i] <= nf0 - 1 && c1c[i] >= 0.0 && c1c[i] <= nr0e - 1)
                {
                    bool okR = false, okC = false;
                    int ir0 = Convert.ToInt32(Math.Round(r1c[i])), jc0 = Convert.ToInt32(Math.Round(c1c[i]));
                    if ((Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1) || (Math.Abs(jc0 - c1c[i]) < 1e-10 && jc0 < nr0e - 1))
                    {  // Left-Right or Upper-Bottom placement of x1(i,j) between all known points
                        if (Math.Abs(ir0 - r1c[i]) < 1e-10 && ir0 < nf0 - 1)
                        {   // near grid lines
                            okR = true;
                            if (ir0 == 0)
                                okR = false;
                            else if (ir0 == nf0 - 1)
                            {
                                ir0--;
                                okR = false;
                            }
                        }
                        else
                            ir0 = iFloorR1[i];
                        if (Math.Abs(jc0 - c1c[i]) < 1e-10 && jc0 < nr0e - 1)
                        {   // near grid lines
                            okC = true;
                            if (jc0 == 0)
                                okC = false;
                            else if (jc0 == nf0 - 1)
                            {
                                jc0--;
                                okC = false;
                            }
                        }
                        else
                            jc0 = iFloorC1[i];
                        if (okR && okC)
                        {   // Corner point placement of m[i,j]
                            int un00 = Convert.ToInt32(m0e[ir0 - 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                            int un01 = Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                            int un10 = Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0);
                            int un11 = Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0);
                            int[] unC = new int[] { un00, un01, un10, un11 };
                            int unMax = unC.Max();
                            if (un00 == unMax || un01 == unMax)
                                ir0--;
                            if (un00 == unMax || un10 == unMax)
                                jc0--;
                        }
                        else if (okR)
                        {   // okR = true, okC = false => Left-Right placement of m[i,j] 
                            int unL = Convert.ToInt32(m0e[ir0 - 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 - 1, jc0 + 1] != noData0);
                            int unR = Convert.ToInt32(m0e[ir0 + 1, jc0] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                            if (unL > unR)
                                ir0--;
                        }
                        else if (okC)
                        {   // okR = false, okC = true => Upper-Bottom placement of m[i,j] 
                            int unU = Convert.ToInt32(m0e[ir0, jc0 - 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 - 1] != noData0);
                            int unB = Convert.ToInt32(m0e[ir0, jc0 + 1] != noData0) + Convert.ToInt32(m0e[ir0 + 1, jc0 + 1] != noData0);
                            if (unU > unB)
                                jc0--;
                        }
                    }
                    double m1wSum = 0, dwSum = 0;
                    double w;
                    if (m0e[iFloorR1[i] + 0, iFloorC1[i] + 0] != noData0)
                    {
                        w = (iFloorR1[i] + 1 - r1c[i]) * (iFloorC1[i] + 1 - c1c[i]);
                        m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[i] + 0] * w;
                        dwSum += w;
                    }
                    if (m0e[iFloorR1[i] + 1, iFloorC1[i] + 0] != noData0)
                    {
                        w = (r1c[i] - iFloorR1[i]) * (iFloorC1[i] + 1 - c1c[i]);
                        m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[i] + 0] * w;
                        dwSum += w;
                    }
                    if (m0e[iFloorR1[i] + 0, iFloorC1[i] + 1] != noData0)
                    {
                        w = (iFloorR1[i] + 1 - r1c[i]) * (c1c[i] - iFloorC1[i]);
                        m1wSum += m0e[iFloorR1[i] + 0, iFloorC1[i] + 1] * w;
                        dwSum += w;
                    }
                    if (m0e[iFloorR1[i] + 1, iFloorC1[i] + 1] != noData0)
                    {
                        w = (r1c[i] - iFloorR1[i]) * (c1c[i] - iFloorC1[i]);
                        m1wSum += m0e[iFloorR1[i] + 1, iFloorC1[i] + 1] * w;
                        dwSum += w;
                    }
                    // When no known corner has a positive weight, the sum is zero and the point
                    // keeps noData1.
                    if (dwSum > 0)
                    {
                        m1[i] = m1wSum / dwSum;
                    }
                }
            return m1;
        }
                
        /// <summary>
        /// Returns the cells of an nX by nY grid as an n by 2 list of (x, y) in visit order, using
        /// one of four raster orders picked by nIter % 4. Grids of one cell or fewer return all
        /// zeros.
        /// </summary>
        public static int[,] SimplePattern(int nX, int nY, int nIter)
        {
            int n = nX * nY;
            int[,] m = new int[n, 2];
            if (n > 1)
            {
                for (int i = 0; i < n; i++)
                    if (nIter % 4 == 1)
                    {
                        // Remainder 1 goes row by row from (0, 0), x fastest. For nX = 3 and nY =
                        // 2 this gives (0,0), (1,0), (2,0), (0,1), (1,1), (2,1).
                        m[i, 1] = i / nX; // y
                        m[i, 0] = i % nX; //x
                    }
                    else if (nIter % 4 == 2)
                    {
                        // Remainder 2 goes column by column from the far corner: x counts down
                        // from nX - 1, and y counts down within each column.
                        m[i, 0] = nX - 1 - i / nY; //x
                        m[i, 1] = nY - 1 - i % nY; // y
                    }
                    else if (nIter % 4 == 3)
                    {
                        // Remainder 3 goes row by row with x running from right to left.
                        m[i, 1] = i / nX; // y
                        m[i, 0] = nX - 1 - i % nX; //x
                    }
                    else
                    {
                        // Remainder 0 goes column by column from x = 0 with y counting down,
                        // giving (0,1), (0,0), (1,1) first for nY = 2. C# keeps the sign of the
                        // dividend, so every negative remainder lands here too.
                        m[i, 0] = i / nY;  //x 
                        m[i, 1] = nY - 1 - i % nY;  // y
                    }
            }
            return m;
        }


        /// <summary>
        /// Orders the cells of an nX by nY grid by squared distance from the grid centre, outward
        /// or inward as okFromOut chooses, and breaks distance ties by angle around the centre.
        /// Returns the (x, y) pairs in that order.
        /// </summary>
        public static int[,] SpiralPattern(int nX, int nY, bool okFromOut, bool okClockWise)
        {
            int n = nX * nY;
            int[,] m = new int[n, 2];
            if (n > 1)
            {
                double[] d2 = new double[n];
                double[] a = new double[n];
                int i = 0;
                // The centre may fall between cells; for a 4 by 3 grid it is (1.5, 1).
                double x = (nX - 1) / 2d, y = (nY - 1) / 2d;
                for (int x0 = 0; x0 < nX; x0++)
                    for (int y0 = 0; y0 < nY; y0++)
                    {
                        m[i, 0] = x0;
                        m[i, 1] = y0;
                        double dx0 = x0 - x, dy0 = y0 - y;
                        d2[i] = dx0 * dx0 + dy0 * dy0;
                        // Negating the y offset mirrors the Atan2 angle. Within one distance ring,
                        // cells are then ordered in the opposite rotational sense, which reverses
                        // the sweep direction.
                        if (okClockWise)
                        {
                            a[i] = Math.Atan2(-dy0, dx0);
                        }
                        else
                        {
                            a[i] = Math.Atan2(dy0, dx0);
                        }
                        i++;
                    }
                // Bubble sort until a pass swaps nothing. For a 3 by 3 grid with okFromOut and
                // okClockWise both false, the centre comes first. Next come (1,0), (2,1), (1,2)
                // and (0,1), at angles of -90, 0, 90 and 180 degrees, and then the corners.
                bool change = true;
                while (change)
                {
                    change = false;
                    for (i = 0; i < n - 1; i++)
                        if (((okFromOut && d2[i] < d2[i + 1]) || (!okFromOut && d2[i] > d2[i + 1]) || (d2[i] == d2[i + 1] && a[i] > a[i + 1])))
                        {
                            Math0D.Swapping(ref m[i, 0], ref m[i + 1, 0]);
                            Math0D.Swapping(ref m[i, 1], ref m[i + 1, 1]);
                            Math0D.Swapping(ref d2[i], ref d2[i + 1]);
                            Math0D.Swapping(ref a[i], ref a[i + 1]);
                            change = true;
                        }
                }
            }
            return m;
        }

        /// <summary>
        /// Builds a rectangular spiral that starts at a grid corner, walks its rim and then each
        /// ring further inward, clockwise or not. offsetX and offsetY pick the starting corner; a
        /// value not already at an edge is clamped or snapped to the nearer end.
        /// </summary>
        public static int[,] SpiralPatternG(int nX, int nY, int offsetX, int offsetY, bool okClockWise)
        {
            int n = nX * nY;
            int[,] m = new int[n, 2];
            if (n > 1)
            {
                // Snapping example with nX = 5: offsetX = 3 gives 3/4 = 0.75, which rounds to 1
                // and so to x = 4. offsetX = 2 gives 0.5, which Math.Round sends to the even 0, so
                // x = 0.
                if (offsetX != 0 && offsetX != nX - 1)
                {
                    if (offsetX < 0)
                        offsetX = 0;
                    else if (offsetX > nX - 1)
                        offsetX = nX - 1;
                    else
                        offsetX = (int)(Math.Round((double)offsetX / (nX - 1)) * (nX - 1));
                }
                if (offsetY != 0 && offsetY != nY - 1)
                {
                    if (offsetY < 0)
                        offsetY = 0;
                    else if (offsetY > nY - 1)
                        offsetY = nY - 1;
                    else
                        offsetY = (int)(Math.Round(Math.Round((double)offsetY / (nY - 1))) * (nY - 1));
                }
                
                int offsetStartX = offsetX, offsetStartY = offsetY;
                int k1 = 0, k1p = 0, k2p = 0, k2 = 0;
                // k1 and k2 are the first step along x and y for the chosen corner and direction.
                // k2p and k1p are the x and y parts of the diagonal move to the next ring's
                // starting corner, one cell inward on both axes.
                if (offsetX == 0 && offsetY == 0)
                {
                    if (okClockWise) k2 = 1; else k1 = 1;
                    k2p = 1; k1p = 1;
                }
                else if (offsetX == 0 && offsetY == nY - 1)
                {
                    if (okClockWise) k1 = -1; else k2 = 1;
                    k2p = 1; k1p = -1;
                }
                else if (offsetX == nX - 1 && offsetY == 0)
                {
                    if (okClockWise) k1 = 1; else k2 = -1;
                    k2p = -1; k1p = 1;
                }
                else if (offsetX == nX - 1 && offsetY == nY - 1)
                {
                    if (okClockWise) k2 = -1; else k1 = -1;
                    k2p = -1; k1p = -1;
                }
                // Each new ring restarts with these initial directions.
                int k1Start = k1, k2Start = k2;

                int ip = 0;
                // Walk example, 3 by 3 clockwise from (0, 0): (0,0), (0,1), (0,2), (1,2), (2,2),
                // (2,1), (2,0), (1,0). The step back onto (0,0) then becomes the next ring's
                // start, (1,1).
                m[0, 0] = offsetX; m[0, 1] = offsetY;

                for (int i = 1; i < n; i++)
                {
                    m[i, 0] = m[i - 1, 0] + k1;
                    m[i, 1] = m[i - 1, 1] + k2;
                    // Landing on the ring's start means the ring is closed, so the point is
                    // replaced by the next ring's starting corner and ip, the ring level, grows.
                    if (m[i, 0] == offsetX && m[i, 1] == offsetY)
                    {
                        ip++;
                        offsetX = offsetStartX + ip * k2p;
                        offsetY = offsetStartY + ip * k1p;
                        m[i, 0] = offsetX; m[i, 1] = offsetY;
                        k1 = k1Start; k2 = k2Start;
                    }
                    else
                    {
                        int ii = 0;
                        bool slide = false;
                        // Otherwise the step is checked against the current ring, and
                        // CheckDirection turns the direction a quarter at a time, for up to four
                        // tries. If the first try already fits, the position computed above
                        // stands; after a turn it is recomputed with the new direction.
                        while (!slide && ii < 4)
                        {
                            slide = CheckDirection(m[i - 1, 0], m[i - 1, 1], nX, nY, ip, ref k1, ref k2, okClockWise);
                            ii++;
                        }
                        if (ii != 1 && slide)
                        {
                            m[i, 0] = m[i - 1, 0] + k1;
                            m[i, 1] = m[i - 1, 1] + k2;
                        }
                    }
                }
            }
            return m;
        }

        /// <summary>
        /// Tells whether stepping from (kX, kY) by (dkX, dkY) stays within ring nLevel, the
        /// rectangle nLevel cells in from each edge. If it does not, the step is turned by a
        /// quarter in the sense okClockWise chooses, and false is returned so the caller can test
        /// the new direction.
        /// </summary>
        public static bool CheckDirection(int kX, int kY, int nX, int nY, int nLevel, ref int dkX, ref int dkY, bool okClockWise)
        {
            int x = kX + dkX, y = kY + dkY;
            bool okSlide = (x >= nLevel && x <= nX - 1 - nLevel && y >= nLevel && y <= nY - 1 - nLevel);
            if (!okSlide)
            {
                // A vertical step (dkX = 0) becomes horizontal. Clockwise, a step of -1 in y turns
                // to -1 in x and any other step to +1. Counterclockwise, +1 in y turns to -1 in x
                // and any other step to +1.
                if (dkX == 0)
                {
                    if ((dkY == -1 && okClockWise) || (dkY == 1 && !okClockWise))
                    {
                        dkX = -1;
                    }
                    else
                    {
                        dkX = 1;
                    }
                    dkY = 0;
                }
                else if (dkY == 0)
                {
                    // A horizontal step becomes vertical. Clockwise, -1 in x turns to +1 in y;
                    // counterclockwise, +1 in x turns to +1 in y; every other case turns to -1 in
                    // y.
                    if ((dkX == -1 && okClockWise) || (dkX == 1 && !okClockWise))
                    {
                        dkY = 1;
                    }
                    else
                    {
                        dkY = -1;
                    }
                    dkX = 0;
                }
            }
            return okSlide;
        }

        /// <summary>
        /// Relabels the distinct values of an integer grid with 1 to nvl so that values sharing a
        /// border get labels far apart. Values touching the most other values are placed first.
        /// Each further label goes to the value whose nearest already-labelled neighbour label is
        /// farthest from it. vl returns the sorted distinct values and vln the new label at the
        /// same index.
        /// </summary>
        public static int[,] ReassignValuesForMaxContrast(int[,] m0i, int n1, int n2, int NoData, bool okSecondOrder, 
                out int[] vl, out int[] vln, out int nvl)
        {
            // wCount[a, b] counts adjacencies between the value at vl[a] and the value at vl[b].
            int[,] wCount = GetNeighborsCount(m0i, n1, n2, NoData, okSecondOrder, out vl);
            nvl = vl.Length;
            int[] wIndexes = new int[nvl];
            // wIndexes[a] is the number of other distinct values that value a touches.
            for (int i = 0; i < nvl; i++)
                for (int j = 0; j < nvl; j++)
                    if (i != j && wCount[i, j] > 0)
                        wIndexes[i]++;
            // wIndexesN is a list of positions in vl, bubble-sorted below by descending touch
            // count; swaps happen only on strictly smaller counts, so equal counts keep their
            // order.
            int[] wIndexesN = Math1D.Index(nvl);
            bool change = true;
            while (change)
            {
                change = false;
                for (int i = 0; i < nvl - 1; i++)
                    if (wIndexes[wIndexesN[i]] < wIndexes[wIndexesN[i + 1]])
                    {
                        Math0D.Swapping(ref wIndexesN[i], ref wIndexesN[i + 1]);
                        change = true;
                    }
            }
            // -1 marks values not yet labelled; the most connected value gets label 0.
            vln = Math1D.Uniform(nvl, -1);
            vln[wIndexesN[0]] = 0;
            for (int i = 1; i < nvl; i++)
            {
                // For label i, each unlabelled candidate scores the smallest gap between i and the
                // labels of its labelled neighbours. The highest score wins, with earlier
                // candidates winning ties. A candidate with no labelled neighbour keeps the score
                // nvl, which no gap can reach, so it wins at once and the search stops.
                int dMaxM1 = 0;
                int nMax = -1;
                for (int j = 0; j < nvl; j++)
                {
                    if (vln[wIndexesN[j]] == -1)
                    {
                        int dMaxJ = nvl; // arbitrary large value
                        for (int k = 0; k < nvl; k++)
                            if (vln[wIndexesN[k]] != -1 && wCount[wIndexesN[j], wIndexesN[k]] > 0)
                            {
                                int dMaxK = Math.Abs(i - vln[wIndexesN[k]]);
                                if (dMaxK < dMaxJ)
                                    dMaxJ = dMaxK;
                            }
                        if (dMaxM1 < dMaxJ)
                        {
                            dMaxM1 = dMaxJ;
                            nMax = j;
                            if (dMaxJ == nvl)
                                j = nvl;   // stop search
                        }
                    }
                }
                // Every existing label is smaller than i, so any candidate scores at least 1 and
                // nMax is always set while candidates remain. At least one data value is needed
                // for the label 0 step above.
                vln[wIndexesN[nMax]] = i;                
            }
            // Labels shift from 0..nvl-1 to 1..nvl. Example with three values in a row, A-B-C: B
            // touches two values and gets 0, then A gets 1 and C gets 2, ending as B = 1, A = 2
            // and C = 3.
            for (int i = 0; i < nvl; i++)
                vln[i] += 1;

            // Each cell maps through its value's position in vl; NoData cells keep the marker.
            int[,]  m0in = new int[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m0i[i, j] == NoData )
                        m0in[i, j] = NoData;
                    else
                        m0in[i, j] = vln[Math1D.FindFirstIndex(vl, m0i[i, j])];
            return m0in;
        }

        /// <summary>
        /// Signed variant: relabels positive and negative values separately, so positives stay
        /// positive, negatives stay negative and 0 stays 0. vl and vln then map the original values
        /// to the new ones.
        /// </summary>
        public static int[,] ReassignValuesForMaxContrastS(int[,] m0i, int n1, int n2, int NoData, bool okSecondOrder, 
                out int[] vl, out int[] vln, out int nvl)
        {
            // Basic check
            int xmin, xmax;
            // xmin and xmax of the known cells give the clamp bounds for each half.
            Math2D.GetMinMax(m0i, NoData, out xmin, out xmax);

            // Clamping to [0, xmax] folds every negative cell into 0, so the positive pass sees
            // all the negatives as one zero class.
            int[,] m0ip = Math2D.Bound(m0i, n1, n2, NoData, 0, xmax);
            int[] vlp, vlnp;
            int nvlp;
            int[,] m0inp = ReassignValuesForMaxContrast(m0ip, n1, n2, NoData, okSecondOrder, out vlp, out vlnp, out nvlp);

            // Clamping to [xmin, 0] folds the positives into 0 for the negative pass, whose labels
            // are negated below.
            int[,] m0im = Math2D.Bound(m0i, n1, n2, NoData, xmin, 0);
            int[] vlm, vlnm;
            int nvlm;
            int[,] m0inm = ReassignValuesForMaxContrast(m0im, n1, n2, NoData, okSecondOrder, out vlm, out vlnm, out nvlm);

            int[,] m0in = new int[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m0i[i, j] == NoData)
                        m0in[i, j] = NoData;
                    else if (m0ip[i, j] > 0)
                        m0in[i, j] = m0inp[i, j];
                    else if (m0im[i, j] < 0)
                        m0in[i, j] = -m0inm[i, j];
                    else
                        m0in[i, j] = 0;

            // The crosswalk is read from the grids themselves: for each original value, the new
            // value in the first cell that holds it.
            nvl = GetCrossWalkTable(m0i, m0in, n1, n2, NoData, out vl, out vln);
            return m0in;
        }

        /// <summary>
        /// Float front end. NoData is swapped for Int32.MinValue, which is -2^31 and exact as a
        /// float, and cells are rounded to integers. They are then relabelled by the signed or
        /// plain integer version, as okSign chooses, and the marker is swapped back. Values that
        /// round alike, such as 2.4 and 2.0, share a label.
        /// </summary>
        public static float[,] ReassignValuesForMaxContrast(float[,] m0, int n1, int n2, float NoData, bool okSecondOrder, bool okSign, 
                out float[] vl, out float[] vln, out int nvl)
        {
            float[,] m0f = Math2D.Replace(m0, n1, n2, NoData, Convert.ToSingle(Int32.MinValue));
            int[,] m0i = Math2D.ToInt(m0f, n1, n2);
            int[] vli, vlni;
            if (okSign) 
                m0i = Math2D.ReassignValuesForMaxContrastS(m0i, n1, n2, Int32.MinValue, okSecondOrder, out vli, out vlni, out nvl);
            else
                m0i = Math2D.ReassignValuesForMaxContrast(m0i, n1, n2, Int32.MinValue, okSecondOrder, out vli, out vlni, out nvl);
            vl = Math1D.ToFloat(vli);
            vln = Math1D.ToFloat(vlni);
            m0f = Math2D.ToFloat(m0i, n1, n2);
            return Math2D.Replace(m0f, n1, n2, Convert.ToSingle(Int32.MinValue), NoData);
        }

        /// <summary>
        /// Double twin of the float front end; Int32.MinValue widens to double exactly.
        /// </summary>
        public static double[,] ReassignValuesForMaxContrast(double[,] m0, int n1, int n2, double NoData, bool okSecondOrder, bool okSign, 
                out double[] vl, out double[] vln, out int nvl)
        {
            double[,] m0d = Math2D.Replace(m0, n1, n2, NoData, Int32.MinValue);
            int[,] m0i = Math2D.ToInt(m0d, n1, n2);
            int[] vli, vlni;
            if (okSign) 
                m0i = Math2D.ReassignValuesForMaxContrastS(m0i, n1, n2, Int32.MinValue, okSecondOrder, out vli, out vlni, out nvl);
            else
                m0i = Math2D.ReassignValuesForMaxContrast(m0i, n1, n2, Int32.MinValue, okSecondOrder, out vli, out vlni, out nvl);
            vl = Math1D.ToDouble(vli);
            vln = Math1D.ToDouble(vlni);
            m0d = Math2D.ToDouble(m0i, n1, n2);
            return Math2D.Replace(m0d, n1, n2, Int32.MinValue, NoData); 
        }

        /// <summary>
        /// Counts, for every ordered pair of distinct values, how many times a cell of the first
        /// borders a cell of the second. It uses the four edge neighbours and, with okSecondOrder,
        /// the four diagonals too. Each border is counted from both sides, so the matrix is
        /// symmetric, and its diagonal counts borders between equal values.
        /// </summary>
        public static int[,] GetNeighborsCount(int[,] m0i, int n1, int n2, int NoData, bool okSecondOrder, out int[] vl)
        {
            // Initialize
            vl = GetListOfValues(m0i, n1, n2, NoData);

            // vl is sorted so that matrix rows and columns follow ascending value, the order
            // ReassignValuesForMaxContrast indexes by.
            Array.Sort(vl);
            int n = vl.Length;
            int[,] m0ic = new int[n, n];
            // Holds each cell's position in vl. Cells whose value is not in vl, NoData included,
            // are skipped by the > -1 tests.
            int[,] m0iIndex = GetIndexes(m0i, n1, n2, vl);

            //Neighboring counting
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    if (m0iIndex[i, j] > -1)
                    {
                        // Example: cells holding 5 and 7 side by side add 1 to both [index of 5,
                        // index of 7] and [index of 7, index of 5].
                        if (i > 0 && m0iIndex[i - 1, j] > -1)
                            m0ic[m0iIndex[i, j], m0iIndex[i - 1, j]] += 1;
                        if (i < n1 - 1 && m0iIndex[i + 1, j] > -1)
                            m0ic[m0iIndex[i, j], m0iIndex[i + 1, j]] += 1;
                        if (j > 0 && m0iIndex[i, j - 1] > -1)
                            m0ic[m0iIndex[i, j], m0iIndex[i, j - 1]] += 1;
                        if (j < n2 - 1 && m0iIndex[i, j + 1] > -1)
                            m0ic[m0iIndex[i, j], m0iIndex[i, j + 1]] += 1;
                        if (okSecondOrder)
                        {
                            if (i > 0 && j > 0 && m0iIndex[i - 1, j - 1] > -1)
                                m0ic[m0iIndex[i, j], m0iIndex[i - 1, j - 1]] += 1;
                            if (i < n1 - 1 && j > 0 && m0iIndex[i + 1, j - 1] > -1)
                                m0ic[m0iIndex[i, j], m0iIndex[i + 1, j - 1]] += 1;
                            if (i > 0 && j < n2 - 1 && m0iIndex[i - 1, j + 1] > -1)
                                m0ic[m0iIndex[i, j], m0iIndex[i - 1, j + 1]] += 1;
                            if (i < n1 - 1 && j < n2 - 1 && m0iIndex[i + 1, j + 1] > -1)
                                m0ic[m0iIndex[i, j], m0iIndex[i + 1, j + 1]] += 1;
                        }
                    }
            return m0ic;
        }

        /// <summary>
        /// Collects the distinct non-marker values in first-seen order by a linear search of the
        /// list so far, so time grows with cells times distinct values.
        /// </summary>
        public static int[] GetListOfValues(int[,] m0i, int n1, int n2, int NoData)
        {
            int[] vl = new int[n1 * n2];
            int n = 0;
            foreach (int xi in m0i)
                if (xi != NoData)
                {
                    // The search covers only the first n filled entries, so unused zero slots are
                    // never mistaken for a stored value 0.
                    if (Math1D.FindFirstIndex(vl, n, xi, 0) == -1)
                    {
                        vl[n] = xi;
                        n++;
                    }
                }
            return Math1D.Copy(vl, 0, n - 1);
        }


        /// <summary>
        /// Maps each cell to its value's position in vl, or -1 when the value is absent.
        /// </summary>
        public static int[,] GetIndexes(int[,] m0i, int n1, int n2, int[] vl)
        {
            int[,] m = Math2D.Uniform(n1, n2, -1);
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    m[i, j] = Math1D.FindFirstIndex(vl, m0i[i, j]);
            return m;
        }

        /// <summary>
        /// For each distinct value of m0i, in sorted order, records the value m0in holds in the
        /// first cell, in row order, where m0i has that value. This is a full mapping only when
        /// every cell with the same old value got the same new value. Returns the number of
        /// distinct values.
        /// </summary>
        public static int GetCrossWalkTable(int[,] m0i, int[,] m0in, int n1, int n2, int NoData, out int[] vl, out int[] vln)
        {
            vl = GetListOfValues(m0i, n1, n2, NoData);
            Array.Sort(vl);
            int n = vl.Length;
            vln = Math1D.Uniform(n, Int32.MinValue);
            int n0 = n;
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    for (int k = 0; k < n; k++)
                        if (m0i[i, j] == vl[k])
                        {
                            // Only the first occurrence counts. Once every value has been seen, i
                            // and j are pushed to their limits to end all the loops early.
                            if (vln[k] == Int32.MinValue)
                            {
                                vln[k] = m0in[i, j];
                                n0--;
                                if (n0 == 0)
                                {
                                    i = n1;
                                    j = n2;
                                }
                            }
                            // k = n ends the value search after a match, since each cell matches
                            // exactly one value.
                            k = n;
                        }
            return n;
        }
    }
}
