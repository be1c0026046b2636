/*
 * Static helpers for SegmentL arrays: element-by-element copies through SegmentL.Copy, resizing,
 * and a text dump.
 */
using System;
namespace EvnoMex
{
    public class SegmentL1D
    {
        

        public static SegmentL[] Copy(SegmentL[] s)
        {
            SegmentL[] s0 = new SegmentL[s.Length];
            for (int k = 0; k < s.Length; k++)
                s0[k] = s[k].Copy();
            return s0;
        }
        /// <summary>
        /// Copies s[k1] through s[k2] inclusive, so k1 2 and k2 4 give three segments.
        /// </summary>
        public static SegmentL[] Copy(SegmentL[] s, int k1, int k2)//include extremes
        {
            SegmentL[] s0 = new SegmentL[k2 - k1 + 1];
            for (int k = k1; k <= k2; k++)
                s0[k - k1] = s[k].Copy();
            return s0;
        }

        /// <summary>
        /// Keeps copies of the first min(nS1, s.Length) segments; when nS1 is larger, the extra
        /// slots stay null.
        /// </summary>
        public static SegmentL[] ReDim(SegmentL[] s, int nS1)
        {
            SegmentL[] s0 = new SegmentL[nS1];
            int n = nS1<s.Length?nS1 : s.Length;
                for (int k = 0; k <n; k++)
                    s0[k] = s[k].Copy();
            return s0;
        }

        /// <summary>
        /// Writes one line per segment: its index, then P1, P2, V12 and D12 formatted with
        /// sDoubleFormat.
        /// </summary>
        public static string ToString(SegmentL[] s, string sDoubleFormat)
        {
            string sRes = "";
            for (int k = 0; k < s.Length; k++)
                sRes += k.ToString() + ":" +
                    "P1=" + s[k].P1.ToString(sDoubleFormat) + "," +
                    "P2=" + s[k].P2.ToString(sDoubleFormat) + "," +
                    "V12=" + s[k].V12.ToString(sDoubleFormat) + "," +
                    "D12=" + s[k].D12.ToString(sDoubleFormat) + Environment.NewLine;
            return sRes;
        }

    }
}
