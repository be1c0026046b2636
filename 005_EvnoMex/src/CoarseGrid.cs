using System;

namespace EvnoMex
{
    public class CoarseGrid
    {
        /*===================================================================
            PURPOSE: To find a suitable arrangement of coarse cells dividing
            up the fine grid.
        
            ARGUMENTS:
            nFX & nFY - The number of cells in the fine grid, both counts.
            optionCellSize - Controls searching for a suitable size
            refCellSize - The reference number of fine cells along each
                side of a coarse cell
            nOverlap - The number of fine cells by which neighbouring
                coarse cells overlap
            optionSearchPattern - Selects the search order of coarse cells
        
            OTHER IMPORTANT VARIABLES OBTAINED:
            nX & nY - The number of cells in the coarse grid, both counts.
            KX0 & KY0 - References to offset locations of left and top sides
                for coarse cells
            NX & NY - References to widths and heights of coarse cells
            SearchP1 & SearchP2 - Search order/pattern for processing.
        ===================================================================*/
        public int nX;
        public int nY;
        public long[] KX0;
        public long[] KY0;
        public int[] NX;
        public int[] NY;
        public int[,] SearchP1;
        public int[,] SearchP2;

        // Default arrangement: counts from the square root of the fine counts (optionCellSize = 0), coarse cells
        // of at least 10 fine cells, overlapping by one fine cell so that changes cross their borders, simple search order
        public CoarseGrid(long nFX, long nFY) : this(nFX, nFY, 0, 10, 1, 0)
        {
        }

        public CoarseGrid(long nFX, long nFY, int optionCellSize, int refCellSize, int nOverlap, int optionSearchPattern)
        {
            nX = findNumberOfCoarseCells(nFX, optionCellSize, refCellSize, nOverlap);
            KX0 = new long[nX];
            NX = new int[nX];
            findOffsetAndSize(nFX, nX, nOverlap, KX0, NX);

            nY = findNumberOfCoarseCells(nFY, optionCellSize, refCellSize, nOverlap);
            KY0 = new long[nY];
            NY = new int[nY];
            findOffsetAndSize(nFY, nY, nOverlap, KY0, NY);

            SearchP1 = new int[nY, nX];
            SearchP2 = new int[nY, nX];

            if (optionSearchPattern == 0)
            {
                SearchP1 = Math2D.SimplePattern(nX, nY, 1);
                SearchP2 = Math2D.SimplePattern(nX, nY, 2);
            }
            else if (optionSearchPattern == 1)
            {
                SearchP1 = Math2D.SpiralPattern(nX, nY, true, true);
                SearchP2 = Math2D.SpiralPattern(nX, nY, true, false);
            }
            else
            {
                // modified spiral search order
                SearchP1 = Math2D.SpiralPatternG(nX, nY, 0, 0, true);
                SearchP2 = Math2D.SpiralPatternG(nX, nY, nX - 1, nY - 1, false);
            }

        }


        private static int findNumberOfCoarseCells(long nF, int optionCellSize, int refCellSize, int nOverlap)
        {
            /*DESCRIPTION:  Fine cells are arranged in groups to coarse cells.
            This function finds the number of coarse cells suitable for dividing
            a fine cell set on one dimension alone.
            ARGUMENTS:  The number of fine cells along the dimension is nF
            If optionCellSize = 0 then base the count on the square root of nF,
            keeping the coarse cells at least refCellSize in size,
            else find the count using refCellSize */
            int nC;

            if (optionCellSize == 0)
            {
                nC = (int)Math.Round(Math.Sqrt(nF));

                // but check if this means too small cells
                double cellsize = (nF + nOverlap * (nC - 1)) / (double)nC;
                if (cellsize < refCellSize)
                {
                    nC = (int)Math.Floor(nF / (double)refCellSize);
                    if (nC == 0) nC = 1;
                }
            }
            else
            {
                // use the search cell size
                nC = (int)Math.Ceiling(nF / (double)refCellSize);
            }

            return nC;

        }


        private static void findOffsetAndSize(long nF, int n, int nOverlap, long[] K0, int[] N)
        {
            double cellsize = nF / (double)n;

            K0[0] = 0;

            for (int i = 1; i < n; i++)
            {
                K0[i] = (long)Math.Round(i * cellsize);
                N[i - 1] = (int)(K0[i] - K0[i - 1] + nOverlap);
            }

            // last one to reach the end exactly
            N[n - 1] = (int)(nF - K0[n - 1]);
        }


    }
}
