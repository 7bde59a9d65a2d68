/*
 * Copies a SQL Server CE database file between the program's folder in main memory and a
 * per-program backup folder on the storage card, in either direction. Checking either radio button
 * shows the path panel and relabels it from the Languages string table. The browse button opens a
 * FileExplorer dialog and then rebuilds the card path from the static DirPath and bckFile fields.
 * The OK handler reads that path, checks that a restore source can be queried, asks before
 * overwriting, copies with File.Copy and closes the form.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace CalcFormula
{
	public class BackUpFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtDestPat;
		private System.Windows.Forms.Button butBackUp;
		private System.Windows.Forms.Label labDestPath;
		private System.Windows.Forms.RadioButton rbToStCard;
		private System.Windows.Forms.RadioButton rbFromStCard;
		private System.Windows.Forms.Label labDataBase;
		private System.Windows.Forms.TextBox txtDestDbMM;
		private System.Windows.Forms.Panel panTxt;
		private System.Windows.Forms.Label labCurDB;
		private Languages languge;

		/// <summary>
		/// Static, so every instance shares them; the constructor resets them to the default backup
		/// folder and the database name, and butExplorer_Click reads them back after the dialog
		/// closes.
		/// </summary>
		public static string DirPath = string.Empty;
		public static string bckFile = string.Empty;

		private string progName = string.Empty;
		private string dbName = string.Empty;
		string baseDir = string.Empty;
		private System.Windows.Forms.Button butExplorer;
		private System.Windows.Forms.Button butDefaultDir;
		// info
		string Msg1 = "You cannot copy data base file";
		string Msg2 = "Are you sure you want to overwrite file ";
		string Msg3 = @"? All Data will be overwritten.";
		string Msg4 = "File Missing Error";
		string Msg5 = @"There is no Storage Card Installed on your Pocket PC";
		string Msg6 = @"File successfully copied.";
		string Msg7 = @"File not successfully copied.";
		string Msg8 = @"Database file is either empty or corrupt";
		string Msg9 = @"Restoring database from file: ";
		string Msg9_1 = " will overwrite your current database. Do you wish to continue?";
		// info
		string key = "Back-";

		/// <summary>
		/// Column and table used by checkDataBase to build its SELECT MAX query that probes a
		/// restore source.
		/// </summary>
		string colStr = string.Empty;
		string tableStr = string.Empty;

		public BackUpFrm(string ProgName, string dbName, string colStr, string tableStr)
		{
			InitializeComponent();
			progName = ProgName;
			this.dbName = dbName;

			// Two GetDirectoryName calls give the parent of the assembly's folder, e.g.
			// \A\B\app.exe gives \A\B and then \A, so the Languages folder is \A\Languages\.
			string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			path = Path.GetDirectoryName(path);

			languge = new Languages(path + "\\Languages\\");

			DirPath = @"\Storage Card\ZENNODOR" + @"\Backup\" + progName;
			bckFile = dbName;
			this.colStr = colStr;
			this.tableStr = tableStr;
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.txtDestPat = new System.Windows.Forms.TextBox();
			this.butBackUp = new System.Windows.Forms.Button();
			this.labDestPath = new System.Windows.Forms.Label();
			this.rbToStCard = new System.Windows.Forms.RadioButton();
			this.rbFromStCard = new System.Windows.Forms.RadioButton();
			this.labDataBase = new System.Windows.Forms.Label();
			this.txtDestDbMM = new System.Windows.Forms.TextBox();
			this.panTxt = new System.Windows.Forms.Panel();
			this.butExplorer = new System.Windows.Forms.Button();
			this.labCurDB = new System.Windows.Forms.Label();
			this.butDefaultDir = new System.Windows.Forms.Button();
			//
			// txtDestPat
			//
			this.txtDestPat.Enabled = false;
			this.txtDestPat.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtDestPat.Location = new System.Drawing.Point(0, 115);
			this.txtDestPat.Multiline = true;
			this.txtDestPat.Size = new System.Drawing.Size(190, 35);
			this.txtDestPat.Text = @"\Storage Card\ZENNODOR";
			//
			// butBackUp
			//
			this.butBackUp.Location = new System.Drawing.Point(0, 160);
			this.butBackUp.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.butBackUp.Size = new System.Drawing.Size(105, 20);
			this.butBackUp.Text = "OK";
			this.butBackUp.Click += new System.EventHandler(this.butBackUp_Click);
			//
			// labDestPath
			//
			this.labDestPath.Location = new System.Drawing.Point(0, 75);
			this.labDestPath.Size = new System.Drawing.Size(145, 32);
			this.labDestPath.Text = "Destination Folder on Storage Card:";
			//
			// rbToStCard
			//
			this.rbToStCard.Location = new System.Drawing.Point(5, 30);
			this.rbToStCard.Size = new System.Drawing.Size(225, 25);
			this.rbToStCard.Text = "Save to Storage Card:";
			this.rbToStCard.CheckedChanged += new System.EventHandler(this.rbToStCard_CheckedChanged);
			//
			// rbFromStCard
			//
			this.rbFromStCard.Location = new System.Drawing.Point(5, 55);
			this.rbFromStCard.Size = new System.Drawing.Size(225, 25);
			this.rbFromStCard.Text = "Copy from Storage Card:";
			this.rbFromStCard.CheckedChanged += new System.EventHandler(this.rbFromStCard_CheckedChanged);
			//
			// labDataBase
			//
			this.labDataBase.Location = new System.Drawing.Point(5, 8);
			this.labDataBase.Size = new System.Drawing.Size(72, 20);
			this.labDataBase.Text = "Data Base:";
			//
			// txtDestDbMM
			//
			this.txtDestDbMM.Enabled = false;
			this.txtDestDbMM.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtDestDbMM.Location = new System.Drawing.Point(0, 45);
			this.txtDestDbMM.Size = new System.Drawing.Size(225, 19);
			this.txtDestDbMM.Text = "";
			//
			// panTxt
			//
			this.panTxt.Controls.Add(this.butExplorer);
			this.panTxt.Controls.Add(this.labCurDB);
			this.panTxt.Controls.Add(this.labDestPath);
			this.panTxt.Controls.Add(this.txtDestPat);
			this.panTxt.Controls.Add(this.txtDestDbMM);
			this.panTxt.Controls.Add(this.butBackUp);
			this.panTxt.Controls.Add(this.butDefaultDir);
			this.panTxt.Location = new System.Drawing.Point(5, 90);
			this.panTxt.Size = new System.Drawing.Size(230, 185);
			this.panTxt.Visible = false;
			//
			// butExplorer
			//
			this.butExplorer.Location = new System.Drawing.Point(195, 115);
			this.butExplorer.Size = new System.Drawing.Size(30, 35);
			this.butExplorer.Text = "...";
			this.butExplorer.Click += new System.EventHandler(this.butExplorer_Click);
			//
			// labCurDB
			//
			this.labCurDB.Location = new System.Drawing.Point(5, 5);
			this.labCurDB.Size = new System.Drawing.Size(185, 35);
			this.labCurDB.Text = "Destination Folder on Main Memory:";
			//
			// butDefaultDir
			//
			this.butDefaultDir.Location = new System.Drawing.Point(125, 160);
			this.butDefaultDir.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.butDefaultDir.Size = new System.Drawing.Size(100, 20);
			this.butDefaultDir.Text = "Default Folder";
			this.butDefaultDir.Click += new System.EventHandler(this.butDefaultDir_Click);
			//
			// BackUpFrm
			//
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.Controls.Add(this.panTxt);
			this.Controls.Add(this.labDataBase);
			this.Controls.Add(this.rbFromStCard);
			this.Controls.Add(this.rbToStCard);
			this.Text = "Database Backup";
			this.Load += new System.EventHandler(this.BackUpFrm_Load);
		}

		private void BackUpFrm_Load(object sender, System.EventArgs e)
		{
			// The main-memory database is expected at baseDir\progName\dbName, the same
			// parent-of-assembly folder the constructor uses.
			baseDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			baseDir = Path.GetDirectoryName(baseDir);

			this.txtDestPat.Text = @"\Storage Card\ZENNODOR" + @"\Backup\" + progName + @"\" + dbName;
			this.txtDestDbMM.Text = baseDir + @"\" + progName + @"\" + dbName;
			// If baseDir already ends with a backslash the join yields a doubled separator, which
			// this collapses to one.
			this.txtDestDbMM.Text = this.txtDestDbMM.Text.Replace("\\\\", "\\");


			// Runs after the paths are set so that all labels and messages come from the string
			// table.
			ChangeLanguage();
		}

		/// <summary>
		/// Returns true only if the file at txtDestPat opens as a database and MAX over colStr in
		/// tableStr is non-empty; an empty table gives DBNull, whose ToString is empty, so it
		/// counts as false, and any exception (missing file, wrong format, missing table) also
		/// returns false.
		/// </summary>
		private bool checkDataBase()
		{
			string destPath = this.txtDestPat.Text;
			destPath = destPath.Replace("\\\\", "\\");


			SqlCeConnection conn = new SqlCeConnection("Data Source=" + destPath);
			try
			{
				SqlCeCommand cmd = new SqlCeCommand("SELECT MAX(" + colStr + ") FROM " + tableStr, conn);
				conn.Open();
				return cmd.ExecuteScalar().ToString() != string.Empty;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				// Closes only an open connection, so a failed Open doesn't throw again here.
				if (conn.State == ConnectionState.Open) conn.Close();
			}
		}
		/// <summary>
		/// Does nothing unless a direction is chosen; any exception in either branch ends in the
		/// Msg7 box with the exception text.
		/// </summary>
		private void butBackUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				string destPath = this.txtDestPat.Text;
				destPath = destPath.Replace("\\\\", "\\");

				if (rbFromStCard.Checked == true || rbToStCard.Checked == true)
				{
					//from storage card to main memory
					if (rbFromStCard.Checked == true)
					{
						// A restore source is checked before the user is asked, so an unusable
						// file never reaches the overwrite prompt.
						if (checkDataBase() == false)
						{
							MessageBox.Show(Msg8, "Info", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							return;
						}

						System.Windows.Forms.DialogResult userResponse = System.Windows.Forms.MessageBox.Show(Msg9 + destPath + Msg9_1, "Info", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);

						if (userResponse == System.Windows.Forms.DialogResult.No)
							return;

						// Overwrites the live database in main memory with the file chosen on the
						// card.
						File.Copy(destPath, baseDir + @"\" + progName + @"\" + dbName, true);
						MessageBox.Show(Msg6, "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
						this.Close();
					}					
					else
					{
						// Taken when the path differs from the default backup path or the browsed
						// file name differs from dbName; this branch prompts only if the file
						// exists and creates no folders.
						if (@"\Storage Card\ZENNODOR\Backup\" + progName + @"\" + dbName != destPath || BackUpFrm.bckFile != dbName)
						{
							if (File.Exists(destPath) == true)
							{
								System.Windows.Forms.DialogResult userResponse = System.Windows.Forms.MessageBox.Show(Msg2 + destPath + Msg3, "Info", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
								if (userResponse == System.Windows.Forms.DialogResult.No)
									return;
							}

							File.Copy(baseDir + @"\" + progName + @"\" + dbName, destPath, true);

							MessageBox.Show(Msg6, "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
							this.Close();
						}
						else
						{
							// The default branch instead checks that the card and the source
							// database exist before copying.
							if (System.IO.Directory.Exists(@"\Storage Card") == false)
							{
								MessageBox.Show(Msg5, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); return;
							}
							if (File.Exists(baseDir + @"\" + progName + @"\" + dbName) == false)
							{
								MessageBox.Show(Msg1 + dbName + ".", Msg4, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); return;
							}

							// Creates ZENNODOR, then Backup, then the program folder, one level at
							// a time, so the copy target's folder always exists.
							if (Directory.Exists(@"\Storage Card\ZENNODOR") == false) Directory.CreateDirectory(@"\Storage Card\ZENNODOR");
							if (Directory.Exists(@"\Storage Card\ZENNODOR" + @"\Backup") == false) Directory.CreateDirectory(@"\Storage Card\ZENNODOR" + @"\Backup");
							if (Directory.Exists(@"\Storage Card\ZENNODOR" + @"\Backup\" + progName) == false) Directory.CreateDirectory(@"\Storage Card\ZENNODOR" + @"\Backup\" + progName);
							if (File.Exists(@"\Storage Card\ZENNODOR" + @"\Backup\" + progName + @"\" + dbName) == true)
							{
								System.Windows.Forms.DialogResult userResponse = System.Windows.Forms.MessageBox.Show(Msg2 + dbName + Msg3, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
								if (userResponse == System.Windows.Forms.DialogResult.No)
									return;
							}
							File.Copy(baseDir + @"\" + progName + @"\" + dbName, @"\Storage Card\ZENNODOR" + @"\Backup\" + progName + @"\" + dbName, true);
							MessageBox.Show(Msg6, "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
							this.Close();
						}
					}
				}
				else return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(Msg7 + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); return;
			}
		}

		/// <summary>
		/// In restore mode txtDestPat holds the source on the card and the main-memory label names
		/// the destination; rbToStCard_CheckedChanged swaps these roles.
		/// </summary>
		private void rbFromStCard_CheckedChanged(object sender, System.EventArgs e)
		{
			this.panTxt.Visible = true;
			this.labCurDB.Text = languge.GetFromStringTable(key + "DestFolderonMM");
			this.labDestPath.Text = languge.GetFromStringTable(key + "SourceFolderonSC");
		}

		private void rbToStCard_CheckedChanged(object sender, System.EventArgs e)
		{
			this.panTxt.Visible = true;
			this.labCurDB.Text = languge.GetFromStringTable(key + "SourceFolderonMM");
			this.labDestPath.Text = languge.GetFromStringTable(key + "DestFolderonSC");
		}

		/// <summary>
		/// Remove strips the last four characters of dbName, e.g. "Data.sdf" gives "Data"; a name
		/// shorter than four characters throws and is shown by the catch.
		/// </summary>
		private void butExplorer_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (rbToStCard.Checked == true)
				{
					FileExplorer fe = new FileExplorer(dbName.Remove(dbName.Length - 4, 4), ".sdf", false);
					fe.ShowDialog();
					fe.Dispose();
					// The path is rebuilt from the static fields after the dialog, so it reflects
					// whatever they hold once FileExplorer has closed.
					this.txtDestPat.Text = BackUpFrm.DirPath + @"\" + BackUpFrm.bckFile;
					this.txtDestPat.Text = this.txtDestPat.Text.Replace("\\\\", "\\");
				}
				else
				{
					FileExplorer fe = new FileExplorer(dbName.Remove(dbName.Length - 4, 4), ".sdf", true);
					fe.ShowDialog();
					fe.Dispose();

					this.txtDestPat.Text = BackUpFrm.DirPath + @"\" + BackUpFrm.bckFile;
					this.txtDestPat.Text = this.txtDestPat.Text.Replace("\\\\", "\\");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// All keys carry the "Back-" prefix, e.g. "Back-Msg1".
		/// </summary>
		void ChangeLanguage()
		{
			this.labDataBase.Text = languge.GetFromStringTable(key + "DataBaseBack");
			this.rbToStCard.Text = languge.GetFromStringTable(key + "ToStorageCard");
			this.rbFromStCard.Text = languge.GetFromStringTable(key + "FromStorageCard");
			Msg1 = languge.GetFromStringTable(key + "Msg1");
			Msg2 = languge.GetFromStringTable(key + "Msg2");
			Msg3 = languge.GetFromStringTable(key + "Msg3");
			Msg4 = languge.GetFromStringTable(key + "Msg4");
			Msg5 = languge.GetFromStringTable(key + "Msg5");
			Msg6 = languge.GetFromStringTable(key + "Msg6");
			Msg7 = languge.GetFromStringTable(key + "Msg7");
			Msg8 = languge.GetFromStringTable(key + "Msg8");
			Msg9 = languge.GetFromStringTable(key + "Msg9");
			Msg9_1 = languge.GetFromStringTable(key + "Msg9_1");
		}

		/// <summary>
		/// Restoring the default path makes the custom-path test in butBackUp_Click false again
		/// while bckFile still equals dbName, so the folder-creating branch runs.
		/// </summary>
		private void butDefaultDir_Click(object sender, System.EventArgs e)
		{
			this.txtDestPat.Text = @"\Storage Card\ZENNODOR" + @"\Backup\" + progName + @"\" + dbName;		
		}

	}
}
