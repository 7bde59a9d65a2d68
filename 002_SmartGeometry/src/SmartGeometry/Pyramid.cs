/*
 * Solves a right pyramid with a square base (baseAngles 4) or a triangular base (any other value)
 * from any two known measures, and fills in the rest. The measures live in myArr, in the slot
 * order set by the constructor. Callers store inputs with itemSetValue. FoundMethod then picks the
 * first known pair it recognises, and Calculate derives each missing measure in dependency order
 * through the Calc_ helpers, writing back into the same array. Validate then flags every nonzero
 * slot, and itemGetValue reads rounded results; ChangeLanguage loads the localized message strings
 * once, at construction.
 */
using System;
using OpenNETCF.Windows.Forms;
using OpenNETCF.WindowsCE;
using System.Drawing;
using System.Collections;

namespace SmartGeometry 
{
	/// <summary>
	/// Holds one pyramid's measures and the solver; every calculation reads and writes the shared
	/// myArr slots by fixed index, so slot meaning must stay in step with the constructor's itemAdd
	/// order.
	/// </summary>
	public class Pyramid
	{
		/// <summary>
		/// Capacity of myArr; the constructor fills 11 slots (0 to 10), so index 11 is never
		/// assigned by itemAdd, while ResetAll and Validate still loop over all 12.
		/// </summary>
		public const int arrsize = 12;
		public string mBox1;
		public string mBox2;
		public string mBox3;
		public string mBox4;
		public string mBox5;
		public string mBox6;
		public string msg1;
		public string msg2;
		public string msg3;
		public string msg4_3;
		public string msg4_4; 
		public string msg5_3;
		public string msg5_4;
		public string msg6;
		/// <summary>
		/// Base shape selector: 4 takes the square formulas, any other value takes the triangular
		/// ones.
		/// </summary>
		public int baseAngles = 0;
		/// <summary>
		/// Next slot itemAdd writes to; the constructor resets it to 0 before adding, so slots
		/// follow call order.
		/// </summary>
		private int itemIndex = 0;
        private item temp = new item();
		/// <summary>
		/// Receives the same items as myArr, in the same order, through itemAdd.
		/// </summary>
		public ArrayList myList = new ArrayList();
        public item[] myArr = new item[arrsize];
		public BaseLook BView = new BaseLook();

		/// <summary>
		/// Loads the localized strings first, then registers the 11 measures with value 0 and not
		/// valid; slot order is BSide 0, PHeight 1, Alpha 2, BDiag 3, PLine 4, SBase 5, PVolume 6,
		/// SPyramid 7, Beta 8, Gama 9, Apothem 10.
		/// </summary>
		public Pyramid(int angles)
		{
            ChangeLanguage();
			baseAngles = angles;
			itemIndex = 0;
			itemAdd("BSide", false, 0.0f);
			itemAdd("PHeight", false, 0.0f);
			itemAdd("Alpha", false, 0.0f);
			itemAdd("BDiag", false, 0.0f);
			itemAdd("PLine", false, 0.0f);
			itemAdd("SBase", false, 0.0f);
			itemAdd("PVolume", false, 0.0f);
			itemAdd("SPyramid", false, 0.0f);
			itemAdd("Beta", false, 0.0f);
			itemAdd("Gama", false, 0.0f);
			itemAdd("Apothem", false, 0.0f);
		}

		/// <summary>
		/// Writes the shared temp into the next free slot of myArr and appends it to myList, then
		/// advances itemIndex; calling it more than arrsize times overruns myArr.
		/// </summary>
		public void itemAdd(string name, bool select, float val)
		{
			temp.iName = name;
			temp.iValue = val;
			temp.isValid = select;
			myArr[itemIndex] = temp;
			myList.Add(temp);
			itemIndex++;
		}

		/// <summary>
		/// Rounds to the given number of fractional digits through Math.Round on a double, so round
		/// must lie between 0 and 15; for example 1.7320508 with round 2 gives 1.73.
		/// </summary>
		public float itemGetValue(int index, int round) 
		{
			return (float)Math.Round(myArr[index].iValue, round);
		}
		
		/// <summary>
		/// An empty string clears the slot to 0, which FoundMethod treats as unknown; otherwise the
		/// text goes through float.Parse with the current culture, which throws on non-numeric or
		/// null input.
		/// </summary>
		public virtual void itemSetValue(int index, string val)
		{
			if(val != string.Empty)
			{
				myArr[index].iValue = float.Parse(val);

				item temp = (item)myList[0];
				temp.iValue = 0;
			}
			else
				myArr[index].iValue = 0.0f;
		}

		/// <summary>
		/// Tries the known input pairs in a fixed priority and solves with the first pair whose two
		/// slots are both nonzero, returning its method number, or 0 when no pair matches and
		/// nothing is computed. Because all derived slots become nonzero after a solve, callers
		/// must clear the unused values (ResetAll) before entering a new pair, or an older pair
		/// earlier in this list can win.
		/// </summary>
		public int FoundMethod()
		{
			// Side and height are tried before any other pair, so with side 2 and height 1 method
			// 1 runs even if other slots also hold values.
			if(myArr[0].iValue != 0.0f && myArr[1].iValue != 0.0f) 
			{
				Calculate(1);
				return 1;
			}
			if(myArr[3].iValue != 0.0f && myArr[1].iValue != 0.0f) 
			{
				Calculate(2);
				return 2;
			}
			if(myArr[2].iValue != 0.0f && myArr[1].iValue != 0.0f) 
			{
				Calculate(3);
				return 3;
			}
			if(myArr[2].iValue != 0.0f && myArr[4].iValue != 0.0f) 
			{
				Calculate(4);
				return 4;
			}
			if(myArr[2].iValue != 0.0f && myArr[3].iValue != 0.0f) 
			{
				Calculate(5);
				return 5;
			}
			if(myArr[2].iValue != 0.0f && myArr[0].iValue != 0.0f)
			{
				Calculate(6);
				return 6;
			}
			if(myArr[0].iValue != 0.0f && myArr[4].iValue != 0.0f) 
			{
				Calculate(7);
				return 7;
			}
			if(myArr[3].iValue != 0.0f && myArr[4].iValue != 0.0f) 
			{
				Calculate(8);
				return 8;
			}
			if(myArr[4].iValue != 0.0f && myArr[1].iValue != 0.0f) 
			{
				Calculate(9);
				return 9;
			}
			if(myArr[8].iValue != 0.0f && myArr[4].iValue != 0.0f)
			{
				Calculate(10);
				return 10;
			}
			if(myArr[8].iValue != 0.0f && myArr[0].iValue != 0.0f)
			{
				Calculate(11);
				return 11;
			}
			if(myArr[8].iValue != 0.0f && myArr[10].iValue != 0.0f)
			{
				Calculate(12);
				return 12;
			}
			if(myArr[8].iValue != 0.0f && myArr[3].iValue != 0.0f) 
			{
				Calculate(13);
				return 13;
			}
			if(myArr[8].iValue != 0.0f && myArr[1].iValue != 0.0f)
			{
				Calculate(14);
				return 14;
			}
			if(myArr[9].iValue != 0.0f && myArr[0].iValue != 0.0f) 
			{
				Calculate(15);
				return 15;
			}
			if(myArr[9].iValue != 0.0f && myArr[1].iValue != 0.0f) 
			{
				Calculate(16);
				return 16;
			}
			if(myArr[9].iValue != 0.0f && myArr[3].iValue != 0.0f) 
			{
				Calculate(17);
				return 17;
			}
			if(myArr[9].iValue != 0.0f && myArr[10].iValue != 0.0f) 
			{
				Calculate(18);
				return 18;
			}
			if(myArr[9].iValue != 0.0f && myArr[4].iValue != 0.0f) 
			{
				Calculate(19);
				return 19;
			}
			if(myArr[10].iValue != 0.0f && myArr[0].iValue != 0.0f) 
			{
				Calculate(20);
				return 20;
			}
			if(myArr[10].iValue != 0.0f && myArr[3].iValue != 0.0f) 
			{
				Calculate(21);
				return 21;
			}
			if(myArr[10].iValue != 0.0f && myArr[1].iValue != 0.0f) 
			{
				Calculate(22);
				return 22;
			}
			if(myArr[10].iValue != 0.0f && myArr[4].iValue != 0.0f) 
			{
				Calculate(23);
				return 23;
			}
			if(myArr[10].iValue != 0.0f && myArr[2].iValue != 0.0f)
			{
				Calculate(24);
				return 24;
			}
			// No recognised pair has both values nonzero; the array is left untouched and not
			// revalidated.
			return 0;
		}
	
		/// <summary>
		/// Inverse of Calc_BDiag: square side = diagonal/√2; triangle side = 2·d/√3, recovering the
		/// side from the triangle's height in slot 3.
		/// </summary>
		private void Calc_BSide()
		{
			if(baseAngles == 4)
				myArr[0].iValue = (float)(Math.Sqrt(2.0f) * myArr[3].iValue / 2.0f);
			else
				myArr[0].iValue = (float)(2 * Math.Sqrt(3.0f) * myArr[3].iValue / 3.0f);
		}
		/// <summary>
		/// For the square, slot 3 is the diagonal a·√2 (side 2 gives 2.828); otherwise it is
		/// √3/2·a, the base triangle's height (side 2 gives 1.732).
		/// </summary>
		private void Calc_BDiag()
		{
			if(baseAngles == 4)
				myArr[3].iValue = (float)(Math.Sqrt(2.0f) * myArr[0].iValue);
			else
				myArr[3].iValue = (float)(Math.Sqrt(3.0f) * myArr[0].iValue / 2.0f);
		}
		/// <summary>
		/// Apothem is the slant height of a lateral face. Square: √(edge² − (a/2)²), side 2 and
		/// edge 1.732 give 1.414. Triangle: √(h² + (d/3)²), using the base inradius d/3.
		/// </summary>
		private void Calc_Aphotem()
		{
			if(baseAngles == 4)
				myArr[10].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue - (myArr[0].iValue / 2.0f) * (myArr[0].iValue / 2.0f));
			else
				myArr[10].iValue = (float)(Math.Sqrt(9.0f * myArr[1].iValue * myArr[1].iValue + myArr[3].iValue * myArr[3].iValue) / 3.0f);
		}
		/// <summary>
		/// Lateral edge from apex to a base corner: √((d/2)² + h²) for the square, √(h² + (2d/3)²)
		/// for the triangle, where 2d/3 is the circumradius. Side 2 and height 1 give √3 ≈ 1.732.
		/// </summary>
		private void Calc_Line()
		{
			if(baseAngles == 4)
				myArr[4].iValue = (float)Math.Sqrt(myArr[3].iValue / 2.0f * (myArr[3].iValue / 2.0f) + myArr[1].iValue * myArr[1].iValue);
			else
				myArr[4].iValue = (float)(Math.Sqrt(9.0f * myArr[1].iValue * myArr[1].iValue + 4.0f * myArr[3].iValue * myArr[3].iValue) / 3.0f);
		}
		/// <summary>
		/// Angle in degrees between a lateral edge and the base, asin(h / edge); needs slots 1 and
		/// 4 already set, and an edge of 0 makes it undefined.
		/// </summary>
		private void Calc_Alpha()
		{
			myArr[2].iValue = (float)(Math.Asin(myArr[1].iValue / myArr[4].iValue) * (180 / Math.PI));
		}
		/// <summary>
		/// Apex angle of a lateral face by the law of cosines on its two edges and base side:
		/// acos(1 − a²/(2L²)). Side 2 and edge √3 give acos(1/3) ≈ 70.53°.
		/// </summary>
		private void Calc_Beta()
		{
			myArr[8].iValue = (float)(Math.Acos(1 - (myArr[0].iValue * myArr[0].iValue) / (2 * myArr[4].iValue * myArr[4].iValue)) * (180 / Math.PI));
		}
		/// <summary>
		/// Angle in degrees between a lateral face and the base, atan(h / inradius), with inradius
		/// a/2 for the square and d/3 for the triangle; side 2 and height 1 give 45°.
		/// </summary>
		private void Calc_Gama()
		{
			if(baseAngles == 4)
				myArr[9].iValue = (float)(Math.Atan(myArr[1].iValue / (myArr[0].iValue / 2)) * (180 / Math.PI));
			else
				myArr[9].iValue = (float)(Math.Atan(myArr[1].iValue / (myArr[3].iValue / 3)) * (180 / Math.PI));
		}
		/// <summary>
		/// Base area: a² for the square, a·d/2 for the triangle, so slot 3 must already hold the
		/// triangle height.
		/// </summary>
		private void Calc_SBase()
		{
			if(baseAngles == 4)
				myArr[5].iValue = myArr[0].iValue * myArr[0].iValue;
			else
				myArr[5].iValue = myArr[0].iValue * myArr[3].iValue / 2.0f;
		}
		/// <summary>
		/// Volume = base area · height / 3, so Calc_SBase must run first; base 4 and height 1 give
		/// 1.333.
		/// </summary>
		private void Calc_Volume()
		{
			myArr[6].iValue = myArr[5].iValue * myArr[1].iValue / 3.0f;
		}
		/// <summary>
		/// Lateral area = baseAngles faces, each a·apothem/2, so it needs Calc_Aphotem first; 4 · 2
		/// · 1.414 / 2 ≈ 5.657.
		/// </summary>
		private void Calc_PSurface()
		{
			myArr[7].iValue = baseAngles * myArr[0].iValue * myArr[10].iValue / 2.0f;
		}
	
		/// <summary>
		/// Runs one solving recipe. Each case first derives the base and height measures it lacks,
		/// then calls the Calc_ helpers in an order where every helper's inputs are already set:
		/// edge before Alpha and Beta, apothem before lateral area, base area before volume. Angles
		/// are stored in degrees and converted with π/180 before each trigonometric call.
		/// </summary>
		private void Calculate(int method)
		{
			switch(method)
			{
				// Worked trace for a square with side 2 and height 1: diagonal 2.828, edge 1.732,
				// Alpha 35.26°, Beta 70.53°, Gama 45°, apothem 1.414, base 4, lateral 5.657,
				// volume 1.333.
				case 1://BSide, Hight
					Calc_BDiag();
					Calc_Line();
					Calc_Alpha();
					Calc_Beta();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				case 2://BDiag, Hight
					Calc_BSide();
					Calc_Line();
					Calc_Alpha();
					Calc_Beta();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				case 3://Hight, Alpha
					// Base projection of the edge is h/tan(Alpha); the square's diagonal is twice
					// that, and the triangle's height is 1.5 times that circumradius. Height 1 and
					// Alpha 35.26° give 2.828 for the square.
					if(baseAngles == 4)
						myArr[3].iValue = (float)(2 * (myArr[1].iValue / Math.Tan(myArr[2].iValue * (Math.PI / 180))));
					else
						myArr[3].iValue = (float)(1.5 * (myArr[1].iValue / Math.Tan(myArr[2].iValue * (Math.PI / 180))));

					Calc_BSide();
					Calc_Line();
					Calc_Beta();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// The edge projects onto the base as edge·cos(Alpha), which gives the diagonal or
				// the triangle height with the same factors as case 3.
				case 4://Line, Alpha
					if(baseAngles == 4)
						myArr[3].iValue = (float)(2 * (Math.Cos(myArr[2].iValue * (Math.PI / 180)) * myArr[4].iValue));
					else
						myArr[3].iValue = (float)(1.5 * (Math.Cos(myArr[2].iValue * (Math.PI / 180)) * myArr[4].iValue));
					
					Calc_BSide();

					// Height is the projection times tan(Alpha), with the projection d/2 for the
					// square and 2d/3 for the triangle.
					if(baseAngles == 4)
						myArr[1].iValue = (float)(Math.Tan(myArr[2].iValue * (Math.PI / 180)) * myArr[3].iValue / 2);
					else
						myArr[1].iValue = (float)(Math.Tan(myArr[2].iValue * (Math.PI / 180)) * myArr[3].iValue * 2 / 3);

					Calc_Beta();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				case 5://Alpha, BDiag
					Calc_BSide();
					
					if(baseAngles == 4)
						myArr[1].iValue = (float)(Math.Tan(myArr[2].iValue * (Math.PI / 180)) * myArr[3].iValue / 2);
					else
						myArr[1].iValue = (float)(Math.Tan(myArr[2].iValue * (Math.PI / 180)) * myArr[3].iValue * 2 / 3);

					Calc_Line();
					Calc_Beta();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Same height formula as case 5; Calc_BDiag must run first because it reads slot
				// 3.
				case 6://Alpha, BSide
					Calc_BDiag();

					if(baseAngles == 4)
						myArr[1].iValue = (float)(Math.Tan(myArr[2].iValue * (Math.PI / 180)) * myArr[3].iValue / 2);
					else
						myArr[1].iValue = (float)(Math.Tan(myArr[2].iValue * (Math.PI / 180)) * myArr[3].iValue * 2 / 3);

					Calc_Line();
					Calc_Beta();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				case 7://BSide, Line
					Calc_BDiag();

					// Height from the right triangle of edge, height and projection; an edge
					// shorter than the projection makes the root negative and the result NaN.
					if(baseAngles == 4)
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue / 2 * (myArr[3].iValue / 2));
					else
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue * 2/3 * (myArr[3].iValue * 2 / 3));

					Calc_Alpha();
					Calc_Beta();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				case 8://BDiag, Line
					Calc_BSide();

					if(baseAngles == 4)
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue / 2 * (myArr[3].iValue / 2));
					else
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue * 2 / 3 * (myArr[3].iValue * 2 / 3));

					Calc_Alpha();
					Calc_Beta();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Projection = √(edge² − h²); the square's diagonal is twice it and the triangle
				// height 1.5 times it.
				case 9://Height, Line
					if(baseAngles == 4)
						myArr[3].iValue = (float)(2 * Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[1].iValue * myArr[1].iValue));
					else
						myArr[3].iValue = (float)(1.5 * Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[1].iValue * myArr[1].iValue));

					Calc_BSide();
					Calc_Alpha();
					Calc_Beta();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Side from the lateral face's apex angle by the law of cosines: a² = 2L² −
				// 2L²·cos(Beta); edge √3 and Beta 70.53° give side 2.
				case 10://Beta, Line
					myArr[0].iValue = (float)Math.Sqrt(2 * myArr[4].iValue * myArr[4].iValue - 
						2 * myArr[4].iValue * myArr[4].iValue * Math.Cos(myArr[8].iValue * (Math.PI / 180)));

					Calc_BDiag();

					if(baseAngles == 4)
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue / 2 * (myArr[3].iValue / 2));
					else
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue * 2 / 3 * (myArr[3].iValue * 2 / 3));
					
					Calc_Alpha();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// cot²(Beta/2), written as 1/sin²(Beta/2) − 1; Beta 70.53° gives 2.
				case 11://Beta, BSide
					float cotSq1 = (float)(1 / (Math.Sin((Math.PI / 180) * myArr[8].iValue / 2) * 
						Math.Sin((Math.PI / 180) * myArr[8].iValue / 2)) - 1);

					// Square: h = a·√(cot² − 1)/2, so side 2 with cot² 2 gives height 1; a Beta
					// that makes cot² fall below 1 gives NaN.
					if(baseAngles == 4)
						myArr[1].iValue = myArr[0].iValue * (float)Math.Sqrt(cotSq1 - 1) / 2;
					else
						myArr[1].iValue = myArr[0].iValue * (float)(Math.Sqrt(3 * cotSq1 - 1) / Math.Sqrt(12));

					Calc_BDiag();
					Calc_Line();
					Calc_Alpha();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// The apothem bisects the face's apex angle, so edge = apothem / cos(Beta/2) and
				// side = 2·edge·sin(Beta/2).
				case 12://Beta, Apothem
					myArr[4].iValue = (float)(myArr[10].iValue / Math.Cos((Math.PI / 180) * myArr[8].iValue / 2));
					myArr[0].iValue = (float)(2 * myArr[4].iValue * Math.Sin((Math.PI / 180) * myArr[8].iValue / 2));

					Calc_BDiag();
					if(baseAngles == 4)
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue / 2 * (myArr[3].iValue / 2));
					else
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue * 2 / 3 * (myArr[3].iValue * 2 / 3));

					Calc_Alpha();
					Calc_Gama();
					// Recomputes the apothem from the newly derived side and edge rather than
					// keeping the typed value.
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Side comes from the diagonal first, since the cot² formulas below need slot 0.
				case 13://Beta, BDiag
					Calc_BSide();

					float cotSq2 = (float)(1 / (Math.Sin((Math.PI / 180) * myArr[8].iValue / 2) * 
						Math.Sin((Math.PI / 180) * myArr[8].iValue / 2)) - 1);

					if(baseAngles == 4)
						myArr[1].iValue = myArr[0].iValue * (float)Math.Sqrt(cotSq2 - 1) / 2;
					else
						myArr[1].iValue = myArr[0].iValue * (float)(Math.Sqrt(3 * cotSq2 - 1) / Math.Sqrt(12));

					Calc_Line();
					Calc_Alpha();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Inverse of case 11: side = 2h/√(cot² − 1) for the square, √12·h/√(3·cot² − 1)
				// for the triangle.
				case 14://Beta, Hight
					float cotSq3 = (float)(1 / (Math.Sin((Math.PI / 180) * myArr[8].iValue / 2) * 
						Math.Sin((Math.PI / 180) * myArr[8].iValue / 2)) - 1);

					if(baseAngles == 4)
						myArr[0].iValue = (float)(2 * myArr[1].iValue / Math.Sqrt(cotSq3 - 1));
					else
						myArr[0].iValue = (float)(Math.Sqrt(12) * myArr[1].iValue / Math.Sqrt(3 * cotSq3 - 1));

					Calc_BDiag();
					Calc_Line();
					Calc_Alpha();
					Calc_Gama();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Height = inradius · tan(Gama), with inradius a/2 for the square and a/(2√3) for
				// the triangle.
				case 15://Gama, BSide
					Calc_BDiag();
					
					if(baseAngles == 4)
						myArr[1].iValue = (float)(myArr[0].iValue / 2 * Math.Tan((Math.PI / 180) * myArr[9].iValue));
					else
						myArr[1].iValue = (float)(myArr[0].iValue / (2 * Math.Sqrt(3)) * Math.Tan((Math.PI / 180) * myArr[9].iValue));

					Calc_Line();
					Calc_Alpha();
					Calc_Beta();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Inradius = h/tan(Gama); the side is twice it for the square and 2√3 times it for
				// the triangle.
				case 16://Gama, Hight
					if(baseAngles == 4)
						myArr[0].iValue = (float)(2 * (myArr[1].iValue / Math.Tan((Math.PI / 180) * myArr[9].iValue)));
					else
						myArr[0].iValue = (float)(2 * Math.Sqrt(3) * (myArr[1].iValue / Math.Tan((Math.PI / 180) * myArr[9].iValue)));
					
					Calc_BDiag();
					Calc_Line();
					Calc_Alpha();
					Calc_Beta();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Triangle branch uses the height in slot 3 directly, with inradius d/3.
				case 17://Gama, BDiag
					Calc_BSide();
					
					if(baseAngles == 4)
						myArr[1].iValue = (float)(myArr[0].iValue / 2 * Math.Tan((Math.PI / 180) * myArr[9].iValue));
					else
						myArr[1].iValue = (float)(myArr[3].iValue / 3 * Math.Tan((Math.PI / 180) * myArr[9].iValue));

					Calc_Line();
					Calc_Alpha();
					Calc_Beta();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Apothem is the hypotenuse over the inradius, so height = apothem·sin(Gama); the
				// side then follows as in case 16.
				case 18://Gama, Apothem
					myArr[1].iValue = (float)(myArr[10].iValue * Math.Sin((Math.PI / 180) * myArr[9].iValue));
					if(baseAngles == 4)
						myArr[0].iValue = (float)(2 * (myArr[1].iValue / Math.Tan((Math.PI / 180) * myArr[9].iValue)));
					else
						myArr[0].iValue = (float)(2 * Math.Sqrt(3) * (myArr[1].iValue / Math.Tan((Math.PI / 180) * myArr[9].iValue)));
					
					Calc_BDiag();
					Calc_Line();
					Calc_Alpha();
					Calc_Beta();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Square: a² = 4L²/(2 + tan²Gama); edge √3 and Gama 45° give 4·3/3 = 4, so side 2.
				case 19://Gama, Line
					if(baseAngles == 4)
						myArr[0].iValue = (float)Math.Sqrt(4 * myArr[4].iValue * myArr[4].iValue / (2 + Math.Tan((Math.PI / 180) * myArr[9].iValue) * Math.Tan((Math.PI / 180) * myArr[9].iValue)));
					else
						myArr[0].iValue = (float)Math.Sqrt(12 * myArr[4].iValue * myArr[4].iValue / (4 + Math.Tan((Math.PI / 180) * myArr[9].iValue) * Math.Tan((Math.PI / 180) * myArr[9].iValue)));
					
					Calc_BDiag();

					if(baseAngles == 4)
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue / 2 * (myArr[3].iValue / 2));
					else
						myArr[1].iValue = (float)Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[3].iValue * 2 / 3 * (myArr[3].iValue * 2 / 3));

					Calc_Alpha();
					Calc_Beta();
					Calc_Aphotem();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Height from apothem and inradius: √(m² − (a/2)²) for the square, √(m² − a²/12)
				// for the triangle.
				case 20://Apothem, BSide
					if(baseAngles == 4)
						myArr[1].iValue = (float)Math.Sqrt(myArr[10].iValue * myArr[10].iValue -  myArr[0].iValue / 2 * (myArr[0].iValue / 2));
					else
						myArr[1].iValue = (float)Math.Sqrt(myArr[10].iValue * myArr[10].iValue -  myArr[0].iValue * myArr[0].iValue / 12);

					Calc_BDiag();
					Calc_Line();
					Calc_Alpha();
					Calc_Beta();
					Calc_Gama();
					// No Calc_Aphotem here: the typed apothem is kept, because it was an input.
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				case 21://Apothem, BDiag
					Calc_BSide();
					
					if(baseAngles == 4)
						myArr[1].iValue = (float)Math.Sqrt(myArr[10].iValue * myArr[10].iValue -  myArr[0].iValue / 2 * (myArr[0].iValue / 2));
					else
						myArr[1].iValue = (float)Math.Sqrt(myArr[10].iValue * myArr[10].iValue -  myArr[3].iValue / 3 * (myArr[3].iValue / 3));

					Calc_Line();
					Calc_Alpha();
					Calc_Beta();
					Calc_Gama();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				case 22://Apothem, Hight
					if(baseAngles == 4)
						myArr[0].iValue = (float)(2 * Math.Sqrt(myArr[10].iValue * myArr[10].iValue -  myArr[1].iValue * myArr[1].iValue));
					else
						myArr[0].iValue = (float)Math.Sqrt(12 * (myArr[10].iValue * myArr[10].iValue -  myArr[1].iValue * myArr[1].iValue));
					
					Calc_BDiag();
					Calc_Line();
					Calc_Alpha();
					Calc_Beta();
					Calc_Gama();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Half a side is √(L² − m²) in the lateral face's right triangle, so this line has
				// no base-shape branch.
				case 23://Apothem, Line
					myArr[0].iValue = (float)(2 * Math.Sqrt(myArr[4].iValue * myArr[4].iValue -  myArr[10].iValue * myArr[10].iValue));
					
					Calc_BDiag();
					
					if(baseAngles == 4)
						myArr[1].iValue = (float)Math.Sqrt(myArr[10].iValue * myArr[10].iValue -  myArr[0].iValue / 2 * (myArr[0].iValue / 2));
					else
						myArr[1].iValue = (float)Math.Sqrt(myArr[10].iValue * myArr[10].iValue -  myArr[3].iValue / 3 * (myArr[3].iValue / 3));

					Calc_Alpha();
					Calc_Beta();
					Calc_Gama();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
				// Square: d² = 8m²/(2·tan²Alpha + 1); apothem 1.414 and Alpha 35.26° (tan² 0.5)
				// give d² = 8, d = 2.828.
				case 24://Apothem, Alpha
					if(baseAngles == 4)
						myArr[3].iValue = (float)Math.Sqrt(8 * myArr[10].iValue * myArr[10].iValue / (2 * Math.Tan((Math.PI / 180) * myArr[2].iValue) * Math.Tan((Math.PI / 180) * myArr[2].iValue) + 1)) ; 
					else
						myArr[3].iValue = (float)Math.Sqrt(9 * myArr[10].iValue * myArr[10].iValue / (4 * Math.Tan((Math.PI / 180) * myArr[2].iValue) * Math.Tan((Math.PI / 180) * myArr[2].iValue) + 1)) ; 

					Calc_BSide();
					
					if(baseAngles == 4)
						myArr[1].iValue = (float)Math.Sqrt(myArr[10].iValue * myArr[10].iValue -  myArr[0].iValue / 2 * (myArr[0].iValue / 2));
					else
						myArr[1].iValue = (float)Math.Sqrt(myArr[10].iValue * myArr[10].iValue -  myArr[3].iValue / 3 * (myArr[3].iValue / 3));
					
					Calc_Line();
					Calc_Beta();
					Calc_Gama();
					Calc_SBase();
					Calc_PSurface();
					Calc_Volume();
					break;
			}
			// Refreshes the validity flags for the values just derived, so every case ends with
			// the same flag rule.
			Validate();
		}

		/// <summary>
		/// Clears every slot to 0 and not valid, so FoundMethod sees no known pair until new inputs
		/// are stored.
		/// </summary>
		public void ResetAll()
		{
			for(int i = 0; i < arrsize; i++)
			{
				myArr[i].iValue = 0;
				myArr[i].isValid = false;
			}
		}

		/// <summary>
		/// A slot counts as valid only when its value is nonzero; a derived value of exactly 0 is
		/// flagged the same as an empty one.
		/// </summary>
		public void Validate()
		{
			for(int i = 0; i < arrsize; i++)
			{
				if(myArr[i].iValue != 0)
					myArr[i].isValid = true;
				else
					myArr[i].isValid = false;
			}
		}

        /// <summary>
        /// Fills the message fields through Config.GetExternalValue, using each field's key, the
        /// "System" argument and Config.currentLanguage; it runs only from the constructor, so a
        /// later language switch needs a new Pyramid.
        /// </summary>
        private void ChangeLanguage()
        {
            msg1 = Config.GetExternalValue("PirmBox1", "System", Config.currentLanguage);
            msg2 = Config.GetExternalValue("PirmBox2", "System", Config.currentLanguage);
            msg3 = Config.GetExternalValue("PirmBox3", "System", Config.currentLanguage);
            msg4_3 = Config.GetExternalValue("PirmBox4_3", "System", Config.currentLanguage);
            msg4_4 = Config.GetExternalValue("PirmBox4_4", "System", Config.currentLanguage);
            msg5_3 = Config.GetExternalValue("PirmBox5_3", "System", Config.currentLanguage);
            msg5_4 = Config.GetExternalValue("PirmBox5_4", "System", Config.currentLanguage);
            msg6 = Config.GetExternalValue("PirmBox6", "System", Config.currentLanguage);
            mBox1 = Config.GetExternalValue("TmBox1", "System", Config.currentLanguage);
            mBox2 = Config.GetExternalValue("TmBox2", "System", Config.currentLanguage);
            mBox3 = Config.GetExternalValue("TmBox3", "System", Config.currentLanguage);
            mBox4 = Config.GetExternalValue("TmBox4", "System", Config.currentLanguage);
            mBox5 = Config.GetExternalValue("TmBox5", "System", Config.currentLanguage);
            mBox6 = Config.GetExternalValue("TmBox6", "System", Config.currentLanguage);
        }
	}
	
	/// <summary>
	/// Holds two colors, isRdy and notRdy, exposed to callers through Pyramid.BView.
	/// </summary>
	public class BaseLook
	{
		public Color isRdy = Color.DarkMagenta;
		public Color notRdy = Color.Plum;

		public BaseLook()
		{}
	}
}
