/*
 * Runs the whole tool with its defaults (Execute clicked, every message box answered OK) on the
 * small test DEM and on a wide synthetic one. The written rasters and log are then read back.
 */
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using Xunit;

public class FillTests
{
    [Fact]
    public void FillRaisesThePitToItsSpillLevelAndAddsTheLayer()
    {
        // 7 x 6 DEM made with GDAL: a pit of 5, 6 and 7 in a rim of 9, outlet through the no-data cell (6, 3)
        string folder = Host.Folder("dem.tif", "dem.prj");
        string dem = Path.Combine(folder, "dem.tif");
        var application = Host.Run(null, null, null, dem);

        string filled = Path.Combine(folder, "dem_Filled.tif");
        float[,] z = Dem.Read(dem), we = Dem.Read(filled);
        // The three pit cells are raised to the rim level of 9, within 0.01 above it.
        Assert.All(new[] { we[2, 2], we[3, 2], we[2, 3] }, v => Assert.InRange(v, 9f, 9.01f));
        for (int x = 0; x < 7; x++)
            for (int y = 0; y < 6; y++)
                Assert.True(we[x, y] >= z[x, y], "cell lowered at " + x + "," + y);
        // The no-data outlet stays no-data, and every cell drains from it.
        Assert.Equal(-9999f, we[6, 3]);
        Assert.True(Dem.Drains(we, -9999f));
        IRasterProps p0 = Dem.Props(dem), p1 = Dem.Props(filled);
        Assert.Equal((7, 6), (p1.Width, p1.Height));
        // Origin and cell size are the same, so the output lines up with the input.
        Assert.Equal((p0.Extent.XMin, p0.Extent.YMax, p0.MeanCellSize().X), (p1.Extent.XMin, p1.Extent.YMax, p1.MeanCellSize().X));
        Assert.Equal(-9999.0, ((double[])p1.NoDataValue)[0]);
        Assert.Equal(p0.SpatialReference.Name, p1.SpatialReference.Name);
        Assert.True(File.Exists(Path.Combine(folder, "dem_Filled.log")));
        Assert.Contains(application.MxDocument.Map.Layers, l => ((IRasterLayer)l).FilePath == filled);
        // Every message shown is a trial notice; there is no error or warning.
        Assert.All(Host.Messages, m => Assert.StartsWith("Trial version notification", m));
    }

    [Fact]
    public void FillOfADemWiderThanATrialBlockCrossesTheBlocks()
    {
        // 1000 x 5: flat 9 inside a rim of 10, outlet (999, 2) at 0 in the second block, a trench of 5 in the first
        float[,] z = new float[1000, 5];
        for (int x = 0; x < 1000; x++)
            for (int y = 0; y < 5; y++)
                z[x, y] = x == 0 || y == 0 || x == 999 || y == 4 ? 10 : x > 100 && x < 110 ? 5 : 9;
        // The outlet (999, 2) lies in the second block, so the trench in the first block can only
        // drain across the block border.
        z[999, 2] = 0;
        string folder = Host.Folder();
        string dem = Dem.Write(folder, "wide.tif", z, -9999f);

        Host.Run(null, null, null, dem);

        float[,] we = Dem.Read(Path.Combine(folder, "wide_Filled.tif"));
        // The trench at 5 is raised to the flat level 9 rather than left as a pit.
        Assert.InRange(we[105, 2], 9f, 9.5f);
        Assert.True(Dem.Drains(we, -9999f));
        Assert.Contains("2 X 1 blocks", File.ReadAllText(Path.Combine(folder, "wide_Filled.log")));
        // At least one trial notice appears per block.
        Assert.True(Host.Messages.Count >= 2);
    }
}
