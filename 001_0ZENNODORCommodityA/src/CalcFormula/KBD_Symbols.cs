/*
 * An on-screen letter keyboard control that types into a TextBox. Each letter key and the space
 * bar is an ImageButton drawn from ButRes.dll, and every one of them is routed to btn_Click, which
 * appends the button's Text to txtBoxRef. A separate close button hides the control. The
 * positioned constructor also adds a background picture, then raises all the buttons above it. The
 * close-button caption is read from a language table.
 */
namespace CalcFormula
{
	using System;
	using System.Drawing;
    using System.IO;
    using System.Reflection;

	
	using System.Windows.Forms;
	using BelsaDex;
	
	public class KBD_SYMBOLS : System.Windows.Forms.Control
	{

        /// <summary>
        /// Letter keys; InitializeComponent creates, places and wires each of them to btn_Click.
        /// </summary>
        ImageButton btnQ = null;
        ImageButton btnW = null;
        ImageButton btnR = null;
        ImageButton btnE = null;
        ImageButton btnI = null;
        ImageButton btnU = null;
        ImageButton btnY = null;
        ImageButton btnT = null;
        ImageButton btnP = null;
        ImageButton btnO = null;
        ImageButton btnL = null;
        ImageButton btnK = null;
        ImageButton btnJ = null;
        ImageButton btnH = null;
        ImageButton btnG = null;
        ImageButton btnF = null;
        ImageButton btnD = null;
        ImageButton btnS = null;
        ImageButton btnM = null;
        ImageButton btnN = null;
        ImageButton btnB = null;
        ImageButton btnV = null;
        ImageButton btnC = null;
        ImageButton btnX = null;
        ImageButton btnZ = null;
        ImageButton btnA = null;
        ImageButton butSpace = null;
        PictureBox backKB = null;
        ImageButton btnClose = null;
        /// <summary>
        /// Overwritten by ChangeLanguage with the entry stored under key F-2-miClose.
        /// </summary>
        String closeStr = "Close";
        /// <summary>
        /// Receiver for typed characters; while it is null, key presses change nothing.
        /// </summary>
        public TextBox txtBoxRef = null;


		/// <summary>
		/// No background picture is added here, so setImageToBack is not called, and the location
		/// and size from InitializeComponent are kept: (4, 86) and 232x80.
		/// </summary>
		public KBD_SYMBOLS()
		{
			InitializeComponent();
            AddCloseButton();
            
            ChangeLanguage();
		}

        

        /// <summary>
        /// The background is added after the keys, and the given location and size replace those
        /// set in InitializeComponent.
        /// </summary>
        public KBD_SYMBOLS(int x,int y,int width, int height)
        {
            InitializeComponent();
            backKB = new PictureBox();
            backKB.Image = new Bitmap(Assembly.LoadFrom("ButRes.dll").GetManifestResourceStream("ButRes.BackKB.gif"));
            backKB.Size = new Size(240, 75);
            this.Controls.Add(backKB);

            this.Location = new Point(x, y);
            this.Size = new Size(width, height);            
            
            AddCloseButton();
            ChangeLanguage();
            
            // Must follow AddCloseButton, because it calls BringToFront on btnClose, which is null
            // until then.
            setImageToBack();
            
        }

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

        /// <summary>
        /// Keys are spaced 22 pixels apart in three rows: Q to P at y 4 from x 8, A to L at y 21
        /// from x 14, and Z to M at y 38 from x 22. A 160-pixel space bar sits at y 55.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnL = new BelsaDex.ImageButton();
            this.btnK = new BelsaDex.ImageButton();
            this.btnJ = new BelsaDex.ImageButton();
            this.btnH = new BelsaDex.ImageButton();
            this.btnG = new BelsaDex.ImageButton();
            this.btnF = new BelsaDex.ImageButton();
            this.btnD = new BelsaDex.ImageButton();
            this.btnS = new BelsaDex.ImageButton();
            this.btnA = new BelsaDex.ImageButton();
            this.btnP = new BelsaDex.ImageButton();
            this.btnO = new BelsaDex.ImageButton();
            this.btnI = new BelsaDex.ImageButton();
            this.btnU = new BelsaDex.ImageButton();
            this.btnY = new BelsaDex.ImageButton();
            this.btnT = new BelsaDex.ImageButton();
            this.btnR = new BelsaDex.ImageButton();
            this.btnE = new BelsaDex.ImageButton();
            this.btnW = new BelsaDex.ImageButton();
            this.btnQ = new BelsaDex.ImageButton();
            this.btnM = new BelsaDex.ImageButton();
            this.btnN = new BelsaDex.ImageButton();
            this.btnB = new BelsaDex.ImageButton();
            this.btnV = new BelsaDex.ImageButton();
            this.btnC = new BelsaDex.ImageButton();
            this.btnX = new BelsaDex.ImageButton();
            this.btnZ = new BelsaDex.ImageButton();
            this.butSpace = new BelsaDex.ImageButton();
            // 
            // KBD_SYMBOLS
            // 
            this.Controls.Add(this.btnM);
            this.Controls.Add(this.btnN);
            this.Controls.Add(this.btnB);
            this.Controls.Add(this.btnV);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnX);
            this.Controls.Add(this.btnZ);
            this.Controls.Add(this.btnL);
            this.Controls.Add(this.btnK);
            this.Controls.Add(this.btnJ);
            this.Controls.Add(this.btnH);
            this.Controls.Add(this.btnG);
            this.Controls.Add(this.btnF);
            this.Controls.Add(this.btnD);
            this.Controls.Add(this.btnS);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.btnP);
            this.Controls.Add(this.btnO);
            this.Controls.Add(this.btnI);
            this.Controls.Add(this.btnU);
            this.Controls.Add(this.btnY);
            this.Controls.Add(this.btnT);
            this.Controls.Add(this.btnR);
            this.Controls.Add(this.btnE);
            this.Controls.Add(this.btnW);
            this.Controls.Add(this.btnQ);
            this.Controls.Add(this.butSpace);
            this.Location = new System.Drawing.Point(4, 86);
            this.Size = new System.Drawing.Size(232, 80);
            // 
            // btnL
            // 
            this.btnL.Text = "L";
            this.btnL.AssemblyName = "ButRes.dll";
            this.btnL.ImagePath = "L.gif";
            this.btnL.Location = new System.Drawing.Point(190, 21);
            this.btnL.NamespaceName = "ButRes";
            this.btnL.Size = new System.Drawing.Size(20, 15);
            this.btnL.Type = 0;
            this.btnL.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnK
            // 
            this.btnK.Text = "K";
            this.btnK.AssemblyName = "ButRes.dll";
            this.btnK.ImagePath = "K.gif";
            this.btnK.Location = new System.Drawing.Point(168, 21);
            this.btnK.NamespaceName = "ButRes";
            this.btnK.Size = new System.Drawing.Size(20, 15);
            this.btnK.Type = 0;
            this.btnK.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnJ
            // 
            this.btnJ.Text = "J";
            this.btnJ.AssemblyName = "ButRes.dll";
            this.btnJ.ImagePath = "J.gif";
            this.btnJ.Location = new System.Drawing.Point(146, 21);
            this.btnJ.NamespaceName = "ButRes";
            this.btnJ.Size = new System.Drawing.Size(20, 15);
            this.btnJ.Type = 0;
            this.btnJ.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);

            // 
            // btnH
            // 
            this.btnH.Text = "H";
            this.btnH.AssemblyName = "ButRes.dll";
            this.btnH.ImagePath = "H.gif";
            this.btnH.Location = new System.Drawing.Point(124, 21);
            this.btnH.NamespaceName = "ButRes";
            this.btnH.Size = new System.Drawing.Size(20, 15);
            this.btnH.Type = 0;
            this.btnH.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnG
            // 
            this.btnG.Text = "G";
            this.btnG.AssemblyName = "ButRes.dll";
            this.btnG.ImagePath = "G.gif";
            this.btnG.Location = new System.Drawing.Point(102, 21);
            this.btnG.NamespaceName = "ButRes";
            this.btnG.Size = new System.Drawing.Size(20, 15);
            this.btnG.Type = 0;
            this.btnG.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnF
            // 
            this.btnF.Text = "F";
            this.btnF.AssemblyName = "ButRes.dll";
            this.btnF.ImagePath = "F.gif";
            this.btnF.Location = new System.Drawing.Point(80, 21);
            this.btnF.NamespaceName = "ButRes";
            this.btnF.Size = new System.Drawing.Size(20, 15);
            this.btnF.Type = 0;
            this.btnF.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnD
            // 
            this.btnD.Text = "D";
            this.btnD.AssemblyName = "ButRes.dll";
            this.btnD.ImagePath = "D.gif";
            this.btnD.Location = new System.Drawing.Point(58, 21);
            this.btnD.NamespaceName = "ButRes";
            this.btnD.Size = new System.Drawing.Size(20, 15);
            this.btnD.Type = 0;
            this.btnD.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnS
            // 
            this.btnS.Text = "S";
            this.btnS.AssemblyName = "ButRes.dll";
            this.btnS.ImagePath = "S.gif";
            this.btnS.Location = new System.Drawing.Point(36, 21);
            this.btnS.NamespaceName = "ButRes";
            this.btnS.Size = new System.Drawing.Size(20, 15);
            this.btnS.Type = 0;
            this.btnS.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnA
            // 
            this.btnA.Text = "A";
            this.btnA.AssemblyName = "ButRes.dll";
            this.btnA.ImagePath = "A.gif";
            this.btnA.Location = new System.Drawing.Point(14, 21);
            this.btnA.NamespaceName = "ButRes";
            this.btnA.Size = new System.Drawing.Size(20, 15);
            this.btnA.Type = 0;
            this.btnA.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnP
            // 
            this.btnP.Text = "P";
            this.btnP.AssemblyName = "ButRes.dll";
            this.btnP.ImagePath = "P1.gif";
            this.btnP.Location = new System.Drawing.Point(206, 4);
            this.btnP.NamespaceName = "ButRes";
            this.btnP.Size = new System.Drawing.Size(20, 15);
            this.btnP.Type = 0;
            this.btnP.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnO
            // 
            this.btnO.Text = "O";
            this.btnO.AssemblyName = "ButRes.dll";
            this.btnO.ImagePath = "O.gif";
            this.btnO.Location = new System.Drawing.Point(184, 4);
            this.btnO.NamespaceName = "ButRes";
            this.btnO.Size = new System.Drawing.Size(20, 15);
            this.btnO.Type = 0;
            this.btnO.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnI
            // 
            this.btnI.Text = "I";
            this.btnI.AssemblyName = "ButRes.dll";
            this.btnI.ImagePath = "I.gif";
            this.btnI.Location = new System.Drawing.Point(162, 4);
            this.btnI.NamespaceName = "ButRes";
            this.btnI.Size = new System.Drawing.Size(20, 15);
            this.btnI.Type = 0;
            this.btnI.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnU
            // 
            this.btnU.Text = "U";
            this.btnU.AssemblyName = "ButRes.dll";
            this.btnU.ImagePath = "U.gif";
            this.btnU.Location = new System.Drawing.Point(140, 4);
            this.btnU.NamespaceName = "ButRes";
            this.btnU.Size = new System.Drawing.Size(20, 15);
            this.btnU.Type = 0;
            this.btnU.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnY
            // 
            this.btnY.Text = "Y";
            this.btnY.AssemblyName = "ButRes.dll";
            this.btnY.ImagePath = "Y.gif";
            this.btnY.Location = new System.Drawing.Point(118, 4);
            this.btnY.NamespaceName = "ButRes";
            this.btnY.Size = new System.Drawing.Size(20, 15);
            this.btnY.Type = 0;
            this.btnY.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnT
            // 
            this.btnT.Text = "T";
            this.btnT.AssemblyName = "ButRes.dll";
            this.btnT.ImagePath = "T.gif";
            this.btnT.Location = new System.Drawing.Point(96, 4);
            this.btnT.NamespaceName = "ButRes";
            this.btnT.Size = new System.Drawing.Size(20, 15);
            this.btnT.Type = 0;
            this.btnT.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnR
            // 
            this.btnR.Text = "R";
            this.btnR.AssemblyName = "ButRes.dll";
            this.btnR.ImagePath = "R.gif";
            this.btnR.Location = new System.Drawing.Point(74, 4);
            this.btnR.NamespaceName = "ButRes";
            this.btnR.Size = new System.Drawing.Size(20, 15);
            this.btnR.Type = 0;
            this.btnR.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnE
            // 
            this.btnE.Text = "E";
            this.btnE.AssemblyName = "ButRes.dll";
            this.btnE.ImagePath = "E.gif";
            this.btnE.Location = new System.Drawing.Point(52, 4);
            this.btnE.NamespaceName = "ButRes";
            this.btnE.Size = new System.Drawing.Size(20, 15);
            this.btnE.Type = 0;
            this.btnE.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnW
            // 
            this.btnW.Text = "W";
            this.btnW.AssemblyName = "ButRes.dll";
            this.btnW.ImagePath = "W.gif";
            this.btnW.Location = new System.Drawing.Point(30, 4);
            this.btnW.NamespaceName = "ButRes";
            this.btnW.Size = new System.Drawing.Size(20, 15);
            this.btnW.Type = 0;
            this.btnW.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnQ
            // 
            this.btnQ.Text = "Q";
            this.btnQ.AssemblyName = "ButRes.dll";
            this.btnQ.ImagePath = "Q.gif";
            this.btnQ.Location = new System.Drawing.Point(8, 4);
            this.btnQ.NamespaceName = "ButRes";
            this.btnQ.Size = new System.Drawing.Size(20, 15);
            this.btnQ.Type = 0;
            this.btnQ.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnM
            // 
            this.btnM.Text = "M";
            this.btnM.AssemblyName = "ButRes.dll";
            this.btnM.ImagePath = "M.gif";
            this.btnM.Location = new System.Drawing.Point(154, 38);
            this.btnM.NamespaceName = "ButRes";
            this.btnM.Size = new System.Drawing.Size(20, 15);
            this.btnM.Type = 0;
            this.btnM.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnN
            // 
            this.btnN.Text = "N";
            this.btnN.AssemblyName = "ButRes.dll";
            this.btnN.ImagePath = "N.gif";
            this.btnN.Location = new System.Drawing.Point(132, 38);
            this.btnN.NamespaceName = "ButRes";
            this.btnN.Size = new System.Drawing.Size(20, 15);
            this.btnN.Type = 0;
            this.btnN.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnB
            // 
            this.btnB.Text = "B";
            this.btnB.AssemblyName = "ButRes.dll";
            this.btnB.ImagePath = "B.gif";
            this.btnB.Location = new System.Drawing.Point(110, 38);
            this.btnB.NamespaceName = "ButRes";
            this.btnB.Size = new System.Drawing.Size(20, 15);
            this.btnB.Type = 0;
            this.btnB.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnV
            // 
            this.btnV.Text = "V";
            this.btnV.AssemblyName = "ButRes.dll";
            this.btnV.ImagePath = "V.gif";
            this.btnV.Location = new System.Drawing.Point(88, 38);
            this.btnV.NamespaceName = "ButRes";
            this.btnV.Size = new System.Drawing.Size(20, 15);
            this.btnV.Type = 0;
            this.btnV.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnC
            // 
            this.btnC.Text = "C";
            this.btnC.AssemblyName = "ButRes.dll";
            this.btnC.ImagePath = "C.gif";
            this.btnC.Location = new System.Drawing.Point(66, 38);
            this.btnC.NamespaceName = "ButRes";
            this.btnC.Size = new System.Drawing.Size(20, 15);
            this.btnC.Type = 0;
            this.btnC.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnX
            // 
            this.btnX.Text = "X";
            this.btnX.AssemblyName = "ButRes.dll";
            this.btnX.ImagePath = "X.gif";
            this.btnX.Location = new System.Drawing.Point(44, 38);
            this.btnX.NamespaceName = "ButRes";
            this.btnX.Size = new System.Drawing.Size(20, 15);
            this.btnX.Type = 0;
            this.btnX.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // btnZ
            // 
            this.btnZ.Text = "Z";
            this.btnZ.AssemblyName = "ButRes.dll";
            this.btnZ.ImagePath = "Z.gif";
            this.btnZ.Location = new System.Drawing.Point(22, 38);
            this.btnZ.NamespaceName = "ButRes";
            this.btnZ.Size = new System.Drawing.Size(20, 15);
            this.btnZ.Type = 0;
            this.btnZ.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // butSpace
            // 
            this.butSpace.Text = " ";
            this.butSpace.AssemblyName = "ButRes.dll";
            this.butSpace.ImagePath = "space.gif";
            this.butSpace.Location = new System.Drawing.Point(36, 55);
            this.butSpace.NamespaceName = "ButRes";
            this.butSpace.Size = new System.Drawing.Size(160, 15);
            this.butSpace.Type = 0;
            this.butSpace.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btn_Click);
            // 
            // this
            // 
            this.Text = "KBD_SYMBOLS";
            this.BackColor = System.Drawing.Color.Gray;
        }

        /// <summary>
        /// The cast holds because only ImageButtons subscribe. Focus returns to the pressed key,
        /// not to the TextBox.
        /// </summary>
        private void btn_Click(object sender, System.EventArgs e)
        {
            if (txtBoxRef != null)
                txtBoxRef.Text += ((ImageButton)sender).Text;
            ((ImageButton)sender).Focus();
            
        }

        /// <summary>
        /// Only hides the control, so it can be shown again with its state kept.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            ((ImageButton)sender).Focus();            
        }

        /// <summary>
        /// Placed on the Z–M row just right of M, which ends at x 174. Unlike the letter keys, it
        /// listens to Click rather than CustomClick.
        /// </summary>
        private void AddCloseButton()
        {

            btnClose = new BelsaDex.ImageButton();
            btnClose.AssemblyName = "ButRes.dll";
            btnClose.ImagePath = "close.gif";
            btnClose.Location = new System.Drawing.Point(176, 38);
            btnClose.NamespaceName = "ButRes";
            btnClose.Size = new System.Drawing.Size(43, 15);
            btnClose.Type = 0;
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.Add(btnClose);
        }

        /// <summary>
        /// The folder is taken one level above the assembly's directory. For example, an assembly
        /// in &lt;root&gt;\bin reads from &lt;root&gt;\Languages\.
        /// </summary>
        private void ChangeLanguage()
        {
            string currPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            currPath = System.IO.Path.GetDirectoryName(currPath);
            string strFilePath = currPath + "\\Languages\\";

            closeStr = Languages.GetFromStringTable(strFilePath, "F-2-miClose");
        }


        /// <summary>
        /// Raises every key, the close button included, so that none is left under the background
        /// picture.
        /// </summary>
        private void setImageToBack()
        {
            this.btnA.BringToFront();
            this.btnB.BringToFront();
            this.btnC.BringToFront();
            this.btnD.BringToFront();
            this.btnE.BringToFront();
            this.btnF.BringToFront();
            this.btnG.BringToFront();
            this.btnH.BringToFront();
            this.btnI.BringToFront();
            this.btnJ.BringToFront();
            this.btnK.BringToFront();
            this.btnL.BringToFront();
            this.btnM.BringToFront();
            this.btnN.BringToFront();
            this.btnO.BringToFront();
            this.btnP.BringToFront();
            this.btnQ.BringToFront();
            this.btnR.BringToFront();
            this.btnS.BringToFront();
            this.btnT.BringToFront();
            this.btnU.BringToFront();
            this.btnV.BringToFront();
            this.btnW.BringToFront();
            this.btnX.BringToFront();
            this.btnY.BringToFront();
            this.btnZ.BringToFront();
            this.btnClose.BringToFront();
            this.butSpace.BringToFront();
        }
    }
}
