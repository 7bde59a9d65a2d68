/*
 * Shows a circle picture with two borderless text boxes laid over it, and passes edits to a Circle
 * object built from those boxes and the caller's result labels. Each edit in either box calls the
 * Circle's EnoughElements, then sets the calculate button's Enabled from ButAktivate, and clicking
 * the button runs CircleCalculate. Moving the mouse over set regions of the picture focuses the
 * matching box. Focusing a box points the parent Geometry's keyboard at it. The picture is read
 * from an embedded resource in a separate assembly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SmartGeometry;

namespace EldeLix
{
    public class CirclePanel : System.Windows.Forms.Panel
    {
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butReset;
        private System.Windows.Forms.Label lCircum;
        private System.Windows.Forms.Label lSurf;
        private System.Windows.Forms.TextBox tbR;
        private System.Windows.Forms.TextBox tbD;
        private Circle myCircle;
        private System.Windows.Forms.Panel panel1;
        private string surf = "Surface";
        private string circum = "Circumference";
        /// <summary>
        /// Passed to EnoughElements on each text change; butOk_Click holds it false only while
        /// CircleCalculate runs.
        /// </summary>
        private bool bOkFlag = true;
        private Bitmap MyImage;
        private System.Windows.Forms.Label lMouseX;
        private System.Windows.Forms.Label lMouseY;
        private System.Windows.Forms.PictureBox picCircle;
        private bool selected = false;

        /// <summary>
        /// Hover regions in picCircle coordinates: index 0 drives tbR, index 1 drives tbD.
        /// </summary>
        private Element[] graphicElement = new Element[2];
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CirclePanel(Button butOk, Label lSurf, Label lPerim, string surf, string circum)
        {
            InitializeComponent();
            GraphicElementInit();
            this.surf = surf;
            this.circum = circum;
            // These assignments replace the button and labels made in InitializeComponent, so
            // resetAll, OnTextChanged and the Circle work on the caller's controls; the
            // designer-made ones stay in Controls, hidden.
            this.butOk = butOk;
            this.lSurf = lSurf;
            this.lCircum = lPerim;
            lCircum.Text = "Circumference =";
            // Must come after the assignments above so the Circle receives the caller's labels
            // rather than the designer-made ones.
            myCircle = new Circle(tbR, tbD, lSurf, lCircum);
            string SkinPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Strips a file-URI style prefix, if present, so the directory can be joined with the
            // resource file name.
            SkinPath = SkinPath.Replace(@"file:\", "");

            // The resource name becomes GeomRes.Circle.gif; if loading fails, MyImage stays null
            // and the picture box shows no image.
            SetImage(SkinPath + @"\GeomRes.dll", "GeomRes", @"Circle.gif");
            // Replaces the designer picture box, which was never added to Controls; this one sits
            // at the panel's top-left corner.
            picCircle = new PictureBox();
            picCircle.Location = new System.Drawing.Point(0, 0);
            picCircle.Width = 241;
            picCircle.Height = 199;
            this.Controls.Add(picCircle);
            picCircle.Image = MyImage;
            picCircle.MouseMove += new MouseEventHandler(picCircle_MouseMove);

            // The picture goes to the front first and the boxes after it, which leaves the text
            // boxes drawn above the picture.
            picCircle.BringToFront();
            tbD.BringToFront();
            tbR.BringToFront();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            // MyImage is owned by the panel and released only on explicit disposal.
            if (disposing && MyImage != null) MyImage.Dispose();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lCircum = new System.Windows.Forms.Label();
            this.lSurf = new System.Windows.Forms.Label();
            this.tbR = new System.Windows.Forms.TextBox();
            this.tbD = new System.Windows.Forms.TextBox();
            this.butOk = new System.Windows.Forms.Button();
            this.butReset = new System.Windows.Forms.Button();
            this.lMouseX = new System.Windows.Forms.Label();
            this.lMouseY = new System.Windows.Forms.Label();
            this.picCircle = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // lCircum
            this.lCircum.BackColor = System.Drawing.Color.Gray;
            this.lCircum.Location = new System.Drawing.Point(304, 296);
            this.lCircum.Name = "lCircum";
            this.lCircum.Size = new System.Drawing.Size(100, 32);
            this.lCircum.TabIndex = 0;
            this.lCircum.Text = "Circumference";
            this.lCircum.Visible = false;
            // lSurf
            this.lSurf.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.lSurf.Location = new System.Drawing.Point(304, 256);
            this.lSurf.Name = "lSurf";
            this.lSurf.TabIndex = 1;
            this.lSurf.Text = "Surface";
            this.lSurf.Visible = false;
            // tbR
            this.tbR.BackColor = System.Drawing.Color.Black;
            this.tbR.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbR.ForeColor = System.Drawing.Color.White;
            this.tbR.Location = new System.Drawing.Point(173, 48);
            this.tbR.Name = "tbR";
            this.tbR.Size = new System.Drawing.Size(59, 16);
            this.tbR.TabIndex = 2;
            this.tbR.Text = "";
            this.tbR.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.tbR.Enter += new System.EventHandler(this.GotFocus);
            // tbD
            this.tbD.BackColor = System.Drawing.Color.Black;
            this.tbD.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbD.ForeColor = System.Drawing.Color.White;
            this.tbD.Location = new System.Drawing.Point(173, 70);
            this.tbD.Name = "tbD";
            this.tbD.Size = new System.Drawing.Size(59, 16);
            this.tbD.TabIndex = 3;
            this.tbD.Text = "";
            this.tbD.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.tbD.Enter += new System.EventHandler(this.GotFocus);
            // butOk
            this.butOk.Location = new System.Drawing.Point(449, 72);
            this.butOk.Name = "butOk";
            this.butOk.TabIndex = 5;
            this.butOk.Text = "Calculate";
            this.butOk.Visible = false;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // butReset
            this.butReset.Location = new System.Drawing.Point(17, 17);
            this.butReset.Name = "butReset";
            this.butReset.TabIndex = 6;
            this.butReset.Text = "button1";
            this.butReset.Visible = false;
            this.butReset.TextChanged += new System.EventHandler(this.butReset_Click);
            // lMouseX
            this.lMouseX.Location = new System.Drawing.Point(368, 72);
            this.lMouseX.Name = "lMouseX";
            this.lMouseX.TabIndex = 7;
            this.lMouseX.Text = "label1";
            this.lMouseX.Visible = false;
            // lMouseY
            this.lMouseY.Location = new System.Drawing.Point(368, 120);
            this.lMouseY.Name = "lMouseY";
            this.lMouseY.TabIndex = 8;
            this.lMouseY.Text = "label2";
            this.lMouseY.Visible = false;
            // picCircle
            this.picCircle.Location = new System.Drawing.Point(449, 120);
            this.picCircle.Name = "picCircle";
            this.picCircle.TabIndex = 0;
            this.picCircle.TabStop = false;
            // CirclePanel
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.lMouseY);
            this.Controls.Add(this.lMouseX);
            this.Controls.Add(this.butReset);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.tbD);
            this.Controls.Add(this.tbR);
            this.Controls.Add(this.lSurf);
            this.Controls.Add(this.lCircum);
            this.Size = new System.Drawing.Size(496, 366);
            this.Text = "Form1";
            this.ResumeLayout(false);

        }
        #endregion
        private void GraphicElementInit()
        {
            // Bounds are exclusive: region 0 hits x 62 to 113 and y 59 to 61; region 1 hits x 58
            // to 59 and y 10 to 114.
            graphicElement[0] = new Element(61, 114, 58, 62);
            graphicElement[1] = new Element(57, 60, 9, 115);
        }

        public void resetAll()
        {
            // Clearing a non-empty box raises TextChanged, so OnTextChanged runs before the last
            // line forces the button off.
            tbR.Text = "";
            tbD.Text = "";
            lSurf.Text = surf;
            lCircum.Text = circum;
            this.butOk.Enabled = false;
        }
        /// <summary>
        /// Both accuracy properties read and write straight through to the Circle; the panel stores
        /// nothing itself.
        /// </summary>
        public int AccuracyGrad
        {
            get
            {
                return myCircle.AccuracyGrad;
            }
            set
            {
                myCircle.AccuracyGrad = value;
            }
        }

        public int AccuracySide
        {
            get
            {
                return myCircle.AccuracySide;
            }
            set
            {
                myCircle.AccuracySide = value;
            }
        }

        #region Logic functions
        #region -=handlers=-
        public void OnTextChanged(object sender, EventArgs e)
        {
            // Shared by tbR and tbD, so the button state follows ButAktivate after every edit in
            // either box.
            myCircle.EnoughElements(tbR, tbD, lSurf, lCircum, bOkFlag);
            if (myCircle.ButAktivate()) this.butOk.Enabled = true;
            else this.butOk.Enabled = false;
        }

        public void butOk_Click(object sender, EventArgs e)
        {
            // Any TextChanged raised during the calculation reaches EnoughElements with false; if
            // CircleCalculate throws, the flag is not set back to true.
            bOkFlag = false;
            myCircle.CircleCalculate();
            bOkFlag = true;
        }

        /// <summary>
        /// InitializeComponent attaches this handler to butReset's TextChanged event.
        /// </summary>
        public void butReset_Click(object sender, EventArgs e)
        {
            this.resetAll();
        }
        #endregion
        #endregion

        private void picCircle_MouseMove(object sender, MouseEventArgs e)
        {
            // Coordinates are relative to picCircle and are written to the hidden labels.
            lMouseX.Text = e.X.ToString();
            lMouseY.Text = e.Y.ToString();

            // The two checks are independent. Focus raises Enter, so GotFocus then retargets the
            // keyboard. Leaving a region restores only the color, not the focus.
            if (graphicElement[0].IsOverElement(e.X, e.Y))
            {
                tbR.Focus();
                tbR.BackColor = Color.Thistle;
            }
            else tbR.BackColor = Color.Black;

            if (graphicElement[1].IsOverElement(e.X, e.Y))
            {
                tbD.Focus();
                tbD.BackColor = Color.Thistle;
            }
            else tbD.BackColor = Color.Black;
        }
        /// <summary>
        /// Requires Parent to be a Geometry: any other parent throws on the cast, and a panel with
        /// no parent fails on the null.
        /// </summary>
        private void GotFocus(object sender, EventArgs e)
        {
            ((Geometry)Parent).keyB.txtBoxRef = (TextBox)sender;
        }

        private void SetImage(string asm, string namespc, string path)
        {
            // Skips loading when any argument is empty. Any exception from loading the assembly,
            // finding the resource or decoding the bitmap is shown in a message box instead of
            // propagating.
            if (path != "" && asm != "" && namespc != "")
            {
                try
                {
                    MyImage = new Bitmap(System.Reflection.Assembly.LoadFrom(asm).GetManifestResourceStream(namespc + "." + path));
                }
                catch (Exception)
                {
                    MessageBox.Show("The application file " + asm + " is missing. Please reinstall the skin", "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
    }
}
