/*
 * Writes a plain-text log through one StreamWriter that is null whenever no file is open, so
 * WriteLine, Write, Flush and Display do nothing until Open succeeds.
 */
using System.IO;
using System.Diagnostics;

namespace EvnoMex
{
	public class Log
	{
		private StreamWriter _logwriter;

		private string sFileName;

		public Log()
		{
			this._logwriter = null;
			this.sFileName = "";
		}

		/// <summary>
		/// Closes any earlier file without showing it, then overwrites path\root.log and writes the
		/// header; AutoFlush keeps the file current. Any exception returns false and leaves the log
		/// closed.
		/// </summary>
		public bool Open(string path, string root, string header)
		{
			this.Close(false);
			this.sFileName = Path.Combine(path, root + ".log");
			try
			{
				this._logwriter = new StreamWriter(this.sFileName, false);
				this._logwriter.AutoFlush = true;
				this._logwriter.WriteLine(header);
			}
			catch
			{
				this._logwriter = null;
				return false;
			}
			return true;
		}

		public void WriteLine(string line)
		{
			if (this._logwriter != null)
			{
				this._logwriter.WriteLine(line);
			}
		}

		public void Write(string s)
		{
			if (this._logwriter != null)
			{
				this._logwriter.Write(s);
			}
		}

		public void Flush()
		{
			if (this._logwriter != null)
			{
				this._logwriter.Flush();
			}
		}

		public void Close(bool okDisplay)
		{
			if (this._logwriter != null)
			{
				if (okDisplay)
				{
					this.Display();
				}
				this._logwriter.Close();
				this._logwriter = null;
			}
		}

		public void Display()
		{
			if (this._logwriter != null)
			{
				this._logwriter.Flush();
				string text = '"'.ToString();
				// The path is wrapped in double quotes so Notepad gets it as one argument even
				// when it holds spaces.
				Process.Start("notepad", text + this.sFileName + text);
			}
		}

		public bool IsOpen()
		{
			return this._logwriter != null;
		}
	}
}
