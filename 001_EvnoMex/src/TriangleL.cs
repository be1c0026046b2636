/*
 * Represents a triangle as three SegmentL objects forming the closed path P1 → P2 → P3 → P1, where
 * vertex i is S[i].P1 and KP[i] is that vertex's index in a caller's point array. Constructors
 * that take points call ForceCounterClockWise, which may swap the second and third vertices
 * together with their KP entries. Angle, height, area, centroid and point-location queries read
 * the segments. EvaluateEqParam fits a plane through heights given at the vertices for
 * InterpolateInPlane, and static helpers match shared vertex indices and decide edge flips by
 * minimum angle.
 */
using System;
using System.Linq;
namespace EvnoMex
{
    public class TriangleL
    {
        public SegmentL[] S;//polyline around: n1 => n2;n2 => n3;n3 => n1
        public int[] KP;
        /// <summary>
        /// Coefficients a, b and c of z = a x + b y + c, set by EvaluateEqParam and used only while
        /// okEqPar is true.
        /// </summary>
        public double[] EqPar;
        public bool okEqPar;
        public TriangleL()
        {
            S = new SegmentL[3];
            KP = new int[3];
            for (int i = 0; i < S.Length; i++)
            {
                S[i] = new SegmentL();
                KP[i] = i;
            }
            okEqPar = false;
        }
        public TriangleL(PointL P1, PointL P2, PointL P3, double presXY)
        {
            S = new SegmentL[3];
            S[0] = new SegmentL(P1, P2, presXY);
            S[1] = new SegmentL(P2, P3, presXY);
            S[2] = new SegmentL(P3, P1, presXY);
            KP = new int[3];
            for (int k = 0; k < KP.Length; k++) KP[k] = k;
            ForceCounterClockWise(presXY);
            okEqPar = false;
        }
        public TriangleL(SegmentL S12, PointL P3, double presXY)
        {
            S = new SegmentL[3];
            S[0] = new SegmentL(S12.P1, S12.P2, presXY);
            S[1] = new SegmentL(S12.P2, P3, presXY);
            S[2] = new SegmentL(P3, S12.P1, presXY);
            KP = new int[3];
            for (int k = 0; k < KP.Length; k++) KP[k] = k;
            ForceCounterClockWise(presXY);
            okEqPar = false;
        }
        public TriangleL(PointL[] P, int k1, int k2, int k3,double presXY)
        {
            S = new SegmentL[3];
            S[0] = new SegmentL(P[k1], P[k2], presXY);
            S[1] = new SegmentL(P[k2], P[k3], presXY);
            S[2] = new SegmentL(P[k3], P[k1], presXY);
            KP = new int[3];
            KP[0] = k1;
            KP[1] = k2;
            KP[2] = k3;
            ForceCounterClockWise(presXY);
            okEqPar = false;
        }
        /// <summary>
        /// KP keeps a reference to KP0, so a swap in ForceCounterClockWise also reorders the
        /// caller's array.
        /// </summary>
        public TriangleL(PointL[] P, int[] KP0, double presXY)
        {
            S = new SegmentL[3];
            S[0] = new SegmentL(P[KP0[0]], P[KP0[1]], presXY);
            S[1] = new SegmentL(P[KP0[1]], P[KP0[2]], presXY);
            S[2] = new SegmentL(P[KP0[2]], P[KP0[0]], presXY);
            KP = KP0;
            ForceCounterClockWise(presXY);
            okEqPar = false;
        }

        /// <summary>
        /// When the angle at vertex 0 exceeds π, rebuilds the segments in the order P1, P3, P2 and
        /// swaps KP[1] and KP[2], so the indices still match their vertices.
        /// </summary>
        public void ForceCounterClockWise(double presXY)
        {
            if (GetVerticeAngle(0) > Math.PI)
            {
                TriangleL T = new TriangleL(S[0].P1, S[2].P1, S[1].P1, presXY);
                S[0] = T.S[0]; S[1] = T.S[1]; S[2] = T.S[2];
                Math0D.Swapping(ref KP[1], ref KP[2]);
            }
        }

        /// <summary>
        /// Rebuilds the segments from the vertices and copies KP and, when set, EqPar, so the copy
        /// shares neither array with this triangle.
        /// </summary>
        public TriangleL Copy(double presXY)
        {
            TriangleL T0 = new TriangleL(S[0].P1, S[1].P1, S[2].P1, presXY);
            for (int k = 0; k < KP.Length; k++)
                T0.KP[k] = KP[k];
            T0.okEqPar = okEqPar;
            if (okEqPar)
                T0.EqPar = Math1D.Copy(EqPar);
            return T0;
        }

        public string ToString(string sDoubleFormat)
        {
            return KP[0].ToString() + ":" + S[0].P1.ToString(sDoubleFormat) + ";" +
                KP[1].ToString() + ":" + S[1].P1.ToString(sDoubleFormat) + ";" +
                KP[2].ToString() + ":" + S[2].P1.ToString(sDoubleFormat);
        }

        public string ToStringS(string sDoubleFormat)
        {
            return S[0].ToString(sDoubleFormat) + ";" +
                S[1].ToString(sDoubleFormat) + ";" +
                S[2].ToString(sDoubleFormat);
        }

        public PointL GetVerticePoint(int verticeIndex)
        {
            return S[verticeIndex].P1;
        }

        public PointL[] GetVerticePoints(bool ok4)
        {
            if (ok4)
                return new PointL[] { S[0].P1, S[1].P1, S[2].P1, S[0].P1 };
            else
                return new PointL[] { S[0].P1, S[1].P1, S[2].P1 };
        }


        /// <summary>
        /// Measures at vertex i from side S[i] toward the far end of the next side, which is the
        /// vertex before i; for vertex 0 this is P1→P2 against P3.
        /// </summary>
        public double GetVerticeAngle(int verticeIndex)//angle from 0 to 2PI in a clockwise polyline
        {
            int n1 = NextIndex(verticeIndex);
            return S[verticeIndex].Angle(S[n1].P2);
        }

        /// <summary>
        /// The angles are returned in the order P1, P2, P3. When the angle at P1 taken as P2 then
        /// P3 exceeds π, every angle is measured with its other two points in the reverse order.
        /// </summary>
        public static double[] GetVerticeAngles(PointL P1, PointL P2, PointL P3)
        {
            double[] theta = new double[3];
            theta[0] = P1.Angle(P2, P3);
            if (theta[0] > Math.PI)
            {
                theta[0] = P1.Angle(P3, P2);
                theta[1] = P3.Angle(P2, P1);
                theta[2] = P2.Angle(P1, P3);
            }
            else
            {
                theta[1] = P2.Angle(P3, P1);
                theta[2] = P3.Angle(P1, P2);
            }
            return theta;
        }

        /// <summary>
        /// Returns the one index among 0, 1 and 2 not given: (0, 2) gives 1, (1, 0) gives 2 and (1,
        /// 2) gives 0.
        /// </summary>
        public static int GetRemainingIndex(int k0, int k1)
        {
            int kres = 0;
            if (k0 != 1 && k1 != 1) kres = 1;
            else if (k0 != 2 && k1 != 2) kres = 2;
            return kres;
        }

        public static int NextIndex(int index0)
        {
            int k = index0 + 1; if (k > 2) k = 0;
            return k;
        }

        /// <summary>
        /// Looks up each vertex index of KP1 in KP2, trying the pairs (0,1), (0,2) and (1,2) in
        /// that order. When a pair is found, K1 lists positions in the first triangle with the
        /// shared pair first, and K2 lists the matching positions in the second with its third
        /// vertex last. For KP1 {5,7,9} and KP2 {7,4,5}, k11 is 2 and k12 is 0, so K1 is {0,1,2}
        /// and K2 is {2,0,1}.
        /// </summary>
        public static bool HaveCommonBase(int[] KP1, int[] KP2, ref int[] K1, ref int[] K2)
        {
            bool ok = false;
            int k11 = Math1D.FindFirstIndex(KP2, KP1[0]);
            int k12 = Math1D.FindFirstIndex(KP2, KP1[1]);
            int k13 = Math1D.FindFirstIndex(KP2, KP1[2]);
            if (k11 != -1 && k12 != -1)
            {
                K1 = new int[] { 0, 1, 2 };
                K2 = new int[] { k11, k12, GetRemainingIndex(k11, k12) };
                ok = true;
            }
            else if (k11 != -1 && k13 != -1)
            {
                K1 = new int[] { 0, 2, 1 };
                K2 = new int[] { k11, k13, GetRemainingIndex(k11, k13) };
                ok = true;
            }
            else if (k12 != -1 && k13 != -1)
            {
                K1 = new int[] { 1, 2, 0 };
                K2 = new int[] { k12, k13, GetRemainingIndex(k12, k13) };
                ok = true;
            }
            return ok;
        }

        /// <summary>
        /// P1-P2 is the shared edge of triangles P1P2P3 and P1P2P4, and P3-P4 is the alternative
        /// edge. Returns true when the smallest angle of the current pair is below that of the
        /// alternative pair. It also requires P2 to lie outside triangle P3P4P1 and P1 outside
        /// P3P4P2, both tested with zero tolerance.
        /// </summary>
        public static bool ToBeFlipped(PointL P1, PointL P2, PointL P3, PointL P4)
        {
            double theta123 = GetVerticeAngles(P1, P2, P3).Min();
            double theta124 = GetVerticeAngles(P1, P2, P4).Min();
            double theta341 = GetVerticeAngles(P3, P4, P1).Min();
            double theta342 = GetVerticeAngles(P3, P4, P2).Min();
            bool ok = (new double[] { theta123, theta124 }.Min() <
                new double[] { theta341, theta342 }.Min());
            if (ok)
            {
                TriangleL TP341 = new TriangleL(P3, P4, P1, 0);
                TriangleL TP342 = new TriangleL(P3, P4, P2, 0);
                int k1 = TP341.GetPointPosition(P2, 0);
                ok = k1 == -1;
                if (ok)
                {
                    k1 = TP342.GetPointPosition(P1, 0);
                    ok = k1 == -1;
                }
            }
            return ok;
        }

        /// <summary>
        /// Distance from the line of side baseIndex to the opposite vertex, which is the end point
        /// of the next side.
        /// </summary>
        public double GetHeight(int baseIndex)//0 => side P1P2
        {
            int k1 = NextIndex(baseIndex);
            return S[baseIndex].LE.DistanceToPoint(
                S[k1].P2);
        }

        /// <summary>
        /// Half the side length D12 times that height.
        /// </summary>
        public double Area(int baseIndex)
        {
            return S[baseIndex].D12 * GetHeight(baseIndex) / 2;
        }

        public PointL Centroid()
        {
            PointL P = new PointL(0, 0);
            for (int k = 0; k < 3; k++)
            {
                P.X += S[k].P1.X;
                P.Y += S[k].P1.Y;
            }
            P.X /= 3;
            P.Y /= 3;
            return P;
        }

        /// <summary>
        /// Returns the first side whose whole line, not just the segment, passes within presXY of
        /// P0. Otherwise it returns 3, or -1 if P0 lies at a larger angle than some vertex angle.
        /// </summary>
        public int GetPointPosition_old(PointL P0, double presXY)
        {//0 to 2 if inner then 3, if outer then -1
            int ires = -1;
            for (int k = 0; k < S.Length; k++)
                if (S[k].LE.DistanceToPoint(P0) <= presXY)
                {
                    ires = k;
                    k = S.Length;
                }
            if (ires == -1)
            {
                ires = 3;
                for (int k = 0; k < S.Length; k++)
                    if (GetVerticeAngle(k) < S[k].Angle(P0))
                    {
                        ires = -1;
                        k = S.Length;
                    }
            }
            return ires;
        }

        /// <summary>
        /// prod0, the cross product of the first two sides, fixes the winding sign. For each side
        /// in turn, the cross product with the vector from its start to P0 is near zero on that
        /// side's line and has the opposite sign when P0 is beyond it. The first side meeting
        /// either test decides the result. The tolerance is presXY squared because the product
        /// scales as side length times distance, so presXY 0.01 gives 0.0001.
        /// </summary>
        public int GetPointPosition(PointL P0, double presXY)
        {//0 to 2 if inner then 3, if outer then -1
            int ires = 3;
            double toll = presXY * presXY;
            double prod0 = S[0].CrossProduct(S[1]);
            for (int k = 0; k < S.Length; k++)
            {
                SegmentL s = new SegmentL(S[k].P1, P0, presXY);
                double prodk = S[k].CrossProduct(s);
                if (Math.Abs(prodk) <= toll)
                {
                    ires = k; k = S.Length;
                }
                else if (prod0 * prodk < 0)
                {
                    ires = -1; k = S.Length;
                }
            }
            return ires;
        }

        /// <summary>
        /// Reading Eq as Eq0 x + Eq1 y + Eq2 z = Eq3, dividing by Eq2 gives EqPar. An Eq2 of 0
        /// means a plane parallel to z, as when the vertices lie on one line in xy. The code then
        /// refits through vectors from P0, the first of them the zero vector, and shifts the
        /// constant back by P0. If that also fails, EqPar holds a flat plane at the mean height and
        /// okEqPar stays false.
        /// </summary>
        public bool EvaluateEqParam(double z0, double z1, double z2)
        {
            Point3L P0 = new Point3L(S[0].P1, z0);
            Point3L P1 = new Point3L(S[1].P1, z1);
            Point3L P2 = new Point3L(S[2].P1, z2);
            double[] Eq = P0.GetPlaneEquation(P1, P2);
            okEqPar = (Eq[2] != 0);
            if (okEqPar)
                EqPar = new double[] { -Eq[0] / Eq[2], -Eq[1] / Eq[2], Eq[3] / Eq[2] };//for z = (-Eq[0] * X - Eq[1] * Y + Eq[3]) / Eq[2]
            else
            {//these are aligned points
                Point3L Q0 = P0.GetVectorFrom(P0);
                Point3L Q1 = P1.GetVectorFrom(P0);
                Point3L Q2 = P2.GetVectorFrom(P0);
                Eq = Q0.GetPlaneEquation(Q1, Q2);//equation that passes by the origine
                okEqPar = (Eq[2] != 0);
                if (okEqPar)
                {
                    EqPar = new double[] { -Eq[0] / Eq[2], -Eq[1] / Eq[2], Eq[3] / Eq[2] };
                    EqPar[2] += -EqPar[0] * P0.X - EqPar[1] * P0.Y + P0.Z;
                }
                else
                    EqPar = new double[] { 0, 0, (z0 + z1 + z2) / 3 };//they are alinged and z constant
            }
            return okEqPar;
        }

        public double InterpolateInPlane(PointL P)
        {
            if (okEqPar)
                return EqPar[0] * P.X + EqPar[1] * P.Y + EqPar[2];
            else
                return double.NaN;
        }

        public PointL[] RangePoints()
        {
            return PointL1D.RangePoints(new PointL[] { S[0].P1, S[1].P1, S[2].P1 });
        }
    }
}
