/*
 * Solves a triangle from whichever of ten input boxes the user has filled: three sides a, b, c,
 * the opposite angles α, β, γ in degrees, inradius r, circumradius R, area and perimeter.
 * initElements parses the boxes into float fields, treating an empty box as 0. enoughElemnets then
 * picks a case code into sluchai and the three boxes that define the triangle, and validate
 * colours those boxes. triangleCalculate (codes 1–25) or triangleCalc (codes 30–62) derives the
 * remaining values, panResults shows the formulas used in six labels, and textBoxWrite writes
 * every value back. On impossible input the formula labels are cleared, the offending boxes turn
 * red, a localized message appears and the static Solved flag becomes false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;

namespace SmartGeometry
{
	public class Triangle
	{
		/// <summary>
		/// Fixed slot order used by every index below: 0–2 are sides a, b, c; 3–5 are angles α, β,
		/// γ; 6 is inradius r; 7 is circumradius R; 8 is area; 9 is perimeter. The red marking in
		/// the calculate methods and the write-back in textBoxWrite both depend on this order.
		/// </summary>
		public CustomTextBox[] arrElements = new CustomTextBox[10];
		/// <summary>
		/// The three boxes that enoughElemnets marks as the defining elements of the chosen case.
		/// validate compares boxes against these by reference, and slots no branch fills stay null.
		/// </summary>
		public CustomTextBox[] arrTB;
		/// <summary>
		/// Sides as parsed from the boxes, where 0 means the box was empty. The calculate methods
		/// overwrite them with derived values.
		/// </summary>
		public float a;
		public float b;
		public float c;
		/// <summary>
		/// Inradius r and circumradius R. The code ties them to the other values through r = 2S/P
		/// and a = 2R·sinα.
		/// </summary>
		public float r;
		public float R;
		/// <summary>
		/// Area and perimeter, parsed from boxes 8 and 9 and replaced by computed values once a
		/// case is solved.
		/// </summary>
		public float Surface;
		public float P;
		/// <summary>
		/// Angles in degrees, each opposite the side with the matching letter (α opposite a), as
		/// the law-of-sines formulas a = 2R·sinα below assume.
		/// </summary>
		public float alfa;
		public float beta;
		public float gama;
		public float surf;
		public float perim;
		/// <summary>
		/// Number of decimal places used when rounding angles; it defaults to 2 through
		/// accuracyGrad.
		/// </summary>
		public int AccuracyGrad
		{
			set{accuracyGrad = value;}
			get{return accuracyGrad;}
		}
		/// <summary>
		/// Number of decimal places used when rounding lengths, area and perimeter; it defaults to
		/// 4.
		/// </summary>
		public int AccuracySide
		{
			set{accuracySide = value;}
			get{return accuracySide;}
		}
		/// <summary>
		/// Initial label instances. The constructor's call to initElements replaces them with the
		/// caller's labels before any text is written.
		/// </summary>
		public System.Windows.Forms.Label surfaceL = new System.Windows.Forms.Label();
		public System.Windows.Forms.Label perimeterL = new System.Windows.Forms.Label();
		public System.Windows.Forms.Label statusL = new System.Windows.Forms.Label();
		public System.Windows.Forms.Label formula1 = new System.Windows.Forms.Label();
		public System.Windows.Forms.Label formula2 = new System.Windows.Forms.Label();
		public System.Windows.Forms.Label formula3 = new System.Windows.Forms.Label();
		public System.Windows.Forms.Label formula4 = new System.Windows.Forms.Label();
		public System.Windows.Forms.Label formula5 = new System.Windows.Forms.Label();
		public System.Windows.Forms.Label formula6 = new System.Windows.Forms.Label();
		/// <summary>
		/// ready marks the three boxes a case will use. notReady marks other boxes that are filled
		/// with a nonzero number (see validate).
		/// </summary>
		public Color ready = Color.DarkMagenta;
		public Color notReady = Color.Plum;
		public bool isBlue = false;
		/// <summary>
		/// Result of the last enoughElemnets call. It is true when a solvable combination was found
		/// and false otherwise, and it is read through butAktivate.
		/// </summary>
		public bool butAktiv = false;
		/// <summary>
		/// Set when the case came from the circumradius branch, where one side was derived as
		/// 2R·sin of its opposite angle. panResults then lists that step as the first formula.
		/// </summary>
		public bool flagR = false;
		/// <summary>
		/// Set by calcSide when the user answers Yes to the two-solution prompt, so that panResults
		/// can show the '+' root formula.
		/// </summary>
		public bool bDegree = false;
		/// <summary>
		/// Case code chosen by enoughElemnets. Codes 1–25 are solved by triangleCalculate and 30–62
		/// by triangleCalc, and panResults uses the same codes to pick formula text. The initial
		/// value 0 matches no case.
		/// </summary>
		private int sluchai = 0;
		/// <summary>
		/// These static texts are shared by every Triangle. ChangeLanguage replaces them with
		/// localized versions each time an instance is built.
		/// </summary>
		public static string mMessage = "Message";
		public static string mBoxCase = "There are two cases! Do you want to see smaller than 90 degrees angle?";
		public static string mBoxSin = "The function SIN takes arguments between -1 and 1 !";
		public static string mBoxCos = "The function COS takes arguments between -1 and 1 !";
		/// <summary>
		/// English defaults for the error messages, overwritten by ChangeLanguage in the
		/// constructor. The angle messages get the offending value appended when shown.
		/// </summary>
		private string mBox1 = "It can not be drawn a triangle";
		private string mBox2 = "Some of the angles are bigger 180 grad: gama = ";
		private string mBox3 = "Some of the angles are bigger 180 grad: alfa = ";
		private string mBox4 = "Some of the angles are bigger 180 grad: beta = ";
		private string mBox5 = "The sum of the angles is bigger 180 grad: alfa + beta = ";
		private string mBox6 = "The sum of the angles is bigger 180 grad";
		private int accuracyGrad = 2;
		private int accuracySide = 4;
		/// <summary>
		/// Static outcome of the most recent calculation on any instance: false after a rejected
		/// input, true after a solved one. A case code that neither switch handles leaves it
		/// unchanged.
		/// </summary>
		public static bool Solved = true;
		//----------------------------------------------------------------------------------
		public Triangle(CustomTextBox side1,CustomTextBox  side2,CustomTextBox  side3,CustomTextBox  angle1,CustomTextBox  angle2,CustomTextBox  angle3
			,CustomTextBox  sider,CustomTextBox  sideR,CustomTextBox  sideS,CustomTextBox sideP
			,Label surf,Label perim,Label stat,Label frm1,Label frm2,Label frm3,Label frm4,Label frm5,Label frm6)
		{
			// Parsing runs before the localized texts are loaded, so a parse error here is
			// reported with the exception's own text.
			initElements(side1, side2, side3, angle1, angle2, angle3, sider, sideR, sideS, sideP, surf, perim, stat, frm1, frm2, frm3, frm4, frm5, frm6);
			// Loads the localized message texts from Config for the current language.
			ChangeLanguage();
		}
		/// <summary>
		/// Rebinds the ten boxes and the labels, then parses each box into its field. It runs from
		/// the constructor and again at the start of every enoughElemnets call, so when parsing
		/// succeeds the fields match the latest box contents.
		/// </summary>
		public void initElements(CustomTextBox side1,CustomTextBox  side2,CustomTextBox  side3,CustomTextBox  angle1,CustomTextBox  angle2,CustomTextBox  angle3
			,CustomTextBox  sider,CustomTextBox  sideR,CustomTextBox  sideS,CustomTextBox sideP
			,Label surf,Label perim,Label stat,Label frm1,Label frm2,Label frm3,Label frm4,Label frm5,Label frm6)
		{
			// A box whose text is not a number in Globals.NFI format throws. The fields after that
			// box keep their previous values, arrTB is not reallocated, and the catch below
			// reports the error.
			try
			{
				// The index order assigned here is what defines arrElements; see the field
				// comment.
				arrElements[0]=side1;
				arrElements[1]=side2;
				arrElements[2]=side3;
				arrElements[3]=angle1;
				arrElements[4]=angle2;
				arrElements[5]=angle3;
				arrElements[6]=sider;
				arrElements[7]=sideR;
				arrElements[8]=sideS;
				arrElements[9]=sideP;
				surfaceL=surf;
				perimeterL=perim;
				statusL=stat;
				formula1=frm1;
				formula2=frm2;
				formula3=frm3;
				formula4=frm4;
				formula5=frm5;
				formula6=frm6;
				//initializing of elements
				if(side1.Text!=string.Empty) a = (float)(Double.Parse(side1.Text, Globals.NFI));
				else a = 0;
				// Each box follows the rule used for side1: parse it as a double with Globals.NFI
				// and narrow it to float, or store 0 when it is empty. Because 0 stands for 'not
				// given', a typed 0 also counts as missing in enoughElemnets. For example, "2.5"
				// gives b = 2.5f.
				if(side2.Text!=string.Empty) b = (float)(Double.Parse(side2.Text, Globals.NFI));
				else b = 0;
				if(side3.Text!=string.Empty) c = (float)(Double.Parse(side3.Text, Globals.NFI));
				else c = 0;
				// Angles are stored in degrees; each trigonometric helper converts to radians
				// itself.
				if(angle1.Text!=string.Empty) alfa = (float)(Double.Parse(angle1.Text, Globals.NFI));
				else alfa = 0;
				if(angle2.Text!=string.Empty) beta = (float)(Double.Parse(angle2.Text, Globals.NFI));
				else beta = 0;
				if(angle3.Text!=string.Empty) gama = (float)(Double.Parse(angle3.Text, Globals.NFI));
				else gama = 0;
				if(sider.Text!=string.Empty) r = (float)(Double.Parse(sider.Text, Globals.NFI));
				else r = 0;
				if(sideR.Text!=string.Empty) R = (float)(Double.Parse(sideR.Text, Globals.NFI));
				else R = 0;
				if(sideS.Text!=string.Empty) Surface = (float)(Double.Parse(sideS.Text, Globals.NFI));
				else Surface = 0;
				if(sideP.Text!=string.Empty) P = (float)(Double.Parse(sideP.Text, Globals.NFI));
				else P = 0;
				// A fresh three-slot array discards the defining boxes of the previous call.
				arrTB = new CustomTextBox[3];
			}
			catch (Exception ex) 
			{
				// Shows the raw exception text, not a localized message.
				MessageBox.Show(ex.Message);	
			}
		}
		//----------------------------------------------------------------------------------
		public void enoughElemnets(CustomTextBox side1,CustomTextBox  side2,CustomTextBox  side3,CustomTextBox  angle1,CustomTextBox  angle2,CustomTextBox  angle3
			,CustomTextBox  sider,CustomTextBox  sideR,CustomTextBox  sideS,CustomTextBox sideP
			,Label surf,Label perim,Label stat,bool bOkFlag)
		{
			// Picks the first matching input combination in a fixed priority: three sides; R with
			// a side and an angle not opposite it; two sides with any angle; two angles with one
			// side, R or r; area with two angles; area with two sides; perimeter with two sides or
			// two angles. It stores the case in sluchai, the three defining boxes in arrTB and the
			// outcome in butAktiv. When bOkFlag is set it then colours the boxes through validate.
			bool enough=false;
			// Reset on each call so that an earlier R-based selection or an earlier Yes answer
			// does not carry over into the formula text of a new case.
			flagR=false;
			bDegree=false;
			// The current formula labels are passed back unchanged. Only the boxes and the area,
			// perimeter and status labels come from the arguments.
			initElements(side1, side2, side3, angle1, angle2, angle3, sider, sideR, sideS, sideP, surf, perim, stat, formula1, formula2, formula3, formula4, formula5, formula6);
			// Clears the slots. This matters when parsing failed and initElements kept the
			// previous array.
			for(int i=0; i<arrTB.Length; i++) arrTB[i]=null;
			// The status label is emptied at the start of every selection.
			statusL.Text = "";
			// Three sides take priority over everything else, even when angles are filled too. For
			// example, a = 3, b = 4, c = 5 with α = 30 gives case 1 and ignores α.
			if(a!=0&&b!=0&&c!=0)
			{
				sluchai=1;
				enough=true;
				arrTB[0]=side1;
				arrTB[1]=side2;
				arrTB[2]=side3;
				butAktiv=true;

			}
				// cases with R
			else if(R!=0&&(a!=0&&(beta!=0||gama!=0)||b!=0&&(alfa!=0||gama!=0)||c!=0&&(alfa!=0||beta!=0)))
			{
				flagR=true;
				// In every R case, slot 1 holds the R box, slot 0 the known side and slot 2 the
				// angle.
				arrTB[1]=sideR;
				// R and side and angle of an other side
				if(a!=0)
				{
					// These ifs are not chained. When both β and γ are filled, the γ block runs
					// second, and its case 22 and angle box replace case 17.
					if(beta!=0||gama!=0)
					{
						arrTB[0]=side1;
						if(beta!=0)
						{
							// Derives b by the law of sines: R = 5 and β = 30 give b = 2·5·0.5 =
							// 5. Since b is now nonzero, the b block below also runs when α or γ
							// is filled, and it may replace this case.
							b=2*R*gradToSin(beta);
							arrTB[2]=angle2;
							sluchai=17;
							butAktiv=true;
							enough=true;
						}
						if(gama!=0)
						{
							c=2*R*gradToSin(gama);
							arrTB[2]=angle3;
							sluchai=22;
							butAktiv=true;
							enough=true;
						}
					}
				}
				// R and side and angle of an other side
				if(b!=0)
				{
					if(alfa!=0||gama!=0)
					{
						arrTB[0]=side2;
						if(alfa!=0)
						{
							a=2*R*gradToSin(alfa);
							arrTB[2]=angle1;
							sluchai=18;
							butAktiv=true;
							enough=true;
						}
						if(gama!=0)
						{
							c=2*R*gradToSin(gama);
							arrTB[2]=angle3;
							sluchai=20;
							butAktiv=true;
							enough=true;
						}
					}
				}
				// R and side and angle of an other side
				if(c!=0)
				{
					if(alfa!=0||beta!=0)
					{
						arrTB[0]=side3;
						if(alfa!=0)
						{
							a=2*R*gradToSin(alfa);
							arrTB[2]=angle1;
							sluchai=21;
							butAktiv=true;
							enough=true;
						}
						if(beta!=0)
						{
							b=2*R*gradToSin(beta);
							arrTB[2]=angle2;
							sluchai=19;
							butAktiv=true;
							enough=true;
						}
					}
				}
			}
				// two opposite and one additional element
			else if(a!=0&&b!=0&&(alfa!=0||beta!=0||gama!=0))
			{
				flagR=false;
				// The included angle γ is preferred and gives the side-angle-side case 2.
				// Otherwise β (opposite b) gives case 17 and α gives case 18. For example, a = 3,
				// b = 4, γ = 90 selects case 2.
				if(gama!=0)
				{
					sluchai=2;
					enough=true;
					arrTB[0]=side1;
					arrTB[1]=side2;
					arrTB[2]=angle3;
					butAktiv=true;

				}
				else if(beta!=0)
				{
					sluchai=17;
					enough=true;
					arrTB[0]=side1;
					arrTB[1]=side2;
					arrTB[2]=angle2;
					butAktiv=true;

				}
				else
				{
					sluchai=18;
					enough=true;
					arrTB[0]=side1;
					arrTB[1]=side2;
					arrTB[2]=angle1;
					butAktiv=true;

				}
			}
			else if(b!=0&&c!=0&&(alfa!=0||beta!=0||gama!=0))
			{
				// Unlike the a/b branch, these ifs are independent, so when several angles are
				// filled the last one wins: γ (case 20) over β (case 19) over α (case 3, the
				// included angle).
				if(alfa!=0)
				{
					sluchai=3;
					enough=true;
					butAktiv=true;
					arrTB[0]=side3;
					arrTB[1]=side2;
					arrTB[2]=angle1;
				}
				if(beta!=0)
				{
					sluchai=19;
					enough=true;
					butAktiv=true;
					arrTB[0]=side3;
					arrTB[1]=side2;
					arrTB[2]=angle2;
				}
				if(gama!=0)
				{
					sluchai=20;
					enough=true;
					butAktiv=true;
					arrTB[0]=side3;
					arrTB[1]=side2;
					arrTB[2]=angle3;
				}
			}
			else if(c!=0&&a!=0&&(beta!=0||alfa!=0||gama!=0))
			{
				// Same pattern for c and a: β is the included angle (case 4), but a filled α or γ
				// afterwards replaces it with case 21 or 22.
				if(beta!=0)
				{
					sluchai=4;
					enough=true;
					butAktiv=true;
					arrTB[0]=side3;
					arrTB[1]=side1;
					arrTB[2]=angle2;
				}
				if(alfa!=0)
				{
					sluchai=21;
					enough=true;
					butAktiv=true;
					arrTB[0]=side3;
					arrTB[1]=side1;
					arrTB[2]=angle1;
				}
				if(gama!=0)
				{
					sluchai=22;
					enough=true;
					butAktiv=true;
					arrTB[0]=side3;
					arrTB[1]=side1;
					arrTB[2]=angle3;
				}
			}
			else if(alfa!=0&&beta!=0&&(a!=0||b!=0||c!=0||R!=0||r!=0))
			{
				// Any two filled sides would have matched an earlier branch, so here at most one
				// side is filled. The third angle is derived now: α = 50 and β = 60 give γ = 70. A
				// sum above 180 gives a negative γ, which triangleCalculate rejects.
				gama=180-(alfa+beta);
				if(a!=0||b!=0||c!=0||R!=0||r!=0)
				{
					enough=true;
					butAktiv=true;
					arrTB[1]=angle1;
					arrTB[2]=angle2;
					// The single length is chosen in the order a (case 5), b (case 6), c (case 7),
					// R (case 14), r (case 23).
					if(a!=0)
					{
						arrTB[0]=side1;
						sluchai=5;
					}
					else if(b!=0)
					{
						arrTB[0]=side2;
						sluchai=6;
					}
					else if(c!=0)
					{
						arrTB[0]=side3;
						sluchai=7;
					}
					else if(R!=0)
					{
						sluchai=14;
						arrTB[0]=sideR;
					}
					else if(r!=0)
					{
						sluchai=23;
						arrTB[0]=sider;
					}
				}
			}
			else if(beta!=0&&gama!=0&&(a!=0||b!=0||c!=0||R!=0||r!=0))
			{
				// Same as the branch above, with β and γ filled and α derived. The lengths map to
				// cases 8, 9, 10, 15 and 24.
				alfa=180-(gama+beta);
				if(a!=0||b!=0||c!=0||R!=0||r!=0)
				{
					enough=true;
					butAktiv=true;
					if(a!=0)
					{
						arrTB[0]=side1;
						sluchai=8;
					}

					else if(b!=0)
					{
						arrTB[0]=side2;
						sluchai=9;
					}

					else if(c!=0)
					{
						arrTB[0]=side3;
						sluchai=10;
					}
					else if(R!=0)
					{
						arrTB[0]=sideR;
						sluchai=15;
					}
					else if(r!=0)
					{
						sluchai=24;
						arrTB[0]=sider;
					}
					// Slots 1 and 2 point at the γ and β boxes whichever length was picked.
					arrTB[1]=angle3;
					arrTB[2]=angle2;
				}
			}
			else if(gama!=0&&alfa!=0&&(a!=0||b!=0||c!=0||R!=0||r!=0))
			{
				// α and γ are filled and β is derived. The lengths map to cases 11, 12, 13, 16 and
				// 25.
				beta=180-(gama+alfa);
				if(a!=0||b!=0||c!=0||R!=0||r!=0)
				{
					enough=true;
					butAktiv=true;
					if(a!=0)
					{
						arrTB[0]=side1;
						sluchai=11;
					}
					else if(b!=0)
					{
						arrTB[0]=side2;
						sluchai=12;
					}
					else if(c!=0)
					{
						arrTB[0]=side3;
						sluchai=13;
					}
					else if(R!=0)
					{
						arrTB[0]=sideR;
						sluchai=16;
					}
					else if(r!=0)
					{
						sluchai=25;
						arrTB[0]=sider;
					}
					arrTB[1]=angle3;
					arrTB[2]=angle1;
				}
			}
				// Surface and two angles
			else if(Surface!=0&&alfa!=0&&beta!=0)
			{
				// Reached only when no side, R or r is filled, because those with two angles
				// matched a branch above. The third angle is not derived here; triangleCalc does
				// that.
				arrTB[0]=sideS;
				sluchai=30;
				arrTB[1]=angle1;
				arrTB[2]=angle2;
				butAktiv=true;
				enough=true;
			}
			else if(Surface!=0&&alfa!=0&&gama!=0)
			{
				arrTB[0]=sideS;
				sluchai=31;
				arrTB[1]=angle1;
				arrTB[2]=angle3;
				butAktiv=true;
				enough=true;
			}
			else if(Surface!=0&&beta!=0&&gama!=0)
			{
				arrTB[0]=sideS;
				sluchai=32;
				arrTB[1]=angle2;
				arrTB[2]=angle3;
				butAktiv=true;
				enough=true;
			}
				// Surface and two sides
			else if(Surface!=0&&a!=0&&b!=0)
			{
				// Reached only when no angle is filled, because two sides with any angle matched
				// an earlier branch.
				arrTB[0]=sideS;
				sluchai=40;
				butAktiv=true;
				enough=true;
				arrTB[1]=side1;
				arrTB[2]=side2;
			}
			else if(Surface!=0&&a!=0&&c!=0)
			{
				arrTB[0]=sideS;
				sluchai=41;
				butAktiv=true;
				enough=true;
				arrTB[1]=side1;
				arrTB[2]=side3;
			}
			else if(Surface!=0&&c!=0&&b!=0)
			{
				arrTB[0]=sideS;
				sluchai=42;
				butAktiv=true;
				enough=true;
				arrTB[1]=side3;
				arrTB[2]=side2;
			}
				// cases with the Perimeter
			else if(P!=0&&(a!=0&&b!=0||a!=0&&c!=0||c!=0&&b!=0||alfa!=0&&beta!=0||alfa!=0&&gama!=0||beta!=0&&gama!=0))
			{
				// Two sides are tested before two angles. A side pair reaches here only with no
				// angle and no area filled. An angle pair reaches here only with no side, R, r or
				// area filled.
				arrTB[0]=sideP;
				// two sides
				if(a!=0&&b!=0)
				{
					arrTB[1]=side1;
					arrTB[2]=side2;
					sluchai=50;
					butAktiv=true;
					enough=true;
				}
				else if(a!=0&&c!=0)
				{
					arrTB[1]=side1;
					arrTB[2]=side3;
					sluchai=51;
					butAktiv=true;
					enough=true;
				}
				else if(c!=0&&b!=0)
				{
					arrTB[1]=side2;
					arrTB[2]=side3;
					sluchai=52;
					butAktiv=true;
					enough=true;
				}
					// two angles
				else if(alfa!=0&&beta!=0)
				{
					arrTB[1]=angle1;
					arrTB[2]=angle2;
					sluchai=60;
					butAktiv=true;
					enough=true;
				}
				else if(alfa!=0&&gama!=0)
				{
					arrTB[1]=angle1;
					arrTB[2]=angle3;
					sluchai=61;
					butAktiv=true;
					enough=true;
				}
				else
				{
					// When none of the earlier pairs matched, the branch condition guarantees that
					// β and γ are both filled.
					arrTB[1]=angle2;
					arrTB[2]=angle3;
					sluchai=62;
					butAktiv=true;
					enough=true;
				}
			}
				// not enough elements
			else
			{
				// arrTB is still all null here, so validate paints every box black.
				enough=false;
				butAktiv=false;
			}
			// enough is passed as validate's isBlue argument.
			if(bOkFlag) validate(enough);
		}
		//----------------------------------------------------------------------------------
		public void validate(bool isBlue)
		{
			// Each box first gets a base colour: black if it is empty or zero, notReady if it
			// holds a nonzero number. A box that is one of arrTB then becomes ready. When isBlue
			// is false, every non-defining box is set back to black. For example, a = 3, b = 4, c
			// = 5, α = 30 colours the three sides ready, α notReady and the rest black.
			try
			{
				foreach(CustomTextBox tb in arrElements)
				{
					// Non-numeric text throws here. The exception is caught below, and the
					// remaining boxes keep their old colours.
					if(tb.Text==string.Empty) tb.BackColor=Color.Black;
					else if (Double.Parse(tb.Text, Globals.NFI)!=0) tb.BackColor=notReady;
					else tb.BackColor=Color.Black;
					for(int i=0; i<arrTB.Length;i++)
					{
						if(tb == arrTB[i])
						{
							tb.BackColor=ready;
							break;
						}
						else
						{
							if(!isBlue)
								tb.BackColor=Color.Black;
						}
					}
				}
			}	
			catch (Exception ex) 
			{
				MessageBox.Show(ex.Message);	
			}
		}
		//----------------------------------------------------------------------------------
		public static float surface2S1A(float b,float a,float gama)
		{return (a*b*gradToSin(gama)/2);}
		//----------------------------------------------------------------------------------
		public static float surface3S(float a,float b,float c)
		{
			// Heron's formula, with the semi-perimeter stored in Perim: 3, 4, 5 gives s = 6 and
			// √(6·3·2·1) = 6. Lengths that break the triangle inequality make the product negative
			// and the result NaN; cases 1 and 50–52 test the inequality before calling this.
			double Perim=(a+b+c)/2;
			return ((float)Math.Sqrt(Perim*(Perim-a)*(Perim-b)*(Perim-c)));
		}
		//----------------------------------------------------------------------------------
		public static float surface3A1S(float bet,float gam,float alf,float a)
		{return (a*a*gradToSin(bet)*gradToSin(gam)/(2*gradToSin(alf)));}
		//----------------------------------------------------------------------------------
		public static float SurfR(float angle1,float angle2,float R)
		{
			// Area from the circumradius, S = 2R²·sinα·sinβ·sinγ, with the third angle taken as
			// 180 − (angle1 + angle2). R = 2.5 with 36.87° and 53.13° gives 2·6.25·0.6·0.8·1 = 6.
			float sin1=gradToSin(angle1);
			float sin2=gradToSin(angle2);
			float sin3=gradToSin(180-(angle1+angle2));
			return (2*R*R*sin1*sin2*sin3);
		}
		//----------------------------------------------------------------------------------
		public static float Surfr(float angle1,float angle2,float r)
		{
			// Area from the inradius, S = r²·cot(α/2)·cot(β/2)·cot(γ/2), with the third angle
			// derived. An equilateral triangle with r = 1 gives cot 30° cubed ≈ 5.196. A third
			// angle of 0 makes cot3 a division by a zero sine.
			float angle3=180-(angle1+angle2);
			float cot1=gradToCos(angle1/2)/gradToSin(angle1/2);
			float cot2=gradToCos(angle2/2)/gradToSin(angle2/2);
			float cot3=gradToCos(angle3/2)/gradToSin(angle3/2);
			return (r*r*cot1*cot2*cot3);
		}
		//----------------------------------------------------------------------------------
		public static float PerimSurf(float angle1,float angle2,float P)
		{
			// Area from the perimeter, S = P²·tan(α/2)·tan(β/2)·tan(γ/2)/4. For P = 3 with 60° and
			// 60°, the tangents multiply to ≈0.19245, so S ≈ 9·0.19245/4 ≈ 0.433, the area of an
			// equilateral triangle with side 1.
			float angle3=180-(angle1+angle2);
			float tan1=gradToSin(angle1/2)/gradToCos(angle1/2);
			float tan2=gradToSin(angle2/2)/gradToCos(angle2/2);
			float tan3=gradToSin(angle3/2)/gradToCos(angle3/2);
			return (P*P*tan1*tan2*tan3/4);
		}
		//----------------------------------------------------------------------------------
		public static float gradToSin(float alfa)
		{
			// Converts degrees to radians before calling Math.Sin. An input of 30 becomes π/6 and
			// returns about 0.5, narrowed to float.
			double x=(Math.PI*alfa)/180;
			return ((float)(Math.Sin(x)));
		}
		//----------------------------------------------------------------------------------
		public static float gradToCos(float angle)
		{
			// Cosine counterpart of gradToSin; an input of 60 returns about 0.5.
			double x=(Math.PI*angle)/180;
			return ((float)(Math.Cos(x)));
		}
		//----------------------------------------------------------------------------------
		public static float AngleCalc(float side1,float side2,float angle)
		{
			// Law of sines for the angle opposite side1, where side2 lies opposite angle.
			// Math.Asin returns only 0–90°, and a ratio above 1 gives NaN.
			double xx=((side1*gradToSin(angle))/side2);
			return(float)(Math.Asin(xx)*180/Math.PI);
		}
		//----------------------------------------------------------------------------------
		public static float perimeter(float a,float b,float c)
		{return a+b+c;}
		//----------------------------------------------------------------------------------
		public static float angleCos(float a,float b, float c)
		{
			// Law of cosines for the angle opposite the first argument; the other two arguments
			// are interchangeable. For (3, 4, 5) the ratio is (16 + 25 − 9)/40 = 0.8, giving
			// ≈36.87°. Lengths that break the triangle inequality push the ratio outside [−1, 1],
			// and Math.Acos then returns NaN.
			double x=(double)(b*b+c*c-a*a)/(2*b*c);
			return (float)(Math.Acos(x)*180/Math.PI);
		}
		//----------------------------------------------------------------------------------
		public static float sideCos(float b,float c,float alfa)
		{
			// Law of cosines for the side opposite alfa, the angle between b and c: b = 3, c = 4,
			// alfa = 90 gives 5.
			double x=Math.Cos(alfa*Math.PI/180);
			return (float)Math.Sqrt(b*b+c*c-2*b*c*x);
		}
		//----------------------------------------------------------------------------------
		public static float sideSurf(float S,float side,float angleS)
		{
			// Inverts S = side·other·sin(angleS)/2, where angleS is the angle between the two
			// sides: S = 6, side = 3, angleS = 90 gives 4.
			float sin=gradToSin(angleS);
			return 2*S/(side*sin);
		}
		//----------------------------------------------------------------------------------
		public static float sideS(float angle,float R)
		{
			// Law of sines, side = 2R·sin(opposite angle): R = 2.5 with an angle of 90 gives 5.
			float sin=gradToSin(angle);
			return 2*R*sin;
		}
		//----------------------------------------------------------------------------------
		public static float calcR(float Sur,float a1,float a2)
		{
			// Inverts SurfR for R, with a11 as the derived third angle. S ≈ 1.299 with 60° and 60°
			// gives √(1.299/(2·0.6495)) ≈ 1.
			float a11=180-a1-a2;
			return (float)Math.Sqrt(Sur/(2*gradToSin(a1)*gradToSin(a2)*gradToSin(a11)));
		}
		//----------------------------------------------------------------------------------
		public static float angle(float angle1,float angle2)
		{return 180-(angle1+angle2);}
		//----------------------------------------------------------------------------------
		public float calcSide(float side1,float side2,float angle)
		{
			// Side-side-angle. side1 is adjacent to angle and side2 is opposite it. The unknown
			// third side x solves side2² = side1² + x² − 2·side1·x·cos(angle), so x = side1·cos ±
			// √(side2² − side1²·sin²). d is the sine of the angle opposite side1; when d is above
			// 1, no triangle exists.
			float d=side1*gradToSin(angle)/side2;
			// A return of 0 is the 'no triangle' signal that triangleCalculate tests. When side1 >
			// side2, a solution needs an acute angle and d ≤ 1. When side1 ≤ side2, the radicand
			// cannot be negative and the '+' root is returned.
			if((side1>side2)&&(d>1||angle>=90)){return 0;}
			else if(angle<90)
			{
				// Two positive roots exist here, so the user picks one. For side1 = 10, side2 = 8,
				// angle = 30: d = 0.625 and x = 8.660 ± 6.245, that is 14.905 (Yes) or 2.415 (any
				// other answer).
				if(side1>side2)
				{
					DialogResult result = MessageBox.Show(mBoxCase,
						mMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1);
					if (result==DialogResult.Yes)
					{
						bDegree=true;
						return side1*gradToCos(angle) + 
							(float)Math.Sqrt(side2*side2-side1*side1*gradToSin(angle)*gradToSin(angle));
					}
					return side1*gradToCos(angle) - 
						(float)Math.Sqrt(side2*side2-side1*side1*gradToSin(angle)*gradToSin(angle));
				}
				else return side1*gradToCos(angle) + 
						 (float)Math.Sqrt(side2*side2-side1*side1*gradToSin(angle)*gradToSin(angle));
			}
			else return side1*gradToCos(angle) + 
					(float)Math.Sqrt(side2*side2-side1*side1*gradToSin(angle)*gradToSin(angle));
		}

		//----------------------------------------------------------------------------------
		public static float calcWithSurface(float S, float side1,float side2)
		{
			// Given area S and two sides, 2S/(side1·side2) is the sine of the angle between them.
			// The variable named cos holds that sine, and the one named sin holds √(1 − sine²),
			// the magnitude of the cosine. Yes uses the positive magnitude (acute angle, shorter
			// third side) and any other answer the negative (obtuse angle, longer side). Cases
			// 40–42 check that 2S ≤ side1·side2 before calling this.
			float  cos = 2 * S/(side1 * side2);
			DialogResult result = MessageBox.Show(mBoxCase,
				mMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1);
			
			// With S = 3 and sides 3 and 4, the sine is 0.5 and the magnitude ≈0.866. Yes gives
			// √(25 − 20.78) ≈ 2.053 and No gives √(25 + 20.78) ≈ 6.766. At S = 6 the magnitude is
			// 0 and both answers give 5, but the prompt still appears.
			if (result==DialogResult.Yes)
			{
				float sin = (float)Math.Sqrt(1 - cos * cos);
				return (float)Math.Sqrt(side1 * side1 + side2 * side2 - 2 * side1 * side2 * sin);
			}
			else
			{
				float sin = -1 *(float)Math.Sqrt(1 - cos * cos);
				return (float)Math.Sqrt(side1 * side1 + side2 * side2 - 2 * side1 * side2 * sin);
			}
		}
		//----------------------------------------------------------------------------------
		public bool butAktivate()
		{
			// Reports whether the last enoughElemnets call found a solvable combination.
			return butAktiv;
		}
		//----------------------------------------------------------------------------------
		public void triangleCalc()
		{
			// Solves the area-based cases (30–32, 40–42) and the perimeter-based cases (50–52,
			// 60–62). Any other code does nothing here.
			switch (sluchai)
			{
				case 30:
					// In cases 30–32 the third angle was not derived by enoughElemnets, so gama
					// holds whatever its box contained, usually 0. The sum is rounded to two
					// places so that float noise such as 180.00001 does not reject a valid input.
					if (((float)Math.Round(alfa+beta+gama, 2)) > 180 || alfa < 0 || beta < 0 || gama < 0)
					{
						Solved=false;
						// Rejection path shared by every case: blank the formula panel, mark the
						// filled angle boxes red, then show the message.
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,	mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// γ must be set before c is computed below. S ≈ 1.299 with α = β = 60
						// gives γ = 60, R ≈ 1, sides ≈ 1.732, P ≈ 5.196 and r = 2S/P ≈ 0.5.
						gama=(float)Math.Round(angle(alfa,beta), accuracyGrad);
						R=(float)Math.Round(calcR(Surface,alfa,beta), accuracySide);
						a=(float)Math.Round(2*R*gradToSin(alfa), accuracySide);
						b=(float)Math.Round(2 * R*gradToSin(beta), accuracySide);
						c=(float)Math.Round(2 * R*gradToSin(gama), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2*Surface/P, accuracySide);
						// The formulas are shown before textBoxWrite overwrites all ten boxes with
						// the rounded results.
						panResults();	
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface, P);
					}
					break;
				case 31:
					if (((float)Math.Round(alfa+beta+gama, 2)) > 180 || alfa < 0 || beta < 0 || gama < 0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,	mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same as case 30, with α and γ given and β derived.
						beta=(float)Math.Round(angle(alfa,gama), accuracyGrad);
						R=(float)Math.Round(calcR(Surface, alfa, gama), accuracySide);
						a=(float)Math.Round(2 * R * gradToSin(alfa), accuracySide);
						b=(float)Math.Round(2 * R * gradToSin(beta), accuracySide);
						c=(float)Math.Round(2 * R * gradToSin(gama), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface, P);
					}
					break;
				case 32:
					if (((float)Math.Round(alfa+beta+gama, 2)) > 180 || alfa < 0 || beta < 0 || gama < 0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same as case 30, with β and γ given and α derived.
						alfa=(float)Math.Round(angle(beta,gama), accuracyGrad);
						R=(float)Math.Round(calcR(Surface,beta,gama), accuracySide);
						a=(float)Math.Round(2*R*gradToSin(alfa), accuracySide);
						b=(float)Math.Round(2 * R * gradToSin(beta), accuracySide);
						c=(float)Math.Round(2 * R * gradToSin(gama), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface,P);
					}
					break;
				case 40:
					// 2S/(ab) is the sine of the angle between a and b, so it cannot exceed 1. For
					// example, a = 3, b = 4, S = 7 gives 14 > 12, which is rejected.
					if(2*Surface>a*b)
					{
						Solved=false;
						clearPan();
						if(arrElements[0].Text != string.Empty) this.arrElements[0].BackColor=Color.Red;
						if(arrElements[1].Text != string.Empty) this.arrElements[1].BackColor=Color.Red;
						if(arrElements[8].Text != string.Empty) this.arrElements[8].BackColor=Color.Red;
						MessageBox.Show(mBox1,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
					else
					{
						Solved=true;
						// calcWithSurface asks for the acute or obtuse included angle. The angles
						// then follow from all three sides, so c must come first, and R uses the
						// rounded α.
						c=(float)Math.Round(calcWithSurface(Surface,a,b), accuracySide);
						alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
						beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
						gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
						R=(float)Math.Round(a/(2*gradToSin(alfa)), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2*Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface, P);
					}
					break;
				case 41:
					if(2*Surface>a*c)
					{
						Solved=false;
						clearPan();
						if(arrElements[0].Text != string.Empty) this.arrElements[0].BackColor=Color.Red;
						if(arrElements[8].Text != string.Empty) this.arrElements[8].BackColor=Color.Red;
						if(arrElements[2].Text != string.Empty) this.arrElements[2].BackColor=Color.Red;
						MessageBox.Show(mBox1,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
					else
					{
						Solved=true;
						// Same as case 40 for sides a and c, deriving b; R is taken from b and β.
						b=(float)Math.Round(calcWithSurface(Surface,a,c), accuracySide);
						alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
						beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
						gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
						r=(float)Math.Round(2 * Surface/perim, accuracySide);
						R=(float)Math.Round(b/(2 * gradToSin(beta)), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2*Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface, P);
					}
					break;
				case 42:
					if(2*Surface>c*b)
					{
						Solved=false;
						clearPan();
						if(arrElements[8].Text != string.Empty) this.arrElements[8].BackColor=Color.Red;
						if(arrElements[1].Text != string.Empty) this.arrElements[1].BackColor=Color.Red;
						if(arrElements[2].Text != string.Empty) this.arrElements[2].BackColor=Color.Red;
						MessageBox.Show(mBox1,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
					else
					{
						Solved=true;
						// Same as case 40 for sides b and c, deriving a.
						a=(float)Math.Round(calcWithSurface(Surface,b,c), accuracySide);
						alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
						beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
						gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
						r=(float)Math.Round(2 * Surface/perim, accuracySide);
						R=(float)Math.Round(b/(2*gradToSin(beta)), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2*Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface,P);
					}
					break;
				case 50:
					// The missing side is what remains of the perimeter: P = 12, a = 3, b = 4
					// gives c = 5. P = 7 gives c = 0, and a + c ≤ b then rejects it, since
					// equality counts as degenerate.
					c=(float)Math.Round(P-a-b, accuracySide);
					if(((a+b)<=c)||((b+c)<= a)||((a+c)<=b))
					{
						Solved=false;
						clearPan();
						if(arrElements[0].Text != string.Empty) this.arrElements[0].BackColor=Color.Red;
						if(arrElements[1].Text != string.Empty) this.arrElements[1].BackColor=Color.Red;
						if(arrElements[9].Text != string.Empty) this.arrElements[9].BackColor=Color.Red;
						MessageBox.Show(mBox1,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
					else
					{
						Solved=true;
						Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
						// P is recomputed from the rounded sides, so it can differ slightly from
						// the typed value.
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
						beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
						gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(a/(2 * gradToSin(alfa)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface, P);
					}
					break;
				case 51:
					// b is the perimeter remainder here; the rest matches case 50.
					b=(float)Math.Round(P-a-c, accuracySide);
					if(((a+b)<=c)||((b+c)<= a)||((a+c)<=b))
					{
						Solved=false;
						clearPan();
						if(arrElements[0].Text != string.Empty) this.arrElements[0].BackColor=Color.Red;
						if(arrElements[2].Text != string.Empty) this.arrElements[2].BackColor=Color.Red;
						if(arrElements[9].Text != string.Empty) this.arrElements[9].BackColor=Color.Red;
						MessageBox.Show(mBox1,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
					else
					{
						Solved=true;
						Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
						beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
						gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(a/(2 * gradToSin(alfa)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface, P);
					}
					break;
				case 52:
					// a is the perimeter remainder here; the rest matches case 50.
					a=(float)Math.Round(P-c-b, accuracySide);
					if(((a+b)<=c)||((b+c)<= a)||((a+c)<=b))
					{
						Solved=false;
						clearPan();
						if(arrElements[2].Text != string.Empty) this.arrElements[2].BackColor=Color.Red;
						if(arrElements[1].Text != string.Empty) this.arrElements[1].BackColor=Color.Red;
						if(arrElements[9].Text != string.Empty) this.arrElements[9].BackColor=Color.Red;
						MessageBox.Show(mBox1,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
					else
					{
						Solved=true;
						Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
						beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
						gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(a/(2 * gradToSin(alfa)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface,P);
					}
					break;
				case 60:
					// γ is rounded before the check, so the sum equals 180 up to rounding and
					// mainly a negative angle causes rejection. For example, α = 100 and β = 90
					// give γ = −10.
					gama=(float)Math.Round(180-alfa-beta, accuracyGrad);
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<0 || beta<0 || gama<0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Area comes from P and the two given angles, then R, then the sides by
						// the law of sines; P itself stays as typed. P = 3 with 60° and 60° gives
						// S ≈ 0.433, R ≈ 0.577, sides ≈ 1 and r ≈ 0.289.
						Surface=(float)Math.Round(PerimSurf(alfa,beta,P), accuracySide);
						R=(float)Math.Round(calcR(Surface,alfa,beta), accuracySide);
						a=(float)Math.Round(2*R*gradToSin(alfa), accuracySide);
						b=(float)Math.Round(2*R*gradToSin(beta), accuracySide);
						c=(float)Math.Round(2*R*gradToSin(gama), accuracySide);
						r=(float)Math.Round(2*Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface, P);
					}
					break;
				case 61:
					// Same as case 60, with α and γ given and β derived.
					beta=(float)Math.Round(180-alfa-gama, accuracyGrad);
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<0 || beta<0 || gama<0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						Surface=(float)Math.Round(PerimSurf(alfa,gama,P), accuracySide);
						R=(float)Math.Round(calcR(Surface,alfa,gama), accuracySide);
						a=(float)Math.Round(2*R*gradToSin(alfa), accuracySide);
						b=(float)Math.Round(2*R*gradToSin(beta), accuracySide);
						c=(float)Math.Round(2*R*gradToSin(gama), accuracySide);
						r=(float)Math.Round(2*Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface, P);
					}
					break;
				case 62:
					// Same as case 60, with β and γ given and α derived.
					alfa=(float)Math.Round(180-gama-beta, accuracyGrad);
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<0 || beta<0 || gama<0)
					{
						Solved=false;
						clearPan();
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						Surface=(float)Math.Round(PerimSurf(beta,gama,P), accuracySide);
						R=(float)Math.Round(calcR(Surface,beta,gama), accuracySide);
						a=(float)Math.Round(2*R*gradToSin(alfa), accuracySide);
						b=(float)Math.Round(2*R*gradToSin(beta), accuracySide);
						c=(float)Math.Round(2*R*gradToSin(gama), accuracySide);
						r=(float)Math.Round(2*Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface, P);
					}
					break;
			}
		}
		//----------------------------------------------------------------------------------
		public void triangleCalculate()
		{
			// Solves the cases built from sides, angles, R and r (codes 1–25). Other codes do
			// nothing here.
			switch (sluchai)
			{
				case 1:
					// Triangle inequality, with equality rejected as degenerate: 1, 2, 3 fails on
					// 1 + 2 ≤ 3.
					if(((a+b)<=c)||((b+c)<= a)||((a+c)<=b))
					{
						Solved=false;
						clearPan();
						if(arrElements[0].Text != string.Empty) this.arrElements[0].BackColor=Color.Red;
						if(arrElements[1].Text != string.Empty) this.arrElements[1].BackColor=Color.Red;
						if(arrElements[2].Text != string.Empty) this.arrElements[2].BackColor=Color.Red;
						MessageBox.Show(mBox1,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
					else
					{
						Solved=true;
						// For 3, 4, 5 this gives S = 6, P = 12, α ≈ 36.87, β ≈ 53.13, γ = 90, r =
						// 1 and R = 2.5. The angles use the rounded sides, and R uses the rounded
						// α.
						Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
						beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
						gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(a/(2*gradToSin(alfa)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa, beta, gama, r, R, Surface, P);
					}
					break;
				case 2:
					// Only the included angle can make this case impossible, because two sides
					// with any angle between 0 and 180 between them form a triangle.
					if (gama >= 180)
					{
						Solved=false;
						clearPan();
						this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox2 + gama.ToString(Globals.NFI),
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// The area is kept unrounded here; textBoxWrite rounds it for display.
						Surface=surface2S1A(a,b,gama);
						// Side-angle-side: a = 3, b = 4, γ = 90 gives c = 5, α ≈ 36.87, β ≈ 53.13
						// and S = 6.
						c=(float)Math.Round(sideCos(a,b,gama), accuracySide);
						alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
						beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						// A filled R box is kept; otherwise R comes from c and its opposite angle
						// γ.
						if(R==0) R=(float)Math.Round(c/(2*gradToSin(gama)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface,P);
					}
					break;
				case 3:
					// Case 3 mirrors case 2, with sides b and c and the included angle α.
					if (alfa >= 180)
					{
						Solved=false;
						clearPan();
						this.arrElements[3].BackColor=Color.Red;
						MessageBox.Show(mBox3 + alfa.ToString(Globals.NFI),
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						Surface=surface2S1A(b,c,alfa);
						a=(float)Math.Round(sideCos(b,c,alfa), accuracySide);
						beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
						gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						if(R==0) R=(float)Math.Round(a/(2 * gradToSin(alfa)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface,P);
					}
					break;
				case 4:
					// Case 4 mirrors case 2, with sides c and a and the included angle β.
					if (beta >= 180)
					{
						Solved=false;
						clearPan();
						this.arrElements[4].BackColor=Color.Red;
						MessageBox.Show(mBox4 + beta.ToString(Globals.NFI),
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						Surface=surface2S1A(c,a,beta);
						b=(float)Math.Round(sideCos(c,a,beta), accuracySide);
						alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
						gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						if(R==0) R=(float)Math.Round(b/(2 * gradToSin(beta)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface,P);
					}
					break;
				case 5:
					// γ already equals 180 − (α + β) from enoughElemnets, so a sum of 180 or more
					// leaves no room for it. The message appends the sum.
					if((float)Math.Round(alfa+beta, 2) >= 180)
					{
						Solved=false;
						clearPan();
						this.arrElements[4].BackColor=Color.Red;
						this.arrElements[3].BackColor=Color.Red;
						// The sum is widened to double only to format it for the message.
						double sum = alfa+beta;
						MessageBox.Show(mBox5 + sum.ToString(Globals.NFI),
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// The angle opposite the known side goes third, as the divisor: S =
						// a²·sinβ·sinγ/(2·sinα). For a = 5, α = 30, β = 60, γ = 90 this gives S ≈
						// 21.65, then b ≈ 8.66 and c = 10.
						Surface=surface3A1S(beta,gama,alfa,a);
						// Each remaining side comes from sideSurf, using the known side and the
						// angle between the two: γ lies between a and b, and β lies between a and
						// c.
						b=(float)Math.Round(sideSurf(Surface,a,gama), accuracySide);
						c=(float)Math.Round(sideSurf(Surface,a,beta), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(a/(2*gradToSin(alfa)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface,P);
					}
					break;
				case 6:
					// Rejecting any angle ≤ 0 catches a derived third angle that became zero or
					// negative because the two given angles summed to 180 or more.
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// S = b²·sinα·sinγ/(2·sinβ). Then a and c come from b with the angles γ
						// and α that lie between them.
						Surface=surface3A1S(alfa,gama,beta,b);
						a=(float)Math.Round(sideSurf(Surface,b,gama), accuracySide);
						c=(float)Math.Round(sideSurf(Surface,b,alfa), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(b/(2*gradToSin(beta)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface, P);
					}
					break;
				case 7:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// S = c²·sinα·sinβ/(2·sinγ). b then uses α, the angle between b and c, and
						// a uses β.
						Surface=surface3A1S(alfa,beta,gama,c);
						b=(float)Math.Round(sideSurf(Surface,c,alfa), accuracySide);
						a=(float)Math.Round(sideSurf(Surface,c,beta), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(c/(2 * gradToSin(gama)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface, P);
					}
					break;
				case 8:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same computation as case 5, except that α was derived from the given β
						// and γ.
						Surface=surface3A1S(beta,gama,alfa,a);
						b=(float)Math.Round(sideSurf(Surface,a,gama), accuracySide);
						c=(float)Math.Round(sideSurf(Surface,a,beta), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(a/(2 * gradToSin(alfa)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
					}
					break;
				case 9:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same computation as case 6, with β and γ given and α derived.
						Surface=surface3A1S(alfa,gama,beta,b);
						a=(float)Math.Round(sideSurf(Surface,b,gama), accuracySide);
						c=(float)Math.Round(sideSurf(Surface,b,alfa), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(b/(2 * gradToSin(beta)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface,P);
					}
					break;
				case 10:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same computation as case 7, with β and γ given and α derived.
						Surface=surface3A1S(alfa,beta,gama,c);
						b=(float)Math.Round(sideSurf(Surface,c,alfa), accuracySide);
						a=(float)Math.Round(sideSurf(Surface,c,beta), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(c/(2 * gradToSin(gama)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
					}
					break;
				case 11:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same computation as case 5, with α and γ given and β derived.
						Surface=surface3A1S(beta,gama,alfa,a);
						b=(float)Math.Round(sideSurf(Surface,a,gama), accuracySide);
						c=(float)Math.Round(sideSurf(Surface,a,beta), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(a/(2 * gradToSin(alfa)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface, P);
					}
					break;
				case 12:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same computation as case 6, with α and γ given and β derived.
						Surface=surface3A1S(alfa,gama,beta,b);
						a=(float)Math.Round(sideSurf(Surface,b,gama), accuracySide);
						c=(float)Math.Round(sideSurf(Surface,b,alfa), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(b/(2 * gradToSin(beta)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
					}
					break;
				case 13:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same computation as case 7, with α and γ given and β derived.
						Surface=surface3A1S(alfa,beta,gama,c);
						b=(float)Math.Round(sideSurf(Surface,c,alfa), accuracySide);
						a=(float)Math.Round(sideSurf(Surface,c,beta), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						R=(float)Math.Round(c/(2 * gradToSin(gama)), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
					}
					break;
				case 14:
					// Only the α and β boxes are marked red, because γ was derived rather than
					// typed.
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// R with two angles: R = 2.5 with α ≈ 36.87 and β ≈ 53.13 gives S ≈ 6 and
						// sides ≈ 3, 4, 5, so r = 2S/P ≈ 1. The area is left unrounded.
						Surface=SurfR(alfa,beta,R);
						a=(float)Math.Round(sideS(alfa,R), accuracySide);
						b=(float)Math.Round(sideS(beta,R), accuracySide);
						c=(float)Math.Round(sideS(180-(alfa+beta),R), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface,P);
					}
					break;
				case 15:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same as case 14, with β and γ given.
						Surface=SurfR(beta,gama,R);
						c=(float)Math.Round(sideS(gama,R), accuracySide);
						b=(float)Math.Round(sideS(beta,R), accuracySide);
						a=(float)Math.Round(sideS(180-(gama+beta),R), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
					}
					break;
				case 16:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same as case 14, with α and γ given.
						Surface=SurfR(alfa,gama,R);
						c=(float)Math.Round(sideS(gama,R), accuracySide);
						a=(float)Math.Round(sideS(alfa,R), accuracySide);
						b=(float)Math.Round(sideS(180-(gama+alfa),R), accuracySide);
						P=(float)Math.Round(perimeter(a,b,c), accuracySide);
						r=(float)Math.Round(2 * Surface/P, accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
					}
					break;
				case 17:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<0 || beta<0 || gama<0)
					{
						Solved=false;
						clearPan();
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						// Side-side-angle, with a adjacent to β and b opposite it; calcSide may
						// ask the user to choose one of two solutions. In the R branch, b was
						// computed beforehand as 2R·sinβ. A result that rounds to 0 means no
						// triangle.
						c=(float)Math.Round(calcSide(a,b,beta), accuracySide);
						if(c==0)
						{
							Solved=false;
							clearPan();
							if(arrElements[0].Text != string.Empty) this.arrElements[0].BackColor=Color.Red;
							if(arrElements[1].Text != string.Empty) this.arrElements[1].BackColor=Color.Red;
							MessageBox.Show(mBox1,
								mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
								MessageBoxDefaultButton.Button1);
						}
						else
						{
							Solved=true;
							Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
							P=(float)Math.Round(perimeter(a,b,c), accuracySide);
							alfa=(float)Math.Round(angleCos(a, b, c), accuracyGrad);
							gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
							r=(float)Math.Round(2*Surface/P, accuracySide);
							// R is kept if it was given (the R branch); otherwise it is taken from
							// c and γ.
							if(R==0) R=(float)Math.Round(c/(2*gradToSin(gama)), accuracySide);
							panResults();
							textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
						}
					}
					break;
				case 18:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<0 || beta<0 || gama<0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						// b is adjacent to α and a is opposite it; the unknown is c.
						c=(float)Math.Round(calcSide(b,a,alfa), accuracySide);
						if(c==0)
						{
							Solved=false;
							clearPan();
							if(arrElements[0].Text != string.Empty) this.arrElements[0].BackColor=Color.Red;
							if(arrElements[1].Text != string.Empty) this.arrElements[1].BackColor=Color.Red;
							MessageBox.Show(mBox1,
								mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
								MessageBoxDefaultButton.Button1);
						}
						else
						{
							Solved=true;
							Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
							P=(float)Math.Round(perimeter(a,b,c), accuracySide);
							beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
							gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
							r=(float)Math.Round(2 * Surface/P, accuracySide);
							if(R==0) R=(float)Math.Round(c/(2*gradToSin(gama)), accuracySide);
							panResults();
							textBoxWrite(surf, perim, a, b, c, alfa, beta, gama, r, R, Surface, P);
						}
					}
					break;
				case 19:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<0 || beta<0 || gama<0)
					{
						Solved=false;
						clearPan();
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						// c is adjacent to β and b is opposite it; the unknown is a.
						a=(float)Math.Round(calcSide(c,b,beta), accuracySide);
						if(a==0)
						{
							Solved=false;
							clearPan();
							if(arrElements[2].Text != string.Empty) this.arrElements[2].BackColor=Color.Red;
							if(arrElements[1].Text != string.Empty) this.arrElements[1].BackColor=Color.Red;
							MessageBox.Show(mBox1,
								mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
								MessageBoxDefaultButton.Button1);
						}
						else
						{
							Solved=true;
							Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
							P=(float)Math.Round(perimeter(a,b,c), accuracySide);
							// angleCos with (a, c, b) still gives the angle opposite a, because
							// its last two arguments are interchangeable.
							alfa=(float)Math.Round(angleCos(a, c, b), accuracyGrad);
							gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
							r=(float)Math.Round(2 * Surface/P, accuracySide);
							if(R==0) R=(float)Math.Round(c/(2*gradToSin(gama)), accuracySide);
							panResults();
							textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
						}
					}
					break;
				case 20:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<0 || beta<0 || gama<0)
					{
						Solved=false;
						clearPan();
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						// b is adjacent to γ and c is opposite it; the unknown is a.
						a=(float)Math.Round(calcSide(b, c, gama), accuracySide);
						if(a==0)
						{
							Solved=false;
							clearPan();
							if(arrElements[2].Text != string.Empty) this.arrElements[2].BackColor=Color.Red;
							if(arrElements[1].Text != string.Empty) this.arrElements[1].BackColor=Color.Red;
							MessageBox.Show(mBox1,
								mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
								MessageBoxDefaultButton.Button1);
						}
						else
						{
							Solved=true;
							Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
							P=(float)Math.Round(perimeter(a,b,c), accuracySide);
							beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
							alfa=(float)Math.Round(angleCos(a, c, b), accuracyGrad);
							r=(float)Math.Round(2 * Surface/P, accuracySide);
							if(R==0) R=(float)Math.Round(c/(2*gradToSin(gama)), accuracySide);
							panResults();
							textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
						}
					}
					break;
				case 21:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<0 || beta<0 || gama<0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						// c is adjacent to α and a is opposite it; the unknown is b.
						b=(float)Math.Round(calcSide(c, a, alfa), accuracySide);
						if(b==0)
						{
							Solved=false;
							clearPan();
							if(arrElements[0].Text != string.Empty) this.arrElements[0].BackColor=Color.Red;
							if(arrElements[2].Text != string.Empty) this.arrElements[2].BackColor=Color.Red;
							MessageBox.Show(mBox1,
								mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
								MessageBoxDefaultButton.Button1);
						}
						else
						{
							Solved=true;
							Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
							P=(float)Math.Round(perimeter(a,b,c), accuracySide);
							beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
							gama=(float)Math.Round(angleCos(c, a, b), accuracyGrad);
							r=(float)Math.Round(2 * Surface/P, accuracySide);
							if(R==0) R=(float)Math.Round(c/(2*gradToSin(gama)), accuracySide);
							panResults();
							textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
						}
					}
					break;
				case 22:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<0 || beta<0 || gama<0)
					{
						Solved=false;
						clearPan();
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						// a is adjacent to γ and c is opposite it; the unknown is b.
						b=(float)Math.Round(calcSide(a, c, gama), accuracySide);
						if(b==0)
						{
							Solved=false;
							clearPan();
							if(arrElements[0].Text != string.Empty) this.arrElements[0].BackColor=Color.Red;
							if(arrElements[2].Text != string.Empty) this.arrElements[2].BackColor=Color.Red;
							MessageBox.Show(mBox1,
								mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
								MessageBoxDefaultButton.Button1);
						}
						else
						{
							Solved=true;
							Surface=(float)Math.Round(surface3S(a,b,c), accuracySide);
							P=(float)Math.Round(perimeter(a,b,c), accuracySide);
							beta=(float)Math.Round(angleCos(b, c, a), accuracyGrad);
							alfa=(float)Math.Round(angleCos(a, c, b), accuracyGrad);
							r=(float)Math.Round(2 * Surface/P, accuracySide);
							if(R==0) R=(float)Math.Round(c/(2*gradToSin(gama)), accuracySide);
							panResults();
							textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R, Surface, P);
						}
					}
					break;
				case 23:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Inradius with two angles: area from r, then R from the same relation
						// calcR uses, then P from S = r·P/2, then the sides by the law of sines. r
						// = 1 with 60°, 60°, 60° gives S ≈ 5.196, R = 2, P ≈ 10.392 and sides ≈
						// 3.464.
						Surface=(float)Math.Round(Surfr(alfa,beta,r), accuracySide);
						R=(float)Math.Round((float)Math.Sqrt(Surface/(2*gradToSin(alfa)*gradToSin(beta)*gradToSin(gama))), accuracySide);
						P=(float)Math.Round(2*Surface/r, accuracySide);
						a=(float)Math.Round(2*R*gradToSin(alfa), accuracySide);
						b=(float)Math.Round(2*R*gradToSin(beta), accuracySide);
						c=(float)Math.Round(2*R*gradToSin(gama), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface,P);
					}
					break;
				case 24:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[4].Text != string.Empty) this.arrElements[4].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same as case 23, with β and γ given.
						Surface=(float)Math.Round(Surfr(beta,gama,r), accuracySide);
						R=(float)Math.Round((float)Math.Sqrt(Surface/(2*gradToSin(alfa)*gradToSin(beta)*gradToSin(gama))), accuracySide);
						P=(float)Math.Round(2*Surface/r, accuracySide);
						a=(float)Math.Round(2*R*gradToSin(alfa), accuracySide);
						b=(float)Math.Round(2*R*gradToSin(beta), accuracySide);
						c=(float)Math.Round(2*R*gradToSin(gama), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface, P);
					}
					break;
				case 25:
					if (((float)Math.Round(alfa+beta+gama,2)) > 180 || alfa<=0 || beta<=0 || gama<=0)
					{
						Solved=false;
						clearPan();
						if(arrElements[3].Text != string.Empty) this.arrElements[3].BackColor=Color.Red;
						if(arrElements[5].Text != string.Empty) this.arrElements[5].BackColor=Color.Red;
						MessageBox.Show(mBox6,
							mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button1);
					}
						
					else
					{
						Solved=true;
						// Same as case 23, with α and γ given.
						Surface=(float)Math.Round(Surfr(alfa,gama,r), accuracySide);
						R=(float)Math.Round((float)Math.Sqrt(Surface/(2*gradToSin(alfa)*gradToSin(beta)*gradToSin(gama))), accuracySide);
						P=(float)Math.Round(2*Surface/r, accuracySide);
						a=(float)Math.Round(2*R*gradToSin(alfa), accuracySide);
						b=(float)Math.Round(2*R*gradToSin(beta), accuracySide);
						c=(float)Math.Round(2*R*gradToSin(gama), accuracySide);
						panResults();
						textBoxWrite(surf, perim, a, b, c,alfa,beta,gama,r,R,Surface, P);
					}
					break;
			}

		}
		//----------------------------------------------------------------------------------
		public void panResults()
		{
			// Writes six formula lines describing the chosen case. A code with no case here leaves
			// the labels as they were.
			switch (sluchai)
			{
					//------------------------------all
				case 1: //sss
					// Heron's formula and the perimeter, then two angles by the law of cosines,
					// then r and R.
					formula1.Text="S = sqr(p(p-a)(p-b)(p-c))";
					formula2.Text="P = a+b+c";
					formula3.Text="α=arccos(b.b+c.c-a.a)/2bc";
					formula4.Text="β=arccos(a.a+c.c-b.b)/2ac";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
					//------------------------------two sides and angle between it
				case 2: //abγ
					formula1.Text="S = a.b.sinγ/2";
					formula2.Text="c = sqr(a.a+b.b-2a.b.cosγ)";
					formula3.Text="α=arccos(b.b+c.c-a.a)/2bc";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
				case 3: //bcα
					formula1.Text="S = b.c.sinα/2";
					formula2.Text="a = sqr(b.b+c.c-2b.c.cosα)";
					formula4.Text="β=arccos(a.a+c.c-b.b)/2ac";
					formula3.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
				case 4: //caβ
					formula1.Text="S = a.c.sinβ/2";
					formula2.Text="b = sqr(a.a+c.c-2a.c.cosβ)";
					formula4.Text="γ=arccos(a.a+b.b-c.c)/2ab";
					formula3.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
					//-------------------------------------- a and two angles
				case 5: //aαβ
					formula1.Text="S = a.a.sinβ.sinγ/2sinα";
					formula2.Text="b = 2S/(a.sinγ)";
					formula3.Text="c = 2S/(a.sinβ)";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = b/(2sinβ)";
					break;
				case 6: //bαβ
					formula1.Text="S = b.b.sinα.sinγ/2sinβ";
					formula2.Text="a = 2S/(b.sinγ)";
					formula3.Text="c = 2S/(a.sinβ)";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = c/(2sinγ)";
					break;
				case 7: //cαβ
					formula1.Text="S = c.c.sinα.sinβ/2sinγ";
					formula3.Text="b = 2S/(a.sinγ)";
					formula2.Text="a = 2S/(c.sinβ)";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
					//--------------------------------------- side with β and γ
				case 8: //aβγ
					formula1.Text="S = a.a.sinβ.sinγ/2sinα";
					formula2.Text="b = 2S/(a.sinγ)";
					formula3.Text="c = 2S/(a.sinβ)";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = b/(2sinβ)";
					break;
				case 9: //bβγ
					formula1.Text="S = b.b.sinα.sinγ/2sinβ";
					formula2.Text="a = 2S/(b.sinγ)";
					formula3.Text="c = 2S/(a.sinβ)";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = c/(2sinγ)";
					break;
				case 10: //cβγ
					formula1.Text="S = c.c.sinα.sinβ/2sinγ";
					formula3.Text="b = 2S/(a.sinγ)";
					formula2.Text="a = 2S/(c.sinβ)";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
					//---------------------------------------- side with α and γ
				case 11: //aαγ
					formula1.Text="S = a.a.sinβ.sinγ/2sinα";
					formula2.Text="b = 2S/(a.sinγ)";
					formula3.Text="c = 2S/(a.sinβ)";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = b/(2sinβ)";
					break;
				case 12: //bαγ
					formula1.Text="S = b.b.sinα.sinγ/2sinβ";
					formula2.Text="a = 2S/(b.sinγ)";
					formula3.Text="c = 2S/(a.sinβ)";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = c/(2sinγ)";
					break;
				case 13: //cαγ
					formula1.Text="S = c.c.sinα.sinβ/2sinγ";
					formula3.Text="b = 2S/(a.sinγ)";
					formula2.Text="a = 2S/(c.sinβ)";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
					//--------------------------------------- R and two angles
				case 14: //Rαβ
					formula1.Text="S = 2R.R.sinα.sinβ.sinγ";
					formula2.Text="a = 2R.sinα";
					formula3.Text="b = 2R.sinβ";
					formula4.Text="c = 2R.sinγ";
					formula5.Text="P = a+b+c";
					formula6.Text="r = 2S/P";
					break;
				case 15: //Rβγ
					formula1.Text="S = 2R.R.sinα.sinβ.sinγ";
					formula2.Text="a = 2R.sinα";
					formula3.Text="b = 2R.sinβ";
					formula4.Text="c = 2R.sinγ";
					formula5.Text="P = a+b+c";
					formula6.Text="r = 2S/P";
					break;
				case 16: //Rαγ
					formula1.Text="S = 2R.R.sinα.sinβ.sinγ";
					formula2.Text="a = 2R.sinα";
					formula3.Text="b = 2R.sinβ";
					formula4.Text="c = 2R.sinγ";
					formula5.Text="P = a+b+c";
					formula6.Text="r = 2S/P";
					break;
					//------------------------------------------------- two sides and an angle opposite to one of them
				case 17: //abβ
					// The displayed sign follows calcSide: minus when a > b and β is acute.
					// Without R the sign follows bDegree, the user's answer; with R it depends
					// only on comparing a and b.
					if (flagR)
					{
						formula1.Text="b = 2R.sinβ";
						if(beta<90)
						{
							if(a>b) formula2.Text="c=a.cosβ-sqr(b.b-a.a.(sinβ)^2)";
							else formula2.Text="c=a.cosβ+sqr(b.b-a.a.(sinβ)^2)";
						}
						else formula2.Text="c=a.cosβ+sqr(b.b-a.a.(sinβ)^2)";
						formula3.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula4.Text="P = a+b+c";
						formula5.Text="α=arccos(b.b+c.c-a.a)/2bc";
						formula6.Text="r = 2S/P";
					}
					else
					{
						if(beta<90)
						{
							// The first else binds to if(bDegree) and the second to if(a>b).
							if(a>b) if(bDegree) formula1.Text="c=a.cosβ+sqr(b.b-a.a.(sinβ)^2)";
								else formula1.Text="c=a.cosβ-sqr(b.b-a.a.(sinβ)^2)";
							else formula1.Text="c=a.cosβ+sqr(b.b-a.a.(sinβ)^2)";
						}	
						else formula1.Text="c=a.cosβ+sqr(b.b-a.a.(sinβ)^2)";
						formula2.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula3.Text="P = a+b+c";
						formula4.Text="α=arccos(b.b+c.c-a.a)/2bc";
						formula5.Text="r = 2S/P";
						formula6.Text="R = b/2sinβ";
					}
					break;
				case 18: //abα
					// Same rule as case 17 with b adjacent to α: minus when b > a and α is acute.
					if(flagR)
					{
						formula1.Text="a = 2R.sinα";
						if(alfa<90)
						{
							if(b>a) formula2.Text="c=b.cosα-sqr(a.a-b.b.(sinα)^2)";
							else formula2.Text="c=b.cosα+sqr(a.a-b.b.(sinα)^2)";
						}
						else formula2.Text="c=b.cosα+sqr(a.a-b.b.(sinα)^2)";
						formula3.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula4.Text="P = a+b+c";
						formula5.Text="γ=arccos(a.a+b.b-c.c)/2ab";
						formula6.Text="r = 2S/P";
					}
					else
					{
						if(alfa<90)
						{
							if(b>a) if(bDegree) formula1.Text="c=b.cosα+sqr(a.a-b.b.(sinα)^2)";
								else formula1.Text="c=b.cosα-sqr(a.a-b.b.(sinα)^2)";
							else formula1.Text="c=b.cosα+sqr(a.a-b.b.(sinα)^2)";
						}	
						else formula1.Text="c=b.cosα+sqr(a.a-b.b.(sinα)^2)";
						formula2.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula3.Text="P = a+b+c";
						formula4.Text="γ=arccos(a.a+b.b-c.c)/2ab";
						formula5.Text="r = 2S/P";
						formula6.Text="R = a/2sinα";
					}
					break;
				case 19: //bcβ
					// Same rule with c adjacent to β: minus when c > b and β is acute.
					if(flagR)
					{
						formula1.Text="b = 2R.sinβ";
						if(beta<90) 
						{
							if(c>b) formula2.Text="a=c.cosβ-sqr(b.b-c.c.(sinβ)^2)";
							else formula2.Text="a=c.cosβ+sqr(b.b-c.c.(sinβ)^2)";
						}
						else formula2.Text="a=c.cosβ+sqr(b.b-c.c.(sinβ)^2)";
						formula3.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula4.Text="P = a+b+c";
						formula5.Text="α=arccos(b.b+c.c-a.a)/2bc";
						formula6.Text="r = 2S/P";
					}
					else
					{
						if(beta<90) 
						{
							if(c>b) if(bDegree) formula1.Text="a=c.cosβ+sqr(b.b-c.c.(sinβ)^2)";
								else formula1.Text="a=c.cosβ-sqr(b.b-c.c.(sinβ)^2)";
							else formula1.Text="a=c.cosβ+sqr(b.b-c.c.(sinβ)^2)";
						}
						else formula1.Text="a=c.cosβ+sqr(b.b-c.c.(sinβ)^2)";
						formula2.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula3.Text="P = a+b+c";
						formula4.Text="α=arccos(b.b+c.c-a.a)/2bc";
						formula5.Text="r = 2S/P";
						formula6.Text="R = b/2sinβ";
					}
					break;
				case 20: //bcγ
					// Same rule with b adjacent to γ: minus when b > c and γ is acute.
					if(flagR)
					{
						formula1.Text="c = 2R.sinγ";
						if(gama<90) 
						{
							if(b>c) formula2.Text="a=b.cosγ-sqr(c.c-b.b.(sinγ)^2)";
							else formula2.Text="a=b.cosγ+sqr(c.c-b.b.(sinγ)^2)";
						}
						else formula2.Text="a=b.cosγ+sqr(c.c-b.b.(sinγ)^2)";
						formula3.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula4.Text="P = a+b+c";
						formula5.Text="α=arccos(b.b+c.c-a.a)/2bc";
						formula6.Text="r = 2S/P";
					}
					else
					{
						if(gama<90) 
						{
							if(b>c) if(bDegree) formula1.Text="a=b.cosγ+sqr(c.c-b.b.(sinγ)^2)";
								else formula1.Text="a=b.cosγ-sqr(c.c-b.b.(sinγ)^2)";
							else formula1.Text="a=b.cosγ+sqr(c.c-b.b.(sinγ)^2)";
						}
						else formula1.Text="a=b.cosγ+sqr(c.c-b.b.(sinγ)^2)";
						formula2.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula3.Text="P = a+b+c";
						formula4.Text="α=arccos(b.b+c.c-a.a)/2bc";
						formula5.Text="r = 2S/P";
						formula6.Text="R = b/2sinβ";
					}
					break;
				case 21: //acα
					// Same rule with c adjacent to α: minus when c > a and α is acute.
					if(flagR)
					{
						formula1.Text="a = 2R.sinα";
						if(alfa<90) 
						{
							if(c>a) formula2.Text="b=c.cosα-sqr(a.a-c.c.(sinα)^2)";
							else formula2.Text="b=c.cosα+sqr(a.a-c.c.(sinα)^2)";
						}
						else formula2.Text="b=c.cosα+sqr(a.a-c.c.(sinα)^2)";
						formula3.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula4.Text="P = a+b+c";
						formula5.Text="β=arccos(a.a+c.c-b.b)/2ac";
						formula6.Text="r = 2S/P";
					}
					else
					{
						if(alfa<90)
						{
							if(c>a) if(bDegree) formula1.Text="b=c.cosα+sqr(a.a-c.c.(sinα)^2)";
								else formula1.Text="b=c.cosα-sqr(a.a-c.c.(sinα)^2)";
							else formula1.Text="b=c.cosα+sqr(a.a-c.c.(sinα)^2)";
						}
						else formula1.Text="b=c.cosα+sqr(a.a-c.c.(sinα)^2)";
						formula2.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula3.Text="P = a+b+c";
						formula4.Text="β=arccos(a.a+c.c-b.b)/2ac";
						formula5.Text="r = 2S/P";
						formula6.Text="R = a/2sinα";
					}
					break;
				case 22: //acγ
					// Same rule with a adjacent to γ: minus when a > c and γ is acute.
					if(flagR)
					{
						formula1.Text="c = 2R.sinγ";
						if(gama<90) 
						{
							if(a>c) formula2.Text="b=a.cosγ-sqr(c.c-a.a.(sinγ)^2)";
							else formula2.Text="b=a.cosγ+sqr(c.c-a.a.(sinγ)^2)";
						}	
						else formula2.Text="b=a.cosγ+sqr(c.c-a.a.(sinγ)^2)";
						formula3.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula4.Text="P = a+b+c";
						formula5.Text="α=arccos(b.b+c.c-a.a)/2bc";
						formula6.Text="r = 2S/P";
					}
					else
					{
						if(gama<90) 
						{
							if(a>c) if(bDegree) formula1.Text="b=a.cosγ+sqr(c.c-a.a.(sinγ)^2)";
								else formula1.Text="b=a.cosγ-sqr(c.c-a.a.(sinγ)^2)";
							else formula1.Text="b=a.cosγ+sqr(c.c-a.a.(sinγ)^2)";
						}
						else formula1.Text="b=a.cosγ+sqr(c.c-a.a.(sinγ)^2)";
						formula2.Text="S = sqr(p(p-a)(p-b)(p-c))";
						formula3.Text="P = a+b+c";
						formula4.Text="α=arccos(b.b+c.c-a.a)/2bc";
						formula5.Text="r = 2S/P";
						formula6.Text="R = c/2sinγ";
					}
					break;
					//-------------------------------------------------- r and two angles
				case 23:
					// Cases 23–25 show the same text, whichever two angles were given.
					formula1.Text="S = r.r.ctgα.ctgβ.ctgγ";
					formula2.Text="R = S/(sinα.sinβ.sinγ)";
					formula3.Text="P = 2S/r";
					formula4.Text="a = 2R.sinα";
					formula5.Text="b = 2R.sinβ";
					formula6.Text="c = P-a-b";
					break;
				case 24:
					formula1.Text="S = r.r.ctgα.ctgβ.ctgγ";
					formula2.Text="R = S/(sinα.sinβ.sinγ)";
					formula3.Text="P = 2S/r";
					formula4.Text="a = 2R.sinα";
					formula5.Text="b = 2R.sinβ";
					formula6.Text="c = P-a-b";
					break;
				case 25:
					formula1.Text="S = r.r.ctgα.ctgβ.ctgγ";
					formula2.Text="R = S/(sinα.sinβ.sinγ)";
					formula3.Text="P = 2S/r";
					formula4.Text="a = 2R.sinα";
					formula5.Text="b = 2R.sinβ";
					formula6.Text="c = P-a-b";
					break;
					//------------------------------------ Surface and two angles
				case 30: //Sαβ
					// Cases 30–32 show the same text, whichever two angles were given.
					formula1.Text="R = sqr(S/(2sinα.sinβ.sinγ))";
					formula2.Text="a = 2R.sinα";
					formula3.Text="b = 2R.sinβ";
					formula4.Text="c = 2R.sinγ";
					formula5.Text="P = a+b+c";
					formula6.Text="r = 2S/P";
					break;
				case 31: //Sαγ
					formula1.Text="R = sqr(S/(2sinα.sinβ.sinγ))";
					formula2.Text="a = 2R.sinα";
					formula3.Text="b = 2R.sinβ";
					formula4.Text="c = 2R.sinγ";
					formula5.Text="P = a+b+c";
					formula6.Text="r = 2S/P";
					break;
				case 32: //Sβγ
					formula1.Text="R = sqr(S/(2sinα.sinβ.sinγ))";
					formula2.Text="a = 2R.sinα";
					formula3.Text="b = 2R.sinβ";
					formula4.Text="c = 2R.sinγ";
					formula5.Text="P = a+b+c";
					formula6.Text="r = 2S/P";
					break;
					//---------------------------------- Surface and two sides
				case 40: //Sab
					// The first line stands for calcWithSurface's step of taking 2S/(ab) as the
					// sine of the included angle.
					formula1.Text="sinγ = 2S/(ab)";
					formula2.Text="c = sqr(a.a+b.b-2ab.cosγ)";
					formula3.Text="α=arccos(b.b+c.c-a.a)/2bc";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = c/(2sinγ)";
					break;
				case 41: //Sac
					formula1.Text="sinβ = 2S/(ac)";
					formula2.Text="b = sqr(a.a+c.c-2ac.cosβ)";
					formula3.Text="γ=arccos(a.a+b.b-c.c)/2ab";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = b/(2sinβ)";
					break;
				case 42: //Scb
					formula1.Text="sinα = 2S/(bc)";
					formula2.Text="a = sqr(b.b+c.c-2bc.cosα)";
					formula3.Text="β=arccos(a.a+c.c-b.b)/2ac";
					formula4.Text="P = a+b+c";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
					//-------------------------------------------------- Perimeter with two sides
				case 50:
					// Perimeter remainder, then Heron's formula and the law of cosines.
					formula1.Text="c = P-a-b";
					formula2.Text="S = sqr(p(p-a)(p-b)(p-c))";
					formula3.Text="α=arccos(b.b+c.c-a.a)/2bc";
					formula4.Text="β=arccos(a.a+c.c-b.b)/2ac";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
				case 51:
					formula1.Text="b = P-a-c";
					formula2.Text="S = sqr(p(p-a)(p-b)(p-c))";
					formula3.Text="α=arccos(b.b+c.c-a.a)/2bc";
					formula4.Text="β=arccos(a.a+c.c-b.b)/2ac";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
				case 52:
					formula1.Text="a = P-b-c";
					formula2.Text="S = sqr(p(p-a)(p-b)(p-c))";
					formula3.Text="α=arccos(b.b+c.c-a.a)/2bc";
					formula4.Text="β=arccos(a.a+c.c-b.b)/2ac";
					formula5.Text="r = 2S/P";
					formula6.Text="R = a/(2sinα)";
					break;
					//----------------------------------------------------Perimeter with two angles
				case 60: //Pαβ
					// Cases 60–62 show the same text, whichever two angles were given.
					formula1.Text="S = (P.P.tgα/2.tgβ/2.tgγ/2)/4";
					formula2.Text="R = S/(sinα.sinβ.sinγ)";
					formula3.Text="a = 2R.sinα";
					formula4.Text="b = 2R.sinβ";
					formula5.Text="c = 2R.sinγ";
					formula6.Text="r = 2S/P";
					break;
				case 61: //Pαγ
					formula1.Text="S = (P.P.tgα/2.tgβ/2.tgγ/2)/4";
					formula2.Text="R = S/(sinα.sinβ.sinγ)";
					formula3.Text="a = 2R.sinα";
					formula4.Text="b = 2R.sinβ";
					formula5.Text="c = 2R.sinγ";
					formula6.Text="r = 2S/P";
					break;
				case 62: //Pβγ
					formula1.Text="S = (P.P.tgα/2.tgβ/2.tgγ/2)/4";
					formula2.Text="R = S/(sinα.sinβ.sinγ)";
					formula3.Text="a = 2R.sinα";
					formula4.Text="b = 2R.sinβ";
					formula5.Text="c = 2R.sinγ";
					formula6.Text="r = 2S/P";
					break;
			}
		}
		//----------------------------------------------------------------------------------
		public void clearPan()
		{
			// Placeholder text shown after a rejected input.
			formula1.Text="...";
			formula2.Text="...";
			formula3.Text="...";
			formula4.Text="...";
			formula5.Text="...";
			formula6.Text="...";
		}
		//----------------------------------------------------------------------------------
		public void textBoxWrite(float surf,float perim,float a,float b,float c, float alfa, float beta, float gama
			,float r, float R, float Surface, float P)
		{
			// Writes the ten values in arrElements order, with lengths rounded to accuracySide
			// places and angles to accuracyGrad places. They are formatted with Globals.NFI so
			// that initElements can parse them back. With accuracySide 4, a = 2.00000012 is
			// written as "2".
			this.arrElements[0].Text=Math.Round(a, accuracySide).ToString(Globals.NFI);
			this.arrElements[1].Text=Math.Round(b, accuracySide).ToString(Globals.NFI);
			this.arrElements[2].Text=Math.Round(c, accuracySide).ToString(Globals.NFI);
			this.arrElements[3].Text=Math.Round(alfa, accuracyGrad).ToString(Globals.NFI);
			this.arrElements[4].Text=Math.Round(beta, accuracyGrad).ToString(Globals.NFI);
			this.arrElements[5].Text=Math.Round(gama, accuracyGrad).ToString(Globals.NFI);
			this.arrElements[6].Text=Math.Round(r, accuracySide).ToString(Globals.NFI);
			this.arrElements[7].Text=Math.Round(R, accuracySide).ToString(Globals.NFI);
			this.arrElements[8].Text=Math.Round(Surface, accuracySide).ToString(Globals.NFI);
			this.arrElements[9].Text=Math.Round(P, accuracySide).ToString(Globals.NFI);
		}
		/// <summary>
		/// Same write-back as textBoxWrite without its two leading parameters, for callers that
		/// hold only the ten values.
		/// </summary>
		public void textBoxUpload(float a,float b,float c, float alfa, float beta, float gama
			,float r, float R, float Surface, float P)
		{
			this.arrElements[0].Text=Math.Round(a, accuracySide).ToString(Globals.NFI);
			this.arrElements[1].Text=Math.Round(b, accuracySide).ToString(Globals.NFI);
			this.arrElements[2].Text=Math.Round(c, accuracySide).ToString(Globals.NFI);
			this.arrElements[3].Text=Math.Round(alfa, accuracyGrad).ToString(Globals.NFI);
			this.arrElements[4].Text=Math.Round(beta, accuracyGrad).ToString(Globals.NFI);
			this.arrElements[5].Text=Math.Round(gama, accuracyGrad).ToString(Globals.NFI);
			this.arrElements[6].Text=Math.Round(r, accuracySide).ToString(Globals.NFI);
			this.arrElements[7].Text=Math.Round(R, accuracySide).ToString(Globals.NFI);
			this.arrElements[8].Text=Math.Round(Surface, accuracySide).ToString(Globals.NFI);
			this.arrElements[9].Text=Math.Round(P, accuracySide).ToString(Globals.NFI);
		}
		/// <summary>
		/// Reads each message text from Config under the "System" section for
		/// Config.currentLanguage. The static strings change for every instance; the private ones
		/// change only for this one.
		/// </summary>
		private void ChangeLanguage()
		{
			mBoxCos = Config.GetExternalValue("Cos", "System", Config.currentLanguage);
			mBoxSin = Config.GetExternalValue("Sin", "System", Config.currentLanguage);
			mMessage = Config.GetExternalValue("TrgmMessage", "System", Config.currentLanguage);
			mBox1  = Config.GetExternalValue("TrgmBox1", "System", Config.currentLanguage);
			mBox2  = Config.GetExternalValue("TrgmBox2", "System", Config.currentLanguage);
			mBox3  = Config.GetExternalValue("TrgmBox3", "System", Config.currentLanguage);
			mBox4  = Config.GetExternalValue("TrgmBox4", "System", Config.currentLanguage);
			mBox5  = Config.GetExternalValue("TrgmBox5", "System", Config.currentLanguage);
			mBox6  = Config.GetExternalValue("TrgmBox6", "System", Config.currentLanguage);
			mBoxCase = Config.GetExternalValue("Case", "System", Config.currentLanguage);
		}
	}
}
