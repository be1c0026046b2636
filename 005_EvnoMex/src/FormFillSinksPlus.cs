/*
 * Collects the settings for a fill-sinks run and exposes them as public fields and flags that the
 * calling code reads. The constructor fills each combo box from the lists it is given, selects
 * item 0 in each, builds default output names next to the chosen DEM, and sets slopeH and
 * maxBurnDepth. Execute checks the numbers and names, locks the inputs and raises OkExecuted.
 * Abort raises OkAborted. The Update overloads write progress to the status strip and call
 * Application.DoEvents so the text repaints and clicks such as Abort get handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace EvnoMex
{
    public partial class FormFillSinksPlus : Form
    {
        /// <summary>
        /// OkAborted is set only by the Abort click, and OkExecuted only when Execute passes every
        /// check. OkWd follows the fill-depth check box.
        /// </summary>
        public bool OkAborted;
        public bool OkExecuted;
        public bool OkWd;

        /// <summary>
        /// Positions in the combo boxes. Each starts at 0, and for the drain and culvert lists,
        /// index 0 disables their dependent controls.
        /// </summary>
        public int indexDEMComboBox;
        public int indexPreviousFilledComboBox;
        public int indexDrainShpComboBox;
        /// <summary>
        /// 0 when the first drain radio button is checked, otherwise 1. It is assigned only in
        /// Execute.
        /// </summary>
        public int optionDrainElevation;
        public int indexCulvertShpComboBox;

        /// <summary>
        /// filePathSe and fileNameSe split the selected DEM path. The three output names are
        /// checked against filePathSe, and fileNameWe and fileNameWd also follow their text boxes
        /// through TextChanged.
        /// </summary>
        public string filePathSe;
        public string fileNameSe;
        public string fileNameMod;
        public string fileNameWe;
        public string fileNameWd;

        public Registration CurrentRegistration;

        public float slopeH;
        public float maxBurnDepth;

        /// <summary>
        /// Full paths in the same order as the comboBox_DEM items, so SelectedIndex indexes them
        /// directly.
        /// </summary>
        List<string> _DEMPaths;
        
        /// <summary>
        /// Makes the previous-filled warning appear at most once per form.
        /// </summary>
        bool okPreviousFilledMessage;

        /// <summary>
        /// Every list must hold at least one item, because setting SelectedIndex to 0 on an empty
        /// combo box throws.
        /// </summary>
        public FormFillSinksPlus(Registration currentRegistration0, List<string> DEMPaths, List<string> PreviousFilledPaths, List<string> SinkShpNames, List<string> CulvertShpNames, float slopeH0, float maxBurnDepth0)
        {
            InitializeComponent();
            OkAborted = false;
            OkExecuted = false;
            OkWd = checkBox_FillDepth.Checked;
            // Replaces the designer's "..." placeholder with an empty status.
            Update("");
            okPreviousFilledMessage = false;

            _DEMPaths = DEMPaths;
            foreach (string path in DEMPaths)
                this.comboBox_DEM.Items.Add(Path.GetFileName(path));
            this.comboBox_DEM.SelectedIndex = 0;

            // Derives the output names and paths from the first DEM before anything reads them.
            this.comboBox_DEM_SelectedIndexChanged(null, null);

            foreach (string path in PreviousFilledPaths)
                this.comboBox_PreviousFilled.Items.Add(Path.GetFileName(path));
            this.comboBox_PreviousFilled.SelectedIndex = 0;
            // Index 0 never triggers the warning, so selecting it here stays silent.
            indexPreviousFilledComboBox = comboBox_PreviousFilled.SelectedIndex;

            foreach (string name in SinkShpNames)
                this.comboBox_DrainShp.Items.Add(name);
            this.comboBox_DrainShp.SelectedIndex = 0;

            this.comboBox_SinkShp_SelectedIndexChanged(null, null);

            foreach (string name in CulvertShpNames)
                this.comboBox_CulvertShp.Items.Add(name);
            this.comboBox_CulvertShp.SelectedIndex = 0;
            indexCulvertShpComboBox = comboBox_CulvertShp.SelectedIndex;

            // A non-positive argument keeps the designer default "1E-06", parsed with the
            // invariant culture. For example, slopeH0 = 0 gives slopeH = 1E-06, while a positive
            // value is shown in the text box.
            if (slopeH0 <= 0.0)
                slopeH = Single.Parse(textBox_SlopeH.Text, System.Globalization.CultureInfo.InvariantCulture);
            else{
                slopeH = slopeH0;
                textBox_SlopeH.Text = slopeH0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // Same rule as slopeH: a non-positive argument keeps the default text "5", which gives
            // 5.
            if (maxBurnDepth0 <= 0.0)
            {
                maxBurnDepth = Single.Parse(textBox_maxBurnDepth.Text, System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                maxBurnDepth = maxBurnDepth0;
                textBox_maxBurnDepth.Text = maxBurnDepth0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            // A Registration named for this tool is built and then handed currentRegistration0
            // through Copy.
            CurrentRegistration = new Registration("FillSinksPlus");
            CurrentRegistration.Copy(currentRegistration0);
        }

        /// <summary>
        /// If a parse fails, the method returns before the field is assigned, so slopeH or
        /// maxBurnDepth keeps its earlier value. A negative entry is flipped and written back, so
        /// "-0.5" becomes 0.5.
        /// </summary>
        private void button_fill_Click(object sender, EventArgs e)
        {
            try
            {
                slopeH = Single.Parse(textBox_SlopeH.Text, System.Globalization.CultureInfo.InvariantCulture);
                if (slopeH < 0)
                    slopeH = -slopeH;
            }
            catch
            {
                MessageBox.Show("Value entered for the parameter SlopeH is not recognized.", "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            textBox_SlopeH.Text = slopeH.ToString(System.Globalization.CultureInfo.InvariantCulture);

            try
            {
                maxBurnDepth = Single.Parse(textBox_maxBurnDepth.Text, System.Globalization.CultureInfo.InvariantCulture);
                if (maxBurnDepth < 0)
                    maxBurnDepth = -maxBurnDepth;
            }
            catch
            {
                MessageBox.Show("Value entered for the maximum burning depth is not recognized.", "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            textBox_maxBurnDepth.Text = maxBurnDepth.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Read only here, so changing the radio buttons after Execute has no effect.
            optionDrainElevation=(radioButton_DrainOp0.Checked ? 0 : 1);

            // Both failure branches rerun OutputFileNames, which replaces the user's text with
            // fresh default names that are free on disk.
            if (fileNameWe.Length == 0 || fileNameWd.Length == 0)
            {
                MessageBox.Show("Empty file name is not valid.", "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                comboBox_DEM_SelectedIndexChanged(null, null);
            }
            else if (File.Exists(Path.Combine(filePathSe, fileNameMod))
                     || File.Exists(Path.Combine(filePathSe, fileNameWe))
                     || File.Exists(Path.Combine(filePathSe, fileNameWd)))
            {
                MessageBox.Show("File name exist.", "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                comboBox_DEM_SelectedIndexChanged(null, null);
            }
            else {
                // Locks the inputs so the values read by the caller stay fixed once OkExecuted is
                // true.
                button_fill.Enabled = false;
                comboBox_DEM.Enabled = false;
                comboBox_PreviousFilled.Enabled = false;
                comboBox_DrainShp.Enabled = false;
                radioButton_DrainOp0.Enabled = false;
                radioButton_DrainOp1.Enabled = false;
                comboBox_CulvertShp.Enabled = false;

                textBox_DEM_Filled.ReadOnly = true;
                textBox_SlopeH.ReadOnly = true;

                checkBox_FillDepth.Enabled = false;
                textBox_FillDepth.ReadOnly = true;

                // Lets the disabled state repaint before the flag is raised.
                System.Windows.Forms.Application.DoEvents();
                OkExecuted = true;
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel and makes it the CancelButton, so a
        /// modally shown form also closes.
        /// </summary>
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            OkAborted = true;
        }

        public void Update(string s)
        {
            toolStripStatusLabel1.Text = s;
            Application.DoEvents();
        }

        /// <summary>
        /// The "###0" format rounds to whole numbers. For example, Update(12.6, 2, 45) shows
        /// "Elapsed time: 13 sec, Try: 2, Iteration: 45".
        /// </summary>
        public void Update(double dtsec, int nTry, int nIter)
        {
            toolStripStatusLabel1.Text = "Elapsed time: " + dtsec.ToString("###0") + " sec, Try: " + nTry.ToString("##0") + ", Iteration: " + nIter.ToString("###0");
            Application.DoEvents();
        }

        /// <summary>
        /// Adds the outer iteration and the (kXb, kYb) block position to the progress text, each
        /// written with no decimals.
        /// </summary>
        public void Update(double dtsec, int nMIter, int kXb, int kYb, int nTry, int nIter)
        {
            toolStripStatusLabel1.Text = "Elapsed time: " + dtsec.ToString("###0") + " sec, Iter " + nMIter.ToString("0")+", Block (" + kXb.ToString("0")+","+ kYb.ToString("0")+"), Try: " + nTry.ToString("##0") + ", Iter: " + nIter.ToString("###0");
            Application.DoEvents();
        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CurrentRegistration.VerifyCodeInFile();
            FormAbout f = new FormAbout(CurrentRegistration, "Tool to perform Fill Sinks Plus operation");
            f.ShowDialog();
        }

        private void checkBox_FillDepth_CheckedChanged(object sender, EventArgs e)
        {
            // The fill-depth name can be edited only while the box is checked. Both start
            // unchecked and read-only.
            OkWd = checkBox_FillDepth.Checked;
            textBox_FillDepth.ReadOnly = !OkWd;
        }

        private void textBox_DEM_Filled_TextChanged(object sender, EventArgs e)
        {
            // The trimmed text becomes the output name, and an empty result is rejected at
            // Execute.
            fileNameWe=textBox_DEM_Filled.Text.Trim();
        }

        private void textBox_FillDepth_TextChanged(object sender, EventArgs e)
        {
            fileNameWd = textBox_FillDepth.Text.Trim();
        }

        private void comboBox_DEM_SelectedIndexChanged(object sender, EventArgs e)
        {
            OutputFileNames();
        }

        /// <summary>
        /// Strips the extension at the last dot only when the dot is not the first character, so
        /// "dem.tif" gives "dem" and ".dem" stays whole. It tries dem_Filled.tif and then
        /// dem_Filled0.tif, dem_Filled1.tif and so on, until none of the three names exists.
        /// Writing the text boxes re-fires TextChanged, which stores the same values again.
        /// </summary>
        private void OutputFileNames()
        {
            indexDEMComboBox = comboBox_DEM.SelectedIndex;
            filePathSe = Path.GetDirectoryName(_DEMPaths[indexDEMComboBox]);
            fileNameSe = Path.GetFileName(_DEMPaths[indexDEMComboBox]);

            string fileRoot = fileNameSe;
            int k1 = fileNameSe.LastIndexOf('.');
            if (k1 > 0)
                fileRoot = fileNameSe.Substring(0, k1);

            fileNameMod = fileRoot + "_Modified" + ".tif";
            fileNameWe = fileRoot + "_Filled" + ".tif";
            fileNameWd = fileRoot + "_FillDepth" + ".tif";
            int k = 0;
            while (File.Exists(Path.Combine(filePathSe, fileNameMod))
                   || File.Exists(Path.Combine(filePathSe, fileNameWe))
                   || File.Exists(Path.Combine(filePathSe, fileNameWd)))
            {
                fileNameMod = fileRoot + "_Modified" + k.ToString("0") + ".tif";
                fileNameWe = fileRoot + "_Filled" + k.ToString("0") + ".tif";
                fileNameWd = fileRoot + "_FillDepth" + k.ToString("0") + ".tif";
                k += 1;
            }
            textBox_DEM_Filled.Text = fileNameWe;
            textBox_FillDepth.Text = fileNameWd;
        }

        private void comboBox_PreviousFilled_SelectedIndexChanged(object sender, EventArgs e)
        {
            indexPreviousFilledComboBox = comboBox_PreviousFilled.SelectedIndex;
            // The warning appears only for a real previous raster (index above 0) and only the
            // first time one is chosen.
            if (comboBox_PreviousFilled.SelectedIndex > 0 & !okPreviousFilledMessage) {
                MessageBox.Show("Use this starting point option only when sinks and culverts"
                    + Environment.NewLine + "have been added, but NOT removed!", "Warning message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                okPreviousFilledMessage = true;
            }
        }

        private void comboBox_SinkShp_SelectedIndexChanged(object sender, EventArgs e)
        {
            indexDrainShpComboBox = comboBox_DrainShp.SelectedIndex;
            // The drain-handling choice applies only when a drain layer other than item 0 is
            // chosen.
            bool b = comboBox_DrainShp.SelectedIndex > 0;
            radioButton_DrainOp0.Enabled = b;
            radioButton_DrainOp1.Enabled = b;
        }

        private void comboBox_CulvertShp_SelectedIndexChanged(object sender, EventArgs e)
        {
            indexCulvertShpComboBox = comboBox_CulvertShp.SelectedIndex;
            // The burn depth can be edited only when a culvert layer other than item 0 is chosen.
            label_maxBurnDepth.Enabled = (indexCulvertShpComboBox > 0);
            textBox_maxBurnDepth.Enabled = label_maxBurnDepth.Enabled;
        }

        private void documentationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tries each non-empty registration folder in order. A successful Process.Start sets k
            // to the length, and the k++ that follows ends the loop. A failing start is swallowed
            // and the next folder is tried. fileRoots gathers the folders that were tried, for the
            // error text. If every folder fails, the web page is tried, and the error appears only
            // if that fails too.
            string fileHelp = "FillSinksPlus.mht";
            string fileRoots = "";
            bool okHelp = false;
            int k = 0;
            while (k < CurrentRegistration.FilePath.Length)
            {
                try
                {
                    string fileRoot = CurrentRegistration.FilePath[k];
                    if (fileRoot.Length > 0)
                    {
                        fileRoots += Environment.NewLine + fileRoot;
                        System.Diagnostics.Process.Start(Path.Combine(fileRoot, fileHelp));
                        k = CurrentRegistration.FilePath.Length;
                        okHelp = true;
                    }
                }
                catch { }
                k++;
            }
            if (!okHelp)
            {
                try
                {
                    System.Diagnostics.Process.Start("http://www.toolmaker.example/fill_sinks_plus.html");
                }
                catch{
                    MessageBox.Show("File " + fileHelp + " not found at" + fileRoots, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
