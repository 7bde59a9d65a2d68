/*
 * Builds a panel where the user types two ring radii into text boxes laid over a ring picture, and
 * drives a Ring object that computes results into labels supplied by the caller. Each text change
 * reparses both boxes through Ring.enParams, enables or disables the OK button and tints the boxes
 * by readiness; OK runs Ring.Calculate. The constructor has to create the text boxes in
 * InitializeComponent and store the caller's labels before building the Ring, because Ring keeps
 * those references. Focus changes report the active box to the parent Geometry's keyB, and
 * resetAll clears the inputs and restores the localized captions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

namespace SmartGeometry
{
    public class RingPanel : Panel
    {
        private Label lSurf;
        private Label lS1;
        private Label lS2;
        private Label lC1;
        private Label lC2;
        private CustomTextBox tbR1;
        private CustomTextBox tbR2;
        private PictureBox picRing;
        private Button butOk;
        public Ring MyRing;
        private Panel panel1;
        private Bitmap MyImage;
        public string sstr = "Surface";
        public string c1str = "Circumference 1";
        public string c2str = "Circumference 2";
        public string sS1 = "";
        public string sS2 = "";

        /// <summary>
        /// sstr comes from the s argument, while the sS1, sS2, c1str and c2str captions come from
        /// ChangeLanguage; resetAll writes all of these back into the labels.
        /// </summary>
        public RingPanel(Button butOk, Label lSurf, Label S1, Label S2, Label _lC1, Label _lC2, string s, string c1, string c2)
        {
            InitializeComponent();
            sstr = s;
            this.ChangeLanguage();
            // Save the result label
            this.butOk = butOk;
            this.lSurf = lSurf;
            this.lS1 = S1;
            this.lS2 = S2;
            this.lC1 = _lC1;
            this.lC2 = _lC2;
            // Must come after InitializeComponent and the label assignments, because Ring copies
            // these references and would otherwise hold nulls that surface later in enParams or
            // Calculate.
            MyRing = new Ring(tbR1, tbR2, lSurf, S1, S2, lC1, lC2);
            // If loading fails, MyImage stays null and the picture box shows no image.
            SetImage("GeomRes.dll", Config.localPath, "Ring.gif");
            picRing = new PictureBox();
            picRing.Location = new System.Drawing.Point(0, 0);
            picRing.Width = 241;
            picRing.Height = 199;
            // 
            // picRing
            // 
            this.Controls.Add(picRing);
            picRing.Image = MyImage;
            // Bringing the picture forward first and then each text box keeps the boxes drawn on
            // top of the image.
            picRing.BringToFront();
            tbR1.BringToFront();
            tbR2.BringToFront();
        }

        #region Properties
        public int AccuracyGrad
        {
            get { return MyRing.AccuracyGrad; }
            set { MyRing.AccuracyGrad = value; }
        }
        public int AccuracySide
        {
            get { return MyRing.AccuracySide; }
            set { MyRing.AccuracySide = value; }
        }
        #endregion Properties

        /// <summary>
        /// A PictureBox does not dispose its Image, so the bitmap loaded by SetImage is released
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && MyImage != null) MyImage.Dispose();
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(RingPanel));
            this.butOk = new System.Windows.Forms.Button();
            this.tbR1 = new SmartGeometry.CustomTextBox();
            this.tbR2 = new SmartGeometry.CustomTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            // 
            // butOk
            // 
            this.butOk.Enabled = false;
            this.butOk.Location = new System.Drawing.Point(24, 224);
            this.butOk.Text = "OK";
            this.butOk.Click += new EventHandler(butOk_Click);
            // 
            // tbR1
            // 
            this.tbR1.Location = new System.Drawing.Point(172, 25);
            this.tbR1.Multiline = true;
            this.tbR1.Size = new System.Drawing.Size(59, 14);
            this.tbR1.BackColor = Color.Black;
            this.tbR1.ForeColor = Color.White;
            this.tbR1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tbR1.Text = "";
            this.tbR1.TextAlign = HorizontalAlignment.Center;
            this.tbR1.GotFocus += new System.EventHandler(this.GotFocus);
            this.tbR1.LostFocus += new System.EventHandler(this.LostFocus);
            this.tbR1.TextChanged += new System.EventHandler(this.onTextChanged);
            // 
            // tbR2
            // 
            this.tbR2.Location = new System.Drawing.Point(172, 46);
            this.tbR2.Multiline = true;
            this.tbR2.Size = new System.Drawing.Size(59, 14);
            this.tbR2.BackColor = Color.Black;
            this.tbR2.ForeColor = Color.White;
            this.tbR2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tbR2.Text = "";
            this.tbR2.TextAlign = HorizontalAlignment.Center;
            this.tbR2.GotFocus += new System.EventHandler(this.GotFocus);
            this.tbR2.LostFocus += new System.EventHandler(this.LostFocus);
            this.tbR2.TextChanged += new System.EventHandler(this.onTextChanged);
            // 
            // RingPanel
            // 
            this.Controls.AddRange(new Control[] { tbR1, tbR2, lC1, lC2, lSurf });
            this.Location = new System.Drawing.Point(8, 8);
            this.Size = new System.Drawing.Size(200, 184);
        }

        #region Event Handlers
        /// <summary>
        /// Clearing the texts fires onTextChanged, which recomputes readiness; the colors and OK
        /// button are then set explicitly to the empty state.
        /// </summary>
        public void resetAll()
        {
            tbR1.Text = String.Empty;
            tbR1.BackColor = Color.Black;
            tbR2.Text = String.Empty;
            tbR2.BackColor = Color.Black;
            lC1.Text = c1str;
            lC2.Text = c2str;
            lS1.Text = sS1;
            lS2.Text = sS2;
            lSurf.Text = sstr;
            butOk.Enabled = false;
        }

        /// <summary>
        /// Runs on every edit of either box, so both radii are reparsed each time. Empty boxes stay
        /// black, and filled boxes turn isRdy when enParams accepts the pair and notRdy otherwise.
        /// For example, R1 = 5, R2 = 7 turns both boxes Plum and disables OK.
        /// </summary>
        public void onTextChanged(object sender, EventArgs e)
        {
            if (MyRing.enParams(tbR1, tbR2) == 1)
            {
                butOk.Enabled = true;
                if (tbR1.Text != String.Empty)
                    tbR1.BackColor = MyRing.isRdy;
                else
                    tbR1.BackColor = Color.Black;

                if (tbR2.Text != String.Empty)
                    tbR2.BackColor = MyRing.isRdy;
                else
                    tbR2.BackColor = Color.Black;
            }
            else
            {
                butOk.Enabled = false;
                if (tbR1.Text != String.Empty)
                    tbR1.BackColor = MyRing.notRdy;
                else
                    tbR1.BackColor = Color.Black;

                if (tbR2.Text != String.Empty)
                    tbR2.BackColor = MyRing.notRdy;
                else
                    tbR2.BackColor = Color.Black;
            }
        }

        public void butOk_Click(object sender, EventArgs e)
        {
            MyRing.Calculate();
        }

        /// <summary>
        /// Records the focused box in the parent's keyB.txtBoxRef. The parent must be a Geometry,
        /// or the cast throws.
        /// </summary>
        public void GotFocus(object sender, EventArgs e)
        {
            ((Geometry)Parent).keyB.txtBoxRef = (CustomTextBox)sender;
        }

        /// <summary>
        /// Also records the sender on losing focus, then recolors from the rdy value left by the
        /// last enParams call without reparsing.
        /// </summary>
        public void LostFocus(object sender, EventArgs e)
        {
            ((Geometry)Parent).keyB.txtBoxRef = (CustomTextBox)sender;
            // Check if r1 and r2 are not empty
            if (!MyRing.rdy)
            {
                if (tbR1.Text != String.Empty)
                    tbR1.BackColor = MyRing.notRdy;
                else
                    tbR1.BackColor = Color.Black;

                if (tbR2.Text != String.Empty)
                    tbR2.BackColor = MyRing.notRdy;
                else
                    tbR2.BackColor = Color.Black;
            }
            else
            {
                // rdy is true only when both radii parsed as nonzero, so both boxes hold text
                // here.
                tbR1.BackColor = MyRing.isRdy;
                tbR2.BackColor = MyRing.isRdy;
            }
        }

        #endregion Event Handlers
        /// <summary>
        /// Does nothing if any argument is empty. The assembly is loaded from the folder namespc,
        /// and the resource name is "GeomRes." plus path, e.g. GeomRes.Ring.gif.
        /// </summary>
        private void SetImage(string asm, string namespc, string path)
        {
            // Load the image resource
            if ((path != "") && (asm != "") && (namespc != ""))
            {
                // Load the assembly holding the resource and read the image stream
                try
                {
                    Assembly asmProj = Assembly.LoadFrom(namespc + "\\" + asm);
                    MyImage = new Bitmap(asmProj.GetManifestResourceStream("GeomRes." + path));
                }
                catch (Exception)
                {
                    // A missing file and a missing resource both land here; MyImage keeps its
                    // previous value.
                    MessageBox.Show("The application file " + asm + " is missing. Please reinstall the skin",
                        "System Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Loads captions for the current language from Config; sstr is not set here but comes from
        /// the constructor argument.
        /// </summary>
        private void ChangeLanguage()
        {
            // Change the language of the texts inside the form
            sS1 = Config.GetExternalValue("Surface1", "System", Config.currentLanguage);
            sS2 = Config.GetExternalValue("Surface2", "System", Config.currentLanguage);
            // Change circumferences labels
            c1str = Config.GetExternalValue("Circumference1", "System", Config.currentLanguage);
            c2str = Config.GetExternalValue("Circumference2", "System", Config.currentLanguage);
        }
    }
}
