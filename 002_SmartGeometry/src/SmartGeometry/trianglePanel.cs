/*
 * Shows a Windows Forms panel where the user types known triangle elements (sides a, b and c,
 * three angles, r, R, surface and perimeter) into ten custom text boxes laid over a triangle
 * picture, and a Triangle object solves for the rest. The constructor creates the boxes and takes
 * the OK button, the result labels and six formula labels from the caller. It hands all of these
 * controls to Triangle, which then reads the input and writes results through them directly. Every
 * text change asks Triangle whether enough elements are known and enables or disables OK to match.
 * Focusing a box registers it with the parent Geometry's keyB.
 */
namespace SmartGeometry {
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using BelsaDex;
  using System.Reflection;
  using System.IO;

  public class trianglePanel : System.Windows.Forms.Panel {
    private System.Windows.Forms.PictureBox triangle;
    public System.Windows.Forms.Button okBut;
    private CustomTextBox gamaTB;
    private CustomTextBox alfaTB;
    private CustomTextBox betaTB;
    private CustomTextBox aTB;
    private CustomTextBox cTB;
    private CustomTextBox bTB;
    private CustomTextBox rTB;
    private CustomTextBox RTB;
    private CustomTextBox sTB;
    private CustomTextBox pTB;
    private System.Windows.Forms.Label surfL;
    private System.Windows.Forms.Label perimL;
    private System.Windows.Forms.Label statusL;
    private System.Windows.Forms.Label formula1;
    private System.Windows.Forms.Label formula2;
    private System.Windows.Forms.Label formula3;
    private System.Windows.Forms.Label formula4;
    private System.Windows.Forms.Label formula5;
    private System.Windows.Forms.Label formula6;
    private string surf = "Surface";
    private string perim = "Perimeter";
    private Triangle MyTriangle;
    private int accuracyGrad = 2;
    private int accuracySide = 4;
    public string buffer;
    private PictureBox picTriangle;
    private Bitmap MyImage;
    /// <summary>
    /// Passed to enoughElemnets on each text change. It is false only while okBut_Click runs the
    /// calculation, which lets Triangle tell user typing from the results it writes into the boxes.
    /// </summary>
    private bool bOkFlag = true;

    public trianglePanel(System.Windows.Forms.Button ok, System.Windows.Forms.Label lSurf, System.Windows.Forms.Label lPerim, string surf, string perim, 
                          System.Windows.Forms.Label frm1, System.Windows.Forms.Label frm2, System.Windows.Forms.Label frm3, 
                          System.Windows.Forms.Label frm4, System.Windows.Forms.Label frm5, System.Windows.Forms.Label frm6) {
      // InitializeComponent must run first because InItSideTB configures the boxes it creates.
      InitializeComponent();
      InItSideTB();
      okBut = ok;
      surfL = lSurf;
      perimL = lPerim;
      formula1 = frm1;
      formula2 = frm2;
      formula3 = frm3;
      formula4 = frm4;
      formula5 = frm5;
      formula6 = frm6;
      // Triangle keeps references to these very controls, so it must be built after every field
      // above is assigned. Replacing a box later would leave Triangle using the old one.
      MyTriangle = new Triangle(aTB, bTB, cTB, alfaTB, betaTB, gamaTB, rTB, RTB, sTB, pTB, surfL, perimL, statusL, formula1, formula2, formula3, formula4, formula5, formula6);
      aTB.GotFocus += new EventHandler(GotFocus);
      // accuracy
      MyTriangle.AccuracyGrad = accuracyGrad;
      MyTriangle.AccuracySide = accuracySide;
      this.surf = surf;
      this.perim = perim;
      // pentru imagine
      string codebase = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      // Loads the resource GeomRes.Triangle.gif from GeomRes.dll in Config.localPath. If that
      // fails, MyImage stays null and the picture box stays empty.
      SetImage("GeomRes.dll", Config.localPath, "Triangle.gif");
      // picture box
      picTriangle = new PictureBox();
      // (0, 20)
      picTriangle.Location = new Point(0, 20);
      picTriangle.Width = 240;
      picTriangle.Height = 199;
      Controls.Add(picTriangle);
      picTriangle.Image = MyImage;
      // in front
      picTriangle.BringToFront();
      alfaTB.BringToFront();
      betaTB.BringToFront();
      gamaTB.BringToFront();
      rTB.BringToFront();
      RTB.BringToFront();
      aTB.BringToFront();
      bTB.BringToFront();
      cTB.BringToFront();
      sTB.BringToFront();
      pTB.BringToFront();
    }

    /// <summary>
    /// Pass-through to Triangle with no local copy, so a change takes effect on the next
    /// calculation.
    /// </summary>
    public int AccuracyGrad {
      get { return MyTriangle.AccuracyGrad; }
      set { MyTriangle.AccuracyGrad = value; }
    }

    public int AccuracySide {
      get { return MyTriangle.AccuracySide; }
      set { MyTriangle.AccuracySide = value; }
    }

    /// <summary>
    /// The panel owns the bitmap loaded by SetImage and releases it only on an explicit dispose.
    /// </summary>
    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
      if (disposing && MyImage != null) MyImage.Dispose();
    }

    /// <summary>
    /// Each Action value tags which triangle element a box holds. It is set together with the box's
    /// position on the picture. Each box gets the same GotFocus and TextChanged handlers.
    /// </summary>
    private void InItSideTB() {
      // p
      pTB.Action = ACTION.FP; // we use this to know witch text box is it
      pTB.Location = new Point(175, 177);
      pTB.Multiline = true;
      pTB.Size = new System.Drawing.Size(59, 16);
      pTB.BackColor = Color.Black;
      pTB.ForeColor = Color.White;
      pTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      pTB.Text = "";
      pTB.TextAlign = HorizontalAlignment.Center;
      pTB.GotFocus += new EventHandler(GotFocus);
      pTB.TextChanged += new EventHandler(onTextChanged);
      // s
      sTB.Action = ACTION.S; // we use this to know witch text box is it
      sTB.Location = new Point(175, 155);
      sTB.Multiline = true;
      sTB.Size = new System.Drawing.Size(59, 16);
      sTB.BackColor = Color.Black;
      sTB.ForeColor = Color.White;
      sTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      sTB.Text = "";
      sTB.TextAlign = HorizontalAlignment.Center;
      sTB.GotFocus += new EventHandler(GotFocus);
      sTB.TextChanged += new EventHandler(onTextChanged);
      // r
      rTB.Action = ACTION.R; // we use this to know witch text box is it
      rTB.Location = new Point(96, 177);
      rTB.Multiline = true;
      rTB.Size = new System.Drawing.Size(59, 16);
      rTB.BackColor = Color.Black;
      rTB.ForeColor = Color.White;
      rTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      rTB.Text = "";
      rTB.TextAlign = HorizontalAlignment.Center;
      rTB.GotFocus += new EventHandler(GotFocus);
      rTB.TextChanged += new EventHandler(onTextChanged);
      // R
      RTB.Action = ACTION.RR; // we use this to know witch text box is it
      RTB.Location = new Point(17, 177);
      RTB.Multiline = true;
      RTB.Size = new System.Drawing.Size(59, 16);
      RTB.BackColor = Color.Black;
      RTB.ForeColor = Color.White;
      RTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      RTB.Text = "";
      RTB.TextAlign = HorizontalAlignment.Center;
      RTB.GotFocus += new EventHandler(GotFocus);
      RTB.TextChanged += new EventHandler(onTextChanged);
      // a
      aTB.Action = ACTION.AA; // we use this to know witch text box is it
      aTB.Location = new Point(175, 25);
      aTB.Multiline = true;
      aTB.Size = new System.Drawing.Size(59, 15);
      aTB.BackColor = Color.Black;
      aTB.ForeColor = Color.White;
      aTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      aTB.Text = "";
      aTB.TextAlign = HorizontalAlignment.Center;
      aTB.GotFocus += new EventHandler(GotFocus);
      aTB.TextChanged += new EventHandler(onTextChanged);
      // b
      bTB.Action = ACTION.B; // we use this to know witch text box is it
      bTB.Location = new Point(175, 46);
      bTB.Multiline = true;
      bTB.Size = new System.Drawing.Size(59, 16);
      bTB.BackColor = Color.Black;
      bTB.ForeColor = Color.White;
      bTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      bTB.Text = "";
      bTB.TextAlign = HorizontalAlignment.Center;
      bTB.GotFocus += new EventHandler(GotFocus);
      bTB.TextChanged += new EventHandler(onTextChanged);
      // c
      cTB.Action = ACTION.C; // we use this to know witch text box is it
      cTB.Location = new Point(175, 67);
      cTB.Multiline = true;
      cTB.Size = new System.Drawing.Size(59, 16);
      cTB.BackColor = Color.Black;
      cTB.ForeColor = Color.White;
      cTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      cTB.Text = "";
      cTB.TextAlign = HorizontalAlignment.Center;
      cTB.GotFocus += new EventHandler(GotFocus);
      cTB.TextChanged += new EventHandler(onTextChanged);
    }

    private void InitializeComponent() {
      triangle = new System.Windows.Forms.PictureBox();
      gamaTB = new CustomTextBox();
      alfaTB = new CustomTextBox();
      betaTB = new CustomTextBox();
      aTB = new CustomTextBox();
      cTB = new CustomTextBox();
      bTB = new CustomTextBox();
      rTB = new CustomTextBox();
      RTB = new CustomTextBox();
      sTB = new CustomTextBox();
      pTB = new CustomTextBox();
      statusL = new System.Windows.Forms.Label();
      // 
      // triangle
      // 
      triangle.Location = new System.Drawing.Point(4, 54);
      triangle.Size = new System.Drawing.Size(128, 136);
      // 
      // gamaTB
      // 
      gamaTB.Action = ACTION.G;
      gamaTB.Location = new System.Drawing.Point(175, 133);
      gamaTB.Multiline = true;
      gamaTB.Size = new System.Drawing.Size(59, 16);
      gamaTB.BackColor = Color.Black;
      gamaTB.ForeColor = Color.White;
      gamaTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      gamaTB.Text = "";
      gamaTB.TextAlign = HorizontalAlignment.Center;
      gamaTB.GotFocus += new EventHandler(GotFocus);
      gamaTB.TextChanged += new EventHandler(onTextChanged);
      // 
      // alfaTB
      // 
      alfaTB.Action = ACTION.O1;
      alfaTB.Location = new System.Drawing.Point(175, 89);
      alfaTB.Multiline = true;
      alfaTB.Size = new System.Drawing.Size(59, 16);
      alfaTB.BackColor = Color.Black;
      alfaTB.ForeColor = Color.White;
      alfaTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      alfaTB.Text = "";
      alfaTB.TextAlign = HorizontalAlignment.Center;
      alfaTB.GotFocus += new EventHandler(GotFocus);
      alfaTB.TextChanged += new EventHandler(onTextChanged);
      // 
      // betaTB
      // 
      betaTB.Action = ACTION.O2;
      betaTB.Location = new System.Drawing.Point(175, 111);
      betaTB.Multiline = true;
      betaTB.Size = new System.Drawing.Size(59, 16);
      betaTB.BackColor = Color.Black;
      betaTB.ForeColor = Color.White;
      betaTB.Font = new Font("Tahoma", 8F, FontStyle.Regular);
      betaTB.Text = "";
      betaTB.TextAlign = HorizontalAlignment.Center;
      betaTB.GotFocus += new EventHandler(GotFocus);
      betaTB.TextChanged += new EventHandler(onTextChanged);
      // 
      // statusL
      // 
      statusL.Font = new Font("Tahoma", 7F, FontStyle.Regular);
      statusL.Location = new System.Drawing.Point(4, 200);
      statusL.Size = new System.Drawing.Size(214, 20);
      // 
      // panel1
      // 
      this.Controls.Add(statusL);
      this.Controls.Add(perimL);
      this.Controls.Add(surfL);
      this.Controls.Add(bTB);
      this.Controls.Add(cTB);
      this.Controls.Add(aTB);
      this.Controls.Add(rTB);
      this.Controls.Add(RTB);
      this.Controls.Add(betaTB);
      this.Controls.Add(alfaTB);
      this.Controls.Add(gamaTB);
      this.Controls.Add(sTB);
      this.Controls.Add(pTB);
      this.Controls.Add(triangle);
      this.Size = new System.Drawing.Size(240, 320);
    }

    /// <summary>
    /// Runs on every keystroke and on every programmatic change, so Triangle recounts the known
    /// elements each time. OK is enabled only when butAktivate reports enough of them.
    /// </summary>
    private void onTextChanged(object sender, System.EventArgs e) {
      MyTriangle.enoughElemnets(aTB, bTB, cTB, alfaTB, betaTB, gamaTB, rTB, RTB, sTB, pTB, surfL, perimL, statusL, bOkFlag);
      if (MyTriangle.butAktivate())
        okBut.Enabled = true;
      else
        okBut.Enabled = false;
    }

    /// <summary>
    /// Public so the owner of the button can wire it. The flag is cleared for the whole of both
    /// calculation calls, because they fill in boxes and so raise onTextChanged.
    /// </summary>
    public void okBut_Click(object sender, System.EventArgs e) {
      bOkFlag = false;
      MyTriangle.triangleCalculate();
      MyTriangle.triangleCalc();
      bOkFlag = true;
    }

    /// <summary>
    /// Clearing each box fires onTextChanged ten times. The labels then get back the captions given
    /// to the constructor, and OK is disabled directly so that the panel ends in that state.
    /// </summary>
    public void resetAll() {
      aTB.Text = "";
      bTB.Text = "";
      cTB.Text = "";
      alfaTB.Text = "";
      betaTB.Text = "";
      gamaTB.Text = "";
      rTB.Text = "";
      RTB.Text = "";
      sTB.Text = "";
      pTB.Text = "";
      surfL.Text = surf;
      perimL.Text = perim;
      okBut.Enabled = false;
    }

    /// <summary>
    /// Points the parent's keyB at the box that just got focus, so its input goes there. The panel
    /// must sit inside a Geometry, or the cast throws.
    /// </summary>
    private void GotFocus(object sender, System.EventArgs e) {
      ((Geometry)Parent).keyB.txtBoxRef = (CustomTextBox)sender;
    }

    //------------------------
    //  SetImage
    //------------------------
    private void SetImage(string asm, string namespc, string path) {
      //---------------------
      // General Code
      //---------------------
      if (path != "" && asm != "" && namespc != "") {
        // The manifest name is "GeomRes." plus path, for example "GeomRes.Triangle.gif". A missing
        // file or missing resource ends in the catch. When the assembly is found but the resource
        // is not, the Bitmap constructor gets null and throws too.
        try {
          this.MyImage = new
          Bitmap(
           Assembly.LoadFrom(namespc + "\\" + asm).
            GetManifestResourceStream("GeomRes." + path));
        } catch (Exception)
        {
          // Shows the error and does not rethrow, so the panel is still built, just without its
          // image.
          MessageBox.Show("The application file " + namespc + asm + path + " is missing. Please reinstall the skin", "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
      }
    }
  }
}
