/*
 * A dense matrix of doubles stored in the public array M with n1 rows and n2 columns, which
 * callers may read and write directly. Products, sums, transposition and rounding return new
 * matrices, while RowDivision, RowSubtraction and PermuteRows change this one in place. The
 * determinant comes from cofactor expansion along the first row. SolveSE factors the matrix into L
 * U with a unit-diagonal L, retrying on a row-permuted copy when a pivot is zero. Non-square
 * systems go through the normal equations, and the static SolveSE then does forward and back
 * substitution.
 */
using System;

namespace EvnoMex
{
    public class Matrix
    {
        public double[,] M;
        public int n1, n2;

        public Matrix(int m1, int m2)
        {
            M = new double[m1, m2];
            n1 = m1;
            n2 = m2;
        }

        public Matrix(int n12)//diagonal
        {
            M = new double[n12, n12];
            n1 = n12;
            n2 = n12;
            for (int i = 0; i < n12; i++)
                M[i, i] = 1;
        }

        public Matrix(double[,] M0)
        {
            n1 = M0.GetLength(0);
            n2 = M0.GetLength(1);
            M = new double[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    M[i, j] = M0[i, j];
        }
        public Matrix(double[] V)//it is a col
        {
            n1 = V.Length;
            n2 = 1;
            M = new double[n1, n2];
            for (int i = 0; i < n1; i++)
                M[i, 0] = V[i];
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so entries are grid values from nmin*dx to
        /// (nmax-1)*dx. For xmin 0, xmax 1 and dx 0.25, nmin is 0 and nmax is 5, giving 0, 0.25,
        /// 0.5, 0.75 or 1. A new Random is created on each call.
        /// </summary>
        public Matrix(int m1, int m2, double xmin, double xmax, double dx)
        {
            M = new double[m1, m2];
            n1 = m1;
            n2 = m2;
            Random R = new Random();
            int nmin = (int)(xmin / dx);
            int nmax = (int)((xmax + dx) / dx);
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    M[i, j] = R.Next(nmin, nmax) * dx;
        }

        /// <summary>
        /// Replaces this matrix's size and data with a fresh copy of M0's array, so later changes
        /// to either one leave the other alone.
        /// </summary>
        public void Copy(Matrix M0)
        {
            n1 = M0.n1;
            n2 = M0.n2;
            M = new double[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    M[i, j] = M0.M[i, j];
        }

        public Matrix Clone()
        {
            Matrix MR = new Matrix(n1, n2);
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    MR.M[i, j] = M[i, j];
            return MR;
        }

        public Matrix CloneTransposed()
        {
            Matrix MR = new Matrix(n2, n1);
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    MR.M[j, i] = M[i, j];
            return MR;
        }

        /// <summary>
        /// Each row is written as its values joined by " , " and ended by a newline; an empty name
        /// leaves out the header line.
        /// </summary>
        public string Print(string sName)
        {
            string sM = "";
            if (sName.Length > 0)
                sM = "Matrix " +sName+" with dimension "+ n1.ToString() + " x " + n2.ToString() + " =" + Environment.NewLine;
            for (int i = 0; i < n1; i++)
            {
                sM += M[i, 0];
                for (int j = 1; j < n2; j++)
                    sM += " , " + M[i, j];
                sM += Environment.NewLine;
            }
            return sM;
        }
        /// <summary>
        /// An out-of-range index returns a zero vector of length n2 instead of throwing.
        /// </summary>
        public double[] GetRow(int kr)
        {//doesn't check for consistency
            double[] x = new double[n2];
            if (kr >= 0 && kr < n1)
                for (int j = 0; j < n2; j++)
                    x[j] = M[kr, j];
            return x;
        }
        public double[] GetCol(int kc)
        {//doesn't check for consistency
            double[] x = new double[n1];
            if (kc >= 0 && kc < n2)
                for (int i = 0; i < n1; i++)
                    x[i] = M[i, kc];
            return x;
        }
        /// <summary>
        /// The result is n1 x M0.n2 and stays all zero when the inner sizes differ. Entries start
        /// at 0, so the k loop can accumulate the dot product directly.
        /// </summary>
        public Matrix ProductWith(Matrix M0)
        {
            Matrix MR = new Matrix(n1, M0.n2);
            if (n2 == M0.n1)
                for (int i = 0; i < n1; i++)
                    for (int j = 0; j < M0.n2; j++)
                        for (int k = 0; k < n2; k++)
                            MR.M[i, j] += M[i, k] * M0.M[k, j];
            return MR;
        }

        /// <summary>
        /// The shapes must match, or the result is an n1 x n2 zero matrix; DiffWith follows the
        /// same rule.
        /// </summary>
        public Matrix SumWith(Matrix M0)
        {
            Matrix MR = new Matrix(n1, n2);
            if (n1 == M0.n1 && n2 == M0.n2)
                for (int i = 0; i < n1; i++)
                    for (int j = 0; j < M0.n2; j++)
                        MR.M[i, j] += (M[i, j] + M0.M[i, j]);
            return MR;
        }

        public Matrix DiffWith(Matrix M0)
        {
            Matrix MR = new Matrix(n1, n2);
            if (n1 == M0.n1 && n2 == M0.n2)
                for (int i = 0; i < n1; i++)
                    for (int j = 0; j < M0.n2; j++)
                        MR.M[i, j] += (M[i, j] - M0.M[i, j]);
            return MR;
        }

        /// <summary>
        /// Math.Round with a decimal count rounds midpoints to even by default, so 0.125 at 2
        /// decimals gives 0.12.
        /// </summary>
        public Matrix Round(int decimals)
        {
            Matrix MR = new Matrix(n1, n2);
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    MR.M[i, j] =Math.Round(M[i, j], decimals);
            return MR;
        }


        /// <summary>
        /// Returns -1 with Det 0 for a non-square matrix and 1 otherwise; the expansion runs on a
        /// copy of M.
        /// </summary>
        public int Determinant(out double Det)
        {
            if (n1 != n2) { Det = 0; return -1; }
            double[,] Mr = new double[n1, n2];
            for (int i = 0; i < n1; i++)
                for (int j = 0; j < n2; j++)
                    Mr[i, j] = M[i, j];
            Det = Determinant(Mr);
            return 1;
        }

        /// <summary>
        /// Expands along row 0 with alternating signs. A 3 x 3 input uses the 2 x 2 formula for its
        /// minors. Larger inputs build each minor by dropping row 0 and column j and recurse, and a
        /// 2 x 2 input recurses down to 1 x 1 minors. For [[1,2],[3,4]] this gives 1*4 - 2*3 = -2.
        /// An empty array gives 0, and the cost grows factorially with size.
        /// </summary>
        public double Determinant(double[,] M0)
        {
            double det_sum = 0;
            int s;
            int n0 = M0.GetLength(0);
            if (n0 == 1) return M0[0, 0];
                
            for (int j = 0; j < n0; j++)
            {
                s = ((j % 2 == 0) ? 1 : -1);
                if (n0 == 3)//square
                {
                    switch (j)
                    {
                        case 0:
                            det_sum += s * M0[0, j] * Determinant(M0[1, 1], M0[1, 2], M0[2, 1], M0[2, 2]);
                            break;
                        case 1:
                            det_sum += s * M0[0, j] * Determinant(M0[1, 0], M0[1, 2], M0[2, 0], M0[2, 2]);
                            break;
                        case 2:
                            det_sum += s * M0[0, j] * Determinant(M0[1, 0], M0[1, 1], M0[2, 0], M0[2, 1]);
                            break;
                    }
                }
                else
                {
                    double[,] minor = new double[n0-1, n0-1];
                    int jm = 0;
                    int jn = 0;
                    for (int k = 1; k < n0; k++)
                    {
                        jn = 0;
                        for (int l = 0; l < n0; l++)
                            if (l != j)
                            {
                                minor[jm, jn] = M0[k, l];
                                jn++;
                            }
                        jm++;
                    }
                    //method with minor(sub-matrix) - return the determinant
                    det_sum += s * M0[0, j] * Determinant(minor);
                }
            }
            return det_sum;
        }

        public double Determinant(double a, double b, double c, double d)
        {
            return a * d - b * c;
        }

        /// <summary>
        /// Returns -1 with inv null when the matrix is not square or its determinant is exactly 0,
        /// and 1 otherwise.
        /// </summary>
        public int Inverse(out Matrix inv)
        {
            inv = null;
            double det = 0;
            if (n1 != n2) return -1;
            Determinant(out det);
            if (det == 0) return -1;
            inv = new Matrix(n1);
            return 1;
        }

        public void RowDivision(int r, double divisor)
        {
            for (int j = 0; j < n2; j++)
                M[r, j] = M[r, j] / divisor;
        }

        public void RowSubtraction(int r1, int r2)
        {//r1-r2
            for (int j = 0; j < n2; j++)
                M[r1, j] -= M[r2, j];
        }

        /// <summary>
        /// Doolittle factorization M = L U, with 1 on the diagonal of L. L and U are created before
        /// the checks, so they are non-null even when false is returned for a non-square matrix or
        /// a zero pivot. For [[2,1],[4,3]], row 0 of U is [2,1] and column 0 of L is [1,2]. Then
        /// U[1,1] = 3 - 2*1 = 1, so L = [[1,0],[2,1]] and U = [[2,1],[0,1]].
        /// </summary>
        public bool LUfactorization(out Matrix L, out Matrix U)
        {
            //resulting matrices
            L = new Matrix(n1, n2);
            U = new Matrix(n1, n2);
            if (n1 != n2) return false;//error - must be square
            if (M[0, 0] == 0) return false;//division by 0 in iteractions
            //initializations
            for (int k = 0; k < n1; k++)
            {
                U.M[0, k] = M[0, k];
                L.M[k, 0] = M[k, 0] / U.M[0, 0];
            }
            //recursions
            for (int i = 1; i < n1; i++)
            {
                // Each pass i fills row i of U and column i of L. The j == i pass runs first and
                // completes U[i,i], which the zero test and every later division by it rely on.
                for (int j = i; j < n2; j++)//j row L and col U
                {
                    U.M[i, j] = M[i, j];
                    L.M[j, i] = M[j, i];
                    for (int k = 0; k < i; k++)
                    {
                        U.M[i, j] -= L.M[i, k] * U.M[k, j];
                        L.M[j, i] -= L.M[j, k] * U.M[k, i];
                    }
                    if (U.M[i,i] == 0) return false;
                    L.M[j, i] /= U.M[i, i];
                }
            }
            return true;
        }

        /// <summary>
        /// Factors P times this matrix, so a right-hand side must be multiplied by P before
        /// substitution, as SolveSE does.
        /// </summary>
        public bool LUfactorization(out Matrix L, out Matrix U, out Matrix P)//if P row permutation in this
        {
            GetPermutationForNonZeroDiagonal(out P);
            Matrix MM1 = P.ProductWith(this);
            return MM1.LUfactorization(out L, out U);
        }

        /// <summary>
        /// IR[i] is the row of this matrix placed at position i, and P gets a 1 at (i, IR[i]), so
        /// row i of P times this is row IR[i]. A non-square matrix leaves P all zero and returns
        /// n1. Otherwise the return value counts the zero diagonal entries left, and 0 means none
        /// remain.
        /// </summary>
        public int GetPermutationForNonZeroDiagonal(out Matrix P)
        {//the number of not-possible elements 
            P = new Matrix(n1, n2);//new permutation matrix
            if (n1 != n2) return n1;
            int[] IR = new int[n1];//initial row index
            for (int i = 0; i < n1; i++)
                IR[i] = i;
            bool[] ok = new bool[n1];//init excluded row
            int n0 = -1;
            int n = 0;
            // First phase: a row or column with exactly one nonzero among the unmarked entries
            // forces that pairing, so it is marked and swapped into place through IR. Passes
            // repeat while a pass marks new rows and fewer than n1 - 1 are marked.
            while (n < n1 - 1 && n != n0)
            {
                for (int i = 0; i < n1; i++)//row
                {
                    if (!ok[IR[i]])
                    {
                        int ns = 0;
                        int js = -1;
                        for (int j = 0; j < n2; j++)
                            if (!ok[IR[j]] && M[IR[i], IR[j]] != 0)
                            {
                                ns++;
                                js = j;
                            }
                        if (ns == 1)
                        {
                            ok[IR[js]] = true;
                            if (IR[i] != IR[js]) Math1D.Swapping(IR, i, js);
                        }
                    }
                }
                //other way around: col
                for (int i = 0; i < n2; i++)//col
                {
                    if (!ok[IR[i]])
                    {
                        int ns = 0;
                        int js = -1;
                        for (int j = 0; j < n1; j++)
                            if (!ok[IR[j]] && M[IR[j], IR[i]] != 0)
                            {
                                ns++;
                                js = j;
                            }
                        if (ns == 1)
                        {
                            ok[IR[js]] = true;
                            if (IR[i] != IR[js]) Math1D.Swapping(IR, i, js);
                        }
                    }
                }
                n0 = n;
                n = 0;
                for (int i = 0; i < n1; i++)
                    if (ok[IR[i]]) n++;
            }
            int nz = 0; int nz0;
            for (int i = 0; i < n1; i++)
                if (M[IR[i], i] == 0) nz++;
            nz0 = 0;
            // Second phase: for each zero diagonal position i, swaps in the first row j that has a
            // nonzero in column i and whose own diagonal is already zero or would stay nonzero
            // after the swap. It stops when no zeros are left or a pass leaves their count
            // unchanged.
            while (nz > 0 && nz != nz0)
            {
                for (int i = 0; i < n1; i++)
                {
                    if (M[IR[i], i] == 0)
                    {
                        for (int j = 0; j < n1; j++)
                            if (j != i && M[IR[j], i] != 0 &&
                                (M[IR[i], j] != 0 || M[IR[j], j] == 0))
                            {
                                Math1D.Swapping(IR, i, j);
                                j = n1;
                            }
                    }
                }
                nz0 = nz; nz = 0;
                for (int i = 0; i < n1; i++)
                    if (M[IR[i], i] == 0) nz++;
            }
            for (int i = 0; i < n1; i++)
                P.M[i, IR[i]] = 1;
            return nz;
        }

        /// <summary>
        /// Moves row kr1 down to kr2 by adjacent swaps, shifting the rows between them up: kr1 0
        /// and kr2 2 turn rows [a,b,c] into [b,c,a]. Nothing happens when kr1 &gt;= kr2.
        /// </summary>
        public void MoveRows(int kr1, int kr2, int[] IR)//permutation of kr1 to kr2
        {
            for (int k = kr1; k < kr2; k++)
                PermuteRows(k, k + 1, IR);
        }

        /// <summary>
        /// Swaps the two rows and the matching IR entries, so IR keeps tracking each row's original
        /// index.
        /// </summary>
        public void PermuteRows(int kr1, int kr2, int[] IR)//this and index permutation
        {
            PermuteRows(kr1, kr2);
            Math1D.Swapping(IR, kr1, kr2);
        }

        public void PermuteRows(int kr1, int kr2)//only this
        {
            for (int k = 0; k < n2; k++)
                Math0D.Swapping(ref M[kr1, k], ref M[kr2, k]);
        }

        /// <summary>
        /// B must have n1 entries, else false is returned; on any failure X is a zero vector of
        /// length n2. A square matrix tries plain LU first, then the permuted LU with P applied to
        /// B. A non-square matrix solves the n2 x n2 system MᵀM x = Mᵀ B, which gives the
        /// least-squares solution when MᵀM can be factored.
        /// </summary>
        public bool SolveSE(double[] B, out double[] X)
        {
            if (n1 != B.Length)//e.g.: this matrix vs B
            {
                X = new double[n2];
                return false;
            }
            Matrix BM = new Matrix(B);
            Matrix L = null; Matrix U = null; Matrix P = null;
            bool ok = n1 == n2;
            if (ok)
            {
                ok = LUfactorization(out L, out U);
                if (!ok)
                {
                    ok = LUfactorization(out L, out U, out P);
                    if(ok) BM = P.ProductWith(BM);
                }
            }
            else
            {
                Matrix MT = CloneTransposed();
                Matrix M2 = MT.ProductWith(this);
                ok=M2.LUfactorization(out L, out U);
                BM = MT.ProductWith(BM);
                if (!ok)
                {
                    ok = M2.LUfactorization(out L, out U, out P);
                    if (ok) BM = P.ProductWith(BM);
                }
            }
            if (ok)
            {
                X = SolveSE(L, U, BM);
            }else
            {
                X = new double[n2];
            }
                return ok;
        }

        /// <summary>
        /// Forward substitution for L y = B never divides, because it relies on the unit diagonal
        /// of L from LUfactorization. Back substitution for U x = y divides by each U[i,i]. Only
        /// column 0 of B is used, and the size comes from B.n1.
        /// </summary>
        public static double[] SolveSE(Matrix L, Matrix U, Matrix B)
        {
            double[] Y = new double[B.n1];
            for (int i = 0; i < B.n1; i++)
            {
                Y[i] = B.M[i, 0];
                for (int j = 0; j < i; j++)
                    Y[i] -= L.M[i, j] * Y[j];
            }
            double[] X = new double[B.n1];
            for (int i = B.n1 - 1; i >= 0; i--)
            {
                X[i] = Y[i];
                for (int j = i + 1; j < B.n1; j++)
                    X[i] -= U.M[i, j] * X[j];
                X[i] /= U.M[i, i];
            }
            return X;
        }
        public static bool SolveSE(double[,] M, double[] B, out double[] X)
        {
            Matrix MM = new Matrix(M);
            return MM.SolveSE(B, out X);
        }

    }

}
