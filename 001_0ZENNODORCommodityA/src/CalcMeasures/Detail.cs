/*
 * Shows one measure as a composite control: a right-aligned multiline text box for the value, and
 * a bold label to its right showing the code. sCode and sTxtValue read and write those child
 * controls directly, while iNr and sName are plain stored values.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CalcMeasures
{
	/// <summary>
	/// Summary description for Detail.
	/// </summary>
	public class Detail : System.Windows.Forms.Control
	{
		public TextBox		txtBox;
		public Label		lab;

		private int			m_iNr		= 0;
		private string		m_sCode		= string.Empty;
		private string		m_sName		= string.Empty;

		/// <summary>
		/// Init must run first, because the sCode setter writes lab.Text.
		/// </summary>
		public Detail(string sInitCode)
		{
			this.Init();
			this.sCode = sInitCode;
		}
        /// <summary>
        /// Creates no child controls; txtBox and lab stay null until a subclass builds them, and
        /// until then sCode's setter, sTxtValue and SetTxtFieldBackColor throw
        /// NullReferenceException.
        /// </summary>
        public Detail()
        {
        }
		protected void Init()
		{
			this.txtBox = new TextBox();
			this.lab = new Label();
			this.Controls.Add(txtBox);
			this.Controls.Add(lab);
			this.txtBox.Location = new Point(2,2);
			this.txtBox.Size = new System.Drawing.Size(110,22);
			// Starts at x = 116, just right of the text box, which ends at 112.
			this.lab.Location = new Point(116,6);
			this.lab.Size = new System.Drawing.Size(38,14);
			this.lab.Font = new System.Drawing.Font("Tahoma",9,FontStyle.Bold);
			this.txtBox.Multiline = true;
			this.txtBox.TextAlign = HorizontalAlignment.Right;



			
		}
		public void SetTxtFieldBackColor(Color clr)
		{
			this.txtBox.BackColor = clr;
		}


		public string sCode
		{
			get
			{
				return this.m_sCode;
			}
			set
			{
				this.m_sCode = value;
				this.lab.Text = this.m_sCode;
			}
		}

		public int iNr
		{
			get
			{
				return this.m_iNr;
			}	
			set
			{
				this.m_iNr = value;
			}
		}
		public string sName
		{
			get
			{
				return this.m_sName;
			}
			set
			{
				this.m_sName = value;
			}
		}

        public string sTxtValue
        {
            get
            {
                return this.txtBox.Text;
            }
            set
            {
                this.txtBox.Text = value;
            }
        }
     


	}
}
