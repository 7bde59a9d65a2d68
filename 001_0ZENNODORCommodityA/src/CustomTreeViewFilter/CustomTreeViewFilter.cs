/*
 * Wraps a CustomTreeView in a gray panel and adds controls above it that change the tree's sort
 * order and row filter. The FilterType given to the constructor picks the layout: a text box or an
 * operator combo box, each with filter and sort buttons, or a bar of four navigation buttons. The
 * buttons write the tree's stCurrSortOrder and stDataFilter and then call its RefreshList, which
 * reapplies both to the view loaded by the tree's Fill, so Fill must have run before they are
 * used. Focus on the text box hands it to the on-screen keyboards of the parent, which must be a
 * CalcFomula.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.IO;
using ImageButton;
using Microsoft.WindowsCE.Forms;

namespace CustomTreeViewFilter
{
	public class CustomTreeViewFilter : Panel
	{        
		private Enums.FilterType m_FT;       
		private ImageButton.ImageButton btnSortOrder;
		private ImageButton.ImageButton btnFilter;       
		private ImageButton.ImageButton btnPrev, btnNext, btnFirst, btnLast; 
		private ComboBox cboFilter;
		private TextBox txtFilter;
		private InputPanel inpPanel;
		private Enums.DateFilterType m_DFT;
        /// <summary>
        /// Passed to the tree so that the right status images load.
        /// </summary>
        private Enums.ActiveForm ActiveForm;        

        /// <summary>
        /// The hosted tree; the handlers here change its sort and filter fields directly.
        /// </summary>
        public CustomTreeView.CustomTreeView CTV; 

		public CustomTreeViewFilter(Enums.FilterType FT, Enums.ActiveForm AF)
		{
			// Both fields must be set before InitializeComponents reads them.
			FilterType = FT;
            this.ActiveForm = AF;
			InitializeComponents();			
		}

        protected override void Dispose( bool disposing )
        {
			base.Dispose( disposing );
		}
	
		public Enums.FilterType FilterType
		{
			get 
			{
				return m_FT;
			}
			set
			{
				m_FT = value;
			}
		}
                
		public Enums.DateFilterType DateFilterType
		{
			get 
			{
				return m_DFT;
			}
			set
			{
				m_DFT = value;
			}
		}

		private void InitializeComponents()
		{
            this.Location = new Point(5, 0);
            this.Size = new Size(143, 120);
			this.BackColor = Color.Gray;

            // The tree sits below the 20-pixel control row at the top.
            CTV = new CustomTreeView.CustomTreeView(ActiveForm);
			CTV.Location = new Point(0, 20);
			CTV.Size = new Size(143, 97);				
						
            this.Controls.Add(CTV);

            //Depending on the type of filter, we need to initialize the appropriate controls

			switch (FilterType) 
			{
				// InitializeFilterButtons runs first for both filter types, because
				// InitializeDateFilter moves the buttons it creates.
				case Enums.FilterType.String :
					InitializeFilterButtons();
					this.InitializeTextFilter();
					break;
				case Enums.FilterType.DateTime :
					InitializeFilterButtons();
					this.InitializeDateFilter();
					break;	
				case Enums.FilterType.NavBar :
					this.InitializeNavBar();
					break;
				// Other filter types get only the tree.
				default :					
					break;
			}
		}

		/// <summary>
		/// Places the combo box where the buttons were, then shifts the filter and sort buttons
		/// right to x 145 and 165.
		/// </summary>
		private void InitializeDateFilter()
		{
			cboFilter = new ComboBox();
            cboFilter.Location = new Point(110, 0);
            cboFilter.Size = new Size(40, 20);
			cboFilter.Items.Add("=");
			cboFilter.Items.Add("<");
			cboFilter.Items.Add("<=");
			cboFilter.Items.Add(">");
			cboFilter.Items.Add(">=");
			// The initial "=" matches the first item; DateFilterType changes only when the
			// selection changes.
			cboFilter.Text = "=";
			cboFilter.BackColor = SystemColors.Control;
			cboFilter.SelectedValueChanged += new EventHandler(cboFilter_SelectedValueChanged);
			this.Controls.Add(cboFilter);
            btnFilter.Location = new Point(145, 0);            
            btnSortOrder.Location = new Point(165, 0);            
		}

		private void InitializeTextFilter()
		{
			inpPanel = new InputPanel();
			txtFilter = new TextBox();
            txtFilter.Location = new Point(0, 0);
            txtFilter.Size = new Size(103, 22);
            txtFilter.Text = "";
            // Caps the filter text at 10 characters, which bounds the LIKE pattern built in
            // btnFilter_Click.
            txtFilter.MaxLength = 10;
			this.Controls.Add(txtFilter);						
            txtFilter.LostFocus += new EventHandler(this.txtFilter_LostFocus);
			txtFilter.GotFocus += new EventHandler(this.txtFilter_GotFocus);
		}

		private void InitializeFilterButtons()
		{
            btnFilter = new ImageButton.ImageButton();
			btnFilter.Location = new Point(103, 0);
			btnFilter.Size = new Size(20, 20);

            string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            btnFilter.ImagePath = exeDir + "\\PPCORGPics\\filter.bmp";
			btnFilter.Click += new EventHandler(btnFilter_Click);
			this.Controls.Add(btnFilter);


            btnSortOrder = new ImageButton.ImageButton();
            btnSortOrder.Location = new Point(123, 0);
            btnSortOrder.Size = new Size(20, 20);
            // Starts with the down image, matching the tree's initial " DESC " order.
            btnSortOrder.ImagePath = exeDir + "\\PPCORGPics\\down.bmp";
            btnSortOrder.Click += new EventHandler(btnSortOrder_Click);            
			this.Controls.Add(btnSortOrder);
		}

		/// <summary>
		/// First and previous sit at the left end of the bar; next and last sit at x 200 and 220.
		/// </summary>
		private void InitializeNavBar()
		{
			btnNext	= new ImageButton.ImageButton();
			btnPrev	= new ImageButton.ImageButton();
			btnFirst = new ImageButton.ImageButton();
			btnLast	= new ImageButton.ImageButton();

            string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            btnNext.ImagePath = exeDir + "\\PPCORGPics\\next.bmp";
            btnPrev.ImagePath = exeDir + "\\PPCORGPics\\prev.bmp";
            btnFirst.ImagePath = exeDir + "\\PPCORGPics\\first.bmp";
            btnLast.ImagePath = exeDir + "\\PPCORGPics\\last.bmp";

			btnNext.Size = new Size(20, 20);
			btnPrev.Size = new Size(20, 20);
			btnFirst.Size = new Size(20, 20);
			btnLast.Size = new Size(20, 20);            

			btnFirst.Location = new Point(0, 0);
			btnPrev.Location = new Point(20, 0);
			btnNext.Location = new Point(200, 0);
			btnLast.Location = new Point(220, 0);
            
			this.Controls.Add(btnFirst);
			this.Controls.Add(btnPrev);
			this.Controls.Add(btnNext);
			this.Controls.Add(btnLast);
		}

		private void btnSortOrder_Click(object sender, EventArgs e)
		{
            string exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string stOrder = CTV.stCurrSortOrder;

            // The comparison needs the exact padded " ASC ". Any other value, including the
            // initial " DESC ", switches to ascending, so the first click gives ascending order
            // and the up image.
            if (stOrder == " ASC ")
            {
                this.btnSortOrder.ImagePath = exeDir + "\\PPCORGPics\\down.bmp";
                CTV.stCurrSortOrder = " DESC ";
            }
            else
            {
                this.btnSortOrder.ImagePath = exeDir + "\\PPCORGPics\\up.bmp";
                CTV.stCurrSortOrder = " ASC ";
            }

            // Redraws with the grouped layout whatever the form; SetDataView inside it picks up
            // the new order.
            CTV.RefreshList(); 
        }

		private void btnFilter_Click(object sender, EventArgs e)
		{
			string StrTemp = "";
            DataView DV = new DataView();
            DV = (DataView)this.CTV.DataSource;

			switch (FilterType) 
			{
				case Enums.FilterType.String : //For string filters we change the filter 
                    // With column 1 named Subject and the text O'Neil, the filter becomes Subject
                    // LIKE '%O''Neil%'. Doubling the quote keeps it inside the string literal.
                    CTV.stDataFilter = DV.Table.Columns[1].ColumnName.ToString()     //column name as well
                        + " LIKE '%" + txtFilter.Text.Replace("'", "''") + "%'";						//We need to check if it's the proper column
					break;
				case Enums.FilterType.DateTime :		//for date filters we change the operator
					switch (DateFilterType) 
					{
						case Enums.DateFilterType.Even :
							StrTemp = " = ";
							break;
						case Enums.DateFilterType.Earlier :
							StrTemp = " < ";
							break;
						case Enums.DateFilterType.EarlierEven :
							StrTemp = " <= ";
							break;
						case Enums.DateFilterType.Latter :
							StrTemp = " > ";
							break;
						case Enums.DateFilterType.LatterEven :
							StrTemp = " >= ";
							break;
						default :							
							break;
					}
					break;
				default :					
					break;
			}

            // Notes and Formula rebuild grouped nodes, and Formula then expands every group.
            // Contacts rebuilds one node per row. Other forms are not redrawn.
            switch (CTV.ActiveForm)
            {
                case Enums.ActiveForm.Notes:
                    CTV.RefreshList();
                    break;
                case Enums.ActiveForm.Contacts:
                    CTV.RefreshList(true);
                    break;
                case Enums.ActiveForm.Formula:
                    CTV.RefreshList();
                    CTV.ExpandAll();
                    break;
                case Enums.ActiveForm.Appointments:
                    break;
                default:
                    break;
            }
		}

		/// <summary>
		/// Maps the chosen operator text to a DateFilterType; text not listed leaves it unchanged.
		/// </summary>
		private void cboFilter_SelectedValueChanged(object sender, EventArgs e)
		{
			switch (cboFilter.Text.ToString())
			{
				case "=" :
					this.DateFilterType = Enums.DateFilterType.Even;
					break;
				case "<" :
					this.DateFilterType = Enums.DateFilterType.Earlier;
					break;
				case "<=" :
					this.DateFilterType = Enums.DateFilterType.EarlierEven;
					break;
				case ">" :
					this.DateFilterType = Enums.DateFilterType.Latter;
					break;
				case ">=" :
					this.DateFilterType = Enums.DateFilterType.LatterEven;
					break;
				default :
					break;
			}
		}

		/// <summary>
		/// Shows the symbol keyboard and points both keyboards of the parent at this text box, so
		/// typing goes into the filter. The parent must be a CalcFomula or the casts throw.
		/// </summary>
		private void txtFilter_GotFocus(object sender, EventArgs e)
		{
            ((CalcFormula.CalcFomula)this.Parent).ShowHideKbdsymbol(true);
            ((CalcFormula.CalcFomula)this.Parent).kbdsymbols.txtBoxRef = (TextBox)sender;
            ((CalcFormula.CalcFomula)this.Parent).kbd.txtBoxRef = (TextBox)sender;
        }
		
		private void txtFilter_LostFocus(object sender, EventArgs e)
		{
		}
	}
}
