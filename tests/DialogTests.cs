/*
 * Drives the tool end to end through Host.Run, which starts the program with the given arguments
 * and plays the user. The dialog callback acts on the main form, the answer callback replies to
 * each message box from its caption and text, and the about callback acts on each About form
 * before Host closes it. Each test then checks Host.Messages (every message box of that run, in
 * order), the files left in a fresh temporary folder, and the map layers or editor state of the
 * returned application. Host.Messages and Host.Dialog are reset at the start of each run, so a
 * test reads them before it starts another.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using EvnoMex;
using Xunit;

/// <summary>
/// Dialog checks, Abort, edit session, About, trial notice, Documentation and error paths, through the host.
/// </summary>
public class DialogTests
{
    /// <summary>
    /// Four refused inputs are given one at a time, each with its own click on Execute, and only
    /// then a valid set. The order of the error messages is therefore the order of the checks made
    /// on Execute.
    /// </summary>
    [Fact]
    public void UnreadableNumbersAndNamesAreRefusedUntilTheyAreRight()
    {
        string folder = Host.Folder("dem.tif", "dem.prj");
        // An existing output of the default name makes the dialog propose dem_Filled0.tif instead,
        // and refused file names are reset to that name too.
        File.WriteAllText(Path.Combine(folder, "dem_Filled.tif"), "");
        string defaultName = null, afterEmpty = null, afterExisting = null, slope = null;
        // Starts true so that the later Assert.False can only pass once OkExecuted has really been
        // read as false.
        bool executedEarly = true;
        // on a locale with a decimal comma, as the values written back are read again
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            Host.Run(form =>
            {
                FormFillSinksPlus f = (FormFillSinksPlus)form;
                defaultName = Host.Control<TextBox>(form, "textBox_DEM_Filled").Text;
                Host.Control<TextBox>(form, "textBox_SlopeH").Text = "abc";
                Host.Click(form, "button_fill");
                // SlopeH is now readable but the burn depth is not, so the second message names
                // the burn depth. Afterwards the SlopeH box is expected to read back 0.5 without
                // its sign, and slopeH to hold 0.5.
                Host.Control<TextBox>(form, "textBox_SlopeH").Text = "-0.5";
                Host.Control<TextBox>(form, "textBox_maxBurnDepth").Text = "five";
                Host.Click(form, "button_fill");
                slope = Host.Control<TextBox>(form, "textBox_SlopeH").Text;
                Host.Control<TextBox>(form, "textBox_maxBurnDepth").Text = "5";
                // A name of only spaces counts as empty, and the box returns to the proposed
                // dem_Filled0.tif.
                Host.Control<TextBox>(form, "textBox_DEM_Filled").Text = " ";
                Host.Click(form, "button_fill");
                afterEmpty = Host.Control<TextBox>(form, "textBox_DEM_Filled").Text;
                // dem.tif exists in the folder, so this name is refused as existing and the box is
                // reset again.
                Host.Control<TextBox>(form, "textBox_DEM_Filled").Text = "dem.tif";
                Host.Click(form, "button_fill");
                afterExisting = Host.Control<TextBox>(form, "textBox_DEM_Filled").Text;
                // Read after the four refused clicks and before the valid click below runs the
                // fill.
                executedEarly = f.OkExecuted;
                Host.Click(form, "button_fill");
            }, null, null, Path.Combine(folder, "dem.tif"));
        }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

        Assert.Equal("dem_Filled0.tif", defaultName);
        Assert.False(executedEarly);
        // Only the first four messages are compared, because trial notices of the fill follow
        // them.
        Assert.Equal(new[] { "Error message: Value entered for the parameter SlopeH is not recognized.",
            "Error message: Value entered for the maximum burning depth is not recognized.",
            "Error message: Empty file name is not valid.", "Error message: File name exist." }, Host.Messages.Take(4));
        Assert.Equal(("dem_Filled0.tif", "dem_Filled0.tif"), (afterEmpty, afterExisting));
        Assert.Equal("0.5", slope);
        // Host.Dialog still holds this run's form after it has closed, so its slopeH field can be
        // read here.
        Assert.Equal(0.5f, ((FormFillSinksPlus)Host.Dialog).slopeH);
        Assert.True(File.Exists(Path.Combine(folder, "dem_Filled0.tif")));
    }

    [Fact]
    public void AbortBeforeExecuteWritesNothing()
    {
        string folder = Host.Folder("dem.tif", "dem.prj");
        var application = Host.Run(form => Host.Click(form, "buttonAbort"), null, null, Path.Combine(folder, "dem.tif"));
        // No output raster, log or modified DEM is written; only the two copied input files
        // remain.
        Assert.Equal(new[] { "dem.prj", "dem.tif" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
        // Only the input DEM's layer is present; nothing was added.
        Assert.Single(application.MxDocument.Map.Layers);
    }

    [Fact]
    public void AbortDuringAFillStopsItAndTheLogSaysSo()
    {
        // The DEM is wide enough to be filled in more than one block, so a second trial notice
        // would appear if the Abort did not stop the fill.
        float[,] z = new float[1000, 5];
        for (int x = 0; x < 1000; x++)
            for (int y = 0; y < 5; y++) z[x, y] = x == 0 || y == 0 || x == 999 || y == 4 ? 10 : 9;
        string folder = Host.Folder();
        string dem = Dem.Write(folder, "wide.tif", z, -9999f);
        // With no dialog callback, Execute is clicked. The answer callback runs for each message
        // box, and the first box is the trial notice of the first block.
        var application = Host.Run(null, m =>
        {
            // Abort is pressed once the first block's trial notice is gone
            Host.Dialog.BeginInvoke((Action)(() => Host.Click(Host.Dialog, "buttonAbort")));
            return DialogResult.OK;
        }, null, dem);

        // A single message shows that the second block never started.
        Assert.Single(Host.Messages);
        // The log is still written, and its last line records the abort.
        Assert.EndsWith("Fill operation aborted by user." + Environment.NewLine, File.ReadAllText(Path.Combine(folder, "wide_Filled.log")));
        Assert.Single(application.MxDocument.Map.Layers);
    }

    [Fact]
    public void EditSessionIsStoppedOnYesAndCancelStopsTheTool()
    {
        string folder = Host.Folder("dem.tif", "dem.prj");
        string dem = Path.Combine(folder, "dem.tif");
        // --edit starts the host inside an edit session, so the tool first asks about saving it.
        // Cancel there stops the tool before its dialog opens and leaves the session running.
        var application = Host.Run(null, m => DialogResult.Cancel, null, "--edit", dem);
        Assert.Equal(new[] { "Saving Changes Message: Editing session in progress has to be closed." + Environment.NewLine +
            "Do you want to save the changes made in the session before closing?" }, Host.Messages);
        Assert.Null(Host.Dialog);
        Assert.Equal(esriEditState.esriStateEditing, application.Editor.EditState);

        // Yes stops the session with its changes saved; the dialog then opens and is aborted.
        application = Host.Run(form => Host.Click(form, "buttonAbort"), m => DialogResult.Yes, null, "--edit", dem);
        Assert.NotNull(Host.Dialog);
        Assert.Equal(esriEditState.esriStateNotEditing, application.Editor.EditState);
        Assert.True(application.Editor.SavedChanges);
    }

    [Fact]
    public void AboutShowsTheMacAddressAndAWrongCodeStaysATrial()
    {
        string folder = Host.Folder("dem.tif", "dem.prj");
        string mac = null, status = null, afterWrongCode = null;
        // The license menu item opens the About form from within the dialog. The about callback
        // runs on it and Host closes it. Abort then ends the tool before any fill, so no trial
        // notice appears.
        Host.Run(form =>
        {
            Host.Menu(form, "licenseToolStripMenuItem");
            Host.Click(form, "buttonAbort");
        }, null, about =>
        {
            mac = Host.Control<TextBox>(about, "textBox_Mac_address").Text;
            status = Host.Control<Label>(about, "label_Verified").Text;
            // A code of the expected shape that the registration refuses; it changes the status
            // label.
            Host.Control<TextBox>(about, "textBox_Code").Text = "12-3456-7890-1234-5678";
            Host.Click(about, "button_Register");
            afterWrongCode = Host.Control<Label>(about, "label_Verified").Text;
        }, Path.Combine(folder, "dem.tif"));

        // The form shows the same MacAddress that a new Registration for this tool computes.
        Assert.Equal(new Registration("FillSinksPlus").MacAddress, mac);
        Assert.Equal(("Trial version", "Wrong code. Trial version"), (status, afterWrongCode));
        Assert.StartsWith("Debug message: If this is the registration code provided", Host.Messages.Single());
    }

    [Fact]
    public void CancelOnTheTrialNoticeOpensAboutAndTheFillGoesOn()
    {
        string folder = Host.Folder("dem.tif", "dem.prj");
        int abouts = 0;
        // Every message box is answered Cancel. On a trial notice this opens the About form, which
        // the about callback counts.
        Host.Run(null, m => DialogResult.Cancel, about => abouts++, Path.Combine(folder, "dem.tif"));
        Assert.True(abouts > 0);
        // There is one About form per trial notice, and the filled raster is still written
        // afterwards.
        Assert.Equal(abouts, Host.Messages.Count(m => m.StartsWith("Trial version notification")));
        Assert.True(File.Exists(Path.Combine(folder, "dem_Filled.tif")));
    }

    [Fact]
    public void DocumentationThatCannotBeOpenedEndsAtTheErrorNamingTheFoldersTried()
    {
        string folder = Host.Folder("dem.tif", "dem.prj");
        Host.Run(form =>
        {
            // FillSinksPlus.mht is in none of the folders tried, so opening the documentation
            // fails, and that error box is the only message of the run.
            Host.Menu(form, "documentationToolStripMenuItem");
            Host.Click(form, "buttonAbort");
        }, null, null, Path.Combine(folder, "dem.tif"));

        string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        // The message lists the folders searched, in order: FillSinksPlus under the user's
        // Personal folder, then a relative path under EvnoMex.
        Assert.Equal("Error message: File FillSinksPlus.mht not found at" + Environment.NewLine + Path.Combine(home, "FillSinksPlus") +
            Environment.NewLine + Path.Combine("EvnoMex", "FillSinksPlus_ArcMap10p4"), Host.Messages.Single());
    }

    [Fact]
    public void NoRasterLayerOrAnUnreadableDemStopsTheToolWithItsMessage()
    {
        // With no arguments there is no layer in the table of contents, so the tool stops before
        // its dialog.
        Host.Run(null, null, null);
        Assert.StartsWith("Error Message: No raster file found in the Table of Contents.", Host.Messages.Single());
        Assert.Null(Host.Dialog);

        string folder = Host.Folder("dem.tif", "dem.prj");
        string dem = Path.Combine(folder, "dem.tif");
        // The valid bytes are written back before each case, because the previous case left the
        // file unreadable.
        byte[] tif = File.ReadAllBytes(dem);
        // no TIFF at all; a TIFF whose header reads but whose pixel data is cut off, read after the command has
        // created the (empty) filled raster
        foreach (var (unreadable, message, created) in new[] {
            (System.Text.Encoding.ASCII.GetBytes("no raster"), "Error while reading header from the file", false),
            (tif.Take(450).ToArray(), "Error while reading and writting the files.", true) })
        {
            File.WriteAllBytes(dem, tif);
            var application = Host.Run(form =>
            {
                // The dialog opened on a readable DEM; replacing the file only now makes the
                // failure happen on Execute.
                File.WriteAllBytes(dem, unreadable);
                Host.Click(form, "button_fill");
            }, null, null, dem);
            Assert.StartsWith("Error Message: " + message, Host.Messages.Single());
            // Neither failure adds a layer to the map.
            Assert.Single(application.MxDocument.Map.Layers);
            Assert.Equal(created, File.Exists(Path.Combine(folder, "dem_Filled.tif")));
            // In the second case the filled raster holds only zeros, since no pixel could be read.
            if (created) Assert.All(Dem.Read(Path.Combine(folder, "dem_Filled.tif")).Cast<float>(), z => Assert.Equal(0, z));
        }
    }
}
