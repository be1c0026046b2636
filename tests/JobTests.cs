/*
 * Runs the tool through the host on the synthetic valley and on the small test DEM, choosing
 * options in the dialog. Each test checks the modified DEM, the filled DEM and, where made, the
 * fill depth raster, along with log lines and map layers. Drain points and culvert lines are
 * written as shapefiles whose coordinates come from X and Y, so each feature lands on a known
 * cell. They are passed after the DEM as further arguments, so their layers can be picked in the
 * dialog's combo boxes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using Xunit;

/// <summary>
/// Drains, culverts, previous fill, fill depth and coordinate systems, each through the host and the dialog.
/// </summary>
public class JobTests
{
    // 10 x 8 cells of 10 m, lower-left corner (500000, 4000000): a valley along row 4 falling from 7.5 to 4
    // towards the outlet (9, 4) at 1, crossed at column 5 by an embankment of 15; elsewhere 12, border 20
    static string Valley(string folder, bool prj = false)
    {
        float[,] z = new float[10, 8];
        for (int x = 0; x < 10; x++)
            for (int y = 0; y < 8; y++)
                z[x, y] = x == 0 || x == 9 || y == 0 || y == 7 ? 20 : x == 5 ? 15 : y == 4 ? 8 - 0.5f * x : 12;
        z[9, 4] = 1;
        string dem = Dem.Write(folder, "valley.tif", z, -9999f);
        if (prj) File.Copy(Path.Combine(Host.Root, "tests", "data", "dem.prj"), Path.Combine(folder, "valley.prj"));
        return dem;
    }

    // centre of cell (x, y) of the valley
    static double X(int x) { return 500005 + 10 * x; }
    /// <summary>
    /// Row 0 is the top row: eight rows of 10 m above 4000000 put its top edge at 4000080 and its
    /// centre at 4000075.
    /// </summary>
    static double Y(int y) { return 4000075 - 10 * y; }

    /// <summary>
    /// Used as the dialog action of Host.Run: sets the combo's index, runs any extra setting, then
    /// clicks Execute.
    /// </summary>
    static Action<Form> Choose(string combo, int index, Action<Form> then = null)
    {
        return form =>
        {
            Host.Control<ComboBox>(form, combo).SelectedIndex = index;
            then?.Invoke(form);
            Host.Click(form, "button_fill");
        };
    }

    [Fact]
    public void FillDepthIsFilledLessDem()
    {
        string folder = Host.Folder("dem.tif", "dem.prj");
        string dem = Path.Combine(folder, "dem.tif");
        var application = Host.Run(form => { Host.Control<CheckBox>(form, "checkBox_FillDepth").Checked = true; Host.Click(form, "button_fill"); }, null, null, dem);

        // At the pit, depth equals filled less DEM: about 9 - 5 = 4. Cells that were not filled
        // have 0, and no-data stays no-data.
        float[,] z = Dem.Read(dem), we = Dem.Read(Path.Combine(folder, "dem_Filled.tif")), wd = Dem.Read(Path.Combine(folder, "dem_FillDepth.tif"));
        Assert.Equal(we[2, 2] - z[2, 2], wd[2, 2], 4);
        Assert.InRange(wd[2, 2], 4f, 4.01f);
        Assert.Equal(0f, wd[0, 0]);
        Assert.Equal(-9999f, wd[6, 3]);
        Assert.Contains(application.MxDocument.Map.Layers, l => l.Name == "dem_FillDepth.tif");
    }

    [Fact]
    public void DrainsBurnedAsNoDataOutletsOnlyInsideTheRaster()
    {
        string folder = Host.Folder();
        string dem = Valley(folder);
        // The second point, at x 400000, lies west of the raster, which starts at 500000, so only
        // the first point is burned.
        string drains = Shp.Points(folder, "drains", null, X(2), Y(4), 400000, 4000035);
        var application = Host.Run(Choose("comboBox_DrainShp", 1, f => Host.Control<RadioButton>(f, "radioButton_DrainOp0").Checked = true), null, null, dem, drains);

        float[,] mod = Dem.Read(Path.Combine(folder, "valley_Modified.tif")), we = Dem.Read(Path.Combine(folder, "valley_Filled.tif"));
        // Exactly one of the 80 cells is no-data, the one at the drain.
        Assert.Equal(1, Enumerable.Range(0, 80).Count(k => mod[k % 10, k / 10] == -9999f));
        Assert.Equal(-9999f, mod[2, 4]);
        Assert.Equal(-9999f, we[2, 4]);
        // (3, 4) at 6.5 drains into the no-data drain next to it and stays near its own level
        // instead of being raised.
        Assert.InRange(we[3, 4], 6.5f, 6.6f);
        Assert.Contains("inside raster area= 1", File.ReadAllText(Path.Combine(folder, "valley_Filled.log")));
        // The layers appear in this order: the input, the modified DEM, then the filled DEM.
        Assert.Equal(new[] { "valley.tif", "valley_Modified.tif", "valley_Filled.tif" },
            application.MxDocument.Map.Layers.OfType<IRasterLayer>().Select(l => l.Name));
    }

    [Fact]
    public void DrainsKeptAtTheirElevationAreOutletsWithoutAModifiedDem()
    {
        string folder = Host.Folder();
        string dem = Valley(folder);
        string drains = Shp.Points(folder, "drains", null, X(2), Y(4));
        Host.Run(Choose("comboBox_DrainShp", 1, f => Host.Control<RadioButton>(f, "radioButton_DrainOp1").Checked = true), null, null, dem, drains);

        float[,] we = Dem.Read(Path.Combine(folder, "valley_Filled.tif"));
        // Kept at its elevation of 7, the drain acts as an outlet. (4, 4) at 6 behind it is raised
        // to about 7 so it can flow out through the drain.
        Assert.Equal(7f, we[2, 4]);
        Assert.InRange(we[4, 4], 7f, 7.1f);
        Assert.False(File.Exists(Path.Combine(folder, "valley_Modified.tif")));
    }

    [Fact]
    public void CulvertsTakeTheMinimumOfConnectedPathsWithinTheBurnDepth()
    {
        string folder = Host.Folder();
        string dem = Valley(folder);
        string culverts = Shp.Lines(folder, "culverts", null,
            new[] { X(4), Y(4), X(6), Y(4) },   // through the embankment: minimum 5 at (6, 4)
            new[] { X(6), Y(2), X(6), Y(3) },   // touches the first: takes its minimum
            new[] { X(2), Y(2), X(3), Y(2) });  // apart: its own minimum, 12
        Host.Run(Choose("comboBox_CulvertShp", 1), null, null, dem, culverts);

        float[,] mod = Dem.Read(Path.Combine(folder, "valley_Modified.tif")), we = Dem.Read(Path.Combine(folder, "valley_Filled.tif"));
        // The first culvert's cells take its minimum of 5, from (6, 4). The embankment cell at 15
        // is lowered only by the burn depth, to 15 - 5 = 10.
        Assert.Equal(new[] { 5f, 10f, 5f }, new[] { mod[4, 4], mod[5, 4], mod[6, 4] });
        // The touching culvert's cells at 12 would take the same minimum of 5, but the burn depth
        // limits them to 12 - 5 = 7.
        Assert.Equal(new[] { 7f, 7f }, new[] { mod[6, 2], mod[6, 3] });
        // The separate culvert keeps its own minimum of 12, and embankment cells off the culverts
        // stay at 15.
        Assert.Equal(new[] { 12f, 12f, 15f }, new[] { mod[2, 2], mod[3, 2], mod[5, 3] });
        // (2, 4) at 7 is raised to about 10, the level of the partly opened embankment.
        Assert.InRange(we[2, 4], 10f, 10.1f);

        // a deeper burn depth opens the embankment down to the culvert's minimum
        folder = Host.Folder();
        dem = Valley(folder);
        culverts = Shp.Lines(folder, "culverts", null, new[] { X(4), Y(4), X(6), Y(4) });
        Host.Run(Choose("comboBox_CulvertShp", 1, f => Host.Control<TextBox>(f, "textBox_maxBurnDepth").Text = "20"), null, null, dem, culverts);
        mod = Dem.Read(Path.Combine(folder, "valley_Modified.tif"));
        we = Dem.Read(Path.Combine(folder, "valley_Filled.tif"));
        // With a burn depth of 20, 15 - 20 falls below the culvert's minimum, so the cell goes
        // down to 5 and (2, 4) drains at its own 7.
        Assert.Equal(5f, mod[5, 4]);
        Assert.InRange(we[2, 4], 7f, 7.1f);
    }

    [Fact]
    public void DrainsAndCulvertsInAnotherCoordinateSystemAreProjectedOntoTheDem()
    {
        string folder = Host.Folder();
        string dem = Valley(folder, true);
        // cells (2, 4), (4, 4) and (6, 4) of the valley in longitude and latitude (WGS 84)
        string drains = Shp.Points(folder, "drains", "wgs84.prj", -98.9997221058357, 36.1450336488989);
        string culverts = Shp.Lines(folder, "culverts", "wgs84.prj", new[] { -98.9994997905043, 36.1450336481767, -98.9992774751729, 36.1450336470418 });
        Host.Run(form =>
        {
            Host.Control<ComboBox>(form, "comboBox_DrainShp").SelectedIndex = 1;
            Host.Control<RadioButton>(form, "radioButton_DrainOp0").Checked = true;
            Host.Control<ComboBox>(form, "comboBox_CulvertShp").SelectedIndex = 1;
            Host.Click(form, "button_fill");
        }, null, null, dem, drains, culverts);

        float[,] mod = Dem.Read(Path.Combine(folder, "valley_Modified.tif"));
        Assert.Equal(-9999f, mod[2, 4]);
        // The results match those obtained when the coordinates are given in the DEM's own system.
        Assert.Equal(new[] { 5f, 10f, 5f }, new[] { mod[4, 4], mod[5, 4], mod[6, 4] });
        // The log names the conversion from the shapefiles' WGS 84 to the DEM's UTM system.
        Assert.Contains("converted from WGS 84 to WGS 84 / UTM zone 14N", File.ReadAllText(Path.Combine(folder, "valley_Filled.log")));
    }

    [Fact]
    public void PreviousFilledDemIsTheStartingPointAndOneOfAnotherSizeIsRefused()
    {
        // a previous fill that left the pit (2, 2) at 8.5 keeps it there: the fill only lowers its start
        string folder = Host.Folder("dem.tif", "dem.prj");
        string dem = Path.Combine(folder, "dem.tif");
        float[,] previous = Dem.Read(dem);
        for (int x = 1; x < 6; x++)
            for (int y = 1; y < 5; y++) previous[x, y] = 9.5f;
        previous[2, 2] = 8.5f;
        string prev = Dem.Write(folder, "prev.tif", previous, -9999f);
        Host.Run(Choose("comboBox_PreviousFilled", 2), null, null, dem, prev);
        // (2, 2) keeps 8.5 from the previous raster even though the DEM's own spill level is 9,
        // and the warning about this option is shown.
        Assert.Equal(8.5f, Dem.Read(Path.Combine(folder, "dem_Filled.tif"))[2, 2]);
        Assert.Contains(Host.Messages, m => m.StartsWith("Warning message: Use this starting point option"));

        string small = Dem.Write(folder, "small.tif", new float[5, 5], -9999f);
        // A 5 x 5 raster against the 7 x 6 DEM is refused, yet the fill still runs from the DEM
        // itself. The output is dem_Filled0.tif because dem_Filled.tif exists from the first run.
        Host.Run(Choose("comboBox_PreviousFilled", 2), null, null, dem, small);
        Assert.InRange(Dem.Read(Path.Combine(folder, "dem_Filled0.tif"))[2, 2], 9f, 9.01f);
        Assert.Contains(Host.Messages, m => m.StartsWith("Error Message: Error in the raster dimensions"));

        // one cut off inside its pixel data stops the tool before any fill
        string cut = Path.Combine(folder, "cut.tif");
        File.Copy(dem, cut);
        // The file is cut while the dialog is open, after it was listed, so the read fails only on
        // Execute.
        Host.Run(Choose("comboBox_PreviousFilled", 2, form => File.WriteAllBytes(cut, File.ReadAllBytes(dem).Take(450).ToArray())), null, null, dem, cut);
        Assert.Equal("Error Message: Error while reading and writting the files.", Host.Messages.Last());
    }
}
