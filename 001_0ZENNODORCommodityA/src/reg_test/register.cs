/*
 * Collects a registration key typed across three boxes of 4, 4 and 5 characters. It passes the
 * joined key, together with a product name, to KeyValidation. The constructor builds the controls,
 * replaces texts with "REG-2-" language strings, and shows the product choice panel only when
 * isBundleInst reports a bundle install. OK picks the fixed bundle name if the bundle button is
 * checked, and otherwise the program name given to the constructor.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Security.Cryptography;

namespace reg_test
{
	/// <summary>
	/// Summary description for Register.
	/// </summary>
	public class register : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labKey;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Button btnReset;

		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.MainMenu mainMenu1;

		private System.Windows.Forms.RadioButton rbSProg;
		private System.Windows.Forms.RadioButton rbBundle;

		private System.Windows.Forms.Label labInfo;
		private System.Windows.Forms.TextBox txtKey1;
		private System.Windows.Forms.TextBox txtKey2;
		private System.Windows.Forms.Label labLink;
		private System.Windows.Forms.Button butHelp;
		private System.Windows.Forms.Panel panel1;
		private string progName;
		private string progCode;
		private string bundleCode;
		private string labInfoText="What do you want to register:";
		private string labKeyText="Enter KEY: ";
		private string labDevIDText="Product Key: ";
		private string helpMess="For any problems concerning this software please write to: ";
		private string rbMess="Choose which Software you wish to register.";

		public register(string progName,string progCode,string bundleCode)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//get language and change if changed
			ChangeLanguage();

			// The designer leaves panel1 hidden, so without a bundle install neither radio button
			// can be chosen.
			if (zennodor_reg.isBundleInst())
			{
				panel1.Visible=true;
			}

			this.bundleCode=bundleCode;
			// This is set after ChangeLanguage, so the program name passed in is what the first
			// radio button shows.
			rbSProg.Text=progName;
			this.progName=progName;
            this.progCode=progCode;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) { base.Dispose(disposing); }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.labKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnReset = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.butOK = new System.Windows.Forms.Button();
			this.rbSProg = new System.Windows.Forms.RadioButton();
			this.rbBundle = new System.Windows.Forms.RadioButton();
			this.labInfo = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtKey1 = new System.Windows.Forms.TextBox();
			this.txtKey2 = new System.Windows.Forms.TextBox();
			this.labLink = new System.Windows.Forms.Label();
			this.butHelp = new System.Windows.Forms.Button();
			// 
			// labKey
			// 
			this.labKey.Location = new System.Drawing.Point(2, 128);
			this.labKey.Size = new System.Drawing.Size(68, 36);
			this.labKey.Text = "Enter KEY: ";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(68, 130);
			this.txtKey.MaxLength = 4;
			this.txtKey.Size = new System.Drawing.Size(46, 22);
			this.txtKey.Text = "";
			this.txtKey.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(150, 156);
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);

			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(68, 156);
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// rbSProg
			// 
			this.rbSProg.Location = new System.Drawing.Point(8, 30);
			this.rbSProg.Size = new System.Drawing.Size(94, 20);
			this.rbSProg.Text = "radioButton1";
			this.rbSProg.CheckedChanged += new System.EventHandler(this.rbSProg_CheckedChanged);
			// 
			// rbBundle
			// 
			this.rbBundle.Location = new System.Drawing.Point(136, 30);
			this.rbBundle.Size = new System.Drawing.Size(78, 20);
			this.rbBundle.Text = "ZENNODORBundle";
			this.rbBundle.CheckedChanged += new System.EventHandler(this.rbBundle_CheckedChanged);
			// 
			// labInfo
			// 
			this.labInfo.Location = new System.Drawing.Point(10, 4);
			this.labInfo.Size = new System.Drawing.Size(208, 20);
			this.labInfo.Text = "What do you want to register:";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbSProg);
			this.panel1.Controls.Add(this.labInfo);
			this.panel1.Controls.Add(this.rbBundle);
			this.panel1.Location = new System.Drawing.Point(8, 52);
			this.panel1.Size = new System.Drawing.Size(228, 62);
			this.panel1.Visible = false;
			// 
			// txtKey1
			// 
			this.txtKey1.Location = new System.Drawing.Point(118, 130);
			this.txtKey1.MaxLength = 4;
			this.txtKey1.Size = new System.Drawing.Size(46, 22);
			this.txtKey1.Text = "";
			this.txtKey1.TextChanged += new System.EventHandler(this.txtKey1_TextChanged);
			// 
			// txtKey2
			// 
			this.txtKey2.Location = new System.Drawing.Point(168, 130);
			this.txtKey2.MaxLength = 5;
			this.txtKey2.Size = new System.Drawing.Size(54, 22);
			this.txtKey2.Text = "";
			this.txtKey2.TextChanged += new System.EventHandler(this.txtKey2_TextChanged);
			// 
			// labLink
			// 
			this.labLink.Location = new System.Drawing.Point(10, 4);
			this.labLink.Size = new System.Drawing.Size(76, 20);
			this.labLink.Text = "Registration:";
			// 
			// butHelp
			// 
			this.butHelp.Location = new System.Drawing.Point(148, 196);
			this.butHelp.Text = "Help";
			this.butHelp.Click += new System.EventHandler(this.butHelp_Click);
			// 
			// register
			// 
			this.ClientSize = new System.Drawing.Size(244, 273);
			this.Controls.Add(this.butHelp);
			this.Controls.Add(this.labLink);
			this.Controls.Add(this.txtKey2);
			this.Controls.Add(this.txtKey1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.labKey);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "Registration Form";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.register_Closing);
			this.Load += new System.EventHandler(this.register_Load);

		}
		#endregion

		private void register_Load(object sender, System.EventArgs e)
		{
            // Puts the cursor in the first key box when the form opens.
            txtKey.Focus();
		}

		private void register_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}


		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Clears all three key parts so the key can be typed again.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			txtKey.Text="";
			txtKey1.Text="";
			txtKey2.Text="";
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			// The prompt appears only when neither button is checked and both report Visible. In
			// every other case the key is submitted.
			if (!rbBundle.Checked&&!rbSProg.Checked&&rbBundle.Visible&&rbSProg.Visible)
				MessageBox.Show(rbMess);
			else
			{
			// Joins the parts in order, e.g. "ABCD" + "EFGH" + "IJKLM" gives the 13-character key
			// "ABCDEFGHIJKLM". The MaxLength values cap the key at 13 characters.
			string Rkey=txtKey.Text;
			Rkey+=txtKey1.Text;
			Rkey+=txtKey2.Text;
			// An unchecked or hidden bundle button falls through to the program's own name.
			if (rbBundle.Checked)
				zennodor_reg.KeyValidation(Rkey,"ZENNODORBundle");
			else
				zennodor_reg.KeyValidation(Rkey,progName);
			}
		}

		private void rbBundle_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbBundle.Checked)
			{
			}
		}

		private void rbSProg_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbSProg.Checked)
			{
			}
		}

		/// <summary>
		/// Same folder derivation as in the other forms. Only labInfo, labKey, helpMess and rbMess
		/// are replaced. A failed language assembly load propagates from the static lookup into the
		/// constructor.
		/// </summary>
		private void ChangeLanguage()
		{
			string str;
			str=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			str=System.IO.Path.GetDirectoryName(str);

			string LocationLangDLL=str+"\\Languages\\";
			string TopicNumber="REG-2-";
			labInfo.Text=CalcFormula.Languages.GetFromStringTable(LocationLangDLL,TopicNumber+"labInfoText");
			labKey.Text=CalcFormula.Languages.GetFromStringTable(LocationLangDLL,TopicNumber+"labKeyText");

			helpMess=CalcFormula.Languages.GetFromStringTable(LocationLangDLL,TopicNumber+"helpMess");
			rbMess=CalcFormula.Languages.GetFromStringTable(LocationLangDLL,TopicNumber+"rbMess");

		}

		private void butHelp_Click(object sender, System.EventArgs e)
		{
			// Shows the localized help text followed by a fixed contact line.
			MessageBox.Show(helpMess+" support@vendor.example");
		}

		private void txtKey_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		private void txtKey1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txtKey2_TextChanged(object sender, System.EventArgs e)
		{
		
		}

	}
}
