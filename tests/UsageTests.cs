/*
 * Tests usage tracking against a live database. A host run records this machine, the tool, the day
 * and one execution. A run that cannot upload queues a line in usagetmp, which the next run sends.
 * A newer tool date on the server raises an update prompt, and GetUsageStats totals usage per
 * tool. The tracking is steered through the EVNOMEX_USAGE_DB environment variable, which is set
 * only around a host call, and most tests first wipe the three tables so that ids start at 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvnoMex;
using MySql.Data.MySqlClient;
using Xunit;

/// <summary>
/// Usage tracking against the MariaDB server that the setting EVNOMEX_USAGE_DB points at (see tests/run).
/// </summary>
public class UsageTests
{
    /// <summary>
    /// Null when the setting is absent, which makes every Sql call fail its test.
    /// </summary>
    static readonly string Server = Host.UsageDb;
    static readonly string Mac = new Registration("FillSinksPlus").MacAddress;
    /// <summary>
    /// Whole days elapsed on the same count the days2015 column uses, by local time; the cast drops
    /// the part of today already passed.
    /// </summary>
    static readonly int Today = (int)DateTime.Now.Subtract(new DateTime(2015, 1, 1)).TotalDays;

    /// <summary>
    /// Opens a new connection per call and returns the first column of the first row. Several
    /// statements separated by semicolons run in one call.
    /// </summary>
    static object Sql(string sql)
    {
        Assert.NotNull(Server);
        using (MySqlConnection c = new MySqlConnection(Server))
        {
            c.Open();
            return new MySqlCommand(sql, c).ExecuteScalar();
        }
    }

    static void Empty()
    {
        // runs of the other tests, with no server, wait in usagetmp
        File.Delete(Path.Combine(ToolFolder, "usagetmp"));
        // Resetting AUTO_INCREMENT makes the next rows get ids 1, 2, ..., which the asserts
        // compare against.
        Sql("DELETE FROM toolsusage; DELETE FROM tools; DELETE FROM macaddress; ALTER TABLE toolsusage AUTO_INCREMENT = 1; " +
            "ALTER TABLE tools AUTO_INCREMENT = 1; ALTER TABLE macaddress AUTO_INCREMENT = 1");
    }

    /// <summary>
    /// Runs run with the usage tracking pointed at server.
    /// </summary>
    static T Tracked<T>(string server, Func<T> run)
    {
        Environment.SetEnvironmentVariable("EVNOMEX_USAGE_DB", server);
        try
        {
            return run();
        }
        finally
        {
            // Clearing the variable in finally, even when run throws, leaves later host calls with
            // no tracking server.
            Environment.SetEnvironmentVariable("EVNOMEX_USAGE_DB", null);
        }
    }

    /// <summary>
    /// Runs the host with the usage tracking pointed at server.
    /// </summary>
    static void Run(string server, Action<Form> dialog, string dem)
    {
        // Every message box the host shows is answered No.
        Tracked(server, () => Host.Run(dialog, m => DialogResult.No, null, dem));
    }

    /// <summary>
    /// Starts the usage tracking on the server as the command does, the user answering No to its prompt.
    /// </summary>
    static UsageTracking Start(string tool)
    {
        // Play builds the tracking inside the host, so a prompt it raises reaches the No responder
        // and Host.Messages.
        return Tracked(Server, () => Host.Play(null, m => DialogResult.No, null, () => new UsageTracking(Mac, tool, ToolFolder)));
    }

    static string ToolFolder
    {
        // usagetmp is kept in this folder, under the test run's base directory.
        get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvnoMex", "FillSinksPlus_ArcMap10p4"); }
    }

    [Fact]
    public void FinishedFillIsRecordedForThisMacAndTool()
    {
        Empty();
        // Taking id 1 for another tool makes FillSinksPlus id 2, so the usage row must carry the
        // looked-up tool id.
        Sql("INSERT INTO tools (name) VALUES ('AnotherTool')");
        string folder = Host.Folder("dem.tif", "dem.prj");
        Run(Server, null, Path.Combine(folder, "dem.tif"));

        Assert.Equal(Mac, Sql("SELECT name FROM macaddress WHERE id = 1"));
        Assert.Equal("FillSinksPlus", Sql("SELECT name FROM tools WHERE id = 2"));
        Assert.Equal("1,2," + Today + ",1", Sql("SELECT CONCAT_WS(',', macid, toolid, days2015, executed) FROM toolsusage"));
    }

    [Fact]
    public void RunsWithTheServerUnreachableWaitInUsagetmpAndGoToTheServerAtTheNextStart()
    {
        Empty();
        string folder = Host.Folder("dem.tif", "dem.prj");
        string usagetmp = Path.Combine(ToolFolder, "usagetmp");
        File.Delete(usagetmp);
        // With a connection string to port 1 of the local host the upload fails, so the run's line
        // (MAC, tool name, day count, executions) is written to usagetmp instead.
        Run("server=127.0.0.1;port=1;uid=evnomex;database=tut;SslMode=None", null, Path.Combine(folder, "dem.tif"));
        Assert.Equal(Mac + ",FillSinksPlus," + Today + ",1" + Environment.NewLine, File.ReadAllText(usagetmp));
        Assert.Equal(0L, Sql("SELECT COUNT(*) FROM toolsusage"));

        // a line of another machine copied with it leaves this run under this machine
        File.AppendAllText(usagetmp, "0A2B4C6D8E1F,FillSinksPlus,4360,1" + Environment.NewLine);
        // With the server back, the queued lines go up in file order before this run's own row.
        // The ids run 1 to 3: this machine's queued run, then the other machine (new macaddress id
        // 2) on day 4360, then this run; afterwards the file is gone.
        Run(Server, null, Path.Combine(folder, "dem.tif"));
        Assert.False(File.Exists(usagetmp));
        Assert.Equal(Mac + ",0A2B4C6D8E1F", Sql("SELECT GROUP_CONCAT(name ORDER BY id) FROM macaddress"));
        Assert.Equal("1,1," + Today + ",1;2,1,4360,1;1,1," + Today + ",1",
            Sql("SELECT GROUP_CONCAT(CONCAT_WS(',', macid, toolid, days2015, executed) ORDER BY id SEPARATOR ';') FROM toolsusage"));
    }

    [Fact]
    public void ANewerToolDateOnTheServerThanTheToolsFilePromptsForTheUpdateAndNoGoesOn()
    {
        // the tool's file is looked for in the running program's folder: here the test host's
        string tool = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
        DateTime file = File.GetLastWriteTime(Application.ExecutablePath);
        UsageTracking tracking = Start(tool);
        // Setting the server's date a day before the file's time means the next start finds the
        // file up to date and shows nothing.
        Assert.True(tracking.UpdateToolDateTime(file.AddDays(-1), tool));
        Start(tool);
        Assert.Empty(Host.Messages);

        // A date a day after the file's makes the next start prompt once, and the No answer still
        // yields a tracking object.
        Assert.True(tracking.UpdateToolDateTime(file.AddDays(1), tool));
        Assert.NotNull(Start(tool));
        Assert.Equal("A new " + tool + " version is available: Would you like to go to the webpage to download and install the latest version?",
            Host.Messages.Single());
    }

    [Fact]
    public void UsageStatsCountSessionsExecutionsAndPCsPerToolInTheDayRangeAndMacOption()
    {
        Empty();
        Sql("INSERT INTO macaddress (name, user) VALUES ('" + Mac + "', NULL), ('AABBCCDDEEFF', 'GARTENIX office'), ('112233445566', 'someone')");
        Sql("INSERT INTO tools (name) VALUES ('FillSinksPlus'), ('AnotherTool')");
        // Each row is (PC, tool, day, executions); the row on day 300 lies outside the 100 to 200
        // range used first.
        Sql("INSERT INTO toolsusage (macid, toolid, days2015, executed) VALUES (1, 1, 100, 2), (1, 1, 101, 3), (2, 1, 100, 1), " +
            "(3, 2, 100, 4), (3, 1, 300, 9)");
        UsageTracking tracking = Start("FillSinksPlus");
        string[] tools;
        int[] sessions, executions, pcs;
        int pcsTotal;

        // Option 3 counts every PC: FillSinksPlus has rows of PC 1 (2 and 3 executions) and PC 2
        // (1), giving 3 sessions, 6 executions and 2 PCs; AnotherTool has PC 3's one row with 4;
        // three PCs in all.
        Assert.True(tracking.GetUsageStats(3, 100, 200, out tools, out sessions, out executions, out pcs, out pcsTotal));
        Assert.Equal(new[] { "FillSinksPlus", "AnotherTool" }, tools);
        Assert.Equal((new[] { 3, 1 }, new[] { 6, 4 }, new[] { 2, 1 }, 3), (sessions, executions, pcs, pcsTotal), new TupleOfArrays());
        // Option 0 keeps only this machine, id 1, giving 2 + 3 executions; AnotherTool stays
        // listed with zeros.
        tracking.GetUsageStats(0, 100, 200, out tools, out sessions, out executions, out pcs, out pcsTotal);
        Assert.Equal((new[] { 2, 0 }, new[] { 5, 0 }, new[] { 1, 0 }, 1), (sessions, executions, pcs, pcsTotal), new TupleOfArrays());
        // Option 1 keeps only PC 2, whose single row counts once.
        tracking.GetUsageStats(1, 0, 1000, out tools, out sessions, out executions, out pcs, out pcsTotal);
        Assert.Equal((new[] { 1, 0 }, new[] { 1, 0 }, new[] { 1, 0 }, 1), (sessions, executions, pcs, pcsTotal), new TupleOfArrays());
        // Option 2 leaves out PC 2, so FillSinksPlus sums 2 + 3 + 9 = 14 over PCs 1 and 3.
        tracking.GetUsageStats(2, 0, 1000, out tools, out sessions, out executions, out pcs, out pcsTotal);
        Assert.Equal((new[] { 3, 1 }, new[] { 14, 4 }, new[] { 2, 1 }, 2), (sessions, executions, pcs, pcsTotal), new TupleOfArrays());

        // ids left with gaps by a deleted PC and tool are looked up, not taken as positions
        Sql("DELETE FROM toolsusage WHERE macid = 1 OR toolid = 1; DELETE FROM macaddress WHERE id = 1; DELETE FROM tools WHERE id = 1");
        // Only the row (3, 2, 100, 4) survives, with ids 1 missing from both tables, and it still
        // comes out as one session of 4 executions.
        Assert.True(tracking.GetUsageStats(2, 0, 1000, out tools, out sessions, out executions, out pcs, out pcsTotal));
        Assert.Equal(new[] { "AnotherTool" }, tools);
        Assert.Equal((new[] { 1 }, new[] { 4 }, new[] { 1 }, 1), (sessions, executions, pcs, pcsTotal), new TupleOfArrays());
    }

    /// <summary>
    /// Compares the stats tuples by array contents, because the tuple's own equality compares
    /// arrays by reference.
    /// </summary>
    class TupleOfArrays : System.Collections.Generic.IEqualityComparer<(int[], int[], int[], int)>
    {
        public bool Equals((int[], int[], int[], int) a, (int[], int[], int[], int) b)
        {
            return a.Item1.SequenceEqual(b.Item1) && a.Item2.SequenceEqual(b.Item2) && a.Item3.SequenceEqual(b.Item3) && a.Item4 == b.Item4;
        }

        /// <summary>
        /// The constant hash sends every comparison on to Equals.
        /// </summary>
        public int GetHashCode((int[], int[], int[], int) a) { return 0; }
    }
}
