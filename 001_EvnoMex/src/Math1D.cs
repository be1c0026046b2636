/*
 * Static helpers for one-dimensional arrays: index ramps, searches, copying and resizing,
 * element-wise conversion and arithmetic, de-duplication, statistics, time-series resampling, gap
 * filling and daily averaging, and fitting a regular, optionally rotated grid to scattered points.
 * Most methods allocate and return a new array. Replace, Swapping, Removing and MatchNoData write
 * into the caller's arrays instead, and Resampling, GetMedian and GetPercentile sort the caller's
 * arrays in place. Many routines mark missing values with a caller-supplied noData sentinel rather
 * than NaN, and either skip it or pass it on. The larger routines are built from the small ones:
 * the trimming routines end with Copy(x, k1, k2) or ReDim, CompareSpatialArrays chains Linspace,
 * LinearT, Concate, Floor, Swapping and Spacing, and the grid fitter refines GetGridParameters0's
 * estimate by a shrinking-step search scored by GetErrorGridParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace EvnoMex
{
    /// <summary>Classes for several mathematical functions</summary>
    public class Math1D
    {
        /// <summary>
        /// Returns the ramp 0, 1, ..., nx-1; for example nx = 4 gives {0,1,2,3} and nx = 0 gives an
        /// empty array. DeleteRepeated(string[], bool) uses it to carry original positions through
        /// a sort, and CompareSpatialArrays uses it for grid line numbers.
        /// </summary>
        public static int[] Index(int nx)
        { // default value 0
            int[] ind = new Int32[nx];
            for (int ix = 0; ix < nx; ix++) ind[ix] = ix;
            return ind;
        }

        /// <summary>
        /// Same ramp as Index but as float, so CompareSpatialArrays can concatenate it with float
        /// line positions measured in cell units.
        /// </summary>
        public static float[] IndexF(int nx)
        { // default value 0
            float[] Ind = new float[nx];
            for (int ix = 0; ix < nx; ix++) Ind[ix] = Convert.ToSingle(ix);

            return Ind;
        }

        /// <summary>
        /// Double ramp used by the double overload of CompareSpatialArrays in the same role as
        /// IndexF.
        /// </summary>
        public static double[] IndexD(int nx)
        { // default value 0
            double[] Ind = new double[nx];
            for (int ix = 0; ix < nx; ix++) Ind[ix] = Convert.ToDouble(ix);

            return Ind;
        }

        /// <summary>
        /// Builds the inverse permutation: if position i maps to K[i], the result maps K[i] back to
        /// i. For example K = {2,0,1} gives {1,2,0}. K must hold each of 0..n-1 exactly once; a
        /// value outside that range throws, and a repeated value leaves some slot at its default 0.
        /// </summary>
        public static int[] InvIndex(int[] K)
        {
            int[] kj = new int[K.Length];
            for (int i = 0; i < kj.Length; i++)
                kj[K[i]] = i;

            return kj;
        }

        /// <summary>
        /// Linear scan that returns the first position equal to x, or -1 when x is absent or the
        /// array is empty. Setting i to nx ends the loop at the first hit.
        /// </summary>
        public static int FindFirstIndex(int[] xa, int x)
        {
            int k = -1;
            int nx = xa.Length;
            for (int i = 0; i < nx; i++)
            {
                if (xa[i] == x)
                {
                    k = i;
                    i = nx;
                }
            }
            return k;
        }
  
        /// <summary>
        /// Searches only the first nxa entries. It starts at the hint kx0, clamped into 0..nxa-1,
        /// and wraps round to the front, so a caller expecting the value near a previous hit finds
        /// it quickly. For example xa = {5,7,5}, nxa = 3, x = 5, kx0 = 1 returns 2, because the
        /// forward pass reaches index 2 before the wrap. Returns -1 when nxa &lt;= 0 or nothing
        /// matches.
        /// </summary>
        public static int FindFirstIndex(int[] xa, int nxa, int x, int kx0)
        {
            int k = -1;

            if (nxa > 0)
            {
                if (kx0 < 0) kx0 = 0;
                else if (kx0 >= nxa) kx0 = nxa - 1;

                for (int i = kx0; i < nxa; i++)
                {
                    if (xa[i] == x)
                    {
                        k = i;
                        i = nxa;
                    }
                }

                // The wrap-around pass covers only 0..kx0-1, the part the forward pass skipped.
                if (k == -1)
                {
                    for (int i = 0; i < kx0; i++)
                    {
                        if (xa[i] == x)
                        {
                            k = i;
                            i = nxa;
                        }
                    }
                }
            }

            return k;
        }

        /// <summary>
        /// Exact float equality with no tolerance, so a value that differs only by rounding is not
        /// found.
        /// </summary>
        public static int FindFirstIndex(float[] xa, float x)
        {
            int k = -1;
            int nx = xa.Length;
            for (int i = 0; i < nx; i++)
            {
                if (xa[i] == x)
                {
                    k = i;
                    i = nx;
                }
            }
            return k;
        }

        /// <summary>
        /// Scans the whole array and overwrites k on every match, so the last matching position
        /// wins; returns -1 if nothing matches.
        /// </summary>
        public static int FindLastIndex(float[] xa, float x)
        {
            int k = -1;
            int nx = xa.Length;
            for (int i = 0; i < nx; i++)
            {
                if (xa[i] == x)
                    k = i;
            }
            return k;
        }

        /// <summary>
        /// Returns a fractional index of x in the ascending breakpoint array x0. The integer part
        /// is the segment start k0 and the fraction is the linear offset measured with the spacing
        /// x0[k0+1]-x0[k0]. x0 needs at least two entries because x0[k0 + 1] is read.
        /// </summary>
        public static float FindIndex(float[] x0, float x)
        {

            int nx = x0.Length;
            int k0 = 0;
            // The walk stops at the first breakpoint that is not below x, but never beyond nx-2,
            // so k0+1 stays valid. Trace with x0 = {0,10,20} and x = 5: k0 reaches 1 and the
            // result is 1 + (5-10)/(20-10) = 0.5. For equal spacing this matches the plain
            // fractional position. Values beyond either end extrapolate, e.g. x = 30 gives 1 +
            // 20/10 = 3.
            while ((k0 + 2) < nx && (x0[k0] < x))
                k0++;

            float kx = k0;
            // When two neighbouring breakpoints are equal, the fraction is skipped to avoid
            // dividing by zero, and the integer k0 is returned.
            if (x0[k0 + 1] != x0[k0])
                kx += (x - x0[k0]) / (x0[k0 + 1] - x0[k0]);

            return kx;
        }

        /// <summary>
        /// Vector form of the search. k0 is carried from one element of x to the next and never
        /// moves back, so x must also be ascending. Returns one fractional index per entry of x.
        /// </summary>
        public static float[] FindIndex(float[] x0, float[] x)
        {
            int nx0 = x0.Length;
            int nx1 = x.Length;

            float[] kx = new float[nx1];

            int k0 = 0;
            for (int i = 0; i < nx1; i++)
            {
                // Resumes from the previous element's segment instead of restarting at 0, which
                // keeps the whole pass linear in the two lengths.
                while ((k0 + 2) < nx0 && (x0[k0] < x[i]))
                    k0++;

                kx[i] = k0;
                if (x0[k0 + 1] != x0[k0])
                    kx[i] += (x[i] - x0[k0]) / (x0[k0 + 1] - x0[k0]);
            }

            return kx;
        }

        /// <summary>
        /// Double overload of the single-value fractional search, with the same two-entry minimum
        /// and the same end extrapolation.
        /// </summary>
        public static double FindIndex(double[] x0, double x)
        {

            int nx = x0.Length;
            int k0 = 0;
            while ((k0 + 2) < nx && (x0[k0] < x))
                k0++;

            double kx = k0;
            if (x0[k0 + 1] != x0[k0])
                kx += (x - x0[k0]) / (x0[k0 + 1] - x0[k0]);

            return kx;
        }

        /// <summary>
        /// Double overload of the vector search; the queried values must be ascending because k0
        /// only advances.
        /// </summary>
        public static double[] FindIndex(double[] x0, double[] x)
        {
            int nx0 = x0.Length;
            int nx1 = x.Length;

            double[] kx = new double[nx1];

            int k0 = 0;
            for (int i = 0; i < nx1; i++)
            {
                while ((k0 + 2) < nx0 && (x0[k0] < x[i]))
                    k0++;

                kx[i] = k0;
                if (x0[k0 + 1] != x0[k0])
                    kx[i] += (x[i] - x0[k0]) / (x0[k0 + 1] - x0[k0]);
            }

            return kx;
        }

        /// <summary>
        /// Compares with ordinal case-insensitive rules, so "ABC" matches "abc". A null entry in xa
        /// throws when the scan reaches it.
        /// </summary>
        public static int FindFirstIndex(string[] xa, string x)
        {
            int k = -1;
            int nx = xa.Length;
            for (int i = 0; i < nx; i++)
            {
                if (xa[i].Equals(x, StringComparison.OrdinalIgnoreCase))
                {
                    k = i;
                    i = nx;
                }
            }
            return k;
        }

        /// <summary>
        /// Matches exact DateTime equality (the same instant to the tick), so a time that differs
        /// by any fraction of a second is not found.
        /// </summary>
        public static int FindFirstIndex(DateTime[] xa, DateTime x)
        {
            int k = -1;
            int nx = xa.Length;
            for (int i = 0; i < nx; i++)
            {
                if (xa[i] == x)
                {
                    k = i;
                    i = nx;
                }
            }
            return k;
        }

        // copies specified arrays
        public static byte[] Copy(byte[] x, int k1, int k2)
        { // default 0
            // Returns the inclusive slice x[k1..k2] as a new array of length k2-k1+1; for example
            // k1 = 2, k2 = 4 copies three elements. A null source returns null. Passing k2 = k1-1
            // yields an empty array, which the trimming callers rely on when their count is zero
            // (Copy(buf, 0, -1)).
            if (x == null)
                return null;

            byte[] nx = new byte[k2 - k1 + 1];
            for (int i = k1; i <= k2; i++)
                nx[i - k1] = x[i];

            return nx;
        }

        /// <summary>
        /// Full copy via Array.Copy into a new array of the same length; a null source returns
        /// null.
        /// </summary>
        public static byte[] Copy(byte[] x)
        {
            if (x == null)
                return null;

            byte[] nx = new byte[x.Length];
            Array.Copy(x, nx, x.Length);

            return nx;
        }

        public static int[] Copy(int[] x, int k1, int k2)
        { // default 0
            // Int slice; DeleteRepeated, RemoveMergePoints and CompareSpatialArrays use it to cut
            // over-allocated buffers down to the filled count.
            if (x == null)
                return null;

            int[] nx = new int[k2 - k1 + 1];
            for (int i = k1; i <= k2; i++)
                nx[i - k1] = x[i];

            return nx;
        }

        public static int[] Copy(int[] x)
        {
            // Full int copy; DeleteRepeated copies before sorting so the caller's array keeps its
            // order.
            if (x == null)
                return null;

            int[] nx = new int[x.Length];
            Array.Copy(x, nx, x.Length);

            return nx;
        }


        // copies specified arrays
        public static long[] Copy(long[] x, int k1, int k2)
        { // default 0
            // Long slice with the same inclusive k1..k2 rule and empty result for k2 = k1-1.
            if (x == null)
                return null;

            long[] nx = new long[k2 - k1 + 1];
            for (int i = k1; i <= k2; i++)
                nx[i - k1] = x[i];

            return nx;
        }

        public static long[] Copy(long[] x)
        {
            if (x == null)
                return null;

            long[] nx = new long[x.Length];
            Array.Copy(x, nx, x.Length);

            return nx;
        }

        public static float[] Copy(float[] x, int k1, int k2)
        { // default 0
            // Float slice, used by RemoveNoData and the float CompareSpatialArrays to trim their
            // buffers.
            if (x == null)
                return null;

            float[] nx = new float[k2 - k1 + 1];
            for (int i = k1; i <= k2; i++)
                nx[i - k1] = x[i];

            return nx;
        }

        public static float[] Copy(float[] x)
        {
            // Full float copy; ReplaceValue, Sort and DeleteRepeated work on this copy so the
            // input is left unchanged.
            if (x == null)
                return null;

            float[] nx = new float[x.Length];
            Array.Copy(x, nx, x.Length);

            return nx;
        }


        public static double[] Copy(double[] x, int k1, int k2)
        { // default 0
            // Double slice, used by DeleteRepeated(double[], DateTime[], ...) and
            // RemoveMergePoints to trim their outputs to the kept count.
            if (x == null)
                return null;

            double[] nx = new double[k2 - k1 + 1];
            for (int i = k1; i <= k2; i++)
                nx[i - k1] = x[i];

            return nx;
        }

        public static double[] Copy(double[] x)
        {
            if (x == null)
                return null;

            double[] nx = new double[x.Length];
            Array.Copy(x, nx, x.Length);

            return nx;
        }

        public static DateTime[] Copy(DateTime[] x, int k1, int k2)
        { // default 0
            // DateTime slice, trimmed in step with the value array in DeleteRepeated(double[],
            // DateTime[], ...).
            if (x == null)
                return null;

            DateTime[] nx = new DateTime[k2 - k1 + 1];
            for (int i = k1; i <= k2; i++)
                nx[i - k1] = x[i];

            return nx;
        }

        public static DateTime[] Copy(DateTime[] x)
        {
            if (x == null)
                return null;

            DateTime[] nx = new DateTime[x.Length];
            Array.Copy(x, nx, x.Length);

            return nx;
        }


        public static string[] Copy(string[] x, int k1, int k2)
        { // default 0
            // String slice; the new array holds the same string references as the source.
            if (x == null)
                return null;

            string[] nx = new string[k2 - k1 + 1];
            for (int i = k1; i <= k2; i++)
                nx[i - k1] = x[i];

            return nx;
        }


        public static string[] Copy(string[] x)
        {
            if (x == null)
                return null;

            string[] nx = new string[x.Length];
            Array.Copy(x, nx, x.Length);

            return nx;
        }

        public static bool[] Copy(bool[] x, int k1, int k2)
        { // default 0
            // Bool slice with the same inclusive bounds rule.
            if (x == null)
                return null;

            bool[] nx = new bool[k2 - k1 + 1];
            for (int i = k1; i <= k2; i++)
                nx[i - k1] = x[i];

            return nx;
        }


        public static bool[] Copy(bool[] x)
        {
            if (x == null)
                return null;

            bool[] nx = new bool[x.Length];
            Array.Copy(x, nx, x.Length);

            return nx;
        }

        public static int[] ReDim(int[] x, int nx1)
        {
            // Returns a new array of length nx1 that holds the first min(nx1, x.Length) elements.
            // Growing pads with zeros and shrinking truncates; for example x = {1,2,3}, nx1 = 5
            // gives {1,2,3,0,0}. A null source returns null.
            if (x == null) return null;

            int[] nx = new Int32[nx1];
            int m = (nx1 < x.Length) ? nx1 : x.Length;
            for (int i = 0; i < m; i++)
                nx[i] = x[i];

            return nx;
        }

        public static long[] ReDim(long[] x, int nx1)
        {
            if (x == null) return null;

            // Long-element resize taking an int length; the extra slots are zero.
            long[] nx = new long[nx1];
            int m = (nx1 < x.Length) ? nx1 : x.Length;
            for (int i = 0; i < m; i++)
                nx[i] = x[i];

            return nx;
        }

        public static long[] ReDim(long[] x, long nx1)
        {
            if (x == null) return null;

            // Takes a long length so callers working with long counts can size the array directly;
            // the copy loop also counts in long.
            long[] nx = new long[nx1];
            long m = (nx1 < x.Length) ? nx1 : x.Length;
            for (long i = 0; i < m; i++)
                nx[i] = x[i];

            return nx;
        }

        public static float[] ReDim(float[] x, int nx1)
        {
            if (x == null) return null;

            // Float resize; DeleteBound uses it to cut its buffer to the number of kept values.
            float[] nx = new float[nx1];
            int m = (nx1 < x.Length) ? nx1 : x.Length;
            for (int i = 0; i < m; i++)
                nx[i] = x[i];

            return nx;
        }

        public static double[] ReDim(double[] x, int nx1)
        {
            if (x == null) return null;

            double[] nx = new double[nx1];
            int m = (nx1 < x.Length) ? nx1 : x.Length;
            for (int i = 0; i < m; i++)
                nx[i] = x[i];

            return nx;
        }

        public static string[] ReDim(string[] x, int nx1)
        {
            if (x == null) return null;

            // String resize; slots added when growing are null, not empty strings.
            string[] nx = new string[nx1];
            int m = (nx1 < x.Length) ? nx1 : x.Length;
            for (int i = 0; i < m; i++)
                nx[i] = x[i];

            return nx;
        }

        public static string[] ReDim(string[] x, long nx1)
        {
            if (x == null) return null;

            // Long-length string resize; the copy count m is the smaller of the two lengths, as in
            // the int overload.
            string[] nx = new string[nx1];
            long m = (nx1 < x.Length) ? nx1 : x.Length;
            for (int i = 0; i < m; i++)
                nx[i] = x[i];

            return nx;
        }

        public static void Replace(int[] x0, int[] x1, int k0s)
        {
            // Overwrites x0 in place from position k0s with every element of x1. x0 must have room
            // for k0s + x1.Length elements, or the write throws.
            for (int k1 = 0; k1 < x1.Length; k1++) x0[k0s + k1] = x1[k1];
        }

        public static void Replace(double[] x0, double[] x1, int k0s)
        {
            // Double version of the in-place overwrite, with the same room requirement.
            for (int k1 = 0; k1 < x1.Length; k1++) x0[k0s + k1] = x1[k1];
        }

        public static float[] ReplaceValue(float[] x0, float x1, float x2)
        {
            // Works on a copy, so the caller's array is unchanged. Matching is exact, so a NaN x1
            // never matches because NaN compares unequal to itself.
            float[] x = Copy(x0);

            for (int k = 0; k < x.Length; k++)
            {
                if (x[k] == x1) x[k] = x2;
            }
            return x;
        }

        public static double[] ReplaceValue(double[] x0, double x1, double x2)
        {
            // Double form of the value substitution; Cumulative, ReverseCumulative and
            // CumulativeRain use it to turn noData into 0 before summing.
            double[] x = Copy(x0);

            for (int k = 0; k < x.Length; k++)
            {
                if (x[k] == x1) x[k] = x2;
            }
            return x;
        }

        public static double[] AddValue(double[] x0, double x1, int k0s)
        {
            // Inserts x1 at position k0s and returns an array one longer. k0s is clamped to 0..nx,
            // so -3 prepends and 99 appends. For example x0 = {1,2}, k0s = 1 gives {1, x1, 2}.
            int nx = x0.Length;
            double[] x = new double[nx + 1];

            if (k0s < 0) k0s = 0;
            else if (k0s > nx) k0s = nx;

            for (int k = 0; k < k0s; k++) x[k] = x0[k];
            x[k0s] = x1;
            for (int k = k0s; k < nx; k++) x[k + 1] = x0[k];
            return x;
        }

        public static double[] Uniform(int n, double c)
        {
            // n copies of c; used to pre-fill results with noData or NaN before selected slots are
            // overwritten.
            double[] xs = new Double[n];
            for (int i = 0; i < n; i++) xs[i] = c;
            return xs;
        }

        public static float[] Uniform(int n, float c)
        {
            float[] xs = new float[n];
            for (int i = 0; i < n; i++) xs[i] = c;
            return xs;
        }

        public static float[] Uniform(long n, float c)
        {
            // Long-count overload, so arrays sized by long values can be filled directly.
            float[] xs = new float[n];
            for (long i = 0; i < n; i++) xs[i] = c;
            return xs;
        }

        public static int[] Uniform(int n, int c)
        {
            // Int fill, e.g. Uniform(3, -1) gives {-1,-1,-1}.
            int[] xs = new Int32[n];
            for (int i = 0; i < n; i++) xs[i] = c;

            return xs;
        }

        public static long[] Uniform(int n, long c)
        {
            long[] xs = new long[n];
            for (int i = 0; i < n; i++) xs[i] = c;

            return xs;
        }

        public static byte[] Uniform(int n, byte c)
        {
            byte[] xs = new Byte[n];
            for (int i = 0; i < n; i++) xs[i] = c;

            return xs;
        }

        public static byte[] Uniform(long n, byte c)
        {
            // Byte fill with a long count; the index also runs in long.
            byte[] xs = new byte[n];
            for (long i = 0; i < n; i++) xs[i] = c;

            return xs;
        }

        public static bool[] Uniform(int n, bool c)
        {
            bool[] xs = new bool[n];
            for (int i = 0; i < n; i++) xs[i] = c;

            return xs;
        }

        public static DateTime[] Uniform(int n, DateTime c)
        {
            DateTime[] xs = new DateTime[n];
            for (int i = 0; i < n; i++) xs[i] = c;
            return xs;
        }

        public static string[] Uniform(int n, string c)
        {
            // Every slot refers to the same string c; a null c gives an array of nulls.
            string[] xs = new String[n];
            for (int i = 0; i < n; i++) xs[i] = c;
            return xs;
        }

        public static int[] Concate(int[] x1, int[] x2)
        {
            // 0-based indexes
            int[] x = new Int32[x1.Length + x2.Length];
            for (int i1 = 0; i1 < x1.Length; i1++)
                x[i1] = x1[i1];

            for (int i2 = 0; i2 < x2.Length; i2++)
                x[x1.Length + i2] = x2[i2];

            return x;
        }

        public static int[] Concate(int[] x1, int x2)
        {
            // 0-based indexes            
            int[] x = new Int32[x1.Length + 1];
            for (int i1 = 0; i1 < x1.Length; i1++)
                x[i1] = x1[i1];

            x[x1.Length] = x2;

            return x;
        }

        public static float[] Concate(float[] x1, float[] x2)
        {
            // 0-based indexes
            float[] x = new float[x1.Length + x2.Length];
            for (int i1 = 0; i1 < x1.Length; i1++)
                x[i1] = x1[i1];

            for (int i2 = 0; i2 < x2.Length; i2++)
                x[x1.Length + i2] = x2[i2];

            return x;
        }

        public static float[] Concate(float[] x1, float x2)
        {
            // 0-based indexes
            float[] x = new float[x1.Length + 1];
            for (int i1 = 0; i1 < x1.Length; i1++)
                x[i1] = x1[i1];

            x[x1.Length] = x2;

            return x;
        }

        public static double[] Concate(double[] x1, double[] x2)
        {
            // 0-based indexes
            double[] x = new double[x1.Length + x2.Length];
            for (int i1 = 0; i1 < x1.Length; i1++)
                x[i1] = x1[i1];

            for (int i2 = 0; i2 < x2.Length; i2++)
                x[x1.Length + i2] = x2[i2];

            return x;
        }

        public static double[] Concate(double[] x1, double x2)
        {
            // 0-based indexes
            double[] x = new double[x1.Length + 1];
            for (int i1 = 0; i1 < x1.Length; i1++)
                x[i1] = x1[i1];

            x[x1.Length] = x2;

            return x;
        }


        /// <summary>
        /// Clamps each element into [xmin, xmax] in a new array. The lower test runs first, so if
        /// xmin &gt; xmax a small value becomes xmin even though that exceeds xmax. NaN passes
        /// through unchanged because both comparisons are false.
        /// </summary>
        public static float[] Bound(float[] x, float xmin, float xmax)
        {
            float[] nx = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] < xmin) nx[i] = xmin;
                else if (x[i] > xmax) nx[i] = xmax;
                else nx[i] = x[i];
            }
            return nx;
        }

        public static double[] Bound(double[] x, double xmin, double xmax)
        {
            double[] nx = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] < xmin) nx[i] = xmin;
                else if (x[i] > xmax) nx[i] = xmax;
                else nx[i] = x[i];
            }
            return nx;
        }

        public static int[] Bound(int[] x, int xmin, int xmax)
        {
            int[] nx = new Int32[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] < xmin) nx[i] = xmin;
                else if (x[i] > xmax) nx[i] = xmax;
                else nx[i] = x[i];
            }
            return nx;
        }

        /// <summary>
        /// Math.Round uses the default half-to-even rule, so 2.5 becomes 2 and 3.5 becomes 4.
        /// Convert.ToInt32 throws OverflowException for NaN or values outside the int range.
        /// </summary>
        public static int[] Round(float[] x)
        {
            int[] nx = new int[x.Length];
            for (int i = 0; i < x.Length; i++)
                nx[i] = Convert.ToInt32(Math.Round(x[i]));
            return nx;
        }

        public static int[] Round(double[] x)
        {
            int[] nx = new int[x.Length];
            for (int i = 0; i < x.Length; i++)
                nx[i] = Convert.ToInt32(Math.Round(x[i]));
            return nx;
        }

        /// <summary>
        /// Rounds to whole numbers but keeps doubles, so out-of-range values stay representable;
        /// ties go to even.
        /// </summary>
        public static double[] RoundD(double[] x)
        {
            double[] nx = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
                nx[i] = Math.Round(x[i]);
            return nx;
        }

        /// <summary>
        /// Rounds to nDec decimals with the half-to-even rule; Math.Round requires nDec in 0..15.
        /// </summary>
        public static double[] RoundD(double[] x, int nDec)
        {
            double[] nx = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
                nx[i] = Math.Round(x[i], nDec);
            return nx;
        }

        /// <summary>
        /// Rounds through double and casts back, so the stored float is the nearest float to the
        /// rounded decimal, not necessarily an exact decimal.
        /// </summary>
        public static float[] RoundD(float[] x, int nDec)
        {
            float[] nx = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
                nx[i] = (float)Math.Round(x[i], nDec);
            return nx;
        }

        /// <summary>
        /// Floor goes toward negative infinity, so -1.2 becomes -2. CompareSpatialArrays relies on
        /// this to find the cell that contains a line position.
        /// </summary>
        public static int[] Floor(float[] x)
        {
            int[] nx = new int[x.Length];
            for (int i = 0; i < x.Length; i++)
                nx[i] = Convert.ToInt32(Math.Floor(x[i]));
            return nx;
        }

        public static int[] Floor(double[] x)
        {
            int[] nx = new int[x.Length];
            for (int i = 0; i < x.Length; i++)
                nx[i] = Convert.ToInt32(Math.Floor(x[i]));
            return nx;
        }

        /// <summary>
        /// Math.Abs(int.MinValue) has no positive int result and throws OverflowException.
        /// </summary>
        public static int[] Abs(int[] x)
        {
            int[] nx = new int[x.Length];
            for (int i = 0; i < x.Length; i++)
                nx[i] = Math.Abs(x[i]);
            return nx;
        }

        public static double[] Abs(double[] x)
        {
            double[] nx = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
                nx[i] = Math.Abs(x[i]);
            return nx;
        }

        /// <summary>
        /// Rounds half to even, like Round(double[]), but converts with a plain cast instead of
        /// Convert.ToInt32, so out-of-range values do not throw in an unchecked context.
        /// </summary>
        public static int[] ToInt(double[] x)
        {
            int[] i1 = new Int32[x.Length];
            for (int i = 0; i < x.Length; i++)
                i1[i] = (int)Math.Round((double)(x[i]));

            return i1;
        }

        /// <summary>
        /// Every entry that does not parse as an Int32 becomes NoData, including null, empty and
        /// decimal text such as "1.5". Parsing follows the current culture.
        /// </summary>
        public static int[] ToInt(string[] x, int NoData)
        {
            int[] i1 = new Int32[x.Length];

            for (int i = 0; i < x.Length; i++)
            {
                if (!Int32.TryParse(x[i], out i1[i]))
                    i1[i] = NoData;
            }

            return i1;
        }


        public static float[] ToFloat(int[] x)
        {
            float[] x1 = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
                x1[i] = Convert.ToSingle(x[i]);
            return x1;
        }

        public static float[] ToFloat(double[] x)
        {
            float[] x1 = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
                x1[i] = Convert.ToSingle(x[i]);
            return x1;
        }

        /// <summary>
        /// float.TryParse follows the current culture, so the decimal separator it accepts depends
        /// on the thread's culture. Unparsable entries become NoData.
        /// </summary>
        public static float[] ToFloat(string[] x, float NoData)
        {
            float[] x1 = new float[x.Length];

            for (int i = 0; i < x.Length; i++)
            {
                if (!float.TryParse(x[i], out x1[i]))
                    x1[i] = NoData;
            }

            return x1;
        }

        public static double[] ToDouble(int[] x)
        {
            double[] x1 = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
                x1[i] = Convert.ToDouble(x[i]);
            return x1;
        }

        public static double[] ToDouble(float[] x)
        {
            double[] x1 = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
                x1[i] = Convert.ToDouble(x[i]);
            return x1;
        }

        /// <summary>
        /// Double parse with the same culture and NoData rules as the float overload.
        /// </summary>
        public static double[] ToDouble(string[] x, double NoData)
        {
            double[] x1 = new double[x.Length];

            for (int i = 0; i < x.Length; i++)
            {
                if (!double.TryParse(x[i], out x1[i]))
                    x1[i] = NoData;
            }

            return x1;
        }

        /// <summary>
        /// Fractional days from D0, negative for dates before D0. For example D0 at noon and D at
        /// 06:00 the next day gives 0.75.
        /// </summary>
        public static double[] ToTotalDays(DateTime[] D, DateTime D0)
        {

            double[] tKx = new double[D.Length];
            for (int i = 0; i < D.Length; i++) 
                tKx[i] = D[i].Subtract(D0).TotalDays;

            return tKx;
        }

        /// <summary>
        /// Joins the values with the separator. The array must be non-empty because x[0] is read
        /// first; a single element returns just that value.
        /// </summary>
        public static string ToStringA(int[] x, string separator)
        {
            string s = x[0].ToString("0");
            for (int i = 1; i < x.Length; i++) s += separator + x[i].ToString("0");
            return s;
        }

        public static string ToStringA(long[] x, string separator)
        {
            string s = x[0].ToString("0");
            for (int i = 1; i < x.Length; i++) s += separator + x[i].ToString("0");
            return s;
        }


        public static string ToStringA(double[] x, string separator)
        {
            // Plain ToString follows the current culture, so the decimal separator may clash with
            // a separator such as ",".
            string s = x[0].ToString();
            for (int i = 1; i < x.Length; i++) s += separator + x[i].ToString();
            return s;
        }

        public static string ToStringA(double[] x, string separator, string sFormat)
        {
            // Same join, with each double formatted by sFormat, e.g. "0.00" gives two decimals.
            string s = x[0].ToString(sFormat);
            for (int i = 1; i < x.Length; i++) s += separator + x[i].ToString(sFormat);
            return s;
        }

        public static string ToStringA(string[] x, string separator)
        {
            // String join; null entries contribute nothing between separators.
            string s = x[0];
            for (int i = 1; i < x.Length; i++) s += separator + x[i];
            return s;
        }

        /// <summary>
        /// Adds x0 to each element in a new array.
        /// </summary>
        public static float[] AddOffset(float[] x, float x0)
        {
            float[] y = new float[x.Length];
            for (int i = 0; i < x.Length; i++) y[i] = x[i] + x0;
            return y;
        }

        public static double[] AddOffset(double[] x, double x0)
        {
            double[] y = new double[x.Length];
            for (int i = 0; i < x.Length; i++) y[i] = x[i] + x0;
            return y;
        }

        /// <summary>
        /// Multiplies each element by f in a new array.
        /// </summary>
        public static float[] MultFactor(float[] x, float f)
        {
            float[] y = new float[x.Length];
            for (int i = 0; i < x.Length; i++) y[i] = x[i] * f;
            return y;
        }

        public static double[] MultFactor(double[] x, double f)
        {
            double[] y = new double[x.Length];
            for (int i = 0; i < x.Length; i++) y[i] = x[i] * f;
            return y;
        }

        /// <summary>
        /// Inserts xi into ascending x unless an existing value lies within tol of it, in which
        /// case the same array instance x is returned. Otherwise xi goes before the first element
        /// larger than it, or at the end. For example x = {1,3,5}, tol = 0.5: xi = 4 gives
        /// {1,3,4,5}, while xi = 3.2 returns x unchanged.
        /// </summary>
        public static float[] InsertNew(float[] x, float xi, float tol)
        {
            float[] x1;

            bool okInsert = true;
            for (int i = 0; i < x.Length; i++)
            {
                if (Math.Abs(x[i] - xi) <= tol)
                {
                    okInsert = false;
                    i = x.Length;
                }
            }

            if (okInsert == true)
            {
                x1 = new float[x.Length + 1];
                int i1 = 0;
                foreach (float f in x)
                {
                    // From here on okInsert means "not yet placed", so xi is written at most once.
                    if (okInsert && xi < f)
                    {
                        x1[i1] = xi;
                        i1++;
                        okInsert = false;
                    }

                    x1[i1] = f;
                    i1++;
                }
                // If no element exceeded xi, the last slot is still free and xi is appended.
                if (okInsert) x1[i1] = xi;
            }
            else x1 = x;

            return x1;
        }

        /// <summary>
        /// Reversed copy: foreach reads front to back while n counts down from the end.
        /// </summary>
        public static byte[] Reflection(byte[] x)
        {
            byte[] y = new byte[x.Length];
            int n = x.Length;
            foreach (byte f in x) // reads Ascending
            {
                n--;
                y[n] = f;
            }

            return y;
        }

        /// <summary>
        /// Int reverse, e.g. {1,2,3} gives {3,2,1}.
        /// </summary>
        public static int[] Reflection(int[] x)
        {
            int[] y = new int[x.Length];
            int n = x.Length;
            foreach (int f in x) // reads Ascending
            {
                n--;
                y[n] = f;
            }

            return y;
        }

        public static double[] Reflection(double[] x)
        {
            double[] y = new double[x.Length];
            int n = x.Length;
            foreach (double f in x) // reads Ascending
            {
                n--;
                y[n] = f;
            }

            return y;
        }

        public static void Swapping(int[] x, int k1, int k2)
        {
            // Exchanges two elements in place; the bubble sorts in Sort and CompareSpatialArrays
            // use it.
            int x1 = x[k1];
            x[k1] = x[k2];
            x[k2] = x1;
        }

        public static void Swapping(float[] x, int k1, int k2)
        {
            float x1 = x[k1];
            x[k1] = x[k2];
            x[k2] = x1;
        }

        public static void Swapping(double[] x, int k1, int k2)
        {
            double x1 = x[k1];
            x[k1] = x[k2];
            x[k2] = x1;
        }

        public static void Swapping(bool[] x, int k1, int k2)
        {
            bool x1 = x[k1];
            x[k1] = x[k2];
            x[k2] = x1;
        }

        public static void Swapping(string[] x, int k1, int k2)
        {
            string x1 = x[k1];
            x[k1] = x[k2];
            x[k2] = x1;
        }

        /// <summary>
        /// Shifts x[k+1..n-1] one place left in place, overwriting x[k]. The array length is
        /// unchanged and x[n-1] keeps its old value, so the caller must treat the logical count as
        /// n-1 from then on.
        /// </summary>
        public static void Removing(int[] x, int k, int n)
        {
            for (int i = k; i < (n - 1); i++)
            {
                x[i] = x[i + 1];
            }
        }

        public static void Removing(float[] x, int k, int n)
        {
            // Float in-place removal with the same shifting rule.
            for (int i = k; i < (n - 1); i++)
            {
                x[i] = x[i + 1];
            }
        }

        public static void Removing(double[] x, int k, int n)
        {
            for (int i = k; i < (n - 1); i++)
            {
                x[i] = x[i + 1];
            }
        }


        public static int[] Delete(int[] x, int k)
        {
            // Returns a new array without element k; for example {a,b,c} with k = 1 gives {a,c}. k
            // must be 0..Length-1. An empty input fails when the length -1 array is allocated.
            int n = x.Length - 1;
            int[] nx = new Int32[n];

            for (int i = 0; i < (k); i++) nx[i] = x[i];
            for (int i = k; i < (n); i++) nx[i] = x[i + 1];

            return nx;
        }

        public static double[] Delete(double[] x, int k)
        {
            // Double deletion with the same index rule.
            int n = x.Length - 1;
            double[] nx = new double[n];

            for (int i = 0; i < (k); i++) nx[i] = x[i];
            for (int i = k; i < (n); i++) nx[i] = x[i + 1];

            return nx;
        }

        public static bool[] Delete(bool[] x, int k)
        {
            int n = x.Length - 1;
            bool[] nx = new bool[n];

            for (int i = 0; i < (k); i++) nx[i] = x[i];
            for (int i = k; i < (n); i++) nx[i] = x[i + 1];

            return nx;
        }

        public static string[] Delete(string[] x, int k)
        {
            int n = x.Length - 1;
            string[] nx = new String[n];

            for (int i = 0; i < (k); i++) nx[i] = x[i];
            for (int i = k; i < (n); i++) nx[i] = x[i + 1];

            return nx;
        }

        public static int[] DeleteRepeated(int[] x)
        {
            // Returns the distinct values in ascending order. It copies, sorts, keeps each element
            // that differs from its predecessor, then trims to k1 entries. For example {3,1,3,2}
            // sorts to {1,2,3,3} and gives {1,2,3}. Arrays of length 0 or 1 are returned as the
            // same instance.
            int[] x1 = x;
            int n = x1.Length;
            if (n > 1)
            {
                x1 = Copy(x);
                Array.Sort(x1);
                // k1 is the write position; slot 0 is kept as the first distinct value.
                int k1 = (x1.Length > 0) ? 1 : 0;

                for (int k = 1; k < x1.Length; k++)
                {
                    if (x1[k] != x1[k - 1])
                    {
                        x1[k1] = x1[k];
                        k1++;
                    }
                }
                x1 = Copy(x1, 0, k1 - 1);
            }

            return x1;
        }


        public static long[] DeleteRepeated(long[] x)
        {
            // Long version of the sort-and-compact de-duplication.
            long[] x1 = x;
            int n = x1.Length;
            if (n > 1)
            {
                x1 = Copy(x);
                Array.Sort(x1);
                int k1 = (x1.Length > 0) ? 1 : 0;

                for (int k = 1; k < x1.Length; k++)
                {
                    if (x1[k] != x1[k - 1])
                    {
                        x1[k1] = x1[k];
                        k1++;
                    }
                }
                x1 = Copy(x1, 0, k1 - 1);
            }

            return x1;
        }

        public static string[] DeleteRepeated(string[] s)
        {
            // Sorts with Array.Sort's default string comparer, then compares each string only with
            // its neighbour, ignoring case. Merging therefore depends on case variants landing
            // next to each other after the sort. The first string of each run is kept.
            string[] x = s;
            int n = x.Length;
            if (n > 1)
            {
                x = Copy(s);
                Array.Sort(x);
                int k1 = (x.Length > 0) ? 1 : 0;

                for (int k = 1; k < x.Length; k++)
                {
                    if (!x[k].Equals(x[k - 1], StringComparison.OrdinalIgnoreCase))
                    {
                        x[k1] = x[k];
                        k1++;
                    }
                }
                x = Copy(x, 0, k1 - 1);
            }

            return x;
        }

        public static string[] DeleteRepeated(string[] s, bool okSort)
        {
            // Same de-duplication, but xi carries each string's original position through the
            // sort. With okSort false the survivors come back in order of first appearance; with
            // okSort true they stay sorted. Example {"c","a","c","b"}: sorted {"a","b","c","c"},
            // original positions 1, 3 and min(0,2) = 0, so okSort false gives {"c","a","b"}.
            string[] x = s;
            int n = x.Length;
            if (n > 1)
            {
                x = Copy(s);
                int[] xi = Index(n);
                Array.Sort(x, xi);
                int k1 = (n > 0) ? 1 : 0;
                for (int k = 1; k < n; k++)
                {
                    if (!x[k].Equals(x[k - 1], StringComparison.OrdinalIgnoreCase))
                    {
                        x[k1] = x[k];
                        xi[k1] = xi[k];
                        k1++;
                    }
                    else
                    {
                        // Each kept group remembers the smallest original index of its members.
                        // This makes the first-appearance order independent of how the unstable
                        // Array.Sort ordered equal keys.
                        if (xi[k1 - 1] > xi[k]) xi[k1 - 1] = xi[k];
                    }
                }

                x = Copy(x, 0, k1 - 1);
                xi = Copy(xi, 0, k1 - 1);

                // Array.Sort(keys, items) sorts xi and moves each string along with its index.
                if (!okSort) Array.Sort(xi, x);
            }

            return x;
        }

        public static float[] DeleteRepeated(float[] x, float tol)
        {
            // Sorted values with near-duplicates removed. An element is kept only if it exceeds
            // its sorted predecessor by more than tol, whether or not that predecessor was kept. A
            // chain of small steps therefore collapses to its first value even when the chain is
            // wider than tol. For example tol = 0.5 with {0, 0.4, 0.8, 2} gives {0, 2}.
            float[] nx = x;
            int n = nx.Length;
            if (n > 1)
            {
                nx = Copy(x);
                Array.Sort(nx);
                int k1 = (nx.Length > 0) ? 1 : 0;

                for (int k = 1; k < nx.Length; k++)
                {
                    if ((nx[k] - nx[k - 1]) > tol)
                    {
                        nx[k1] = nx[k];
                        k1++;
                    }
                }
                nx = Copy(nx, 0, k1 - 1);
            }

            return nx;
        }


        public static float[] DeleteRepeated(float[] x, float tol, float dxminus, float dxplus)
        {
            // Sorts a copy and replaces each cluster, meaning values within tol of the cluster's
            // first value, with two points: the first minus dxminus and the cluster's second
            // member plus dxplus. Isolated values are copied. For example tol = 0.1, dxminus =
            // dxplus = 0.5, {1, 1.05, 3, 5} gives {0.5, 1.55, 3, 5}. Inputs with fewer than two
            // values are returned unchanged.
            float[] nx = x;
            int n = nx.Length;
            if (n > 1)
            {
                System.Collections.Generic.List<float> xList = new System.Collections.Generic.List<float>();

                nx = Copy(x);
                Array.Sort(nx);
                for (int k = 0; k < nx.Length - 1; k++)
                {
                    int l = k + 1;
                    while (l < x.Length && ((nx[l] - nx[k]) <= tol)) l++;
                    if (l == k + 1)
                    {
                        xList.Add(nx[k]);
                        // The for loop stops before the last index, so the final value is added
                        // here when it follows directly.
                        if (l == (nx.Length - 1)) xList.Add(nx[l]);
                    }
                    else
                    {
                        xList.Add(nx[k] - dxminus);
                        xList.Add(nx[k + 1] + dxplus);

                        // Jumps to the cluster's last member; the loop's k++ then lands on l, the
                        // first value outside the cluster.
                        k = l - 1;

                        if (l == (nx.Length - 1)) xList.Add(nx[l]);
                    }
                }

                nx = xList.ToArray();
            }

            return nx;
        }

        public static int DeleteRepeated(double[] x, DateTime[] T, double noData, out double[] x1, out DateTime[] T1)
        {
            // Collapses runs of consecutive equal timestamps into one sample whose value is the
            // mean of the run's non-noData values, and drops runs that are all noData. Equal times
            // must be adjacent, e.g. T sorted. Returns the kept count j. Example x = {1, 3,
            // noData, 5}, T = {t0, t0, t1, t2} gives x1 = {2, 5}, T1 = {t0, t2} and returns 2.
            int nx = x.Length;
            x1 = new double[nx];
            T1 = new DateTime[nx];

            int j = 0;
            for (int i = 0; i < nx; i++)
            {
                int i1 = i + 1;
                // Multiplying by n (0 or 1) keeps noData out of the sum, while n1 counts only
                // valid samples for the mean.
                double n = (x[i] == noData) ? 0 : 1;
                double n1 = n;
                x1[j] = x[i]*n;
                T1[j] = T[i];

                while ((i1 < nx) && (T[i] == T[i1]))
                {
                    n = (x[i1] == noData) ? 0 : 1;
                    n1 += n;

                    x1[j] += x[i1] * n;
                    // Moves the outer index onto the run's last sample, so the for loop's i++
                    // continues after the run.
                    i = i1; i1 = i + 1;
                }

                if (n1 > 0)
                {
                    x1[j] /= n1;
                    j++;
                }
            }

            // The outputs are trimmed only when fewer than nx samples survive; j = 0 yields empty
            // arrays through Copy(…, 0, -1).
            if (j < nx)
            {
                x1 = Copy(x1, 0, j-1);
                T1 = Copy(T1, 0, j-1);
            }

            return j;
        }

        public static DateTime[] DeleteRepeated(DateTime[] d)
        {
            // Distinct DateTimes in ascending order, compared by exact equality.
            DateTime[] x = d;
            int n = x.Length;
            if (n > 1)
            {
                x = Copy(d);
                Array.Sort(x);
                int k1 = (x.Length > 0) ? 1 : 0;

                for (int k = 1; k < x.Length; k++)
                {
                    if (x[k] != x[k - 1])
                    {
                        x[k1] = x[k];
                        k1++;
                    }
                }
                x = Copy(x, 0, k1 - 1);
            }

            return x;
        }

        public static int[] DeleteBound(int[] x, int xmin, int xmax)
        {
            // Keeps values inside [xmin, xmax], bounds included, in their original order, then
            // trims with ReDim. For example {5,-1,3} with bounds [0,4] gives {3}.
            int[] x1 = new Int32[x.Length];
            int n = 0;
            foreach (int f in x)
            {
                if (xmin <= f && f <= xmax)
                {
                    x1[n] = f;
                    n++;
                }
            }

            return ReDim(x1, n);
        }

        public static float[] DeleteBound(float[] x, float xmin, float xmax)
        {
            // Float bound filter; NaN entries fail both comparisons and are dropped.
            float[] x1 = new float[x.Length];
            int n = 0;
            foreach (float f in x)
            {
                if (xmin <= f && f <= xmax)
                {
                    x1[n] = f;
                    n++;
                }
            }

            return ReDim(x1, n);
        }

        public static double[] DeleteBound(double[] x, double xmin, double xmax)
        {
            double[] x1 = new double[x.Length];
            int n = 0;
            foreach (double f in x)
            {
                if (xmin <= f && f <= xmax)
                {
                    x1[n] = f;
                    n++;
                }
            }

            return ReDim(x1, n);
        }

        public static double[] Interpolate(double[] x, double x0, double y0, double x1, double y1)
        {
            // Evaluates the straight line through (x0,y0) and (x1,y1) at each x and extrapolates
            // outside the two points. For example (0,10) and (2,20) give 15 at x = 1 and 30 at x =
            // 4. x1 == x0 makes the slope infinite or NaN.
            double a1 = (y1 - y0) / (x1 - x0);
            double a0 = -x0 * a1 + y0;
            double[] y = LinearT(x, a1, a0);

            return y;
        }

        public static double[] InsertMidPoints(double[] x)
        {
            // each two succesive points centroid is added between them
            // linear extrapolation of adjacent cross sections is used to predict intermediate section points

            int nx = x.Length;
            // With fewer than two points there is nothing to insert between, so a copy is
            // returned.
            if (nx <= 1) return Copy(x);

            // estimate 1/2 spacing of x
            double[] x0h = new double[nx];
            // x0h is a spacing estimate per point: one-sided at the two ends and a central
            // difference inside.
            x0h[0] = x[1] - x[0];
            for (int i = 1; i < nx - 1; i++)
                x0h[i] = (x[i + 1] - x[i - 1]) / 2.0;
            x0h[nx - 1] = x[nx - 1] - x[nx - 2];

            // The result has 2n-1 points: originals at even positions and one new point between
            // each neighbouring pair. Example x = {0,1,3}: x0h = {1,1.5,2}; between 0 and 1, xMidL
            // = 0.5 and xMidR = 0.375 give 0.4375; between 1 and 3 the new point is 1.9375.
            int nx1 = nx * 2 - 1;
            double[] x1 = new double[nx1];

            for (int i = 0; i < nx - 1; i++)
            {
                x1[2 * i] = x[i];
                double x0 = x[i + 1] - x[i];
                // Each side steps toward the gap by a quarter of (its local spacing + the gap).
                // For equal spacing h both sides give x[i] + h/2.
                double xMidL = x[i] + 0.5 * (x0h[i] + x0) / 2.0;
                double xMidR = x[i + 1] - 0.5 * (x0 + x0h[i + 1]) / 2.0;
                x1[2 * i + 1] = (xMidL + xMidR) / 2.0;
            }
            x1[nx1 - 1] = x[nx - 1];

            return x1;
        }

        /// <summary>
        /// Returns n values starting at xmin. With okdx false the step is (xmax-xmin)/n, so xmax
        /// itself is not reached: (0, 10, 5) gives {0,2,4,6,8}. With okdx true the xmax argument is
        /// the step: (0, 2.5, 4, true) gives {0, 2.5, 5, 7.5}. Values are built by repeated
        /// addition, so rounding can build up over long runs.
        /// </summary>
        public static float[] Linspace(float xmin, float xmax, int n, bool okdx)
        {
            float dx;
            if (okdx)
            {
                dx = xmax;
            }
            else
            {
                dx = (xmax - xmin) / n;
            }

            float[] xs = new float[n];
            float xcurrent = xmin;
            for (int i = 0; i < n; i++)
            {
                xs[i] = xcurrent;
                xcurrent += dx;
            }

            return xs;
        }

        /// <summary>
        /// Double form of the same spacing rules; CompareSpatialArrays calls it with okdx true to
        /// list grid line positions.
        /// </summary>
        public static double[] Linspace(double xmin, double xmax, int n, bool okdx)
        {
            double dx;
            if (okdx)
            {
                dx = xmax;
            }
            else
            {
                dx = (xmax - xmin) / n;
            }

            double[] xs = new double[n];
            double xcurrent = xmin;
            for (int i = 0; i < n; i++)
            {
                xs[i] = xcurrent;
                xcurrent += dx;
            }

            return xs;
        }


        /// <summary>
        /// Applies y = a1*x + a0 to each element; a1 = 2, a0 = 1 maps 3 to 7.
        /// </summary>
        public static float[] LinearT(float[] x, float a1, float a0)
        {
            // a0: offset; a1: factor
            float[] x1 = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                x1[i] = a1 * x[i] + a0;
            }

            return x1;
        }

        /// <summary>
        /// Double linear map; Interpolate and CompareSpatialArrays build on it.
        /// </summary>
        public static double[] LinearT(double[] x, double a1, double a0)
        {
            // a0: offset; a1: factor
            double[] x1 = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                x1[i] = a1 * x[i] + a0;
            }

            return x1;
        }

        /// <summary>
        /// Maps the series (t, x) onto target times t1 by linear interpolation with gap limits and
        /// leaves noData where no rule applies. t and x are sorted in place together by t, and t1
        /// is sorted in place, so the result lines up with the sorted t1. noData samples are never
        /// used as anchors. Three passes share k0, k1 and kd: targets before the first valid
        /// sample, targets between valid samples, and targets after the last one.
        /// </summary>
        public static float[] Resampling(float[] x, float[] t, float[] t1, float dtInterpMax, float dtExtrapMax, float noData)
        {

            Array.Sort(t, x);

            // test dtExtrapMax was not too large (ideally should be 1/4 or 1/5)
            if (dtInterpMax < 0) dtInterpMax = 0;
            // Negative limits become 0, and dtExtrapMax is capped at half of dtInterpMax; for
            // example dtInterpMax = 10 and dtExtrapMax = 8 give 5.
            if (dtExtrapMax < 0) dtExtrapMax = 0;
            else if (dtExtrapMax * 2 > dtInterpMax) dtExtrapMax = dtInterpMax / 2.0f;

            Array.Sort(t1);

            // inital guess... sorted both
            float[] x1 = Uniform(t1.Length, noData);

            // k0 becomes the first valid sample. At least one valid sample is needed, because
            // t[k0] is read below whenever t1 is non-empty.
            int k0 = 0;
            while (k0 < x.Length && x[k0] == noData) k0++;

            // extrapolation for entry dates smaller than valid range
            int kd = 0;
            // Targets earlier than the first valid time take its value only within dtExtrapMax. kd
            // counts these targets so the next pass starts after them.
            for (int k = kd; k < t1.Length; k++)
            {
                if (t1[k] < t[k0])
                {
                    if (t[k0] - t1[k] <= dtExtrapMax)
                    {
                        x1[k] = x[k0];
                    }
                    kd++;
                }
                else k = t1.Length;
            }

            // k1 is the next valid sample after k0; together they form the interpolation bracket.
            int k1 = k0 + 1;
            while (k1 < x.Length && x[k1] == noData) k1++;

            // interpolation for entry dates between valid range
            for (int k = kd; k < t1.Length; k++)
            {

                // Slides the valid pair forward until it brackets t1[k]. Because t1 is sorted, the
                // pair never moves back.
                while ((k1 < x.Length) && !(t[k0] <= t1[k] && t1[k] <= t[k1]))
                {
                    k0 = k1;
                    k1 = k0 + 1;
                    while (k1 < x.Length && x[k1] == noData) k1++;
                }

                if (k1 < x.Length)
                {
                    // If the pair's gap is within dtInterpMax, the value is interpolated: anchors
                    // (0,10) and (4,30) give 15 at time 1. Otherwise the nearest anchor's value is
                    // used only within dtExtrapMax, with the right anchor tried first.
                    if (t[k1] - t[k0] <= dtInterpMax)
                    {
                        // linear interpolation: y=mx+b
                        x1[k] = ((x[k1] - x[k0]) / (t[k1] - t[k0])) * (t1[k] - t[k0]) + x[k0];
                    }
                    else if (t[k1] - t1[k] <= dtExtrapMax)
                    {
                        x1[k] = x[k1];
                    }
                    else if (t1[k] - t[k0] <= dtExtrapMax)
                    {
                        x1[k] = x[k0];
                    }
                    // kd advances even when no value was set, so the tail pass starts at the first
                    // target past the last bracket.
                    kd++;
                }
                else k = t1.Length;
            }

            // extrapolation for last values valid range
            for (int k = kd; k < t1.Length; k++)
            {
                // k0 now holds the last valid sample. Later targets within dtExtrapMax copy its
                // value, and the first target further away ends the pass because t1 is sorted.
                if (t1[k] - t[k0] <= dtExtrapMax)
                {
                    x1[k] = x[k0];
                }
                else k = t1.Length;
            }

            return x1;
        }

        /// <summary>
        /// Double overload with the same sorting side effects, gap limits and three-pass structure.
        /// </summary>
        public static double[] Resampling(double[] x, double[] t, double[] t1, double dtInterpMax, double dtExtrapMax, double noData)
        {

            // t and x must have the same length because Array.Sort(keys, items) reorders both.
            Array.Sort(t, x);

            // test dtExtrapMax was not too large (ideally should be 1/4 or 1/5)
            if (dtInterpMax < 0) dtInterpMax = 0;
            if (dtExtrapMax < 0) dtExtrapMax = 0;
            else if (dtExtrapMax * 2 > dtInterpMax) dtExtrapMax = dtInterpMax / 2.0;

            Array.Sort(t1);

            // inital guess... sorted both
            double[] x1 = Uniform(t1.Length, noData);

            int k0 = 0;
            while (k0 < x.Length && x[k0] == noData) k0++;

            // extrapolation for entry dates smaller than valid range
            int kd = 0;
            for (int k = kd; k < t1.Length; k++)
            {
                if (t1[k] < t[k0])
                {
                    if (t[k0] - t1[k] <= dtExtrapMax)
                    {
                        x1[k] = x[k0];
                    }
                    kd++;
                }
                else k = t1.Length;
            }

            int k1 = k0 + 1;
            while (k1 < x.Length && x[k1] == noData) k1++;

            // interpolation for entry dates between valid range
            for (int k = kd; k < t1.Length; k++)
            {

                while ((k1 < x.Length) && !(t[k0] <= t1[k] && t1[k] <= t[k1]))
                {
                    k0 = k1;
                    k1 = k0 + 1;
                    while (k1 < x.Length && x[k1] == noData) k1++;
                }

                if (k1 < x.Length)
                {
                    // linear interpolation: y=mx+b
                    if (t[k1] - t[k0] <= dtInterpMax)
                        x1[k] = ((x[k1] - x[k0]) / (t[k1] - t[k0])) * (t1[k] - t[k0]) + x[k0];
                    else if (t[k1] - t1[k] <= dtExtrapMax)
                        x1[k] = x[k1];
                    else if (t1[k] - t[k0] <= dtExtrapMax)
                        x1[k] = x[k0];
                    kd++;
                }
                else k = t1.Length;
            }

            // extrapolation for last values valid range
            for (int k = kd; k < t1.Length; k++)
            {
                if (t1[k] - t[k0] <= dtExtrapMax)
                {
                    x1[k] = x[k0];
                }
                else k = t1.Length;
            }

            return x1;
        }

        public static int FindDateRange(DateTime[] T, DateTime T1, DateTime T2, out int k1, out int k2)
        {
            // Counts dates inside [T1, T2], bounds included, and outputs the first (k1) and last
            // (k2) matching positions; both stay -1 when nothing matches. T need not be sorted, so
            // entries between k1 and k2 may fall outside the range. The returned count, not
            // k2-k1+1, is exact.
            k1 = -1; k2 = -1;
            int kd = 0;
            for (int i = 0; i < T.Length; i++)
            {
                if ((T1 <= T[i]) && (T[i] <= T2))
                {
                    if (k1 == -1) k1 = i;
                    k2 = i;
                    kd++;
                }
            }
            return kd;
        }

        public static double[] Date2JulianDay(DateTime[] T)
        {
            // Applies Math0D.GetJulianDay to each date; the running-average and gap-filling code
            // below treat the results as positions in a 366-day cycle.
            double[] Tj = new double[T.Length];
            for (int i = 0; i < T.Length; i++)
            {
                Tj[i] = Math0D.GetJulianDay(T[i]);
            }

            return Tj;
        }


        public static double[] FindJDRunningAverage(double[] x, DateTime[] T, int halfWidthRA, double noData)
        {
            // Builds a 366-slot climatology. Each valid sample is added to its day slot and to
            // halfWidthRA slots on each side, wrapping round the cycle, and each slot is then
            // divided by its count. Slots with no contributions get noData. Example halfWidthRA =
            // 1 and one sample of 4 at JD 10.5: slots 9, 10 and 11 each average to 4.
            double[] JD = Date2JulianDay(T);
            int nJD = 366;
            double[] x1 = new double[nJD];
            int[] nx1 = new Int32[nJD];

            for (int i = 0; i < T.Length; i++)
            {
                if (x[i] != noData)
                {
                    // Math.Round(JD - 0.5, 0) rounds half to even, and the result is clamped into
                    // 0..365 so out-of-range day values fall into the edge slots.
                    int k = (int)Math.Round(JD[i] - 0.5, 0);
                    if (k < 0) k = 0;
                    else if (k > nJD - 1) k = nJD - 1;
                    x1[k] += x[i];
                    nx1[k]++;
                    // adding before and after days data... repeating cycle of 366 days
                    for (int j = 1; j <= halfWidthRA; j++)
                    {
                        int k1 = k - j;
                        // Wraps the window round the year: slot -1 becomes 365 and slot 366
                        // becomes 0.
                        if (k1 < 0) k1 += nJD;
                        x1[k1] += x[i];
                        nx1[k1]++;

                        k1 = k + j;
                        if (k1 > nJD - 1) k1 -= nJD;
                        x1[k1] += x[i];
                        nx1[k1]++;
                    }
                }
            }

            for (int i = 0; i < nJD; i++)
            {
                // Empty slots are marked noData instead of 0, so GapFillingJD can tell them apart
                // from a genuine zero mean.
                if (nx1[i] == 0) x1[i] = noData;
                else x1[i] /= nx1[i];
            }

            return x1;
        }

        public static double[] GapFillingJD(double[] x, DateTime[] T, double[] x1, DateTime[] T1, int halfWidthRA, double noData)
        {
            // Fills the noData entries of x1, at times T1, with a blend of the day-of-year
            // climatology built from (x, T) and the nearest valid neighbours in x1. Valid entries
            // are copied unchanged. T1 must be ascending. k0 and k3 track the valid samples before
            // and after the current position.
            double[] x2 = new double[x1.Length];
            double[] x1RA = FindJDRunningAverage(x, T, halfWidthRA, noData);
            double[] JD1 = Date2JulianDay(T1);

            // assume sorted dates !!!
            int k3;
            int k0 = 0;
            while (k0 < T1.Length && x1[k0] == noData) k0++;
            k3 = k0 + 1;
            while (k3 < T1.Length && x1[k3] == noData) k3++;
            // dt1, the step in days, comes from the first two times only, so the neighbour weights
            // assume roughly equal spacing; a single-point series uses 1.
            double dt1 = (T1.Length > 1) ? T1[1].Subtract(T1[0]).TotalDays : 1;

            for (int i = 0; i < T1.Length; i++)
            {
                // Once i passes k3, the right neighbour becomes the left one and the next valid
                // sample is looked up.
                if (i > k3)
                {//update 
                    k0 = k3;
                    k3 = k0 + 1;
                    while (k3 < T1.Length && x1[k3] == noData) k3++;
                }

                // gap-filling with Julian Day running-average
                if (x1[i] == noData)
                {
                    // --- first option: using running average JD days (at least half width daily granularity)    
                    // accounting for the cyclic repetion of the 365/366 days...
                    int k = (int)Math.Floor(JD1[i] - 0.5);
                    // Interpolates the climatology between slots k and k+1 with weight m1. For
                    // example JD1 = 10.75 gives k = 10 and m1 = 0.25, so 0.75·slot10 +
                    // 0.25·slot11. k wraps from -1 to the last slot and k+1 from past the end to
                    // 0.
                    double m1 = (JD1[i] - 0.5) - k;
                    if (k < 0) k += x1RA.Length;

                    int kp1 = k + 1;
                    if (kp1 > x1RA.Length - 1) kp1 -= x1RA.Length;

                    bool ok1 = x1RA[k] != noData;
                    bool ok2 = x1RA[kp1] != noData;
                    // If one slot is noData, the other is used alone; if both are, the entry stays
                    // noData and no neighbour blending is done.
                    if (ok1 && ok2)
                        x2[i] = x1RA[k] * (1 - m1) + x1RA[kp1] * m1;
                    else if (ok1) x2[i] = x1RA[k];
                    else if (ok2) x2[i] = x1RA[kp1];
                    else x2[i] = noData;

                    // --- second option: interpolating according to day difference between points  
                    if (x2[i] != noData)
                    {
                        // The climatology gets weight 1 and each neighbour gets halfWidthRA
                        // divided by its distance in days; the 1e-10 keeps the weight finite.
                        // Example halfWidthRA = 3, dt1 = 1, climatology 10, left neighbour 16 two
                        // days away: w0 = 1.5, result (10 + 24)/2.5 = 13.6.
                        double w1 = x2[i];
                        double T3 = 1;
                        bool ok3 = (k0 >= 0) && (k0 < T1.Length);
                        bool ok4 = k3 < T1.Length;
                        // When both indices exist, the left value is added when i < k3 and the
                        // right value when k0 < i; inside a gap both hold. Past the last valid
                        // sample only the left one applies.
                        if (ok3 && ok4)
                        {
                            ok3 = i < k3;
                            ok4 = k0 < i;
                        }

                        if (ok3)
                        {
                            double w0 = halfWidthRA / ((Math.Abs(i - k0) * dt1 + 1e-10));
                            w1 += w0 * x1[k0];
                            T3 += w0;
                        }

                        if (ok4)
                        {
                            double w0 = halfWidthRA / ((Math.Abs(k3 - i) * dt1 + 1e-10));
                            w1 += w0 * x1[k3];
                            T3 += w0;
                        }

                        x2[i] = w1 / T3;
                    }
                }
                else
                {
                    x2[i] = x1[i];
                }
            }

            return x2;
        }


        public static float[] Cumulative(float[] x, DateTime[] T, float noData, bool okInstantaneous)
        {
            // Running time integral of x over T in seconds, starting with y[0] = 0.
            // okInstantaneous true uses the trapezoid mean of each interval's two ends; false uses
            // the value at the interval's end. noData counts as 0. Example x = {2,4} ten seconds
            // apart gives {0,30} as trapezoid, {0,40} otherwise.
            float[] y = new float[x.Length];
            float[] x0 = ReplaceValue(x, noData, 0);
            for (int i = 1; i < x.Length; i++)
            {
                // The interval length in seconds is narrowed to float, so very long spans lose
                // sub-second precision.
                float dt = Convert.ToSingle(T[i].Subtract(T[i - 1]).TotalSeconds);
                float f = (okInstantaneous) ? (x0[i - 1] + x0[i]) / 2 : x0[i];
                y[i] = y[i - 1] + f * dt;
            }

            return y;
        }

        public static double[] Cumulative(double[] x, DateTime[] T, double noData, bool okInstantaneous)
        {
            // Double overload of the same integral; T must be at least as long as x.
            double[] y = new double[x.Length];
            double[] x0 = ReplaceValue(x, noData, 0);
            for (int i = 1; i < x.Length; i++)
            {
                double dt = T[i].Subtract(T[i - 1]).TotalSeconds;
                double f = (okInstantaneous) ? (x0[i - 1] + x0[i]) / 2 : x0[i];
                y[i] = y[i - 1] + f * dt;
            }

            return y;
        }

        public static double[] ReverseCumulative(double[] x, double noData)
        {
            // First differences, with y[0] = x[0], so it undoes CumulativeRain: {1,3,6} gives
            // {1,2,3}. noData counts as 0, and the array must be non-empty because x0[0] is read.
            double[] y = new double[x.Length];
            double[] x0 = ReplaceValue(x, noData, 0);
            y[0] = x0[0];
            for (int i = 1; i < x.Length; i++)
            {
                y[i] = x0[i] - x0[i - 1];
            }

            return y;
        }

        public static double[] CumulativeRain(double[] x, double noData)
        {
            // Running sum starting from the first value: {1,2,3} gives {1,3,6}, with noData
            // counted as 0.
            double[] y = new double[x.Length];
            double[] x0 = ReplaceValue(x, noData, 0);
            y[0] = x0[0];
            for (int i = 1; i < x.Length; i++)
            {
                y[i] = x0[i] + y[i - 1];
            }

            return y;
        }


        public static int DailyAverage(float[,] x, DateTime[] T, float noData, out float[,] xa, out DateTime[] Ta)
        {
            // Time-weighted daily means of nk parallel series: rows of x are series and columns
            // match the ascending times T. Each sample covers an interval from the midpoint with
            // its previous neighbour to the midpoint with its next, in days from the first day's
            // midnight. The interval is split at midnights and each piece adds value·overlap and
            // overlap to that day. Returns nt, the number of days spanned, with Ta at each day's
            // noon. T must be non-empty.
            int n = T.Length;
            int nk = x.GetLength(0);
            DateTime T0 = T[0].Date;
            int nt = (n > 0) ? T[n - 1].Date.Subtract(T0).Days + 1 : 0;
            Ta = new DateTime[nt];
            xa = new float[nk, nt];
            float[,] n0 = new float[nk, nt];
            float[] d0 = new float[n];
            float[] dd = new float[n + 1];

            for (int i = 0; i < n; i++) d0[i] = (float)T[i].Subtract(T0).TotalDays;

            // The first interval extends back by one sample step, or one day for a single sample,
            // and is clamped at 0; the last extends forward the same way and is clamped at nt.
            // Example samples at 0.25 and 0.75 days: bounds {0, 0.5, 1}, each weighted 0.5 in day
            // 0.
            dd[0] = d0[0] - ((n > 1) ? d0[1] - d0[0] : 1);
            if (dd[0] < 0) dd[0] = 0;
            for (int i = 1; i < n; i++) dd[i] = (d0[i - 1] + d0[i]) / 2.0f;
            dd[n] = d0[n - 1] + ((n > 1) ? d0[n - 1] - d0[n - 2] : 1);
            if (dd[n] > nt) dd[n] = nt;

            for (int i = 0; i < n; i++)
            {
                float d1 = dd[i];
                bool ok = false;

                // d2 is the day containing d1. Each piece ends at the next midnight or at the
                // interval's end, whichever comes first. Example interval 0.8..1.3 adds 0.2 to day
                // 0 and 0.3 to day 1.
                while (!ok)
                {
                    int d2 = (int)d1;
                    ok = (dd[i + 1] <= d2 + 1);
                    float d3 = (ok) ? dd[i + 1] : d2 + 1;
                    float w = d3 - d1;
                    for (int j = 0; j < nk; j++)
                        if (x[j, i] != noData)
                        {
                            xa[j, d2] += x[j, i] * w;
                            n0[j, d2] += w;
                        }

                    d1 += w;
                }
            }

            for (int i = 0; i < nt; i++)
            {
                // Stamps each day at noon and divides by the total weight; days with no valid
                // weight get noData.
                Ta[i] = T0.AddDays(i + 0.5);

                for (int j = 0; j < nk; j++)
                    xa[j, i] = (n0[j, i] == 0) ? noData : xa[j, i] / n0[j, i];
            }

            return nt;
        }

        public static int DailyAverage(double[,] x, DateTime[] T, double noData, out double[,] xa, out DateTime[] Ta)
        {
            // Double overload; the bin index d2 comes from truncating the day offset, so offsets
            // must be non-negative, which the clamp on the first bound ensures.
            int n = T.Length;
            int nk = x.GetLength(0);
            DateTime T0 = T[0].Date;
            int nt = (n > 0) ? T[n - 1].Date.Subtract(T0).Days + 1 : 0;
            Ta = new DateTime[nt];
            xa = new double[nk, nt];
            double[,] n0 = new double[nk, nt];
            double[] d0 = new double[n];
            double[] dd = new double[n + 1];

            for (int i = 0; i < n; i++) d0[i] = T[i].Subtract(T0).TotalDays;

            dd[0] = d0[0] - ((n > 1) ? d0[1] - d0[0] : 1);
            if (dd[0] < 0) dd[0] = 0;
            for (int i = 1; i < n; i++) dd[i] = (d0[i - 1] + d0[i]) / 2.0;
            dd[n] = d0[n - 1] + ((n > 1) ? d0[n - 1] - d0[n - 2] : 1);
            if (dd[n] > nt) dd[n] = nt;

            for (int i = 0; i < n; i++)
            {
                double d1 = dd[i];
                bool ok = false;

                while (!ok)
                {
                    int d2 = (int)d1;
                    ok = (dd[i + 1] <= d2 + 1);
                    double d3 = (ok) ? dd[i + 1] : d2 + 1;
                    double w = d3 - d1;
                    for (int j = 0; j < nk; j++)
                        if (x[j, i] != noData)
                        {
                            xa[j, d2] += x[j, i] * w;
                            n0[j, d2] += w;
                        }

                    d1 += w;
                }
            }

            for (int i = 0; i < nt; i++)
            {
                Ta[i] = T0.AddDays(i + 0.5);

                for (int j = 0; j < nk; j++)
                    xa[j, i] = (n0[j, i] == 0) ? noData : xa[j, i] / n0[j, i];
            }

            return nt;
        }


        public static float GetMedian(float[] x)
        {
            // Sorts x in place, so the caller's array is reordered, then takes the middle element
            // or the mean of the two middle ones. {4,1,3,2} becomes {1,2,3,4} with median 2.5.
            // Empty input gives NaN.
            float median = float.NaN;

            if (x.Length > 0)
            {
                System.Array.Sort(x);
                int ix = x.Length / 2;
                median = ((x.Length % 2) == 0) ? (x[ix - 1] + x[ix]) / 2 : x[ix];
            }

            return median;
        }

        public static double GetMedian(double[] x)
        {
            // Double median with the same in-place sort and NaN for empty input.
            double median = double.NaN;

            if (x.Length > 0)
            {
                System.Array.Sort(x);
                int ix = x.Length / 2;
                median = ((x.Length % 2) == 0) ? (x[ix - 1] + x[ix]) / 2 : x[ix];
            }

            return median;
        }


        public static float GetPercentileS(float[] x, float p)
        {
            // x must already be ascending. The zero-based rank is f = p·(n+1) - 1, linearly
            // interpolated between neighbours, with f0 clamped to 0..n-2 so ranks beyond the data
            // extrapolate from the end segments. For {10,20,30,40}: p = 0.5 gives f = 1.5 and 25;
            // p = 0.1 gives f = -0.5, f0 = 0 and 5, below the minimum.
            float xp = float.NaN;
            if (x.Length > 1)
            {
                // p must be between 0 and 1
                float f = p * (x.Length + 1) - 1; // -1 rank position
                int f0 = (int)f;
                if (f0 < 0) f0 = 0;
                else if (f0 > x.Length - 2) f0 = x.Length - 2;
                xp = (x[f0 + 1] - x[f0]) * (f - f0) + x[f0];
            }
            else if (x.Length == 1)
            {// does not matter p, returns the unique value
                xp = x[0];
            }
            return xp;
        }

        public static double GetPercentileS(double[] x, double p)
        {
            // Double version with the same rank formula, clamping and extrapolation. A single
            // value is returned whatever p is, and an empty array gives NaN.
            double xp = double.NaN;
            if (x.Length > 1)
            {
                // p must be between 0 and 1
                double f = p * (x.Length + 1) - 1; // -1 rank position
                int f0 = (int)f;
                if (f0 < 0) f0 = 0;
                else if (f0 > x.Length - 2) f0 = x.Length - 2;
                xp = (x[f0 + 1] - x[f0]) * (f - f0) + x[f0];
            }
            else if (x.Length == 1)
            { // does not matter p, returns the unique value
                xp = x[0];
            }
            return xp;
        }

        public static float GetPercentile(float[] x, float p)
        {
            // Sorts the caller's array in place before the sorted-input lookup.
            Array.Sort(x);
            return GetPercentileS(x, p);
        }

        public static double GetPercentile(double[] x, double p)
        {
            Array.Sort(x);
            return GetPercentileS(x, p);
        }

        public static float[] GetPercentile(float[] x, float[] p)
        {
            float[] px = Uniform(p.Length, float.NaN);
            // Sorts once in place and then answers every p from the same sorted data.
            Array.Sort(x);
            for (int i = 0; i < p.Length; i++)
                px[i] = GetPercentileS(x, p[i]);

            return px;
        }

        public static double[] GetPercentile(double[] x, double[] p)
        {
            double[] px = Uniform(p.Length, double.NaN);
            // Double form of the batch lookup; the result starts as NaN and each slot is then
            // overwritten.
            Array.Sort(x);
            for (int i = 0; i < p.Length; i++)
                px[i] = GetPercentileS(x, p[i]);

            return px;
        }

        public static float GetStDev(float[] x)
        {
            // Sample standard deviation with an n-1 denominator, computed in one pass from the sum
            // and the sum of squares. Fewer than two values returns float.MaxValue as the missing
            // code. Example {2,4,6}: (56 - 144/3)/2 = 4, so the result is 2.
            float std = float.MaxValue; // missing value code
            if (x.Length > 1)
            {
                float dF = 0, d2F = 0;
                foreach (float f in x)
                {
                    dF += f;
                    d2F += f * f;
                }
                std = Convert.ToSingle(Math.Sqrt((d2F - dF * dF / x.Length) / (x.Length - 1)));
            }

            return std;
        }

        public static double GetStDev(double[] x)
        {
            // Double standard deviation with double.MaxValue as the missing code.
            double std = double.MaxValue; // missing value code
            if (x.Length > 1)
            {
                double dF = 0, d2F = 0;
                foreach (double f in x)
                {
                    dF += f;
                    d2F += f * f;
                }
                std = Math.Sqrt((d2F - dF * dF / x.Length) / (x.Length - 1));
            }

            return std;
        }

        public static float GetRange(float[] x)
        {
            // Uses LINQ Max and Min; noData values are not excluded, and an empty array throws
            // InvalidOperationException.
            return x.Max() - x.Min();
        }

        public static double GetRange(double[] x)
        {
            return x.Max() - x.Min();
        }

        public static int CountIf(float[] x, int c, float x0)
        {
            // c picks the test: 0 is <, 1 is <=, 2 is >, 3 is >=, 4 is == and 5 is !=; any other
            // code returns 0. Example {1,2,3}, c = 3, x0 = 2 counts 2.
            int c1 = 0;
            if (c == 0)
            {
                foreach (float f in x)
                    if (f < x0) c1++;
            }
            else if (c == 1)
            {
                foreach (float f in x)
                    if (f <= x0) c1++;
            }
            else if (c == 2)
            {
                foreach (float f in x)
                    if (f > x0) c1++;
            }
            else if (c == 3)
            {
                foreach (float f in x)
                    if (f >= x0) c1++;
            }
            else if (c == 4)
            {
                foreach (float f in x)
                    if (f == x0) c1++;
            }
            else if (c == 5)
            {
                foreach (float f in x)
                    if (f != x0) c1++;
            }

            return c1;
        }

        public static int CountIf(double[] x, int c, double x0)
        {
            // Double counter with the same codes; NaN elements fail every test except 5.
            int c1 = 0;
            if (c == 0)
            {
                foreach (double f in x)
                    if (f < x0) c1++;
            }
            else if (c == 1)
            {
                foreach (double f in x)
                    if (f <= x0) c1++;
            }
            else if (c == 2)
            {
                foreach (double f in x)
                    if (f > x0) c1++;
            }
            else if (c == 3)
            {
                foreach (double f in x)
                    if (f >= x0) c1++;
            }
            else if (c == 4)
            {
                foreach (double f in x)
                    if (f == x0) c1++;
            }
            else if (c == 5)
            {
                foreach (double f in x)
                    if (f != x0) c1++;
            }

            return c1;
        }

        public static float[] Spacing(float[] x)
        {
            // Forward differences s[i] = x[i+1] - x[i]. The result keeps the input's length with
            // its last slot 0: {1,4,6} gives {3,2,0}.
            float[] s = new float[x.Length];

            for (int i = 0; i < x.Length-1; i++)
            {
                s[i] = x[i + 1] - x[i];
            }

            return s;
        }

        public static double[] Spacing(double[] x)
        {
            // Double differences; CompareSpatialArrays reads them as piece lengths between sorted
            // grid-line positions.
            double[] s = new double[x.Length];

            for (int i = 0; i < x.Length - 1; i++)
            {
                s[i] = x[i + 1] - x[i];
            }

            return s;
        }

        public static float[] Operation(float[] x, float[] y, int option)
        {
            // Works element by element over the shorter length. An unknown option leaves zeros,
            // and division by zero gives Infinity or NaN under floating-point rules.
            int n = (x.Length < y.Length) ? x.Length : y.Length;
            float[] y1 = new float[n];
            
            // options: 1-sum; 2-subtract; 3-multiply; 4-divide; 5-power as x^y
            for (int i = 0; i < n; i++)
            {
                if (option == 1) y1[i] = x[i] + y[i];
                else if (option == 2) y1[i] = x[i] - y[i];
                else if (option == 3) y1[i] = x[i]*y[i];
                else if (option == 4) y1[i] = x[i] / y[i];
                else if (option == 5) y1[i] = Convert.ToSingle(Math.Pow(x[i], y[i]));
            }

            return y1;
        }

        public static double[] Operation(double[] x, double[] y, int option)
        {
            // Double form of the same element-wise operations and option codes.
            int n = (x.Length < y.Length) ? x.Length : y.Length;
            double[] y1 = new double[n];

            // options: 1-sum; 2-subtract; 3-multiply; 4-divide; 5-power as x^y
            for (int i = 0; i < n; i++)
            {
                if (option == 1) y1[i] = x[i] + y[i];
                else if (option == 2) y1[i] = x[i] - y[i];
                else if (option == 3) y1[i] = x[i] * y[i];
                else if (option == 4) y1[i] = x[i] / y[i];
                else if (option == 5) y1[i] = Math.Pow(x[i], y[i]);
            }

            return y1;
        }

        public static void CompareSpatialArrays(float x0, float dx, int nx, float y0, float dy, int ny,
            out int[] kxa, out int[] kya, out float[] dKx)
        {
            // find intersections between parallel grid lines
            // is also valid for non-parallel (refraction) lines... with different grid orientations and spacings
            float[] xa = Linspace(x0, dx, nx + 1, true);
            // Overlays two 1-D grids. Grid one's lines are at x0 + i·dx (i = 0..nx) and grid two's
            // at y0 + j·dy (j = 0..ny). All lines are measured in grid-one cell units, sorted, and
            // cut into pieces; each piece reports its grid-one cell (kxa), grid-two cell (kya) and
            // length in grid-one cells (dKx). Example x0 = 0, dx = 1, nx = 2, y0 = 0.5, dy = 1, ny
            // = 1 gives kxa = {0,1}, kya = {0,0}, dKx = {0.5,0.5}.
            float[] ya = Linspace(y0, dy, ny + 1, true);
            int[] indx = Index(nx + 1);
            int[] indy = Index(ny + 1);
            float[] x = IndexF(nx + 1);

            // line splitting by mj.m index
            float[] m1 = LinearT(ya, 1 / dx, -x0 / dx);
            // m1 is the position of each grid-two line in grid-one units; m2 is the position of
            // each grid-one line in grid-two units.
            float[] m2 = LinearT(xa, 1 / dy, -y0 / dy);

            // match every (m,j) intesection 
            float[] mj = Concate(x, m1);
            // For every line, m is the grid-one cell it starts and j the grid-two cell it starts;
            // Floor puts a line exactly on a boundary into the cell to its right.
            int[] m = Concate(indx, Floor(m1));
            int[] j = Concate(Floor(m2), indy);

            // sort together the crossings by mj
            int nsw = 1;
            // The bubble sort keeps m and j aligned with mj and stops after a pass with no swap.
            // Equal keys are not swapped, so coinciding lines keep grid one's entry first.
            while (nsw > 0)
            {
                nsw = 0;
                for (int i = 0; i < mj.Length - 1; i++)
                {
                    if (mj[i] > mj[i + 1])
                    {
                        Swapping(mj, i, i + 1);
                        Swapping(m, i, i + 1);
                        Swapping(j, i, i + 1);
                        nsw++;
                    }
                }
            }

            // sizes of line splittings
            float[] dJ = Spacing(mj);
            // Buffer capacity nx + ny·round(1 + dy/dx); for example nx = 2, ny = 1, dy = dx gives
            // 4.
            int nM = nx + ny * Convert.ToInt32(1.0 + dy / dx);
            int[] mk0 = new Int32[nM];
            int[] j0 = new Int32[nM];
            float[] dK = new float[nM];

            int k1 = 0;
            int jk = -1;

            // Each piece starts at sorted line i. It is kept only if it has positive length and
            // both cell indices fall inside their grids.
            for (int i = 1; i < mj.Length - 1; i++)
            {
                if ((dJ[i] > 0) && (0 <= m[i]) && (m[i] <= nx - 1) && (0 <= j[i]) && (j[i] <= (ny - 1)))
                {
                    mk0[k1] = m[i];
                    if (j[i] != -1) jk = j[i];// just in case...
                    j0[k1] = jk;
                    dK[k1] = dJ[i];
                    k1++;
                }
            }

            // Trims the three buffers to the k1 pieces found; no pieces give empty arrays.
            kxa = Copy(mk0, 0, k1 - 1);
            kya = Copy(j0, 0, k1 - 1);
            dKx = Copy(dK, 0, k1 - 1);
        }

        public static void CompareSpatialArrays(double x0, double dx, int nx, double y0, double dy, int ny,
            out int[] kxa, out int[] kya, out double[] dKx)
        {
            // find intersections between parallel grid lines
            // is also valid for non-parallel (refraction) lines... with different grid orientations and spacings
            double[] xa = Linspace(x0, dx, nx + 1, true);
            // Double overload of the same overlay, with IndexD for grid one's line numbers.
            double[] ya = Linspace(y0, dy, ny + 1, true);
            int[] indx = Index(nx + 1);
            int[] indy = Index(ny + 1);
            double[] x = IndexD(nx + 1);

            // line splitting by mj.m index
            double[] m1 = LinearT(ya, 1 / dx, -x0 / dx);
            double[] m2 = LinearT(xa, 1 / dy, -y0 / dy);

            // match every (m,j) intesection 
            double[] mj = Concate(x, m1);
            int[] m = Concate(indx, Floor(m1));
            int[] j = Concate(Floor(m2), indy);

            // sort together the crossings by mj
            int nsw = 1;
            while (nsw > 0)
            {
                nsw = 0;
                for (int i = 0; i < mj.Length - 1; i++)
                {
                    if (mj[i] > mj[i + 1])
                    {
                        Swapping(mj, i, i + 1);
                        Swapping(m, i, i + 1);
                        Swapping(j, i, i + 1);
                        nsw++;
                    }
                }
            }

            // sizes of line splittings
            double[] dJ = Spacing(mj);
            int nM = nx + ny * Convert.ToInt32(1 + dy / dx);
            int[] mk0 = new Int32[nM];
            int[] j0 = new Int32[nM];
            double[] dK = new double[nM];

            int k1 = 0;
            int jk = -1;

            for (int i = 1; i < mj.Length - 1; i++)
            {
                // Same piece filter as the float version: positive length and both cells in range.
                if ((dJ[i] > 0) && (0 <= m[i]) && (m[i] <= nx - 1) && (0 <= j[i]) && (j[i] <= (ny - 1)))
                {
                    mk0[k1] = m[i];
                    if (j[i] != -1) jk = j[i];// just in case...
                    j0[k1] = jk;
                    dK[k1] = dJ[i];
                    k1++;
                }
            }

            kxa = Copy(mk0, 0, k1 - 1);
            kya = Copy(j0, 0, k1 - 1);
            dKx = Copy(dK, 0, k1 - 1);
        }


        public static int GetMode(float[] x, out float[] mode)
        {
            // Returns the highest occurrence count and, in mode, every value that reaches it, in
            // ascending order, so ties are all reported. It sorts with Sort, so x is not modified.
            // Example {3,1,3,1,2} gives count 2 and modes {1,3}. Empty input gives {NaN} and a
            // single value gives itself, both with count 1. Equality is exact.
            int modeCount = 1;

            int nx = x.Length;
            if (nx == 0)
            {
                mode = new float[] { Single.NaN };
            }
            else if (nx == 1)
            {
                mode = new float[] { x[0] };
            }
            else
            {
                float[] xa = Sort(x, true); // ascending

                float xLast = xa[0];
                int counter = 1;
                float[] modeA = new float[nx];
                int kModeA = 0;
                int countMax = 0;

                for (int i = 1; i < nx; i++)
                {
                    if (xLast == xa[i])
                    {
                        counter += 1;
                    }
                    else
                    {
                        // A run longer than the best so far restarts the mode list; a run that
                        // ties is appended.
                        if (counter > countMax)
                        {
                            countMax = counter;
                            kModeA = 0;
                            modeA[kModeA] = xLast;
                            kModeA += 1;
                        }
                        else if (counter == countMax)
                        {
                            modeA[kModeA] = xLast;
                            kModeA += 1;
                        }

                        xLast = xa[i];
                        counter = 1;
                    }
                }


                // last values increment
                if (counter > countMax)
                {
                    // The final run has no later value to close it inside the loop, so it is
                    // scored here by the same rule.
                    countMax = counter;
                    kModeA = 0;
                    modeA[kModeA] = xLast;
                    kModeA += 1;
                }
                else if (counter == countMax)
                {
                    modeA[kModeA] = xLast;
                    kModeA += 1;
                }


                modeCount = countMax;
                mode = new float[kModeA];
                for (int i = 0; i < kModeA; i++)
                {
                    mode[i] = modeA[i];
                }
            }
            return modeCount;
        }

        public static int GetMode(double[] x, out double[] mode)
        {
            // Double mode with the same tie reporting and the same empty and single-value results.
            int modeCount = 1;

            int nx = x.Length;
            if (nx == 0)
            {
                mode = new double[] { Double.NaN };
            }
            else if (nx == 1)
            {
                mode = new double[] { x[0] };
            }
            else
            {
                double[] xa = Sort(x, true); // ascending

                double xLast = xa[0];
                int counter = 1;
                double[] modeA = new double[nx];
                int kModeA = 0;
                int countMax = 0;

                for (int i = 1; i < nx; i++)
                {
                    if (xLast == xa[i])
                    {
                        counter += 1;
                    }
                    else
                    {
                        if (counter > countMax)
                        {
                            countMax = counter;
                            kModeA = 0;
                            modeA[kModeA] = xLast;
                            kModeA += 1;
                        }
                        else if (counter == countMax)
                        {
                            modeA[kModeA] = xLast;
                            kModeA += 1;
                        }

                        xLast = xa[i];
                        counter = 1;
                    }
                }


                // last values increment
                if (counter > countMax)
                {
                    countMax = counter;
                    kModeA = 0;
                    modeA[kModeA] = xLast;
                    kModeA += 1;
                }
                else if (counter == countMax)
                {
                    modeA[kModeA] = xLast;
                    kModeA += 1;
                }


                modeCount = countMax;
                mode = new double[kModeA];
                for (int i = 0; i < kModeA; i++)
                {
                    mode[i] = modeA[i];
                }
            }
            return modeCount;
        }


        public static float[] RemoveNoData(float[] x, float noData)
        {
            // Keeps the non-noData values in their original order; if every value is noData the
            // result is empty through Copy(…, 0, -1). A NaN noData matches nothing, so nothing is
            // removed.
            float[] x1 = new float[x.Length];
            int i = 0;
            foreach (float f in x)
            {
                if (f != noData)
                {
                    x1[i] = f;
                    i++;
                }
            }

            return Copy(x1, 0, i - 1);
        }

        public static void GetMinMax(float[] x, float noData, out float xmin, out float xmax)
        {
            // Skips noData. For null or all-noData input, xmin stays float.MaxValue and xmax stays
            // float.MinValue (the most negative finite float), so xmin > xmax means nothing was
            // found.
            xmin = float.MaxValue;
            xmax = float.MinValue;
            if (x != null)
            {
                foreach (float y in x)
                {
                    if (y != noData)
                    {
                        if (y < xmin) xmin = y;
                        if (y > xmax) xmax = y;
                    }
                }
            }
        }

        public static void GetMinMax(double[] x, double noData, out double xmin, out double xmax)
        {
            // Same sentinels as the float overload, but x must not be null since it is enumerated
            // directly.
            xmin = double.MaxValue;
            xmax = double.MinValue;
            foreach (double y in x)
            {
                if (y != noData)
                {
                    if (y < xmin) xmin = y;
                    if (y > xmax) xmax = y;
                }
            }
        }


        public static float GetMin(float[] x, float noData)
        {
            // Smallest non-noData value, or float.MaxValue for null or all-noData input.
            float x1 = float.MaxValue;
            if (x != null)
            {
                foreach (float y in x)
                    if (y != noData)
                        if (y < x1) x1 = y;
            }
            return x1;
        }

        public static int GetMinIndex(float[] x)
        {
            // Index of the smallest element. The strict < keeps the earliest index on ties, NaN
            // never replaces the current minimum, and null or empty input gives -1.
            int k = -1;
            if ((x != null) && (x.Length > 0))
            {
                k = 0;
                for (int i = 1; i < x.Length; i++)
                {
                    if (x[i] < x[k])
                        k = i;
                }
            }
            return k;
        }

        /// <summary>
        /// Cocktail-shaker sort of a copy: ascending when okMinMax is true, descending when it is
        /// false. Only strictly out-of-order neighbours swap, so equal values keep their order.
        /// Runs in O(n²) time, which suits the short arrays GetMode passes.
        /// </summary>
        public static float[] Sort(float[] x0, bool okMinMax)
        {
            // simple migration algorithm

            int n = x0.Length;
            float[] x = Copy(x0);

            bool xCondition = true;
            int iBegin = 0, iEnd = n - 1, iNew;
            while (xCondition)
            {
                xCondition = false;
                iNew = iBegin;
                for (int i = iBegin; i < iEnd; i++)
                {
                    int i1 = i + 1;
                    if ((x[i] > x[i1] && okMinMax) || (x[i] < x[i1] && !okMinMax))
                    {
                        Swapping(x, i, i1);
                        xCondition = true;
                        iNew = i;
                    }
                }
                // Nothing after the last forward swap moved, so it is already final and the next
                // passes stop before it.
                iEnd = iNew;
                if (xCondition)
                {
                    xCondition = false;
                    iNew = iEnd;
                    for (int i = iEnd - 1; i >= iBegin; i--)
                    {
                        int i1 = i + 1;
                        if ((x[i] > x[i1] && okMinMax) || (x[i] < x[i1] && !okMinMax))
                        {
                            Swapping(x, i, i1);
                            xCondition = true;
                            iNew = i1;
                        }
                    }
                    // The backward pass moves the smallest value to the front, so iBegin rises
                    // past the settled prefix.
                    iBegin = iNew;
                }
            }

            return x;
        }

        public static double[] Sort(double[] x0, bool okMinMax)
        {
            // simple migration algorithm

            int n = x0.Length;
            // Double version of the two-way bubble sort on a copy.
            double[] x = Copy(x0);

            bool xCondition = true;
            int iBegin = 0, iEnd = n - 1, iNew;
            while (xCondition)
            {
                xCondition = false;
                iNew = iBegin;
                for (int i = iBegin; i < iEnd; i++)
                {
                    int i1 = i + 1;
                    if ((x[i] > x[i1] && okMinMax) || (x[i] < x[i1] && !okMinMax))
                    {
                        Swapping(x, i, i1);
                        xCondition = true;
                        iNew = i;
                    }
                }
                iEnd = iNew;
                if (xCondition)
                {
                    xCondition = false;
                    iNew = iEnd;
                    for (int i = iEnd - 1; i >= iBegin; i--)
                    {
                        int i1 = i + 1;
                        if ((x[i] > x[i1] && okMinMax) || (x[i] < x[i1] && !okMinMax))
                        {
                            Swapping(x, i, i1);
                            xCondition = true;
                            iNew = i1;
                        }
                    }
                    iBegin = iNew;
                }
            }

            return x;
        }

        public static double[] ReOrder(double[] x0, int[] kx)
        {
            // Gather: result[i] = x0[kx[i]]. kx needs at least x0.Length valid indices; for
            // example x0 = {10,20,30} with kx = {2,0,1} gives {30,10,20}.
            double[] x = new double[x0.Length];
            for (int i = 0; i < x0.Length; i++)
                x[i] = x0[kx[i]];

            return x;
        }

        public static float[] Sum(float[] m1, float[] m2, int nM, float dv)
        {
            // Adds the first nM elements where both are valid and writes dv where either is dv;
            // both inputs need at least nM elements.
            float[] m12 = new float[nM];

            for (int k = 0; k < nM; k++)
            {
                if ((m1[k] != dv) && (m2[k] != dv))
                {
                    m12[k] = m1[k] + m2[k];
                }
                else
                {
                    m12[k] = dv;
                }
            }
            return m12;
        }

        public static float[] Diff(float[] m1, float[] m2, int nM, float dv)
        {
            // Difference of the first nM elements, with the same dv rule as Sum.
            float[] m12 = new float[nM];

            for (int i = 0; i < nM; i++)
            {
                if ((m1[i] != dv) && (m2[i] != dv))
                    m12[i] = (m1[i] - m2[i]);
                else m12[i] = dv;
            }

            return m12;
        }

        public static float[] Diff(float[] m1, float[] m2, long nM, float dv)
        {
            // Long-count difference, so nM can be passed without narrowing it to int.
            float[] m12 = new float[nM];

            for (long i = 0; i < nM; i++)
            {
                if ((m1[i] != dv) && (m2[i] != dv))
                    m12[i] = (m1[i] - m2[i]);
                else m12[i] = dv;
            }

            return m12;
        }


        public static double[] Diff(double[] m1, double[] m2, int nM, double dv)
        {
            // Double difference; a NaN dv never matches, so NaN values flow through the
            // subtraction as NaN.
            double[] m12 = new double[nM];

            for (int i = 0; i < nM; i++)
            {
                if ((m1[i] != dv) && (m2[i] != dv))
                    m12[i] = (m1[i] - m2[i]);
                else m12[i] = dv;
            }

            return m12;
        }

        public static float[] Diff(float[] m1, float[] m2, int nM, float dv1, float dv2, float dv12)
        {
            // note flexibility of noDataValue 1 and 2

            float[] m12 = new float[nM];

            for (int i = 0; i < nM; i++)
            {
                if ((m1[i] != dv1) && (m2[i] != dv2))
                    m12[i] = (m1[i] - m2[i]);
                else m12[i] = dv12;
            }
            return m12;
        }

        public static double[] Diff(double[] m1, double[] m2, int nM, double dv1, double dv2, double dv12)
        {
            // note flexibility of noDataValue 1 and 2

            double[] m12 = new double[nM];

            for (int i = 0; i < nM; i++)
            {
                if ((m1[i] != dv1) && (m2[i] != dv2))
                    m12[i] = (m1[i] - m2[i]);
                else m12[i] = dv12;
            }
            return m12;
        }
        
        public static float[] Sum(float[] m1, float[] m2, int nM, float a1, float a2, float dv)
        {
            // Weighted sum a1·m1 + a2·m2 where both are valid, dv otherwise; for example a1 = a2 =
            // 0.5 gives the element-wise mean.
            float[] m12 = new float[nM];

            for (int k = 0; k < nM; k++)
            {
                if ((m1[k] != dv) && (m2[k] != dv))
                {
                    m12[k] = a1 * m1[k] + a2 * m2[k];
                }
                else
                {
                    m12[k] = dv;
                }
            }
            return m12;
        }

        public static double[] Sum(double[] m1, double[] m2, int nM, double dv, double a1, double a2)
        {
            // Same weighted sum, but the double overload takes dv before a1 and a2, unlike the
            // float overload.
            double[] m12 = new double[nM];

            for (int k = 0; k < nM; k++)
            {
                if ((m1[k] != dv) && (m2[k] != dv))
                {
                    m12[k] = a1 * m1[k] + a2 * m2[k];
                }
                else
                {
                    m12[k] = dv;
                }
            }
            return m12;
        }

        public static int Sum(bool[] ok)
        {
            // Number of true entries.
            int Sum = 0;
            foreach (bool b in ok) if (b) Sum++;
            return Sum;
        }

        public static int RemoveMergePoints(double[] a0, double[] r0, double[] c0, int n0, double noData0, double dxymin, out double[] aj, out double[] rj, out double[] cj, out int[] mj, out int nj)
        {
            // Merges points (r0, c0) carrying value a0. A valid point joins the newest kept
            // representative whose r and c are both within dxymin of its own; otherwise it becomes
            // a new representative. noData points are skipped. Afterwards each representative's a,
            // r and c become the mean over its members, and mj counts them. Returns n0 - nj, which
            // includes skipped noData points. Example dxymin = 1 with (0,0,a1), (0.5,0.5,a3),
            // (5,5,a2) gives two points: (0.25,0.25,a2) with m 2, and (5,5,a2) with m 1.
            int[] ind = new Int32[n0];
            aj = new Double[n0];
            rj = new Double[n0];
            cj = new Double[n0];
            mj = new Int32[n0];
            nj = 0;
            for (int i = 0; i < n0; i++)
            {
                if (a0[i] == noData0)
                {
                    ind[i] = -1;
                }
                else
                {
                    bool new0 = true;
                    int j = nj - 1;
                    while ((j >= 0) && new0)
                    {
                        new0 = (Math.Abs(r0[i] - rj[j]) > dxymin) || (Math.Abs(c0[i] - cj[j]) > dxymin);

                        if (!new0)
                            ind[i] = j;

                        j--;
                    }

                    if (new0)
                    {
                        ind[i] = nj;
                        aj[nj] = a0[i];
                        rj[nj] = r0[i];
                        cj[nj] = c0[i];
                        nj++;
                    }
                }
            }

            // independent loops are required

            for (int i = 0; i < n0; i++)
            {
                // Averaging waits until every point has been assigned, so the matching above
                // compares against each representative's first coordinates, not a moving mean. The
                // incremental form (old·m + new)/(m + 1) starts from m = 0 with the representative
                // itself.
                if (ind[i] != -1)
                {
                    int j = ind[i];
                    aj[j] = (aj[j] * mj[j] + a0[i]) / (mj[j] + 1);
                    rj[j] = (rj[j] * mj[j] + r0[i]) / (mj[j] + 1);
                    cj[j] = (cj[j] * mj[j] + c0[i]) / (mj[j] + 1);
                    mj[j]++;
                }
            }

            aj = Copy(aj, 0, nj - 1);
            rj = Copy(rj, 0, nj - 1);
            cj = Copy(cj, 0, nj - 1);
            mj = Copy(mj, 0, nj - 1);

            return n0 - nj;
        }

        public static int Centroid(double[] a0, double[] r0, double[] c0, int n0, double noData0, out double r0m, out double c0m)
        {
            // Sums the coordinates weighted by a0 but divides by the number of valid points m, not
            // by the sum of the weights. Example r = 0 with a = 1 and r = 2 with a = 3 give (0 +
            // 6)/2 = 3. With no valid point, 0/0 yields NaN.
            r0m = 0;
            c0m = 0;
            int m = 0;
            for (int i = 0; i < n0; i++)
            {
                if (a0[i] != noData0)
                {
                    r0m += r0[i] * a0[i];
                    c0m += c0[i] * a0[i];
                    m++;
                }
            }
            r0m /= m;
            c0m /= m;
            return m;
        }

        public static int Centroid(double[] a0, double[] r0, double[] c0, int[] m0, int n0, out double r0m, out double c0m)
        {
            // Each point is weighted by m0·a0 and the sum is divided by the total count Σm0,
            // matching the output of RemoveMergePoints.
            r0m = 0;
            c0m = 0;
            int m = 0;
            for (int i = 0; i < n0; i++)
            {
                double m1 = m0[i] * a0[i];
                r0m += r0[i] * m1;
                c0m += c0[i] * m1;
                m += m0[i];
            }
            r0m /= m;
            c0m /= m;
            return m;
        }

        public static void MatchNoData(float[] m1, float[] m2, int nM, float dv)
        {
            // if one data matrix has a noData code then the value is propagated to the other matrix

            for (int i = 0; i < nM; i++)
            {
                if (m1[i] == dv) m2[i] = dv;
                else if (m2[i] == dv) m1[i] = dv;
            }
        }

        public static void MatchNoData(double[] m1, double[] m2, int nM, double dv)
        {
            // if one data matrix has a noData code then the value is propagated to the other matrix

            for (int i = 0; i < nM; i++)
            {
                if (m1[i] == dv) m2[i] = dv;
                else if (m2[i] == dv) m1[i] = dv;
            }
        }

        public static void MatchNoData(float[] m1, float[] m2, int nM, float dv1, float dv2)
        {
            // if one data matrix has a noData code then the value is propagated to the other matrix

            for (int i = 0; i < nM; i++)
            {
                if (m1[i] == dv1) m2[i] = dv2;
                else if (m2[i] == dv2) m1[i] = dv1;
            }
        }

        public static void MatchNoData(double[] m1, double[] m2, int nM, double dv1, double dv2)
        {
            // if one data matrix has a noData code then the value is propagated to the other matrix

            for (int i = 0; i < nM; i++)
            {
                if (m1[i] == dv1) m2[i] = dv2;
                else if (m2[i] == dv2) m1[i] = dv1;
            }
        }

        public static double GetGridParameters(double[] x, double[] y, int nxyMax, bool okOrientation,
            out double x0, out double y0, out double dx, out double dy, out double a, out int nx, out int ny, out string sLog)
        {
            // Fits a regular grid to scattered points: origin (x0, y0), spacings dx and dy, and
            // rotation a in degrees, so that each point lies near a node. It starts from
            // GetGridParameters0. Each round tries every −1/0/+1 step combination on each
            // parameter, 243 trials with orientation and 81 without, scored by
            // GetErrorGridParameters. It adopts the best improvement, otherwise halves the step
            // scale t, and stops once t ≤ 1e-5. Returns the final error.
            double err = GetGridParameters0(x, y, nxyMax, out x0, out y0, out dx, out dy, out a, out nx, out ny);

            // ciclical optimization by best individual changes in parameters to reduce error between points and grid
            double t = 1;
            int nd = 1;
            int na = (okOrientation) ? nd : 0;
            double x0b = x0, y0b = y0, dxb = dx, dyb = dy, ab = a, errb = err;
            int n = 0;
            sLog = n.ToString("0") + ": t= " + t.ToString() + ", exy= " + err.ToString() + Environment.NewLine;
            sLog += " x0=" + x0.ToString() + " y0=" + y0.ToString() + " dx=" + dx.ToString() + " dy=" + dy.ToString() + " a=" + a.ToString() + Environment.NewLine;

            while (t > 1E-5)
            {
                // Origin and spacing steps are half the current spacing times t, and the angle
                // step is 45° times t. They are recomputed from the current dx and dy each round.
                double k0 = .5 * dx / nd * t;
                double k1 = .5 * dy / nd * t;
                double dh = .5 * dx / nd * t;
                double dy1 = .5 * dy / nd * t;
                double da = 45.0 / nd * t;

                for (int d0 = -nd; d0 <= nd; d0++)
                    for (int d1 = -nd; d1 <= nd; d1++)
                    {
                        for (int dxd = -nd; dxd <= nd; dxd++)
                            for (int dyd = -nd; dyd <= nd; dyd++)
                            {
                                // na = 0 holds the angle fixed when orientation fitting is off.
                                for (int n0 = -na; n0 <= na; n0++)
                                {
                                    double x0n = x0 + d0 * k0;
                                    double y0n = y0 + d1 * k1;
                                    double dxn = dx + dxd * dh;
                                    double dyn = dy + dyd * dy1;
                                    double an = a + n0 * da;
                                    double erri = GetErrorGridParameters(x, y, x0n, y0n, dxn, dyn, an);
                                    // errb and the best candidate carry over between rounds, so a
                                    // later round must beat the error already adopted.
                                    if (erri < errb)
                                    {
                                        x0b = x0n; y0b = y0n; dxb = dxn; dyb = dyn; ab = an; errb = erri;
                                    }
                                }
                            }
                    }

                // performing best fit change
                if (errb < err)
                {
                    // Adopting a better set re-centres the next round without shrinking t, so a
                    // successful direction can be stepped again.
                    x0 = x0b; y0 = y0b; dx = dxb; dy = dyb; a = ab; err = errb;
                }
                else t *= .5; // improving convergence

                // Only failed rounds halve t, so the loop ends after 17 failures (2^-17 ≈ 7.6e-6)
                // plus however many successful rounds occurred.
                n++;
                sLog += n.ToString("0") + ": t= " + t.ToString() + ", exy= " + err.ToString() + Environment.NewLine;
            }


            sLog += " x0=" + x0.ToString() + " y0=" + y0.ToString() + " dx=" + dx.ToString() + " dy=" + dy.ToString() + " a=" + a.ToString() + Environment.NewLine;

            // should be also optimized for best number of cells (nx, ny) with respect to x0,y0 estimate...
            // not possible to optimize the two together, because of 0.123 random or deterministic +integer values
            double x1 = x.Max() - x0;
            double y1 = y.Max() - y0;
            // Node counts cover the largest coordinate from the fitted origin; for example a span
            // of 9.5 with dx = 2 gives ceil(4.75) + 1 = 6. The extents are unrotated even when a ≠
            // 0.
            nx = (int)Math.Ceiling(x1 / dx) + 1;
            ny = (int)Math.Ceiling(y1 / dy) + 1;

            return err;
        }

        public static float GetGridParameters(float[] x, float[] y, int nxyMax, bool okOrientation,
            out float x0, out float y0, out float dxy, out float a, out int nx, out int ny, out string sLog)
        {
            // Square-cell float variant: the initial dx and dy are averaged into one spacing dxy
            // and four parameters are searched, 81 trials per round with orientation and 27
            // without. Origin steps keep using the initial dx and dy from GetGridParameters0.
            float dx, dy;
            float err = GetGridParameters0(x, y, nxyMax, out x0, out y0, out dx, out dy, out a, out nx, out ny);
            dxy = (dx + dy) / 2.0f;

            // ciclical optimization by best individual changes in parameters to reduce error between points and grid
            float t = 1;
            int nd = 1;
            int na = (okOrientation) ? nd : 0;
            float x0b = x0, y0b = y0, dxyb = dxy, ab = a, errb = err;

            int n = 0;
            sLog = n.ToString("0") + ": t= " + t.ToString() + ", exy= " + err.ToString() + Environment.NewLine;
            sLog += " x0=" + x0.ToString() + " y0=" + y0.ToString() + " dxy=" + dxy.ToString() + " a=" + a.ToString() + Environment.NewLine;
            while (t > 1E-5)
            {
                float k0 = .5f * dx / nd * t;
                float k1 = .5f * dy / nd * t;
                float dh = .5f * dxy / nd * t;
                float da = 45.0f / nd * t;

                for (int d0 = -nd; d0 <= nd; d0++)
                    for (int d1 = -nd; d1 <= nd; d1++)
                    {
                        for (int dxd = -nd; dxd <= nd; dxd++)
                        {
                            for (int n0 = -na; n0 <= na; n0++)
                            {
                                float x0n = x0 + d0 * k0;
                                float y0n = y0 + d1 * k1;
                                float dxyn = dxy + dxd * dh;
                                float an = a + n0 * da;
                                // dxy is passed for both axes, so the error is measured against
                                // square cells.
                                float erri = GetErrorGridParameters(x, y, x0n, y0n, dxyn, dxyn, an);
                                if (erri < errb)
                                {
                                    x0b = x0n; y0b = y0n; dxyb = dxyn; ab = an; errb = erri;
                                }
                            }
                        }
                    }

                // performing best fit change
                if (errb < err)
                {
                    x0 = x0b; y0 = y0b; dxy = dxyb; a = ab; err = errb;
                }
                else t *= .5f; // improving convergence

                n++;
                sLog += n.ToString("0") + ": t= " + t.ToString() + ", exy= " + err.ToString() + Environment.NewLine;
            }


            sLog += " x0=" + x0.ToString() + " y0=" + y0.ToString() + " dxy=" + dxy.ToString() + " a=" + a.ToString() + Environment.NewLine;

            // should be also optimized for best number of cells (nx, ny) with respect to x0,y0 estimate...
            // not possible to optimize the two together, because of 0.123 random or deterministic +integer values
            float x1 = x.Max() - x0;
            float y1 = y.Max() - y0;
            // Both node counts use the single spacing dxy.
            nx = (int)Math.Ceiling(x1 / dxy) + 1;
            ny = (int)Math.Ceiling(y1 / dxy) + 1;

            return err;
        }

        public static double GetGridParameters(double[] x, double[] y, int nxyMax, bool okOrientation,
            out double x0, out double y0, out double dxy, out double a, out int nx, out int ny, out string sLog)
        {
            // Double square-cell variant with the same four-parameter search and square-cell
            // scoring.
            double dx, dy;
            double err = GetGridParameters0(x, y, nxyMax, out x0, out y0, out dx, out dy, out a, out nx, out ny);
            dxy = (dx + dy) / 2.0;

            // ciclical optimization by best individual changes in parameters to reduce error between points and grid
            double t = 1;
            int nd = 1;
            int na = (okOrientation) ? nd : 0;
            double x0b = x0, y0b = y0, dxyb = dxy, ab = a, errb = err;

            int n = 0;
            sLog = n.ToString("0") + ": t= " + t.ToString() + ", exy= " + err.ToString() + Environment.NewLine;
            sLog += " x0=" + x0.ToString() + " y0=" + y0.ToString() + " dxy=" + dxy.ToString() + " a=" + a.ToString() + Environment.NewLine;
            while (t > 1E-5)
            {
                double k0 = .5 * dx / nd * t;
                double k1 = .5 * dy / nd * t;
                double dh = .5 * dxy / nd * t;
                double da = 45.0 / nd * t;

                for (int d0 = -nd; d0 <= nd; d0++)
                    for (int d1 = -nd; d1 <= nd; d1++)
                    {
                        for (int dxd = -nd; dxd <= nd; dxd++)
                        {
                            for (int n0 = -na; n0 <= na; n0++)
                            {
                                double x0n = x0 + d0 * k0;
                                double y0n = y0 + d1 * k1;
                                double dxyn = dxy + dxd * dh;
                                double an = a + n0 * da;
                                // Scores each trial with dxy on both axes.
                                double erri = GetErrorGridParameters(x, y, x0n, y0n, dxyn, dxyn, an);
                                if (erri < errb)
                                {
                                    x0b = x0n; y0b = y0n; dxyb = dxyn; ab = an; errb = erri;
                                }
                            }
                        }
                    }

                // performing best fit change
                if (errb < err)
                {
                    x0 = x0b; y0 = y0b; dxy = dxyb; a = ab; err = errb;
                }
                else t *= .5; // improving convergence

                n++;
                sLog += n.ToString("0") + ": t= " + t.ToString() + ", exy= " + err.ToString() + Environment.NewLine;
            }


            sLog += " x0=" + x0.ToString() + " y0=" + y0.ToString() + " dxy=" + dxy.ToString() + " a=" + a.ToString() + Environment.NewLine;

            // should be also optimized for best number of cells (nx, ny) with respect to x0,y0 estimate...
            // not possible to optimize the two together, because of 0.123 random or deterministic +integer values
            double x1 = x.Max() - x0;
            double y1 = y.Max() - y0;
            nx = (int)Math.Ceiling(x1 / dxy) + 1;
            ny = (int)Math.Ceiling(y1 / dxy) + 1;

            return err;
        }

        public static float GetGridParameters0(float[] x, float[] y, int nxyMax, out float x0, out float y0, out float dx, out float dy, out float a, out int nx, out int ny)
        {
            // find equidistant grid cell size and origin
            a = 0;
            x0 = x.Min();
            y0 = y.Min();
            float x1 = x.Max() - x0;
            float y1 = y.Max() - y0;
            float dLowx = x1 / (nxyMax - 1);
            float dLowy = y1 / (nxyMax - 1);

            dx = x1;
            dy = y1;

            const int m0 = 4; // 4 neighbour cells

            for (int i = 0; i < x.Length; i++)
            {
                int m = 0;
                float[] dxi = new float[m0];
                int[] id = new Int32[m0];
                for (int j = 0; j < x.Length; j++)
                {
                    if (i != j)
                    {
                        float dxt = x[i] - x[j];
                        float dyt = y[i] - y[j];
                        float d = dxt * dxt + dyt * dyt;
                        // Keeps up to four of the smallest squared distances in id and dxi. Once
                        // full, a closer candidate takes a slot and the displaced candidate is
                        // compared with the remaining slots.
                        if (m < m0)
                        {
                            id[m] = j;
                            dxi[m] = d;
                            m++;
                        }
                        else
                            for (int k = 0; k < m; k++)
                            {
                                if (d < dxi[k])
                                {
                                    int i1 = id[k];
                                    id[k] = j;
                                    j = i1;

                                    float d1 = dxi[k];
                                    dxi[k] = d;
                                    d = d1;
                                }
                            }
                    }
                }

                // Only the four kept neighbours contribute, each axis taking its smallest
                // difference above the lower bound.
                for (int k = 0; k < m; k++)
                {
                    int i1 = id[k];
                    float dx1 = Math.Abs(x[i] - x[i1]);
                    float dy1 = Math.Abs(y[i] - y[i1]);

                    if (dx1 > dLowx && dx1 < dx) dx = dx1;
                    if (dy1 > dLowy && dy1 < dy) dy = dy1;
                }
            }

            // Node counts from ceil(extent/spacing) + 1, e.g. extent 10 with spacing 2 gives 6.
            nx = (int)Math.Ceiling(x1 / dx) + 1;
            ny = (int)Math.Ceiling(y1 / dy) + 1;

            return GetErrorGridParameters(x, y, x0, y0, dx, dy, a);
        }

        public static double GetGridParameters0(double[] x, double[] y, int nxyMax, out double x0, out double y0, 
            out double dx, out double dy, out double a, out int nx, out int ny)
        {
            // find equidistant grid cell size and origin
            a = 0;
            x0 = x.Min();
            y0 = y.Min();
            double x1 = x.Max() - x0;
            double y1 = y.Max() - y0;
            double dLowx = x1 / (nxyMax - 1);
            double dLowy = y1 / (nxyMax - 1);

            dx = x1;
            dy = y1;

            const int m0 = 4; // 4 neighbour cells

            for (int i = 0; i < x.Length; i++)
            {
                int m = 0;
                double[] dxi = new Double[m0];
                int[] id = new Int32[m0];
                for (int j = 0; j < x.Length; j++)
                {
                    if (i != j)
                    {
                        double dxt = x[i] - x[j];
                        double dyt = y[i] - y[j];
                        double d = dxt * dxt + dyt * dyt;
                        if (m < m0)
                        {
                            id[m] = j;
                            dxi[m] = d;
                            m++;
                        }
                        else
                            for (int k = 0; k < m; k++)
                            {
                                if (d < dxi[k])
                                {
                                    int i1 = id[k];
                                    id[k] = j;
                                    j = i1;

                                    double d1 = dxi[k];
                                    dxi[k] = d;
                                    d = d1;
                                }
                            }
                    }
                }

                for (int k = 0; k < m; k++)
                {
                    int i1 = id[k];
                    double dx1 = Math.Abs(x[i] - x[i1]);
                    double dy1 = Math.Abs(y[i] - y[i1]);

                    if (dx1 > dLowx && dx1 < dx) dx = dx1;
                    if (dy1 > dLowy && dy1 < dy) dy = dy1;
                }
            }

            nx = (int)Math.Ceiling(x1 / dx) + 1;
            ny = (int)Math.Ceiling(y1 / dy) + 1;

            return GetErrorGridParameters(x, y, x0, y0, dx, dy, a);
        }

        private static float GetErrorGridParameters(float[] x, float[] y, float x0, float y0, float dx, float dy, float a)
        {
            // Translates each point by the origin, rotates it counterclockwise by a degrees and
            // divides by the spacings to get fractional node coordinates (m, n). The error is the
            // square root of the summed squared distances to the nearest integers, in cell units
            // and not averaged, so it grows with the number of points. Example a = 0, dx = dy = 2,
            // offset (3,4): m = 1.5, n = 2, so this point contributes 0.25.
            double PI0 = Math.PI;
            double al = a / 180.0 * PI0;
            double c = Math.Cos(al);
            double s = Math.Sin(al);
            double errSum = 0;

            for (int i = 0; i < x.Length; i++)
            {
                double dx0 = x[i] - x0;
                double dy0 = y[i] - y0;
                double m = (dx0 * c - dy0 * s) / dx;
                double n = (dy0 * c + dx0 * s) / dy;
                // Distance to the nearest node index; Math.Round's half-to-even rule does not
                // change the distance, which is 0.5 either way.
                double errX = Math.Round(m) - m;
                double errY = Math.Round(n) - n;
                errSum += (errX * errX + errY * errY);
            }

            return Convert.ToSingle(Math.Sqrt(errSum));
        }

        private static double GetErrorGridParameters(double[] x, double[] y, double x0, double y0, double dx, double dy, double a)
        {
            // Double form of the grid error, with the same rotation convention and unaveraged
            // root-sum-square.
            double PI0 = Math.PI;
            double al = a / 180.0 * PI0;
            double c = Math.Cos(al);
            double s = Math.Sin(al);
            double errSum = 0;

            for (int i = 0; i < x.Length; i++)
            {
                double dx0 = x[i] - x0;
                double dy0 = y[i] - y0;
                double m = (dx0 * c - dy0 * s) / dx;
                double n = (dy0 * c + dx0 * s) / dy;
                double errX = Math.Round(m) - m;
                double errY = Math.Round(n) - n;
                errSum += (errX * errX + errY * errY);
            }

            return Math.Sqrt(errSum);
        }


    }
}
