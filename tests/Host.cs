// Test helper: runs the example host (the stand-in ArcMap) and plays the user at the dialogs it opens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArcMapStandIn;

static class Host
{
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

    /// <summary>
    /// The usage database that tests/run sets up; only the usage tests track to it, the others run with no setting.
    /// </summary>
    public static readonly string UsageDb = Environment.GetEnvironmentVariable("EVNOMEX_USAGE_DB");

    static Host()
    {
        // the log is shown with the stand-in text viewer of stubs/bin
        Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
        Environment.SetEnvironmentVariable("EVNOMEX_USAGE_DB", null);
    }

    /// <summary>
    /// A new folder holding copies of the named files of tests/data.
    /// </summary>
    public static string Folder(params string[] dataFiles)
    {
        string folder = Path.Combine(Path.GetTempPath(), "fsp_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        foreach (string f in dataFiles)
            File.Copy(Path.Combine(Root, "tests", "data", f), Path.Combine(folder, f));
        return folder;
    }

    /// <summary>
    /// Caption and text of each message box shown, in order.
    /// </summary>
    public static List<string> Messages = new List<string>();

    /// <summary>
    /// The tool's dialog of the last run.
    /// </summary>
    public static Form Dialog;

    /// <summary>
    /// Starts the host with args; dialog is called once on the main dialog when it shows (null: Execute is
    /// clicked), answer gives the reply to each message box from its caption and text (null: OK), about is
    /// called on each About form (null: closed).
    /// </summary>
    public static ArcMapApplication Run(Action<Form> dialog, Func<string, DialogResult> answer, Action<Form> about, params string[] args)
    {
        return Play(dialog, answer, about, () => Program.Start(args));
    }

    /// <summary>
    /// Runs run while playing the user at the forms it shows, as Run does.
    /// </summary>
    public static T Play<T>(Action<Form> dialog, Func<string, DialogResult> answer, Action<Form> about, Func<T> run)
    {
        Messages = new List<string>();
        Dialog = null;
        HashSet<Form> seen = new HashSet<Form>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || seen.Contains(form)) continue;
                seen.Add(form);
                if (form.GetType().Name == "MessageBoxForm")
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    string message = form.Text + ": " + text.GetValue(form);
                    Messages.Add(message);
                    form.DialogResult = answer == null ? DialogResult.OK : answer(message);
                }
                else if (form.GetType().Name == "FormFillSinksPlus")
                {
                    Dialog = form;
                    // posted, so that the message boxes it opens are answered by later ticks
                    form.BeginInvoke((Action)(() =>
                    {
                        if (dialog != null) dialog(form);
                        else Click(form, "button_fill");
                    }));
                }
                else if (form.GetType().Name == "FormAbout")
                    form.BeginInvoke((Action)(() =>
                    {
                        if (about != null) about(form);
                        form.Close();
                    }));
            }
        };
        timer.Start();
        try
        {
            return run();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    public static T Control<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    public static void Menu(Form form, string item)
    {
        form.Controls.OfType<MenuStrip>().Single().Items.Find(item, true).Single().PerformClick();
    }

    public static void Click(Form form, string button)
    {
        Control<Button>(form, button).PerformClick();
    }
}
