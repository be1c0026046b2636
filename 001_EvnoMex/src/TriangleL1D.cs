namespace EvnoMex
{
    /// <summary>
    /// Provides functions for one-dimensional arrays of reserved type TriangleL.
    /// </summary>
    public class TriangleL1D
    {
        /// <summary>
        /// Returns one-dimensional array with the centroids of the triangles.
        /// </summary>
        /// <param name="T">one-dimensional array of type TriangleL</param>
        /// <returns>one-dimensional array with points of type PointL</returns>
        public static PointL[] GetCentroidsTriangles(TriangleL[] T)
        {
            PointL[] C = new PointL[T.Length];
            for (int t = 0; t < T.Length; t++)
                C[t] = T[t].Centroid();
            return C;
        }
        //Methods that uses Class TriangleL
        /// <summary>
        /// Returns the numeration of the triangles that contain the points. A point can't be located 
        /// in more than one triangle, thus if the point is contained in more than one triangle, the method will 
        /// return the first triangle found where the point is located.
        /// </summary>
        /// <param name="P">one-dimensional array of points of type PointL that are going to be located inside the triangles</param>
        /// <param name="T">one-dimensional array of triangles of type TriangleL, these triangles are going to 
        /// contain the points of the array P</param>
        /// <param name="presXY">tolerance of the point</param>
        /// <returns>One-dimensional array of type integer. The length of this array is the length of P. The array 
        /// returned will contain the numeration of the triangles containing the points of array P</returns>
        public static int[] LocatePointsInTriangles(PointL[] P, TriangleL[] T, double presXY)
        {
            //Initializing the result array with -1 for points not located
            int[] Ti = Math1D.Uniform(P.Length, -1);
            PointL[] CentT = GetCentroidsTriangles(T);
            int[] IP;
            PointL1D.SortPoints(P, true, true, out IP);
            int[] IC;
            // Sorting centroids gives an ordering in which neighbouring triangles tend to sit
            // close together.
            PointL1D.SortPoints(CentT, true, true, out IC);
            int Minn = 0;
            for (int i = 0; i < P.Length; i++)
            {
                int ivis = Minn;
                int difi = 1;
                bool fordes = false;
                bool seguir = true;
                while (seguir)
                {
                #region Finding the triangle that contains the point
                    // The bounds test is needed because one side can run off the array while the
                    // other side is still being searched.
                    if (0 <= ivis && ivis < T.Length && T[IC[ivis]].GetPointPosition(P[IP[i]], presXY) != -1)
                    {
                        // IP and IC map sorted positions back to original indices, so results stay
                        // in the caller's order of P and refer to indices of T.
                        Ti[IP[i]] = IC[ivis];
                        // Points are visited in sorted order, so the last hit is a good start for
                        // the next point.
                        Minn = ivis;
                        seguir = false;
                    }
                    else
                    {
                        // Search fans out from Minn alternately below and above it: Minn-1,
                        // Minn+1, Minn-2, Minn+2 and so on, so nearby centroids in sorted order
                        // are tried first.
                        ivis = Minn + (fordes ? difi : -difi);
                        // The search stops only once both sides are past the array ends, so a
                        // point outside every triangle costs a full scan.
                        seguir = Minn - difi >= 0 || Minn + difi < T.Length;
                        fordes = !fordes;
                        if (!fordes) difi++;
                    }
                    #endregion
                }
            }
            return Ti;
        }
    }
}
