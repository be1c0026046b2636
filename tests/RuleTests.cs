/*
 * Checks the engine's grid rules: how CoarseGrid splits a 100 by 7 raster into overlapping cells
 * with search orders, which cell a PointL falls in, and which cells a PolylineL passes through.
 * The point and polyline tests use a grid with its corner at (0, 100) and 10 by 10 cells, with y
 * falling downward. The assembly attribute turns off parallel runs for the whole test assembly, so
 * tests that share the usage database, the environment variable and usagetmp never run at once.
 */
using System.Linq;
using EvnoMex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void EngineCoarseGridFollowsTheSquareRootWithCellsOfAtLeastTenAndOverlaps()
    {
        CoarseGrid cg = new CoarseGrid(100, 7);
        // For 100 columns and 7 rows the grid has 10 cells across and 1 down.
        Assert.Equal((10, 1), (cg.nX, cg.nY));
        Assert.Equal(100, cg.KX0[9] + cg.NX[9]);
        // Each cell starts on the last column of the one before, so neighbours share one column,
        // and the last cell ends at column 100.
        for (int i = 0; i < 9; i++) Assert.Equal(cg.KX0[i + 1], cg.KX0[i] + cg.NX[i] - 1);
        // Both search orders must visit each of the ten cells exactly once, in any order.
        Assert.Equal(Enumerable.Range(0, 10), Enumerable.Range(0, 10).Select(i => cg.SearchP1[i, 0]).OrderBy(i => i));
        Assert.Equal(Enumerable.Range(0, 10), Enumerable.Range(0, 10).Select(i => cg.SearchP2[i, 0]).OrderBy(i => i));
    }

    [Fact]
    public void PointFindsItsGridCellAndABorderGoesTowardsTheReference()
    {
        PointL corner = new PointL(0, 100), cell = new PointL(10, -10);
        int kX, kY;
        PointL c = new PointL(15, 83).GetPointAtGrid(corner, cell, corner, out kX, out kY);
        // 15 / 10 gives column 1 and (83 - 100) / -10 = 1.7 gives row 1; the returned point is
        // that cell's centre, (1.5 * 10, 100 - 1.5 * 10) = (15, 85).
        Assert.Equal((1, 1, 15.0, 85.0), (kX, kY, c.X, c.Y));
        // (20, 80) lies on the corner of four cells: a reference up and to the left keeps it in
        // cell (1, 1), and one down and to the right moves it to (2, 2).
        new PointL(20, 80).GetPointAtGrid(corner, cell, new PointL(0, 100), out kX, out kY);
        Assert.Equal((1, 1), (kX, kY));
        new PointL(20, 80).GetPointAtGrid(corner, cell, new PointL(50, 50), out kX, out kY);
        Assert.Equal((2, 2), (kX, kY));
    }

    [Fact]
    public void PolylineCellsFollowEachSegmentWithoutRepeatingTheJoints()
    {
        PointL corner = new PointL(0, 100), cell = new PointL(10, -10);
        // Null arrays go in, and each call hands back arrays exactly as long as its cell path: 7,
        // then 5, then 1.
        int[] kX = null, kY = null;
        new PolylineL(new double[] { 5, 35, 35 }, new double[] { 95, 95, 65 }, 0.1).GetPointsAtGrid(corner, cell, ref kX, ref kY);
        // The joint (35, 95) is cell (3, 0) and appears once, though it ends the first segment and
        // starts the second.
        Assert.Equal(new[] { 0, 1, 2, 3, 3, 3, 3 }, kX);
        Assert.Equal(new[] { 0, 0, 0, 0, 1, 2, 3 }, kY);
        // a later segment one grid step long keeps its end cell
        new PolylineL(new double[] { 5, 35, 35 }, new double[] { 95, 95, 85 }, 0.1).GetPointsAtGrid(corner, cell, ref kX, ref kY);
        Assert.Equal(new[] { 0, 1, 2, 3, 3 }, kX);
        Assert.Equal(new[] { 0, 0, 0, 0, 1 }, kY);
        // a polyline inside one cell gives that cell
        new PolylineL(new double[] { 25, 26 }, new double[] { 75, 74 }, 0.1).GetPointsAtGrid(corner, cell, ref kX, ref kY);
        Assert.Equal(new[] { 2 }, kX);
        Assert.Equal(new[] { 2 }, kY);
    }
}
