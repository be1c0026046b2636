using System;
using System.Collections.Generic;

namespace EvnoMex
{
    public class PolylineL
    {
        //very basic polyline for use in 2D linear GIS with double as data type, made of consecutive segments
        public SegmentL[] S;
        public PolylineL(double[] x, double[] y, double presXY)
        {
            int n = x.Length > 1 ? x.Length - 1 : x.Length;
            this.S = new SegmentL[n];
            for (int i = 0; i < n; i++)
            {
                int i1 = x.Length > 1 ? i + 1 : i;
                this.S[i] = new SegmentL(new PointL(x[i], y[i]), new PointL(x[i1], y[i1]), presXY);
            }
        }
        /// <summary>
        /// Indexes of the grid cells along the polyline, segment after segment, for a grid with corner P0 and
        /// cell size dXY; the first cell of each segment after the first is its predecessor's last cell and is not repeated.
        /// </summary>
        public void GetPointsAtGrid(PointL P0, PointL dXY, ref int[] kX, ref int[] kY)
        {
            List<int> lX = new List<int>();
            List<int> lY = new List<int>();
            for (int i = 0; i < this.S.Length; i++)
            {
                int[] kXi, kYi;
                this.S[i].GetPointsAtGrid(P0, dXY, i == 0, out kXi, out kYi);
                lX.AddRange(kXi);
                lY.AddRange(kYi);
            }
            kX = lX.ToArray();
            kY = lY.ToArray();
        }
    }
}
