/*
 * Displays rows from a SQL Server CE query as a two-level tree of nodes. Fill runs the query into
 * a DataSet, wraps the table in a DataView sorted on its first two columns and filtered by
 * stDataFilter, stores that view as DataSource, and then builds nodes with one of the two
 * RefreshList overloads. Both overloads rebuild through SetDataView, which reapplies the current
 * sort and filter to that same stored view, so Fill must run before any refresh or selection. Each
 * child node's Tag holds the row's last column, and selecting a node copies that value into iID.
 * Rows are expected to end with an integer status column followed by an integer ID column.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
using System.IO;

using CalcFormula;

namespace CustomTreeView
{
	/// <summary>
	/// Tree control that owns its DataSet and adapter; CustomTreeViewFilter creates it and changes
	/// its sort and filter fields before calling RefreshList to redraw.
	/// </summary>
	public class CustomTreeView : TreeView  
	{
		private const string c_strSortOrderAsc = "ASC";
        private const string c_strSortOrderDesc = "DESC";
    
        /// <summary>
        /// Reused across Fill calls; Fill clears its tables and re-adds one named Table each time.
        /// </summary>
        private DataSet dsDataSet;
        private SqlCeDataAdapter daDataAdapter;
        /// <summary>
        /// Node icons; SetNodeIcon maps a 1-based status number to an index in this list.
        /// </summary>
        private ImageList imgList;
        private Enums.ActiveForm m_AF;

        // Message box strings
        private string mBoxText1_1 = "The application file ";
        /// <summary>
        /// These message strings hold only until ChangeLanguage replaces them from the string table
        /// at the end of the constructor.
        /// </summary>
        private string mBoxText1_2 = " is missing. Please reinstall the application";
        private string mBSysErr = "System Error";     

        /// <summary>
        /// Holds the DataView built by Fill; SetDataView casts it back, so it must be a DataView
        /// before any refresh or selection.
        /// </summary>
        private object m_DataSource = null;
        private string m_stFill;
        /// <summary>
        /// DataView RowFilter expression; the empty string applies no filter.
        /// </summary>
        private string m_stDataFilter = string.Empty;
        /// <summary>
        /// Padded with spaces because it is spliced between column names in the sort string, and
        /// CustomTreeViewFilter compares it against " ASC " exactly.
        /// </summary>
        private string m_stCurrSortOrder = " DESC ";
        /// <summary>
        /// Last sort expression built by Fill or SetDataView, for example "Date  DESC , Subject".
        /// </summary>
        private string m_stSortOrder = "";
        /// <summary>
        /// ID of the selected row; it is -1 until a refresh or a selection sets it, and selecting a
        /// top-level node without a Tag sets it to 0.
        /// </summary>
        private int m_ID = -1;
        
        public bool bSortOrderChanged = false;
        
		/// <summary>
		/// ActiveForm must be set before InitializeComponents, because it decides how many status
		/// images are loaded.
		/// </summary>
		public CustomTreeView(Enums.ActiveForm AF)
		{
            ActiveForm = AF;
			InitializeComponents();
            this.ChangeLanguage();
        }

        private void InitializeComponents()
        {
            dsDataSet = new DataSet();
            daDataAdapter = new SqlCeDataAdapter();
            imgList = new ImageList();
            Bitmap b;
            int c;

            // Upper bound for the image loop, one more than the number of images, because files
            // are numbered from 1.
            int iCount = 1;

            imgList.ImageSize = new Size(12, 12);

            // Example: Notes sets 4, so nodestatus_1 to nodestatus_3 are loaded. Any form not
            // listed keeps 1 and loads no images.
            switch (ActiveForm)
            {
                case Enums.ActiveForm.Notes: //Notes have three bitmaps
                    iCount = 4;
                    break;
                case Enums.ActiveForm.Contacts: //Contacts have one bitmap
                    iCount = 2;
                    break;
                case Enums.ActiveForm.Addresses: //Addresses have four bitmaps
                    iCount = 5;
                    break;
                case Enums.ActiveForm.Phones: //Phones have four bitmaps
                    iCount = 5;
                    break;
                case Enums.ActiveForm.Inet: //Internets have four bitmaps
                    iCount = 5;
                    break;
                case Enums.ActiveForm.Formula: //Formulas have two bitmaps
                    iCount = 3;
                    break;
            }

            for (c = 1; c < iCount; c++)
            {
                try
                {
                    // Images are read from the PPCORGPics folder beside the executing assembly.
                    string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    // Loading the image on runtime
                    using (Stream stream = File.OpenRead(dir + "\\PPCORGPics\\nodestatus_" + c + ".gif"))
                    using (Bitmap image = new Bitmap(stream))
                        b = new Bitmap(image);
                }
                catch (Exception)
                {
                    MessageBox.Show(mBoxText1_1 + "\\PPCORGPics\\nodestatus_" + c + ".bmp" + mBoxText1_2, mBSysErr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    // A missing or unreadable file is reported and skipped, and the loop goes on
                    // with the next number.
                    continue;
                }
                imgList.Images.Add(b);
            }

            // Assigning the list to the TreeView's ImageList makes node ImageIndex values refer to
            // it.
            ImageList = imgList;
        }

        public string stFill
        {
            get 
            {
                return m_stFill;
            }
            
            set
            {
                m_stFill = value;
            }
        }
        
        public object DataSource
        {
            get 
            {
                return m_DataSource;
            }
            
            set
            {                   
                m_DataSource = value;                    
            }   
        }

        public Enums.ActiveForm ActiveForm
        {
            get 
            {
                return m_AF;
            }
            
            set
            {
                m_AF = value;
            }
        }
        
        public int iID
        {
            get
            {
                return m_ID;
            }
            
            set
            {
                m_ID = value;
            }
        }

        public string stDataFilter
        {
            get 
            {
                return m_stDataFilter;
            }
            
            set
            {
                m_stDataFilter = value;
            }
        }
    
        public string stCurrSortOrder
        {
            get 
            {
                return m_stCurrSortOrder;
            }
            
            set
            {
                m_stCurrSortOrder = value;
                // Every assignment sets this flag, even when the value is unchanged.
                this.bSortOrderChanged = true;
            }
        }

        public string stSortOrder
        {
            get 
            {
                return m_stSortOrder;
            }
            
            set
            {
                m_stSortOrder = value;
            }
        }
    
        protected override void Dispose( bool disposing )
        {
			base.Dispose( disposing );
		}

        public void Fill(string strConnection, string strSQL, Enums.NodeType NT)
        {
            // The connection is not opened here; the adapter's Fill opens and closes it itself,
            // and the finally block closes it only if it is still open.
            SqlCeConnection Connection = new SqlCeConnection(strConnection);
            SqlCeCommand Command = new SqlCeCommand(strSQL, Connection);

            daDataAdapter.SelectCommand = Command;

            dsDataSet.Tables.Clear();                       // Clear the dataset
            dsDataSet.Tables.Add("Table");					// Adding a table named Table to the Dataset

            try
            {                
                // Populating the dataset with a data adapter object
                daDataAdapter.Fill(dsDataSet.Tables["Table"]);
            }
            catch (SqlCeException ex)
            {
                // On a query error the message is shown and the method returns, so DataSource and
                // the nodes are not replaced.
                MessageBox.Show(ex.Message, "System error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;                
            }
            finally
            {
                if(Connection.State == ConnectionState.Open) Connection.Close();
            }
        
            // To get the desired manipulating and sorting properties of the dataset a dataview object is created
            DataView dvDataView = new DataView(dsDataSet.Tables["Table"]);

            // Setting the sort order of the dataview object
            stSortOrder = dvDataView.Table.Columns[0].ColumnName.ToString() + " " + stCurrSortOrder +
                ", " + dvDataView.Table.Columns[1].ColumnName.ToString();
            // Sorting on column 0 first keeps rows with equal first-column values next to each
            // other, which the grouping in RefreshList() depends on.
            dvDataView.Sort = stSortOrder;            

            dvDataView.RowFilter = stDataFilter;
        
            // Setting the data source property of the dvDataView object
            DataSource = dvDataView;

            // Regular nodes group rows by their first column; any other node type builds one node
            // per row, with a child for each data column.
            if (NT == Enums.NodeType.Regular) RefreshList();
            else RefreshList(true);
        }
    
        /// <summary>
        /// Builds groups: a new top-level node starts whenever column 0 differs from the previous
        /// row's value, and each row becomes one child under the current group. Example: column 0
        /// values A, A, B give two top-level nodes, A with two children and B with one.
        /// </summary>
        public void RefreshList()
        {
     
            TreeNode TN = new TreeNode();           //Create  a TreeNode object instance    
            TreeNode TN2;
            DataView DV = new DataView();

            DV = this.SetDataView();

            Nodes.Clear();  //Clear all nodes

            string strLastDate = "";    //Date holder for the calendar functionality

            for (int c = 0; c < DV.Count; c++)
            {
                // Compared as text, so values that print the same end up in one group.
                string CurDate = DV[c][DV.Table.Columns[0].ColumnName].ToString();
                if (CurDate != strLastDate)      //Add a node with the date
                {        
                    TN = new TreeNode();  
                    // The first row of each group creates both the group node and its first child.
                    AddNode(c, TN, DV);

                    TN2 = new TreeNode();
                    AddNode(c, TN2, DV, TN);
                }
                else
                {
                    TN2 = new TreeNode();
                    AddNode(c, TN2, DV, TN);
                }

                strLastDate = CurDate;
            }

            // After a rebuild, the first child of the first group supplies the selected ID. The
            // null check covers a first top-level node that has no children.
            if (DV.Count != 0)
                if (this.Nodes[0].FirstNode != null)  //To avoid System error with empty database
                    iID = (int)Nodes[0].FirstNode.Tag;
        }

        /// <summary>
        /// Builds one top-level node per row, labelled from column 0, with one child for each
        /// non-empty data column of that row.
        /// </summary>
        public void RefreshList(bool Extended)
        {
            TreeNode TN = new TreeNode();           //Create  a TreeNode 
            TreeNode TN2;
            DataView DV = new DataView();

            DV = this.SetDataView();

            Nodes.Clear();  //Clear all nodes

            for (int c = 0; c < DV.Count; c++)  // c - Row, Before the inner for
            {
                TN = new TreeNode();        // To the formula - Create floatnode
                AddNode(c, TN, DV);

                // Skips column 0, which labels the parent, and the last two columns, which hold
                // status and ID. Example: with 6 columns, i runs from 1 to 3.
                for (int i = 1; i < DV.Table.Columns.Count - 2; i++)       //Every table has the same number of columns
                {
                    TN2 = new TreeNode();
                    AddNode(c, i, TN2, DV, TN);                 
                }
            }
            
            // Same default selection as the grouped overload: the Tag of the first child of the
            // first node.
            if (DV.Count != 0)
                if (this.Nodes[0].FirstNode != null)
                    iID = (int)Nodes[0].FirstNode.Tag;
        }

        // Additional overloaded AddNode function for CustomTreeView.Fill();
        private void AddNode(int iCurrentRow, TreeNode TN, DataView dvDataView)
        {
            // Notes, Contacts and Formula show column 0 through Format. Addresses, Phones and Inet
            // read it as an int code and show a fixed label, and unknown codes show as Other. Any
            // other form leaves the text empty.
            switch (ActiveForm)
            {
                case Enums.ActiveForm.Contacts:
                    TN.Text = Format(dvDataView[iCurrentRow][dvDataView.Table.Columns[0].ColumnName]);
                    break;
                case Enums.ActiveForm.Notes:
                    TN.Text = Format(dvDataView[iCurrentRow][dvDataView.Table.Columns[0].ColumnName]);
                    break;
                case Enums.ActiveForm.Addresses:
                    // The unboxing cast needs column 0 to hold an Int32; any other type throws
                    // InvalidCastException.
                    switch ((int)dvDataView[iCurrentRow][dvDataView.Table.Columns[0].ColumnName])
                    {
                        case 1:
                            TN.Text = "Home";
                            break;
                        case 2:
                            TN.Text = "International";
                            break;                        
                        case 3:
                            TN.Text = "Work";
                            break;
                        default:
                            TN.Text = "Other";
                            break;
                    }
                    break;
                case Enums.ActiveForm.Phones:
                    switch ((int)dvDataView[iCurrentRow][dvDataView.Table.Columns[0].ColumnName])
                    {
                        case 1:
                            TN.Text = "Home";
                            break;
                        case 2:
                            TN.Text = "Mobile";
                            break;                        
                        case 3:
                            TN.Text = "Work";
                            break;
                        default:
                            TN.Text = "Other";
                            break;
                    }
                    break;
                case Enums.ActiveForm.Inet:
                    switch ((int)dvDataView[iCurrentRow][dvDataView.Table.Columns[0].ColumnName])
                    {
                        case 1:
                            TN.Text = "e-mail";
                            break;
                        case 2:
                            TN.Text = "www";
                            break;                                                                
                        default:
                            TN.Text = "Other";
                            break;
                    }
                    break;
                case Enums.ActiveForm.Formula:
                    TN.Text = Format(dvDataView[iCurrentRow][dvDataView.Table.Columns[0].ColumnName]);
                    break;
            }
            
            // Every listed form uses status 1, which is image index 0; other forms leave the index
            // unset.
            switch (ActiveForm)
            {
                case Enums.ActiveForm.Notes:
                    this.SetNodeIcon(TN, 1);
                    break;            
                case Enums.ActiveForm.Contacts:
                    this.SetNodeIcon(TN, 1);
                    break;
                case Enums.ActiveForm.Addresses:
                    this.SetNodeIcon(TN, 1);
                    break;
                case Enums.ActiveForm.Phones:
                    this.SetNodeIcon(TN, 1);
                    break;
                case Enums.ActiveForm.Inet:
                    this.SetNodeIcon(TN, 1);
                    break;
                case Enums.ActiveForm.Formula:
                    this.SetNodeIcon(TN, 1);
                    break;
            }

            // Parent nodes are added at the root and carry no Tag, which is how OnAfterSelect
            // tells them apart from row nodes.
            Nodes.Add(TN);
        }

        // Additional overloaded AddNode function for CustomTreeView.Fill();
        private void AddNode(int iCurrentRow, TreeNode TN2, DataView dvDataView, TreeNode TN)
        {
            // The last column must unbox to int for RefreshList and OnAfterSelect, and the
            // second-to-last must be an int status starting at 1.
            TN2.Text = dvDataView[iCurrentRow][dvDataView.Table.Columns[1].ColumnName].ToString();        // Set the subject of the Appointment as the node Text
            TN2.Tag = dvDataView[iCurrentRow][dvDataView.Table.Columns[dvDataView.Table.Columns.Count - 1].ColumnName];      // Set the ID of the Appointment as the node Tag 
            this.SetNodeIcon(TN2, (int)dvDataView[iCurrentRow][dvDataView.Table.Columns[dvDataView.Table.Columns.Count - 2].ColumnName]);	// Set the image on the node

            TN.Nodes.Add(TN2);

        }

        // Additional overloaded AddNode function for CustomTreeView.RefreshList(bool Extended);
        private void AddNode(int iCurrentRow, int iColumn, TreeNode TN2, DataView dvDataView, TreeNode TN)
        {
            // Empty cells, including DBNull, which prints as empty, add no child, so a parent
            // shows only the filled columns.
            if (dvDataView[iCurrentRow][dvDataView.Table.Columns[iColumn].ColumnName].ToString() != "")
            {            
                TN2.Text = dvDataView[iCurrentRow][dvDataView.Table.Columns[iColumn].ColumnName].ToString();        // Set the subject of the Appointment as the node Text
                TN2.Tag = dvDataView[iCurrentRow][dvDataView.Table.Columns[dvDataView.Table.Columns.Count - 1].ColumnName];      // Set the ID of the Appointment as the node Tag 
                this.SetNodeIcon(TN2, (int)dvDataView[iCurrentRow][dvDataView.Table.Columns[dvDataView.Table.Columns.Count - 2].ColumnName]);	// Set the image on the node

                TN.Nodes.Add(TN2);
            }
        }

        public string Format(object Item)	    
        {
            string result = "";

			// Dispatches on the runtime type name. Item must not be null, because GetType is
			// called on it.
			switch(Item.GetType().ToString())
            {
                case "System.DateTime":
                    result = Item.ToString();
                    // Assumes the date string has at least ten characters.
                    result = result.Substring(0, 10);
                    // Drops a trailing time fragment. For "5/3/2004 10:00:00 AM" the first ten
                    // characters are "5/3/2004 1", the space is at index 8, and the result is
                    // "5/3/2004". A ten-character date such as "12/31/2004" has no space and is
                    // kept whole.
                    switch (result.IndexOf(" ")) // To fix the bug in the embedded .NET - If the date is single digit
                    {
                        case 9:
                            result = result.Substring(0, 9);
                            break;
                        case 8:
                            result = result.Substring(0, 8);
                            break;
                        default:
                            break;
                    }
                    break;
                case "System.String":
                    result = Item.ToString();
                    result = result.Trim();
                    break;
                case "System.Int32":
                    result = Item.ToString();
                    break;
                case "System.DBNull":
                    result = "";
                    break;
                // Any other type is reported and gives an empty string.
                default:
                    MessageBox.Show("Unrecognized data type. Check CustomTreeView.Format(object Item)", "System Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    break;
            }
		
			return result;
		}

        /// <summary>
        /// status is 1-based, so 1 selects image 0. The same index is used for the selected state,
        /// so the icon does not change on selection.
        /// </summary>
        public void SetNodeIcon(TreeNode TN, int status)
        {
            TN.ImageIndex = status - 1 ;            // First element must be 1
            TN.SelectedImageIndex = status - 1;
        }

        /// <summary>
        /// Finds the row whose last column equals the node's Tag and copies its ID into iID.
        /// </summary>
        public void OnSelect(Object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                DataView DV = new DataView();
                DV = this.SetDataView();
                // SetDataView returns the stored DataSource object itself, so this filter changes
                // the shared view until the line after next restores stDataFilter.
                DV.RowFilter = DV.Table.Columns[DV.Table.Columns.Count - 1].ColumnName + " = " + e.Node.Tag.ToString();
                // Reads the first match, so a row with that ID must be in the view.
                this.iID = (int)DV[0][DV.Table.Columns[DV.Table.Columns.Count - 1].ColumnName];
                DV.RowFilter = this.stDataFilter;
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Selections made by code report Unknown and are ignored, so the iID set during
            // RefreshList is kept.
            if (e.Action != TreeViewAction.Unknown)
            {
                DataView DV = new DataView();
                DV = this.SetDataView();
                if(e.Node.Tag != null)
                {
                    // The filter text becomes, for example, "ID = 42" for a Tag of 42 and a last
                    // column named ID.
                    DV.RowFilter = DV.Table.Columns[DV.Table.Columns.Count - 1].ColumnName + " = " + e.Node.Tag.ToString();
                    iID = (int)DV[0][DV.Table.Columns[DV.Table.Columns.Count - 1].ColumnName];
                    DV.RowFilter = this.stDataFilter;
                }
                else iID = 0;
            }

            base.OnAfterSelect(e);
        }

        /// <summary>
        /// Returns the stored DataSource view itself after reapplying the current sort and filter,
        /// so a change to stCurrSortOrder or stDataFilter takes effect on the next refresh.
        /// </summary>
        public DataView SetDataView()
        {
            DataView DV = new DataView();
            DV = (DataView)this.DataSource;

            stSortOrder = DV.Table.Columns[0].ColumnName.ToString() + " " + stCurrSortOrder +
                ", " + DV.Table.Columns[1].ColumnName.ToString();
            DV.Sort = stSortOrder;
            DV.RowFilter = stDataFilter;

            return DV;
        }

        /// <summary>
        /// Runs a statement that returns no rows, on its own connection. Execution errors are shown
        /// rather than thrown, and the return in catch still runs the finally block that closes the
        /// connection. An error while opening is not caught here.
        /// </summary>
        public void ExecuteSQLCommand(string stConnection, string stSQL)
        {
            SqlCeConnection Connection = new SqlCeConnection(stConnection);
            Connection.Open();
            SqlCeCommand Command = new SqlCeCommand(stSQL, Connection);

            try
            {
                Command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "System error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            finally
            {
                if(Connection.State == ConnectionState.Open) Connection.Close();
            }

        }

        /// <summary>
        /// Walks two levels up: the parent must be a CustomTreeViewFilter whose parent is a
        /// CalcFomula, or the casts throw. Clearing txtBoxRef detaches the on-screen keyboard from
        /// the last text box.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)//We reset the kbd because there is no event when btnAdd is clicked
        {
            ((CalcFomula)((CustomTreeViewFilter.CustomTreeViewFilter)this.Parent).Parent).kbd.txtBoxRef = null;
            base.OnGotFocus (e);
        }

        /// <summary>
        /// Loads replacement message strings from a Languages folder one directory above the
        /// assembly's folder, using keys prefixed custTreeV-. It runs after InitializeComponents in
        /// the constructor, so image-load errors shown during construction use the built-in
        /// strings.
        /// </summary>
        private void ChangeLanguage()
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            dir = Path.GetDirectoryName(dir);

            string langDir = dir + "\\Languages\\";
            string KeyPrefix = "custTreeV-";

            mBoxText1_1 = Languages.GetFromStringTable(langDir, KeyPrefix + "mBoxText1_1");
            mBoxText1_2 = Languages.GetFromStringTable(langDir, KeyPrefix + "mBoxText1_2");
            mBSysErr = Languages.GetFromStringTable(langDir, KeyPrefix + "mBSysErr");
        }
    }
}
