/*
 * Counts how often a tool runs on a machine in a MySQL database, and queues the count in a local
 * comma-separated file when the server can't be reached or the insert fails. The constructor tests
 * the connection, replays any queued lines, resolves or inserts the ids of the machine and the
 * tool, and compares the tool's stored date with the executable's last write time to offer an
 * update. The caller then sets nExecutions and calls Record. Every query method opens and closes
 * the one shared connection itself, and reports failure through its bool result and errorMessage
 * instead of throwing. GetUsageStats reads three tables whole and aggregates them in memory.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;


namespace EvnoMex
{

	public class UsageTracking
	{
		/// <summary>
		/// Gates every message box in this class; with it false, failures surface only through
		/// return values and errorMessage.
		/// </summary>
		private bool okDebug= false;
		/// <summary>
		/// Holds the text of the latest failure; each successful OpenConnection clears it, so an
		/// earlier message is lost once another query runs.
		/// </summary>
		public string errorMessage="";
		private MySqlConnection conn;
		private string macAddress, toolName;
		/// <summary>
		/// -1 means the machine has no known row; Record writes nothing to the server until this is
		/// set.
		/// </summary>
		private int macAddressID;
		/// <summary>
		/// 0 means unknown tool; it is read with GetByte, so the id must fit in a byte.
		/// </summary>
		private byte toolID;
		/// <summary>
		/// Set by the caller before Record; the constructor resets it to zero.
		/// </summary>
		public int nExecutions;
		private const string csvFileName="usagetmp";
		private string csvFileDir;
		/// <summary>
		/// Whole days from the fixed start set in the constructor up to construction time,
		/// truncated by the cast: a span of 1.5 days stores 1.
		/// </summary>
		private int daysSince2015;
		/// <summary>
		/// The date stored for this tool on the server, or the default DateTime when no row was
		/// found.
		/// </summary>
		DateTime version;
		bool UpToDate;

		public UsageTracking(string macAddress0, string toolName0, string csvFileDir0 )
		{
			this.macAddress= macAddress0;
			this.toolName= toolName0;
			this.csvFileDir= csvFileDir0;

			// the setting EVNOMEX_USAGE_DB (an environment variable) points the tracking at another server
			string connectionString= Environment.GetEnvironmentVariable("EVNOMEX_USAGE_DB") ?? "server=db.example;uid=root;pwd=<password>;database=tut;default command timeout=2;";
			conn = new MySqlConnection();
			conn.ConnectionString = connectionString;

			// Opening and closing once here only tests reachability; each later step opens its own
			// connection.
			if(this.OpenConnection()== true)
			{
				this.CloseConnection();
				// The replay runs before the ids are resolved because it rewrites macAddress,
				// toolName, macAddressID and toolID for each queued line; the lookups after it set
				// the ids back for this instance.
				this.CopyCsvToServer();

				this.GetAddMacAddressID();
				this.GetAddToolID();
				this.GetToolDateTime();

				// The tool counts as up to date when its executable in the startup folder was
				// written no earlier than the server date; a tool with no row leaves version at
				// the default minimum, so it passes.
				UpToDate= ( (new FileInfo(Path.Combine(Application.StartupPath, toolName + ".exe" ))).LastWriteTime.CompareTo( version ) >= 0 );
			}
			else
			{
				// Without a server, the ids stay invalid, so Record goes straight to the local
				// file, and no update prompt appears.
				this.macAddressID= -1;
				this.toolID= 0;
				UpToDate= true;
			}

			if (!UpToDate)
			{
				DialogResult dialogResult = MessageBox.Show( string.Format("Would you like to go to the webpage to download and install the latest version?" ),"A new " + toolName + " version is available", MessageBoxButtons.YesNo);

				if( dialogResult == DialogResult.Yes )
				{
					System.Diagnostics.Process.Start("http://www.downloads.example/toolbox.html");
					// Choosing Yes opens the download page and asks the application to exit.
					Application.Exit();
				}
			}

			// Reset after the replay, which overwrote nExecutions and daysSince2015 with values
			// from queued lines.
			this.nExecutions= 0;
			DateTime start= new DateTime( 2015,1,1 );
        	this.daysSince2015= (int)( DateTime.Now.Subtract(start).TotalDays );
		}

	/** OPEN CONNECTION WITH SERVER **/
		private bool OpenConnection()
		{
			try
			{
				this.conn.Open();
				this.errorMessage= "";
				return true;
			}
			catch(MySqlException ex)
			{
				// A failed open stores the server's message and returns false; callers then skip
				// their query and keep their default result.
				this.errorMessage= "Error: " + ex.Message;
				if(okDebug)
					MessageBox.Show(this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		//Close connection
		private bool CloseConnection()
		{
			try
			{
				conn.Close();
				return true;
			}
			catch (MySqlException ex)
			{
				this.errorMessage= "Error: " + ex.Message;
				if(okDebug)
					MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Runs any non-query SQL text in its own open/close cycle and returns whether it executed;
		/// the text is sent as given, with no parameters.
		/// </summary>
		private bool ExecuteQuery(string query)
		{
			bool okInsert= false;
			if (this.OpenConnection() == true)
			{
				//create command and assign the query and connection to it
				MySqlCommand cmd = new MySqlCommand( query, this.conn);
				//Execute command
				try
				{
					cmd.ExecuteNonQuery();
					okInsert= true;
					if(okDebug)
						MessageBox.Show( "query= " +query + Environment.NewLine + "Executed succesfully!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch( Exception ex )
				{
					this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +query;
					if(okDebug)
						MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				//close connection
				this.CloseConnection();
			}
			return okInsert;
		}

	/** GET MACADDRESS ID **/
		private bool GetAddMacAddressID()
		{
			// Looks up first and inserts only when the lookup ran and found nothing, then looks up
			// again to read the id the database assigned.
			bool ok= this.GetMacAddressID();

			if(!ok)
			{
				if( this.AddMacAddressID() )
					ok= this.GetMacAddressID();
			}
			return ok;
		}

		private bool GetMacAddressID()
		{
			this.macAddressID= -1;
			// ok starts true, so an empty address, a failed connection or a thrown query returns
			// true with macAddressID still -1; only a query that completes without a matching row
			// returns false, which is what triggers the insert.
			bool ok= true;
			
			if (this.macAddress.Length > 0)
			{
				if (this.OpenConnection() == true)
				{
					string query = "SELECT * FROM macaddress WHERE name LIKE @name";

			//Create Command
					try
					{
						MySqlCommand cmd = new MySqlCommand(query, this.conn);
						cmd.Parameters.AddWithValue("@name", this.macAddress);
			//Create a data reader and Execute the command
						MySqlDataReader dataReader = cmd.ExecuteReader();

						this.errorMessage= "";
						while (dataReader.Read())
						{
							// The first matching row supplies the id; each further match is
							// appended to errorMessage as a duplicate and ignored.
							if(this.macAddressID== -1)
							{
								this.macAddressID= dataReader.GetInt32("id");
								if(okDebug)
									MessageBox.Show( "MacAddressID= " + this.macAddressID.ToString(), "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								if(this.errorMessage.Length > 0) this.errorMessage+= Environment.NewLine;
								this.errorMessage= this.errorMessage + "Error: Duplicated MacAddressID " + dataReader.GetInt32("id").ToString();
							}
						}
						ok= (this.macAddressID == -1) ? false : true;
						if(okDebug &&( !ok ) )
							MessageBox.Show( "MacAddress= " +this.macAddress + " not found in Table => need to be added!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
						if(okDebug &&( this.errorMessage.Length > 0 ) )
							MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

					}
					catch( Exception ex )
					{
						this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +query;
						if(okDebug)
							MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
			//close connection
					this.CloseConnection();
				}
			}
			return ok;
		}

		private bool AddMacAddressID()
		{
			// Only the name is inserted; GetAddMacAddressID reads the assigned id back with a
			// second lookup.
			string insertQuery = "INSERT INTO macaddress (name) VALUES (@name)";
			bool okInsert= false;
			//Open connection
			if (this.OpenConnection() == true)
			{
				//create command and assign the query and connection to it
				MySqlCommand cmd = new MySqlCommand(insertQuery, this.conn);
				cmd.Parameters.AddWithValue("@name", this.macAddress);
				//Execute command
				try
				{
					cmd.ExecuteNonQuery();
					okInsert= true;
					if(okDebug)
						MessageBox.Show( "query= " +insertQuery + Environment.NewLine + "Executed succesfully!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch( Exception ex )
				{
					this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +insertQuery;
					if(okDebug)
						MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				//close connection
				this.CloseConnection();
			}
			return okInsert;
		}

	/** GET TOOL ID **/
		private bool GetAddToolID()
		{
			bool ok= this.GetToolID();

			if(!ok)
			{
				if( this.AddToolID() )
					ok= this.GetToolID();
			}
			return ok;
		}

		private bool GetToolID()
		{
			this.toolID= 0;
			// Same contract as GetMacAddressID, with 0 as the unknown marker: an empty name or no
			// connection returns true, and only a completed query without a row returns false.
			bool ok= true;
			
			if (this.toolName.Length > 0)
			{
				if (this.OpenConnection() == true)
				{
					string query = "SELECT * FROM tools WHERE name LIKE @name";

			//Create Command
					try
					{
						MySqlCommand cmd = new MySqlCommand(query, this.conn);
						cmd.Parameters.AddWithValue("@name", this.toolName);
			//Create a data reader and Execute the command
						MySqlDataReader dataReader = cmd.ExecuteReader();

						this.errorMessage= "";
						while (dataReader.Read())
						{
							if(this.toolID== 0)
							{
								this.toolID= dataReader.GetByte("id");
								if(okDebug)
									MessageBox.Show( "ToolID= " + this.toolID.ToString(), "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								if(this.errorMessage.Length > 0) this.errorMessage+= Environment.NewLine;
								this.errorMessage= this.errorMessage + "Error: Duplicated ToolID " + dataReader.GetInt32("id").ToString();
							}
						}
						ok= (this.toolID == 0) ? false : true;
						if(okDebug &&( !ok ) )
							MessageBox.Show( "toolName= " +this.toolName + " not found in Table => need to be added!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
						if(okDebug &&( this.errorMessage.Length > 0 ) )
							MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

					}
					catch( Exception ex )
					{
						this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +query;
						if(okDebug)
							MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
			//close connection
					this.CloseConnection();
				}
			}
			return ok;
		}

		private bool AddToolID()
		{
			string insertQuery = "INSERT INTO tools (name) VALUES (@name)";
			bool okInsert= false;
			//Open connection
			if (this.OpenConnection() == true)
			{
				//create command and assign the query and connection to it
				MySqlCommand cmd = new MySqlCommand(insertQuery, this.conn);
				cmd.Parameters.AddWithValue("@name", toolName);
				//Execute command
				try
				{
					cmd.ExecuteNonQuery();
					okInsert= true;
					if(okDebug)
						MessageBox.Show( "query= " +insertQuery + Environment.NewLine + "Executed succesfully!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch( Exception ex )
				{
					this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +insertQuery;
					if(okDebug)
						MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				//close connection
				this.CloseConnection();
			}
			return okInsert;
		}

	/** GET TOOL DATE TIME **/
		private bool GetToolDateTime()
		{
			// Repeats the tool lookup to read its date column; the local toolID is only a
			// found-row counter and leaves the field untouched.
			this.version= new DateTime();
			byte toolID= 0;
			bool ok= true;

			if (this.toolName.Length > 0)
			{
				if (this.OpenConnection() == true)
				{
					string query = "SELECT * FROM tools WHERE name LIKE @name";

			//Create Command
					try
					{
						MySqlCommand cmd = new MySqlCommand(query, this.conn);
						cmd.Parameters.AddWithValue("@name", this.toolName);
			//Create a data reader and Execute the command
						MySqlDataReader dataReader = cmd.ExecuteReader();

						this.errorMessage= "";
						while (dataReader.Read())
						{
							if(toolID== 0)
							{
								// Only the first matching row sets version.
								this.version= dataReader.GetDateTime("date");
								toolID++;
								if(okDebug)
									MessageBox.Show( "Tool Name= " + this.toolName + " with Date= " + this.version.ToString(), "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								if(this.errorMessage.Length > 0) this.errorMessage+= Environment.NewLine;
								this.errorMessage= this.errorMessage + "Error: Duplicated ToolID " + dataReader.GetInt32("id").ToString();
							}
						}
						ok= (toolID == 0) ? false : true;
						if(okDebug &&( !ok ) )
							MessageBox.Show( "toolName= " +this.toolName + " not found in Table => need to be added!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
						if(okDebug &&( this.errorMessage.Length > 0 ) )
							MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

					}
					catch( Exception ex )
					{
						this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +query;
						if(okDebug)
							MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
			//close connection
					this.CloseConnection();
				}
			}
			return ok;
		}

		public bool UpdateToolDateTime( DateTime newDate, string ToolName )
		{
			// Builds the timestamp by hand as year-month-day hour:minute:second with two-digit
			// fields, so month 3 and second 9 become "03" and "09".
			string strNewDate= newDate.Year + "-" + newDate.Month.ToString("00") + "-" + newDate.Day.ToString("00") + " " + newDate.Hour.ToString("00") + ":" + newDate.Minute.ToString("00") + ":" + newDate.Second.ToString("00");
			// Matches the name exactly, unlike the LIKE lookups, and works on any tool name, not
			// only the one this instance tracks.
			string insertQuery= "UPDATE tools SET date = @date WHERE name = @name";
			
			bool okInsert= false;
			//Open connection
			if (this.OpenConnection() == true)
			{
				//create command and assign the query and connection to it
				MySqlCommand cmd = new MySqlCommand(insertQuery, this.conn);
				cmd.Parameters.AddWithValue("@date", strNewDate);
				cmd.Parameters.AddWithValue("@name", ToolName);

				//Execute command
				try
				{
					cmd.ExecuteNonQuery();
					okInsert= true;
					if(okDebug)
						MessageBox.Show( "query= " +insertQuery + Environment.NewLine + "Executed succesfully!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch( Exception ex )
				{
					this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +insertQuery;
					if(okDebug)
						MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				//close connection
				this.CloseConnection();
			}

			return okInsert;
		}

		public bool Record()
		{
			bool okInsert= false;
			// Both ids must be resolved; otherwise no server write is tried.
			if (this.macAddressID>-1 && this.toolID>0)
			{
				string insertQuery = "INSERT INTO toolsusage (macid,toolid,days2015,executed) VALUES (@macid,@toolid,@days2015,@executed)";
				//Open connection
				if (this.OpenConnection() == true)
				{
					//create command and assign the query and connection to it
					MySqlCommand cmd = new MySqlCommand(insertQuery, this.conn);
					cmd.Parameters.AddWithValue("@macid", this.macAddressID);
					cmd.Parameters.AddWithValue("@toolid", this.toolID);
					cmd.Parameters.AddWithValue("@days2015", this.daysSince2015);
					cmd.Parameters.AddWithValue("@executed", this.nExecutions);
					//Execute command
					try
					{
						cmd.ExecuteNonQuery();
						okInsert= true;
						if(okDebug)
							MessageBox.Show( "query= " +insertQuery + Environment.NewLine + "Executed succesfully!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch( Exception ex )
					{
						this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +insertQuery;
						if(okDebug)
							MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					//close connection
					this.CloseConnection();
				}
			}

			// Any failed or skipped server write is queued to the local file, so the next
			// construction can replay it.
			if(!okInsert)
				this.RecordCsv();

			return okInsert;
		}

		private void RecordCsv()
		{
			try
			{
				if (!Directory.Exists(this.csvFileDir))
					 Directory.CreateDirectory(this.csvFileDir);
				
				// The queue is one fixed file name inside csvFileDir, appended to when present and
				// created otherwise.
				string csvFile= Path.Combine( this.csvFileDir, csvFileName );
				bool append= File.Exists(csvFile);

				StreamWriter file = new StreamWriter( csvFile, append );
				// Writes mac,tool,days,executions; CopyCsvToServer accepts only this four-field
				// layout, so a comma inside the address or tool name makes the line fail that
				// check.
				string line= this.macAddress + "," + this.toolName + "," + this.daysSince2015.ToString() + "," + this.nExecutions.ToString();
				file.WriteLine(line); 
				file.Close();

				if(this.okDebug)
					MessageBox.Show( "Line= " +line + Environment.NewLine + "Recorded succesfully!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch( Exception ex )
			{
				this.errorMessage= "Error: " + ex.Message;
				if(okDebug)
					MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void CopyCsvToServer()
		{
			this.errorMessage= "";
			string csvFile= Path.Combine( this.csvFileDir, csvFileName );
			if (File.Exists(csvFile))
			{
				List<string> csvLines= new List<string>();
				try
				{
					StreamReader file = new StreamReader(csvFile);
					while(!file.EndOfStream)
					{
						string line= file.ReadLine();
						if( !string.IsNullOrEmpty(line) )
						{
							string[] lineVals= line.Split(',');
							// Lines without exactly four fields are left out of csvLines with a
							// note in errorMessage; the file is later rewritten or deleted, so
							// they do not survive.
							if(lineVals.Length == 4)
								csvLines.Add(line);
							else
								this.errorMessage+= "Line: '" + line + "' has not 4 comma separated values." + Environment.NewLine;
						}
					}
					file.Close();
					if(okDebug)
						MessageBox.Show( this.errorMessage + csvLines.Count.ToString() + " lines read succesfully from usagetmp", "Debug Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch( Exception ex )
				{
					this.errorMessage= "Error: " + ex.Message;
					if(okDebug)
						MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				if(csvLines.Count > 0)
				{
					bool[] csvRecorded= new bool[ csvLines.Count ];
					int nRecorded= 0;
					// The replay uses the instance fields as scratch for each line, so the
					// constructor's own address and name are saved here and restored after the
					// loop.
					string macAddress0= this.macAddress, toolName0= this.toolName;
					for(int i= 0; i < csvLines.Count; i++)
					{
						string[] lineVals= csvLines[i].Split(',');
						try{
							this.macAddress= lineVals[0];
							this.toolName= lineVals[1];
							this.daysSince2015= int.Parse( lineVals[2] );
							this.nExecutions= int.Parse( lineVals[3] );

							// Short-circuit order: the tool id is resolved only if the address id
							// was, and Record runs only when both are. A failing Record appends
							// the line to the file again, but the rewrite below replaces the file
							// with just the unrecorded lines, so the line ends up there once.
							csvRecorded[i]= ( this.GetAddMacAddressID() && this.GetAddToolID() && this.Record() );
						}
						catch{
							csvRecorded[i]= false;
						}
						if(csvRecorded[i]) nRecorded++;
					}
					this.macAddress= macAddress0;
					this.toolName= toolName0;
					// When every line is recorded, the file is deleted; otherwise it is
					// overwritten with only the failed ones, so 5 read and 3 recorded leaves 2.
					if(nRecorded == csvLines.Count)
					{
						this.deleteCsvFile();
					}
					else
					{
						try
						{
							StreamWriter file = new StreamWriter( csvFile, false );
							for(int i= 0; i < csvLines.Count; i++)
							{
								if(!csvRecorded[i])
								{
									file.WriteLine( csvLines[i] );
								}
							}
							file.Close();
							if(this.okDebug)
								MessageBox.Show( (csvLines.Count - nRecorded).ToString() + " lines left in csv file", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						catch( Exception ex )
						{
							this.errorMessage= "Error: " + ex.Message;
							if(okDebug)
								MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				else
				{
					// A file with no usable lines is deleted.
					this.deleteCsvFile();
				}
			}
		}

		private bool deleteCsvFile()
		{
			try
			{
				// Removes the queue file; a failure is recorded in errorMessage and returned as
				// false.
				File.Delete( Path.Combine( csvFileDir, csvFileName ) );
				return true;
			}
			catch( Exception ex )
			{
				this.errorMessage= "Error: " + ex.Message;
				if(okDebug)
					MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Reads the whole macaddress table into three parallel arrays of equal length; on failure
		/// they stay empty and false is returned.
		/// </summary>
		private bool GetMacAddressTable(out int[] mAid, out string[] mAname, out string[] mAuser)
		{
			mAid= new int[0];
			mAname= new string[0];
			mAuser= new string[0];
			bool ok= false;
			if (this.OpenConnection() == true)
			{
				int i= 0;
				string query = "SELECT * FROM macaddress";
		//Create Command
				try
				{
					MySqlCommand cmd = new MySqlCommand( query, this.conn);
		//Create a data reader and Execute the command
					MySqlDataReader dataReader = cmd.ExecuteReader();

					List<int> mAid0= new List<int>();
					List<string> mAname0= new List<string>();
					List<string> mAuser0= new List<string>();
					this.errorMessage= "";
					while (dataReader.Read())
					{
						mAid0.Add( dataReader.GetInt32("id") );
						mAname0.Add( dataReader.GetString("name") );
						// Column ordinal 2 is checked for null and read by the name "user"; a null
						// user becomes an empty string.
						mAuser0.Add( dataReader.IsDBNull(2) ? "" : dataReader.GetString("user") );
						if(okDebug)
							MessageBox.Show( "macaddress_id= " +mAid0[i].ToString() + " macaddress_name=" + mAname0[i] + " macaddress_user=" + mAuser0[i], "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
						i++;
					}

					mAid= mAid0.ToArray();
					mAname= mAname0.ToArray();
					mAuser= mAuser0.ToArray();
					ok= true;
				}
				catch( Exception ex )
				{
					this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +query;
					if(okDebug)
						MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				//close connection
				this.CloseConnection();
			}
			return ok;
		}

		/// <summary>
		/// Reads every tool's id and name into parallel arrays; the order of tname sets each tool's
		/// index in GetUsageStats.
		/// </summary>
		private bool GetToolsTable(out int[] tid, out string[] tname)
		{
			tid= new int[0];
			tname= new string[0];
			bool ok= false;
			if (this.OpenConnection() == true)
			{
				int i= 0;
				string query = "SELECT * FROM tools";
		//Create Command
				try
				{
					MySqlCommand cmd = new MySqlCommand( query, this.conn);
		//Create a data reader and Execute the command
					MySqlDataReader dataReader = cmd.ExecuteReader();

					List<int> tid0= new List<int>();
					List<string> tname0= new List<string>();
					this.errorMessage= "";
					while (dataReader.Read())
					{
						tid0.Add( dataReader.GetInt32("id") );
						tname0.Add(dataReader.GetString("name") );
						if(okDebug)
							MessageBox.Show( "tool_id= " +tid0[i].ToString() + " tool_name=" + tname0[i], "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
						i++;
					}

					tid= tid0.ToArray();
					tname= tname0.ToArray();
					ok= true;
				}
				catch( Exception ex )
				{
					this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +query;
					if(okDebug)
						MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				//close connection
				this.CloseConnection();
			}
			return ok;
		}

		/// <summary>
		/// Reads every usage row into five parallel arrays, one per column, which are left empty on
		/// failure.
		/// </summary>
		private bool GetToolUsageTable(out int[] tUmid, out int[] tUtid, out int[] tUd2015, out int[] tUexe, out int[] tUid)
		{
			tUmid= new int[0];
			tUtid= new int[0];
			tUd2015= new int[0];
			tUexe= new int[0];
			tUid= new int[0];
			bool ok= false;
			if (this.OpenConnection() == true)
			{
				int i= 0;
				string query = "SELECT * FROM toolsusage";
		//Create Command
				try
				{
					MySqlCommand cmd = new MySqlCommand( query, this.conn);
		//Create a data reader and Execute the command
					MySqlDataReader dataReader = cmd.ExecuteReader();

					List<int> tUmid0= new List<int>();
					List<int> tUtid0= new List<int>();
					List<int> tUd2015_0= new List<int>();
					List<int> tUexe0= new List<int>();
					List<int> tUid0= new List<int>();
					this.errorMessage= "";
					while (dataReader.Read())
					{
						tUmid0.Add( dataReader.GetInt32("macid") );
						tUtid0.Add( dataReader.GetInt32("toolid") );
						tUd2015_0.Add( dataReader.GetInt32("days2015") );
						tUexe0.Add( dataReader.GetInt32("executed") );
						tUid0.Add( dataReader.GetInt32("id") );
						if(okDebug)
							MessageBox.Show( "tU_mid= " +tUmid0[i].ToString() + " tU_tid=" + tUtid0[i].ToString() + "tU_d2015= " + tUd2015_0[i].ToString() + " tU_exe=" + tUexe0[i].ToString() + " tU_id=" + tUid0[i].ToString(), "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
						i++;
					}

					tUmid= tUmid0.ToArray();
					tUtid= tUtid0.ToArray();
					tUd2015= tUd2015_0.ToArray();
					tUexe= tUexe0.ToArray();
					tUid= tUid0.ToArray();
					ok= true;
				}
				catch( Exception ex )
				{
					this.errorMessage= "Error: " + ex.Message + Environment.NewLine + "query= " +query;
					if(okDebug)
						MessageBox.Show( this.errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				//close connection
				this.CloseConnection();
			}
			return ok;
		}

		/// <summary>
		/// Aggregates usage per tool between tUd2015min and tUd2015max, filtered by machine:
		/// opMacAddress 0 keeps only rows for this instance's address, 1 only machines whose user
		/// starts with a fixed marker, 2 only those whose user doesn't, and any other value keeps
		/// all. The output arrays follow the order of the tools table.
		/// </summary>
		public bool GetUsageStats( int opMacAddress, int tUd2015min, int tUd2015max, out string[] tname0, out int[] nSessions, out int[] nExec, out int[] nPCs, out int nPCsTotal)
		{
			tname0= new string[0];
			nSessions= new int[0];
			nExec= new int[0];
			nPCs= new int[0];
			nPCsTotal= 0;
		//	0: seleccionada, 1: en format GARTENIX en algun lugar, 2: un altre, 3: totes
			int[] mAid;
			string[] mAname, mAuser;
			bool ok= this.GetMacAddressTable( out mAid, out mAname, out mAuser );
			if(ok)
			{
				bool[] mAGartenix= new bool[ mAid.Length ];
				if( opMacAddress == 1 || opMacAddress == 2)
				{
					for(int i= 0; i < mAid.Length; i++)
						mAGartenix[i]= (mAuser[i].IndexOf("GARTENIX", StringComparison.OrdinalIgnoreCase) == 0);
				}
			
				int[] tid;
				string[] tname;
				ok= this.GetToolsTable( out tid, out tname );
				if(ok)
				{
					int[] tUmid, tUtid, tUd2015, tUexe, tUid;
					ok= this.GetToolUsageTable( out tUmid, out tUtid, out tUd2015, out tUexe, out tUid );
					if(ok)
					{
						tname0= tname;
						nSessions= new int[ tname.Length ];
						nExec= new int[ tname.Length ];
						nPCs= new int[ tname.Length ];
						bool[,] PCused= new bool[ mAid.Length, tname.Length ];

						for(int i= 0; i < tUid.Length; i++)
						{
							// Both bounds are inclusive: with 100 and 200, day 200 counts and day
							// 201 does not.
							bool okQuery= ( tUd2015min <= tUd2015[i] && tUd2015[i] <= tUd2015max );							
							if(okQuery)
							{
								// Usage rows refer to machines and tools by id, so each id is
								// mapped back to its index in the table arrays.
								int ii= Array.IndexOf( mAid, tUmid[i] );
								string mA0= mAname[ii];
								bool mAType= mAGartenix[ii];
								if( opMacAddress == 0 )
									okQuery= ( macAddress.Equals( mA0, StringComparison.OrdinalIgnoreCase ) );
								else if( opMacAddress == 1 )
									okQuery= mAType;
								else if( opMacAddress == 2 )
									okQuery= !mAType;

								if(okQuery)
								{
									int iii= Array.IndexOf( tid, tUtid[i] );
									// Each usage row counts as one session, and its executed count
									// is added to the tool's total.
									nSessions[iii]++;
									nExec[iii]+= tUexe[i];
									PCused[ii,iii]= true;
								}
							}
						}
						// nPCs counts distinct machines per tool, and nPCsTotal counts machines
						// that used any tool: machine A on tools 1 and 2 plus machine B on tool 1
						// give nPCs {2, 1} and a total of 2.
						for(int iC= 0; iC < mAid.Length; iC++)
						{
							bool okPC= false;
							for(int iT= 0; iT < tname.Length; iT++)
							{
								if( PCused[iC,iT] )
								{
									nPCs[iT]++;
									okPC= true;
								}
							}
							if(okPC) nPCsTotal+= 1;
						}
					}
				}
			}
			return ok;
		}

		/// <summary>
		/// Shows a progress form, asks the FTP server for the installer's size, downloads the
		/// installer into the startup folder, then starts it.
		/// </summary>
		void backgroundDownloader_DoWork(object sender, DoWorkEventArgs e)
		{
			DownloadProgress DlProg= new DownloadProgress();
			DlProg.Show();
			Application.DoEvents();

			 string url = "ftp://ftp.downloads.example/Setup_GartenixToolBoxIS.msi";

            // Create generic web request [for testing connection]
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);

            // Credentials needed: the settings EVNOMEX_FTP_USER and EVNOMEX_FTP_PASSWORD (environment variables)
            NetworkCredential credentials = new NetworkCredential(Environment.GetEnvironmentVariable("EVNOMEX_FTP_USER"), Environment.GetEnvironmentVariable("EVNOMEX_FTP_PASSWORD"));
            request.Credentials = credentials;

            request.Method = WebRequestMethods.Ftp.GetFileSize;

            // The size is fetched by a separate request first because the progress percentage
            // divides by it.
            WebResponse sizeResponse = request.GetResponse();
            long l= sizeResponse.ContentLength;
            sizeResponse.Close();

            // Download
            request = (FtpWebRequest)WebRequest.Create(url);
            request.Credentials = credentials;
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.UseBinary = true;
            request.KeepAlive = true;
            Stream reader = request.GetResponse().GetResponseStream();    
            Stream fs = File.Create(Path.Combine(Application.StartupPath, "Setup_GartenixToolBoxIS.msi" ));
            int buffLength = 126144*2+127;

            byte[] bytes = new byte[buffLength];
            long i= 0;  
            // Chunks are read into a fixed buffer and written out until Read returns 0.
            int length = reader.Read(bytes, 0, buffLength);
            int j= 0;
            while (length > 0)
            {               
                fs.Write(bytes, 0, length);
                i+= length;
                length = reader.Read(bytes, 0, buffLength);
                // Progress is refreshed on every 20th read, with DoEvents keeping the form
                // painting.
                j= (j+1)%20;
                if(j == 0)
                {
                	// 100*i/l is integer division on longs before the conversion, so 1500 of 4000
                	// bytes gives 37, not 37.5.
                	double prog= 100*i/l;
                	DlProg.UpdateProgress( prog );
            		Application.DoEvents();
                }
            }
            DlProg.Dispose(); DlProg.Close();
            fs.Close(); reader.Close();
          	// The installer is started after both streams are closed, so the file is complete on
          	// disk.
          	System.Diagnostics.Process.Start( Path.Combine(Application.StartupPath, "Setup_GartenixToolBoxIS.msi" ) );
		}
	}
}
