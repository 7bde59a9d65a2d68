/*
 * Lets the user browse folders in a tree, pick or type a file name, and pass the chosen folder and
 * name back through the static BackUpFrm.DirPath and BackUpFrm.bckFile before the form closes.
 * Selecting a tree node loads that folder's subfolders one level deep and fills the file list,
 * which is filtered by the four-character extension given to the constructor. In open mode the OK
 * button accepts only a file that exists. In save mode it trims and checks the name, asks before
 * overwriting, and offers a panel for creating folders. Showing the on-screen keyboard switches
 * the form to a compact layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CalcFormula
{
	/// <summary>
	/// Tree nodes hold only folder names under a root node whose text is a backslash, so a node's
	/// FullPath begins with a doubled backslash (for example @"\\Temp"); most methods drop the
	/// first character to get a usable path.
	/// </summary>
	public class FileExplorer : System.Windows.Forms.Form
    {
        #region Strings declaration
        /// <summary>
        /// English defaults; ChangeLanguage replaces all five messages at the end of the
        /// constructor.
        /// </summary>
        private string Msg1 = "There is already a directory with the same name.";
        private string Msg2 = "There is already a file with the same name. Do you want to overwrite it?";
        private string Msg3 = "The specified file name is not valid. Please choose different name.";
        private string Msg4 = "File: ";
        private string Msg4_1 = " does not exist.";
        #endregion

        #region Variables declaration
        private System.Windows.Forms.Button butNewFolder;
		private System.Windows.Forms.TextBox txtDir;
		private System.Windows.Forms.Button butCreateDir;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button butFileName;
        private System.Windows.Forms.Label labFileName;
        private System.Windows.Forms.ListBox lbFiles;
        private System.Windows.Forms.TreeView tvFolders;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Panel panControls;
        /// <summary>
        /// Extension including the dot, compared with the last four characters of names, so only a
        /// four-character value such as ".sdf" can ever match.
        /// </summary>
        private string Filter;
        private System.Windows.Forms.TextBox txtCurPath;
        private System.Windows.Forms.Label labFileType;
        private System.Windows.Forms.Label labDirName;
        private System.Windows.Forms.Button butDirCancel;
        private System.Windows.Forms.ComboBox comboFilter;
        private System.Windows.Forms.ImageList imlFolders;
        private bool bFileOpen = false;
        private bool bAllFiles = false;
        /// <summary>
        /// Set only at the end of FileExplorer_Load, so comboFilter_SelectedIndexChanged does
        /// nothing while the tree still has no selected node.
        /// </summary>
        private bool bLoaded = false;
        /// <summary>
        /// Created and shown only in save mode, where it takes the place of the hidden designer
        /// button and raises the same handler.
        /// </summary>
        private BelsaDex.ImageButton m_imgButNewFolder = new BelsaDex.ImageButton();
        private System.Windows.Forms.Panel panNewFolder;
        #endregion

        #region Constructors
        /// <summary>
        /// dbName pre-fills the name box and filter is the extension used for listing and
        /// completing names; open chooses between the existing-file check and the save checks.
        /// </summary>
        public FileExplorer(string dbName, string filter, bool open)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            bFileOpen = open; 
            txtFile.Text = dbName;
            comboFilter.Items.Add("Sdf Files: (*" + filter + ")");
            Filter = filter;
            // The "All Files" choice and the new-folder button exist only when saving; an open
            // dialog always lists only filtered files.
            if (open == false)
            {
                comboFilter.Items.Add("All Files: (*.*)");
                m_imgButNewFolder.Location = new System.Drawing.Point(2, 2);
                m_imgButNewFolder.Size = new System.Drawing.Size(28, 22);
                m_imgButNewFolder.AssemblyName = "ButRes.dll";
                m_imgButNewFolder.ImagePath = "newFolder.gif";
                m_imgButNewFolder.NamespaceName = "ButRes";
                m_imgButNewFolder.Type = BelsaDex.ButtonType.Custom;
                m_imgButNewFolder.CustomClick += new BelsaDex.ImageButtonEventHandler(butNewFolder_Click);
                panControls.Controls.Add(m_imgButNewFolder);
                m_imgButNewFolder.BringToFront();
            }
            // Runs last so the localized messages overwrite the English field defaults.
            ChangeLanguage();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// The designer layout values here (tree 118 high, list at y=154, controls at y=212) are
        /// the same ones that inputPanel1_EnabledChanged restores, so a change in one place must be
        /// made in both.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileExplorer));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.butNewFolder = new System.Windows.Forms.Button();
            this.txtDir = new System.Windows.Forms.TextBox();
            this.butCreateDir = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.butFileName = new System.Windows.Forms.Button();
            this.labFileName = new System.Windows.Forms.Label();
            this.lbFiles = new System.Windows.Forms.ListBox();
            this.tvFolders = new System.Windows.Forms.TreeView();
            this.imlFolders = new System.Windows.Forms.ImageList();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.panControls = new System.Windows.Forms.Panel();
            this.comboFilter = new System.Windows.Forms.ComboBox();
            this.labFileType = new System.Windows.Forms.Label();
            this.txtCurPath = new System.Windows.Forms.TextBox();
            this.panNewFolder = new System.Windows.Forms.Panel();
            this.butDirCancel = new System.Windows.Forms.Button();
            this.labDirName = new System.Windows.Forms.Label();
            // 
            // butNewFolder
            // 
            this.butNewFolder.Location = new System.Drawing.Point(2, 2);
            this.butNewFolder.Size = new System.Drawing.Size(26, 22);
            this.butNewFolder.Text = "New Folder";
            this.butNewFolder.Visible = false;
            this.butNewFolder.Click += new System.EventHandler(this.butNewFolder_Click);
            // 
            // txtDir
            // 
            this.txtDir.Enabled = false;
            this.txtDir.Location = new System.Drawing.Point(10, 44);
            this.txtDir.Size = new System.Drawing.Size(120, 22);
            this.txtDir.Text = "";
            // 
            // butCreateDir
            // 
            this.butCreateDir.Enabled = false;
            this.butCreateDir.Location = new System.Drawing.Point(10, 72);
            this.butCreateDir.Size = new System.Drawing.Size(32, 22);
            this.butCreateDir.Text = "OK";
            this.butCreateDir.Click += new System.EventHandler(this.butCreateDir_Click);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(100, 2);
            this.txtFile.Size = new System.Drawing.Size(108, 22);
            this.txtFile.Text = "";
            this.txtFile.GotFocus += new System.EventHandler(this.txtFile_GotFocus);
            // 
            // butFileName
            // 
            this.butFileName.Location = new System.Drawing.Point(210, 2);
            this.butFileName.Size = new System.Drawing.Size(28, 22);
            this.butFileName.Text = "OK";
            this.butFileName.Click += new System.EventHandler(this.butFileName_Click);
            // 
            // labFileName
            // 
            this.labFileName.Location = new System.Drawing.Point(34, 4);
            this.labFileName.Size = new System.Drawing.Size(64, 20);
            this.labFileName.Text = "File Name:";
            // 
            // lbFiles
            // 
            this.lbFiles.Location = new System.Drawing.Point(0, 154);
            this.lbFiles.Size = new System.Drawing.Size(240, 58);
            this.lbFiles.SelectedIndexChanged += new System.EventHandler(this.lbFiles_SelectedIndexChanged);
            // 
            // tvFolders
            // 
            this.tvFolders.ImageList = this.imlFolders;
            this.tvFolders.Location = new System.Drawing.Point(0, 35);
            treeNode1.Text = "\\";
            this.tvFolders.Nodes.Add(treeNode1);
            this.tvFolders.SelectedImageIndex = 1;
            this.tvFolders.Size = new System.Drawing.Size(240, 118);
            this.tvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFolders_AfterSelect);
            // 
            // imlFolders
            // 
            this.imlFolders.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imlFolders.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imlFolders.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // panControls
            // 
            this.panControls.Controls.Add(this.comboFilter);
            this.panControls.Controls.Add(this.butNewFolder);
            this.panControls.Controls.Add(this.labFileName);
            this.panControls.Controls.Add(this.butFileName);
            this.panControls.Controls.Add(this.txtFile);
            this.panControls.Controls.Add(this.labFileType);
            this.panControls.Location = new System.Drawing.Point(0, 212);
            this.panControls.Size = new System.Drawing.Size(240, 50);
            // 
            // comboFilter
            // 
            this.comboFilter.Location = new System.Drawing.Point(100, 26);
            this.comboFilter.Size = new System.Drawing.Size(108, 22);
            this.comboFilter.SelectedIndexChanged += new System.EventHandler(this.comboFilter_SelectedIndexChanged);
            // 
            // labFileType
            // 
            this.labFileType.Location = new System.Drawing.Point(34, 28);
            this.labFileType.Size = new System.Drawing.Size(64, 20);
            this.labFileType.Text = "Files Type:";
            // 
            // txtCurPath
            // 
            this.txtCurPath.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtCurPath.Multiline = true;
            this.txtCurPath.ReadOnly = true;
            this.txtCurPath.Size = new System.Drawing.Size(240, 34);
            this.txtCurPath.Text = "";
            this.txtCurPath.TextChanged += new System.EventHandler(this.txtCurPath_TextChanged);
            // 
            // panNewFolder
            // 
            this.panNewFolder.BackColor = System.Drawing.Color.Gainsboro;
            this.panNewFolder.Controls.Add(this.butDirCancel);
            this.panNewFolder.Controls.Add(this.labDirName);
            this.panNewFolder.Controls.Add(this.txtDir);
            this.panNewFolder.Controls.Add(this.butCreateDir);
            this.panNewFolder.Location = new System.Drawing.Point(54, 56);
            this.panNewFolder.Size = new System.Drawing.Size(140, 114);
            this.panNewFolder.Visible = false;
            // 
            // butDirCancel
            // 
            this.butDirCancel.Location = new System.Drawing.Point(58, 72);
            this.butDirCancel.Size = new System.Drawing.Size(72, 22);
            this.butDirCancel.Text = "Cancel";
            this.butDirCancel.Click += new System.EventHandler(this.butDirCancel_Click);
            // 
            // labDirName
            // 
            this.labDirName.Location = new System.Drawing.Point(12, 20);
            this.labDirName.Size = new System.Drawing.Size(118, 18);
            this.labDirName.Text = "New Directory:";
            // 
            // FileExplorer
            // 
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.panNewFolder);
            this.Controls.Add(this.txtCurPath);
            this.Controls.Add(this.panControls);
            this.Controls.Add(this.tvFolders);
            this.Controls.Add(this.lbFiles);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Text = "File Explorer";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FileExplorer_Closing);
            this.Load += new System.EventHandler(this.FileExplorer_Load);
            this.Closed += new System.EventHandler(this.FileExplorer_Closed);

        }
		#endregion

        #region Load and Closing
        private void FileExplorer_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Raises the combo's change event, which returns early because bLoaded is still
                // false.
                comboFilter.SelectedIndex = 0;
                // Fills the root's children from the real root folder before it is selected, so
                // the tree shows top-level folders right away.
                addNode(tvFolders.Nodes[0], @"\");
                tvFolders.SelectedNode = tvFolders.Nodes[0];
                addNode(tvFolders.SelectedNode, tvFolders.SelectedNode.FullPath);
                // Starts the shared directory at the root in case no other node is selected.
                BackUpFrm.DirPath = @"\";
                bLoaded = true;
             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FileExplorer_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Form1_Closing");
            }
        }

        private void FileExplorer_Closed(object sender, System.EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "FileExplorer_Closed");
            }
        }
        #endregion

        #region Add directories and files to TreeView
        /// <summary>
        /// Replaces the node's children with one level of subfolders read from the given path.
        /// Deeper levels are filled only when a child is selected later.
        /// </summary>
        private void addNode(TreeNode node, string Path)
        {
            try
            {
                DirectoryInfo dirs = new DirectoryInfo(Path);
                node.Nodes.Clear();
                foreach (DirectoryInfo dir in dirs.GetDirectories())
                    node.Nodes.Add(dir.Name);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "addNode(TreeNode node, string Path)");
            }
        }

        /// <summary>
        /// Works out the folder path from the node. The root's FullPath "\" is used as it is;
        /// @"\\Temp" becomes @"\Temp" after the leading character is removed.
        /// </summary>
        private void addNode(TreeNode node)
        {
            try
            {
                string str = "";
                if (node.FullPath.Length <= 1)
                    str = node.FullPath;
                else
                    str = node.FullPath.Remove(0, 1);
                DirectoryInfo dirs = new DirectoryInfo(str);
                node.Nodes.Clear();
                foreach (DirectoryInfo dir in dirs.GetDirectories())
                    node.Nodes.Add(dir.Name);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "addNode(TreeNode node)");
            }
        }

        /// <summary>
        /// Lists the files of the node's folder. Unless "All Files" is chosen, a file is kept only
        /// when its name is longer than four characters and its last four characters equal Filter,
        /// compared case-sensitively. A file named exactly ".sdf" is therefore left out.
        /// </summary>
        private void addFiles(TreeNode node)
        {
            try
            {
                string str = "";
                if (node.FullPath.Length <= 1)
                    str = node.FullPath;
                else
                    str = node.FullPath.Remove(0, 1);
                DirectoryInfo dirs = new DirectoryInfo(str);
                lbFiles.Items.Clear();
                // Matches the literal English item text added in the constructor.
                if (comboFilter.SelectedItem.ToString() != "All Files: (*.*)")
                {
                    foreach (FileInfo file in dirs.GetFiles())
                        if (file.ToString().Length > 4)
                            if (file.ToString().Substring(file.ToString().Length - 4, 4) == Filter)
                                lbFiles.Items.Add(file.Name);
                }
                else
                {
                    foreach (FileInfo file in dirs.GetFiles())
                        lbFiles.Items.Add(file.Name);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "addFiles");
            }
        }

        /// <summary>
        /// Each selection reloads the node's subfolders from disk, so folders created since the
        /// last visit appear.
        /// </summary>
        private void tvFolders_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                string str = tvFolders.SelectedNode.FullPath;
                addNode(tvFolders.SelectedNode);
                addFiles(tvFolders.SelectedNode);
                txtCurPath.Text = str;
                BackUpFrm.DirPath = str;
                // Stores the path without the tree's extra leading backslash: @"\\Temp" is stored
                // as @"\Temp".
                BackUpFrm.DirPath = tvFolders.SelectedNode.FullPath.Remove(0, 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "treeView1_AfterSelect");
            }
        }
        #endregion

        #region Create New Folder
        /// <summary>
        /// Makes the new-folder panel modal by disabling the tree, list and bottom controls, so the
        /// selected node cannot change while a name is typed. Enabling the input panel also
        /// triggers the compact layout.
        /// </summary>
        private void butNewFolder_Click(object sender, System.EventArgs e)
        {
            panNewFolder.Visible = true;
            txtDir.Enabled = true;
            butCreateDir.Enabled = true;
            inputPanel1.Enabled = true;
            txtDir.Focus();
            panControls.Enabled = false;
            lbFiles.Enabled = false;
            tvFolders.Enabled = false;
        }

        private void butCreateDir_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A blank or all-space name does nothing and leaves the panel open.
                if (txtDir.Text.Replace(" ", "").Length == 0)
                    return;
                string str;
                // Removes leading spaces. For "  abc", i stops at 3 and Substring(2, 3) gives
                // "abc"; a name that starts with a non-space is kept as it is at i=1. Trailing
                // spaces are kept.
                for (int i = 1; i < txtDir.Text.Length; i++)
                {
                    if (txtDir.Text.Substring(0, i).Replace(" ", "") == string.Empty)
                        continue;
                    txtDir.Text = txtDir.Text.Substring(i - 1, txtDir.Text.Length + 1 - i);
                    break;
                }
                // Builds the parent path with a trailing separator: the root stays "\", and
                // @"\\Temp" becomes @"\Temp\".
                if (tvFolders.SelectedNode.FullPath.Length <= 1)
                    str = tvFolders.SelectedNode.FullPath;
                else
                    str = tvFolders.SelectedNode.FullPath.Remove(0, 1) + @"\";
                if (Directory.Exists(str + txtDir.Text))
                {
                    MessageBox.Show(Msg1, "Info", MessageBoxButtons.OK,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    // Returns with the panel still open so the user can change the name.
                    return;
                }
                Directory.CreateDirectory(str + txtDir.Text);
                txtDir.Text = "";
                txtDir.Enabled = false;
                butCreateDir.Enabled = false;
                // Reloads the selected node's children so the new folder shows, then expands the
                // node to reveal it.
                addNode(tvFolders.SelectedNode);
                tvFolders.SelectedNode.Expand();
                panNewFolder.Visible = false;
                panControls.Enabled = true;
                lbFiles.Enabled = true;
                tvFolders.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "butCreateDir_Click");
            }

        }

        /// <summary>
        /// Closes the panel without creating anything and unlocks the rest of the form.
        /// </summary>
        private void butDirCancel_Click(object sender, System.EventArgs e)
        {
            panNewFolder.Visible = false;
            panControls.Enabled = true;
            lbFiles.Enabled = true;
            tvFolders.Enabled = true;
        }
        #endregion

        #region txtFile and Buttons
        private void txtFile_GotFocus(object sender, System.EventArgs e)
        {
            inputPanel1.Enabled = true;
        }

        /// <summary>
        /// Both modes end by setting BackUpFrm.bckFile and closing; any rejected input returns and
        /// leaves the form open.
        /// </summary>
        private void butFileName_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (bFileOpen)
                {
                    // Adds the extension unless the name already ends with it. A name of four
                    // characters or fewer always gets it added.
                    if (txtFile.Text.Length > 4)
                    {
                        if (txtFile.Text.Substring(txtFile.Text.Length - 4, 4) != Filter)
                            txtFile.Text += Filter;
                    }
                    else
                        txtFile.Text += Filter;

                    
                    // Joining FullPath and the name gives a doubled backslash that the Replace
                    // collapses: @"\\Temp" plus "db.sdf" gives @"\Temp\db.sdf", and the root gives
                    // @"\db.sdf".
                    string path = tvFolders.SelectedNode.FullPath + "\\" + txtFile.Text;
                    path = path.Replace("\\\\", "\\");
                
                    if (!File.Exists(path))
                    {
                        MessageBox.Show(Msg4 + path + Msg4_1, "Info", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Open mode sets only the name; the folder comes from BackUpFrm.DirPath, which
                    // the last tree selection set.
                    BackUpFrm.bckFile = txtFile.Text;
                    this.Close();
                    return;
                }
                string str;
                // Save mode first removes the extension and then trailing spaces. For "db  .sdf",
                // str is "db  ", and the loop stops at i=1 to give "db". A name that is only
                // spaces plus the extension never reaches the break, so the box keeps its text and
                // isFileNameCorrect rejects it.
                if (txtFile.Text.Length > 4)
                {
                    str = txtFile.Text;
                    if (txtFile.Text.Substring(txtFile.Text.Length - 4, 4) == Filter)
                        str = txtFile.Text.Substring(0, txtFile.Text.Length - 4);

                    for (int i = str.Length - 1; i >= 0; i--)
                    {
                        if (str.Substring(i, str.Length - i).Replace(" ", "") == string.Empty)
                            continue;
                        str = str.Substring(0, 1 + i);
                        txtFile.Text = str;
                        break;
                    }
                }
                BackUpFrm.bckFile = txtFile.Text;
                // Checks the box text, not the argument, for the blank and extension-only cases.
                if (!isFileNameCorrect(txtFile.Text))
                    return;
                // Removes leading spaces in the same way as butCreateDir_Click.
                for (int i = 1; i < txtFile.Text.Length; i++)
                {
                    if (txtFile.Text.Substring(0, i).Replace(" ", "") == string.Empty)
                        continue;
                    txtFile.Text = txtFile.Text.Substring(i - 1, txtFile.Text.Length + 1 - i);
                    break;
                }
                string str2 = "";
                // The root (index 0, FullPath "\") is used as it is; any other node gives its path
                // without the first backslash plus a separator.
                if (tvFolders.SelectedNode.Index >= 0 && tvFolders.SelectedNode.FullPath.Length <= 1)
                {
                    str2 = tvFolders.SelectedNode.FullPath;
                }
                else
                {
                    str2 = tvFolders.SelectedNode.FullPath.Remove(0, 1) + @"\";
                }
                // At this point the box usually holds the name without its extension, so the
                // extension is added for the existence check.
                if (File.Exists(str2 + txtFile.Text + Filter))
                    if (DialogResult.No == MessageBox.Show(Msg2, "Info", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
                            return;
                if (txtFile.Text.Replace(" ", "").Length > 0)
                {
                    BackUpFrm.DirPath = str2;
                    // Saves the name with exactly one extension, whether or not the box still ends
                    // with it.
                    if (txtFile.Text.Length > 4 && txtFile.Text.Substring(txtFile.Text.Length - 4, 4) == Filter)
                        BackUpFrm.bckFile = txtFile.Text;
                    else
                        BackUpFrm.bckFile = txtFile.Text + Filter;

                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "butFileName_Click");
            }
        }

        /// <summary>
        /// Rejects a blank name and a name that is only the extension. Otherwise, after the
        /// extension is removed, it needs at least one character from '#' to '~' other than ',' and
        /// '.'. For example "..." is rejected and "a." is accepted. Space, '!', '"' and non-ASCII
        /// characters never count.
        /// </summary>
        private bool isFileNameCorrect(string fileName)
        {
            if (txtFile.Text.Replace(" ", "").Length == 0)
            {
                MessageBox.Show(Msg3, "Info", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                txtFile.Focus();
                return false;
            }
            else if (txtFile.Text.Replace(" ", "").Length == 4 && txtFile.Text.Substring(txtFile.Text.Length - 4, 4) == Filter)
            {
                if (txtFile.Text.Substring(txtFile.Text.Length - 4, 4) == Filter)
                    MessageBox.Show(Msg3, "Info", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                txtFile.Focus();
                return false;
            }
            else
            {
                string str = fileName;
                if (txtFile.Text.Length > 4 && txtFile.Text.Substring(txtFile.Text.Length - 4, 4) == Filter)
                    str = txtFile.Text.Substring(0, txtFile.Text.Length - 4);
                char[] re = str.ToCharArray();
                foreach (char ch in re)
                {
                    if (ch >= '"' && ch <= '~' && ch != '"' && ch != ',' && ch != '.')
                        return true;
                }

                txtFile.Focus();
                MessageBox.Show(Msg3, "Info", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Shrinks the tree to 60 pixels and moves the list to y=98 and the bottom controls to
        /// y=142 so they stay above the keyboard. When the keyboard hides, the designer layout
        /// comes back.
        /// </summary>
        private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (inputPanel1.Enabled)
                {
                    tvFolders.Size = new Size(240, 60);
                    lbFiles.Size = new Size(240, 44);
                    lbFiles.Location = new Point(0, 98);
                    panControls.Location = new Point(0, 142);
                }
                else
                {
                    tvFolders.Size = new Size(240, 118);
                    lbFiles.Size = new Size(240, 58);
                    lbFiles.Location = new Point(0, 154);
                    panControls.Location = new Point(0, 212);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows spaces as '%' and collapses doubled backslashes, so @"\\My Documents" is displayed
        /// as @"\My%Documents".
        /// </summary>
        private void txtCurPath_TextChanged(object sender, System.EventArgs e)
        {
            txtCurPath.Text = txtCurPath.Text.Replace(" ", "%");
            txtCurPath.Text = txtCurPath.Text.Replace(@"\\",@"\");
        }

        private void lbFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The index is -1 when the list is cleared during a refresh, so there is nothing
                // to copy.
                if (lbFiles.SelectedIndex < 0)
                    return;
                // Copies the chosen file name into the name box, removing the extension when it
                // matches Filter.
                if (lbFiles.Items[lbFiles.SelectedIndex].ToString().Length > 4 &&
                    lbFiles.Items[lbFiles.SelectedIndex].ToString().Substring(
                        lbFiles.Items[lbFiles.SelectedIndex].ToString().Length - 4, 4) == Filter)
                    txtFile.Text =
                        lbFiles.Items[lbFiles.SelectedIndex].ToString().Remove(
                        lbFiles.Items[lbFiles.SelectedIndex].ToString().Length - 4, 4);
                else
                    txtFile.Text = lbFiles.Items[lbFiles.SelectedIndex].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Relists the current folder's files with the same rules as addFiles when the filter
        /// choice changes.
        /// </summary>
        private void comboFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!bLoaded)
                return;
            try
            {
                string str = "";
                if (tvFolders.SelectedNode.FullPath.Length <= 1)
                    str = tvFolders.SelectedNode.FullPath;
                else
                    str = tvFolders.SelectedNode.FullPath.Remove(0, 1);
                DirectoryInfo dirs = new DirectoryInfo(str);
                lbFiles.Items.Clear();

                if (comboFilter.SelectedItem.ToString() != "All Files: (*.*)")
                {
                    foreach (FileInfo file in dirs.GetFiles())
                        if (file.ToString().Length > 4)
                            if (file.ToString().Substring(file.ToString().Length - 4, 4) == Filter)
                                lbFiles.Items.Add(file.Name);
                }
                else
                {
                    foreach (FileInfo file in dirs.GetFiles())
                        lbFiles.Items.Add(file.Name);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "comboFilter_SelectedIndexChanged");
            }

        }

        private void ChangeLanguage()
        {
            // Takes the directory above the one holding the executing assembly. For an assembly in
            // \App\bin, the language tables are read from \App\Languages\.
            string pathDLL = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            pathDLL = Path.GetDirectoryName(pathDLL);
            Languages curLang = new Languages(pathDLL + "\\Languages\\");
            // Keys are looked up as "expl_" plus the field name, for example "expl_Msg4_1".
            string prefix = "expl_";
            this.Msg1 = curLang.GetFromStringTable(prefix + "Msg1");
            this.Msg2 = curLang.GetFromStringTable(prefix + "Msg2");
            this.Msg3 = curLang.GetFromStringTable(prefix + "Msg3");
            this.Msg4 = curLang.GetFromStringTable(prefix + "Msg4");
            this.Msg4_1 = curLang.GetFromStringTable(prefix + "Msg4_1");
        }

    }
}
