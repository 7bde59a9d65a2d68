/*
 * Keeps two rectangle sides read from two text boxes, colours those boxes by whether each side is
 * usable, and writes surface and perimeter to two labels. A caller passes the same boxes and
 * labels to EnoughElemnets on each change. That call re-reads the sides, sets butAktiv (which
 * ButAktivate returns) only when both sides are non-zero, and on request recolours the boxes with
 * Validate. RectanguleCalculate uses the sides from the last read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EldeLix
{
	public class Rectangle
	{
			public TextBox[] arrTB;
			public float a;
			public float b;
			public float surf;
			public float perim;
			private int accuracyGrad = 2;
			private int accuracySide = 4; 
			private TextBox[] arrElements = new TextBox[2];
			public System.Drawing.Color ready = System.Drawing.Color.DarkMagenta;
			public System.Drawing.Color notReady = System.Drawing.Color.Plum; 
			public bool isBlue=false;
			public bool butAktiv = false;
			public System.Windows.Forms.Label surfaceL = new Label();
			public System.Windows.Forms.Label perimeterL = new Label();
			
			public Rectangle(System.Windows.Forms.TextBox a, System.Windows.Forms.TextBox b, System.Windows.Forms.Label surf, System.Windows.Forms.Label perim)
			{
				InitElemnets(a, b, surf,perim);
			}

			public int AccuracyGrad
			{
				get { return accuracyGrad; }
				set	{ accuracyGrad = value; }
			}
			public int AccuracySide
			{
				get { return accuracySide; }
				set	{ accuracySide = value; }
			}

			/// <summary>
			/// Empty text counts as 0. Text that double.Parse rejects shows the exception's
			/// message, and any side not yet parsed keeps its earlier value. arrTB is made anew
			/// only when both parses succeed.
			/// </summary>
			public void InitElemnets (System.Windows.Forms.TextBox a, System.Windows.Forms.TextBox b, System.Windows.Forms.Label surf, System.Windows.Forms.Label perim)
			{
				try
				{
					arrElements[0]=a; arrElements[1]=b;
					surfaceL = surf;
					perimeterL = perim;

					if (a.Text != string.Empty ) 
						this.a = (float)double.Parse(a.Text);
					else  this.a = 0;

					if (b.Text != string.Empty ) 
						this.b = (float)double.Parse(b.Text);
					else  this.b = 0;

					arrTB = new TextBox[2];
				}
				catch (Exception e)
				{
					System.Windows.Forms.MessageBox.Show(e.Message);
				}
			}
			public void EnoughElemnets (System.Windows.Forms.TextBox a, System.Windows.Forms.TextBox b,System.Windows.Forms.Label surf, System.Windows.Forms.Label perim, bool bOkFlag)
			{
				bool bEnough = false;
				InitElemnets (a, b, surf, perim);
				// Clearing arrTB first means a side that has become 0 is no longer marked ready.
				for (int i=0; i<arrTB.Length; i++)   arrTB[i] = null;
				if  (this.a != 0 && this.b != 0 )
				{
					bEnough = true;
					this.butAktiv = true;
					arrTB[0] = a; arrTB[1] = b;
				}
				else
				{
					bEnough = false;
					this.butAktiv = false;
				}

				if (bOkFlag)
					this.Validate(bEnough);
			}
			/// <summary>
			/// Empty or 0 gives black and any other number gives Plum. A box that arrTB holds then
			/// turns DarkMagenta, and any other box turns black when isBlue is false. A parse error
			/// ends the loop without a message.
			/// </summary>
			public void Validate(bool isBlue)
			{
				try
				{
					for (int i=0; i<arrElements.Length; i++)
					{
						if (arrElements[i].Text == string.Empty )
							arrElements[i].BackColor = System.Drawing.Color.Black;
						else if (double.Parse(arrElements[i].Text) != 0 ) arrElements[i].BackColor = notReady;
						else arrElements[i].BackColor = System.Drawing.Color.Black;
						
						for (int x=0; x<arrTB.Length; x++)
						{
							if (arrElements[i] == arrTB[x]) 
							{ 
								arrElements[i].BackColor = ready;
								break;
							}
							else if  (!isBlue) arrElements[i].BackColor = System.Drawing.Color.Black;
						}
					}
				}
				catch (Exception )
				{}
			}
			/// <summary>
			/// Example: a = 3 and b = 4.5 give S = 13.5 and P = 15, both rounded to AccuracySide
			/// decimals (4 by default).
			/// </summary>
			public void RectanguleCalculate()
			{
				surf =  a*b;
				perim =  2*a + 2*b;
				surfaceL.Text= "S = " + System.Math.Round(surf, accuracySide); 
				perimeterL.Text = "P = " + System.Math.Round(perim, accuracySide);
			}
			public bool ButAktivate()
			{
				return butAktiv;
			}
	}
}
