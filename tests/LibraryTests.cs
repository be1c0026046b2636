/*
 * Calls the library's public classes directly, with no host or dialog. Covered are colour mapping
 * to bitmaps, the stored list of recent folders, D8 flow directions, the fill engine that runs in
 * its constructor, block partition of a grid, and registration codes. The expected values are
 * worked by hand on tiny grids. The folder-list test uses the real file under the toolbox path and
 * puts back whatever it found there.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using EvnoMex;
using Xunit;

/// <summary>
/// The public calls that 001 and 005 (and 003's FillRasterEnginePP) offer to other tools.
/// </summary>
public class LibraryTests
{
    static void AssertColor(int r, int g, int b, Color c)
    {
        // Pixels are expected to be fully opaque; no-data pixels are checked separately for alpha
        // 0.
        Assert.Equal((255, r, g, b), (c.A, c.R, c.G, c.B));
    }

    [Fact]
    public void JetColorPaintsTheScaleAndLeavesNoDataEmpty()
    {
        // gray -1, 0 and 1 read the trapezoid at gray -0.5, gray and gray +0.5, each mapped from 0..1 onto 0..255
        AssertColor(0, 0, 128, JetColor.Value2Jet(0, 0, 10));
        AssertColor(128, 255, 128, JetColor.Value2Jet(5, 0, 10));
        AssertColor(128, 0, 0, JetColor.Value2Jet(10, 0, 10));
        // A value above the maximum gives the colour of the maximum, and a zero-width range, 4 to
        // 4, gives the middle colour.
        AssertColor(128, 0, 0, JetColor.Value2Jet(99, 0, 10));
        AssertColor(128, 255, 128, JetColor.Value2Jet(3, 4, 4));

        // The flat array is read row by row as 2 rows of 3. Pixel (2, 0) is 10, dark red; (0, 1)
        // is the no-data -9, left transparent; (2, 1) is 0, dark blue.
        Bitmap row = JetColor.GetBitMapJet(new float[] { 0, 5, 10, -9, 10, 0 }, 2, 3, -9, 0, 10);
        Assert.Equal((3, 2), (row.Width, row.Height));
        AssertColor(128, 0, 0, row.GetPixel(2, 0));
        Assert.Equal(0, row.GetPixel(0, 1).A);
        AssertColor(0, 0, 128, row.GetPixel(2, 1));
        // The 2-D overload puts m[row, column] into pixel (column, row), so pixel (1, 0) is 5.
        float[,] m = { { 0, 5, 10 }, { -9, 10, 0 } };
        Bitmap grid = JetColor.GetBitMapJet(m, 2, 3, -9, 0, 10);
        AssertColor(128, 255, 128, grid.GetPixel(1, 0));
        Assert.Equal(0, grid.GetPixel(0, 1).A);
        // A window of m starting at row 1, column 1, one row by two columns, as shown by the
        // pixels m[1, 1] = 10 and m[1, 2] = 0.
        Bitmap part = JetColor.GetBitMapJet(m, 1, 1, 1, 2, -9, 0, 10);
        Assert.Equal((2, 1), (part.Width, part.Height));
        AssertColor(128, 0, 0, part.GetPixel(0, 0));
        AssertColor(0, 0, 128, part.GetPixel(1, 0));
    }

    [Fact]
    public void FilePathListKeepsRecentFoldersFirstWithoutDuplicatesAndMissingOnesLast()
    {
        // The real list file is used, so its content is saved here and restored in finally.
        string file = Path.Combine(Registration.GetGartenixToolboxPath(), "EvnoMexPaths.txt");
        string kept = File.Exists(file) ? File.ReadAllText(file) : null;
        try
        {
            File.Delete(file);
            FilePathList list = new FilePathList();
            // Loading when no file exists creates an empty one.
            Assert.Empty(list.loadExistingPathList());
            Assert.True(File.Exists(file));

            string[] folders = Enumerable.Range(0, 20).Select(i => Host.Folder()).ToArray();
            string a = folders[0], b = folders[1], missing = Path.Combine(a, "gone");
            list.updatePathList(missing);
            list.updatePathList(a);
            // b goes first, and the folder that does not exist, though added earliest, ends up
            // last.
            Assert.Equal(new[] { b, a, missing }, list.updatePathList(b));
            // the same folder in other case replaces it; a folder that does not exist goes to the end
            string upper = a.ToUpperInvariant();
            Assert.Equal(new[] { b, upper, missing }, list.updatePathList(upper));
            // An empty path changes nothing.
            Assert.Equal(new[] { b, upper, missing }, list.updatePathList(""));
            // GetIndex matches regardless of case and returns -1 for unknown or empty paths.
            Assert.Equal((0, 1, -1, -1), (list.GetIndex(b.ToUpperInvariant()), list.GetIndex(a), list.GetIndex("/nowhere"), list.GetIndex("")));
            Assert.True(list.maxWidth > 0);

            foreach (string f in folders) list.updatePathList(f);
            // After 20 more folders, 16 lines are stored, newest first.
            Assert.Equal(16, File.ReadAllLines(file).Length);
            Assert.Equal(folders[19], list.loadExistingPathList()[0]);
        }
        finally
        {
            if (kept == null) File.Delete(file); else File.WriteAllText(file, kept);
        }
    }

    [Fact]
    public void FlowDirectionGivesD8CodesTowardsTheLowestNeighbourAndOutThroughOpenBorders()
    {
        // 3 x 3, rows y = 0..2; (2, 2) is no-data
        float[] we = { 5, 4, 5,
                       4, 3, 2,
                       5, 4, -9 };
        // With all four border flags set, each cell points to its lowest neighbour. The codes are
        // 1 for +x, 2 for +x+y, 4 for +y and 128 for +x-y, and the no-data cell gets 0.
        byte[] all = FillRasterEngineFA.FlowDirection(we, 3, 3, -9, true, true, true, true);
        Assert.Equal(new byte[] { 2, 2, 4,     // each to its lowest neighbour: (1,1), (2,1), (2,1)
                                  1, 2, 4,     // (0,1) to +x; no-data next to (1,1) and (2,1) takes their flow
                                  128, 1, 0 }, all);
        // a cell with no lower neighbour flows out of an open border
        float[] pit = { 5, 5, 5, 1, 2, 5, 5, 5, 5 };
        // (0, 1) at 1 has no lower neighbour, so with only the first flag set it gets 16, out
        // through the x = 0 border.
        Assert.Equal(16, FillRasterEngineFA.FlowDirection(pit, 3, 3, -9, true, false, false, false)[3]);
        // With all flags false, border cells get 0, and the interior (1, 1) at 2 points to (0, 1)
        // with 16.
        Assert.Equal(new byte[] { 0, 0, 0, 0, 16, 0, 0, 0, 0 }, FillRasterEngineFA.FlowDirection(pit, 3, 3, -9, false, false, false, false));
    }

    [Fact]
    public void FillRasterEnginePPFillsInItsConstructorWithNoDataAsSinksAndTheBordersItIsGiven()
    {
        // 5 x 4: no-data in the top row at (2, 0); the pit (1, 1) touches it, the pit (3, 2) spills over (3, 1) at 8
        float[] se = { 10, 10, -9, 10, 10,
                       10,  5,  9,  8, 10,
                       10,  9,  9,  4, 10,
                       10, 10, 10, 10, 10 };
        // A clone is passed so that se keeps the input values for the comparison below.
        FillRasterEnginePP pp = new FillRasterEnginePP((float[])se.Clone(), null, 5, 4, -9, 1, 1, 0, true, true, true, true, true, false, false);
        Assert.Equal(-9f, pp.WE[2]);
        // The pit (1, 1) at 5 touches the no-data cell, which acts as a sink, so it stays at 5.
        // (3, 2) at 4 is raised to its spill level of 8.
        Assert.Equal(5f, pp.WE[6]);
        Assert.InRange(pp.WE[13], 8f, 8.1f);
        for (int k = 0; k < se.Length; k++) if (se[k] != -9) Assert.True(pp.WE[k] >= se[k]);

        // 3 x 3 with a pit of 1: the left border (3 at its middle) or the right one (5) as the outlet
        float[] pit = { 5, 5, 5, 3, 1, 5, 5, 5, 5 };
        Assert.InRange(new FillRasterEnginePP(pit, null, 3, 3, -9, 1, 1, 0, true, false, false, false, true, false, false).WE[4], 3f, 3.1f);
        Assert.InRange(new FillRasterEnginePP(pit, null, 3, 3, -9, 1, 1, 0, false, true, false, false, true, false, false).WE[4], 5f, 5.1f);
        // With no border open, no cell can drain, and every cell comes back as 10000.
        Assert.All(new FillRasterEnginePP(pit, null, 3, 3, -9, 1, 1, 0, false, false, false, false, true, false, false).WE, w => Assert.Equal(10000f, w));
    }

    [Fact]
    public void CoarseGridCountsOffsetsOverlapsAndSearchPatternsForEachOption()
    {
        // Column starts 0, 3 and 6 with widths 4, 4 and 3 cover the 9 columns, each block sharing
        // one column with the next and the last cut at the edge. Rows give starts 0 and 3 with
        // heights 4 and 3, making 3 x 2 blocks.
        CoarseGrid simple = new CoarseGrid(9, 6, 1, 3, 1, 0);
        Assert.Equal((new long[] { 0, 3, 6 }, new[] { 4, 4, 3 }), (simple.KX0, simple.NX), new ArraysEqual());
        Assert.Equal((new long[] { 0, 3 }, new[] { 4, 3 }), (simple.KY0, simple.NY), new ArraysEqual());
        // Each row of a search pattern is a (column, row) block pair. For option 0, SearchP1 walks
        // the blocks row by row from (0, 0), and SearchP2 walks them back from (2, 1).
        Assert.Equal(new[] { 0, 0, 1, 0, 2, 0, 0, 1, 1, 1, 2, 1 }, simple.SearchP1.Cast<int>());
        Assert.Equal(new[] { 2, 1, 2, 0, 1, 1, 1, 0, 0, 1, 0, 0 }, simple.SearchP2.Cast<int>());
        Assert.Equal(new[] { 0, 1, 2, 1, 2, 0, 0, 0, 1, 1, 1, 0 }, new CoarseGrid(9, 6, 1, 3, 1, 1).SearchP1.Cast<int>());
        CoarseGrid corners = new CoarseGrid(9, 6, 1, 3, 1, 2);
        Assert.Equal((0, 0), (corners.SearchP1[0, 0], corners.SearchP1[0, 1]));
        Assert.Equal((2, 1), (corners.SearchP2[0, 0], corners.SearchP2[0, 1]));
        // For option 2, each pattern still visits all six blocks exactly once, since x + 3y is
        // distinct for each.
        foreach (int[,] p in new[] { corners.SearchP1, corners.SearchP2 })
            Assert.Equal(6, Enumerable.Range(0, 6).Select(i => p[i, 0] + 3 * p[i, 1]).Distinct().Count());
    }

    /// <summary>
    /// Compares a pair of arrays by content. GetHashCode returns 0, so every comparison falls
    /// through to Equals.
    /// </summary>
    class ArraysEqual : System.Collections.Generic.IEqualityComparer<(long[], int[])>
    {
        public bool Equals((long[], int[]) a, (long[], int[]) b) { return a.Item1.SequenceEqual(b.Item1) && a.Item2.SequenceEqual(b.Item2); }
        public int GetHashCode((long[], int[]) a) { return 0; }
    }

    [Fact]
    public void RegistrationRefusesEmptyMalformedAndForeignCodesAndStaysATrial()
    {
        Registration r = new Registration("FillSinksPlus");
        // A new empty folder is the place for the code file, so nothing there is shared with other
        // runs.
        r.FilePath = new[] { Host.Folder() };
        foreach ((string code, string error) in new[] { ("", null), ("abc", "Error: Code has to be positive."),
("12-3456-7890-1234-5678", "Error: Code is not valid for this tool.") })
        {
            // Cleared for each code so that the check reads only that code's messages.
            r.sDebugMessages = "";
            r.AuthorizationCodeEntered = code;
            Assert.False(r.VerifyCodeEntered(true));
            Assert.False(r.OkFullFunctionality);
            // A refused code leaves the tool in its trial state, with RemainingDays at
            // -ExpirationMaxDays.
            Assert.Equal(-Registration.ExpirationMaxDays, r.RemainingDays);
            if (error != null) Assert.Contains(error, r.sDebugMessages);
        }
        // No file is written for a refused code, and none is found to verify.
        Assert.Empty(Directory.GetFiles(r.FilePath[0]));
        Assert.False(r.VerifyCodeInFile());
    }
}
