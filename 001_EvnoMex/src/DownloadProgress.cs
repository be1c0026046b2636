/*
 * Small window that shows the progress of the installer download started by UsageTracking.
 */
using System;
using System.Windows.Forms;

namespace EvnoMex
{
	/// <summary>
	/// Fixed-size tool window that CenterScreen places in the middle of the screen; it shows one
	/// progress bar and nothing else.
	/// </summary>
	public class DownloadProgress : Form
	{
		private ProgressBar progressBar_Download;

		public DownloadProgress()
		{
			this.progressBar_Download = new ProgressBar();
			this.progressBar_Download.Dock = DockStyle.Fill;
			this.progressBar_Download.Minimum = 0;
			this.progressBar_Download.Maximum = 100;
			this.Controls.Add(this.progressBar_Download);
			// The client area is 300 by 24 pixels, and the bar is docked Fill, so it covers the
			// whole area.
			this.ClientSize = new System.Drawing.Size(300, 24);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Downloading ...";
		}

		public void UpdateProgress(double percent)
		{
			// The value is clamped to the bar's 0 to 100 range before the cast, so the Value
			// setter never gets an out-of-range number. For example, 104.7 gives 100, -3 gives 0,
			// and 42.9 gives 42 because the int cast cuts off the fraction.
			this.progressBar_Download.Value = (int)Math.Max(0, Math.Min(100, percent));
		}
	}
}
