/*
 * Exercises the geometry window figure by figure against a window started fresh after the registry
 * is cleared. Most tests write into a panel's private text boxes, press Calculate through its
 * handler with message boxes answered Yes, and check the filled boxes and labels. Others use the
 * user's path: they focus a box and click keypad buttons, or click whatever control lies at the
 * Calculate spot. Combo indexes 0 to 8 select triangle, rectangle, parallelogram, trapezium,
 * circle, ellipse, ring and the two pyramids, as the File menu test confirms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SmartGeometry;
using Xunit;

namespace ZENNODORGeometry.Tests
{
	/// <summary>Issue 4: the window, each figure solved through Geometry, the keypad, Clear, Formulas, Settings, the File menu.</summary>
	[Collection("Geometry")]
	public class FigureTests : IDisposable
	{
		/// <summary>
		/// xUnit builds the class once per test, so each test gets its own window, which Dispose
		/// closes.
		/// </summary>
		Geometry g;

		public FigureTests()
		{
			Install.ClearRegistry();
			g = Install.Start();
		}

		public void Dispose()
		{
			g.Close();
		}

		void Choose(int figure)
		{
			((ComboBox)Install.Get(g, "combo")).SelectedIndex = figure;
		}

		TextBox Box(string panel, string box)
		{
			return (TextBox)Install.Get(Install.Get(g, panel), box);
		}

		/// <summary>Moves the mouse over a panel's picture at x, y.</summary>
		void Hover(string panel, string picture, int x, int y)
		{
			// OnMouseMove is protected and so is invoked by reflection. DoEvents runs any focus
			// change before the test reads keyB.txtBoxRef.
			Install.Call(Install.Get(Install.Get(g, panel), picture), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
			Application.DoEvents();
		}

		bool CalculateEnabled()
		{
			return ((Button)Install.Get(g, "butOK")).Enabled;
		}

		List<string> Calculate()
		{
			// Returns the texts of the message boxes shown during the click; an empty list means
			// none appeared.
			return Install.Answering(DialogResult.Yes, delegate { Install.Click(g, "butOK_Click"); });
		}

		/// <summary>Clicks whatever the window shows at the Calculate button's place.</summary>
		List<string> ClickAtCalculate()
		{
			// Skipping invisible controls means the one actually shown at that point gets the
			// click.
			Control at = g.GetChildAtPoint(new Point(10, 30), GetChildAtPointSkip.Invisible);
			return Install.Answering(DialogResult.Yes, delegate { Install.Call(at, "OnClick", EventArgs.Empty); });
		}

		/// <summary>Puts the focus in box and presses keys on the keypad.</summary>
		void Type(TextBox box, string keys)
		{
			// DoEvents delivers the focus events first, and the assertion stops the test if they
			// did not retarget the keypad.
			box.Focus();
			Application.DoEvents();
			Assert.Same(box, g.keyB.txtBoxRef);
			foreach (char k in keys)
				foreach (Control key in g.keyB.Controls)
					if (key.Text == k.ToString())
						((Button)key).PerformClick();
		}

		[Fact]
		public void StartShowsTriangleKeypadAndButtonsInsideTheTrial()
		{
			Assert.Equal("zennoDor Geometry", g.Text);
			Assert.Equal("Triangle", ((ComboBox)Install.Get(g, "combo")).Text);
			Assert.Contains(g.keyB, g.Controls.Cast());
			Assert.NotNull(((PictureBox)Install.Get(g, "imageCalc")).Image);
			Assert.NotNull(((PictureBox)Install.Get(g, "imageClear")).Image);
			Assert.Equal("TRIAL", Install.Program().GetValue("KEY"));
			Assert.True(Registry.REGISTERED);
		}

		[Fact]
		public void TriangleFromThreeSidesFillsTheRestAndShowsTheFormulas()
		{
			Box("triangleP", "aTB").Text = "3";
			Box("triangleP", "bTB").Text = "4";
			Box("triangleP", "cTB").Text = "5";
			Assert.True(CalculateEnabled());
			Assert.Empty(Calculate());
			// For a 3-4-5 right triangle: angles 36.87, 53.13 and 90; Heron with p = 6 gives
			// √(6·3·2·1) = 6; r = S/p = 1; R = c/2 = 2.5; perimeter 12.
			Assert.Equal("36.87", Box("triangleP", "alfaTB").Text);
			Assert.Equal("53.13", Box("triangleP", "betaTB").Text);
			Assert.Equal("90", Box("triangleP", "gamaTB").Text);
			Assert.Equal("1", Box("triangleP", "rTB").Text);
			Assert.Equal("2.5", Box("triangleP", "RTB").Text);
			Assert.Equal("6", Box("triangleP", "sTB").Text);
			Assert.Equal("12", Box("triangleP", "pTB").Text);
			Assert.Equal("S = sqr(p(p-a)(p-b)(p-c))", Install.Text(g, "frm1"));
			Assert.True(((Label)Install.Get(g, "frm1")).Visible);
		}

		[Fact]
		public void TriangleFromTwoSidesAndTheAngleBetween()
		{
			Box("triangleP", "aTB").Text = "3";
			Box("triangleP", "bTB").Text = "4";
			Box("triangleP", "gamaTB").Text = "90";
			Assert.Empty(Calculate());
			// With γ = 90, c = √(9+16) = 5.
			Assert.Equal("5", Box("triangleP", "cTB").Text);
			Assert.Equal("S = a.b.sinγ/2", Install.Text(g, "frm1"));
		}

		[Fact]
		public void Rectangle()
		{
			Choose(1);
			Box("rectangleP", "tbA").Text = "3";
			Box("rectangleP", "tbB").Text = "4";
			Calculate();
			// 3×4 = 12 and 2·(3+4) = 14.
			Assert.Equal("S = 12", Install.Text(g, "labSurf"));
			Assert.Equal("P = 14", Install.Text(g, "labPerim"));
		}

		[Fact]
		public void Parallelogram()
		{
			Choose(2);
			Box("parallelogramP", "tbA").Text = "4";
			Box("parallelogramP", "tbB").Text = "3";
			Box("parallelogramP", "tbAlfa").Text = "30";
			Calculate();
			// 4·3·sin30° = 6, and the perimeter is 2·(4+3) = 14.
			Assert.Equal("S = 6", Install.Text(g, "labSurf"));
			Assert.Equal("P = 14", Install.Text(g, "labPerim"));
		}

		[Fact]
		public void ParallelogramAreaAt45Degrees()
		{
			Choose(2);
			Box("parallelogramP", "tbA").Text = "10";
			Box("parallelogramP", "tbB").Text = "10";
			Box("parallelogramP", "tbAlfa").Text = "45";
			Calculate();
			// 10·10·sin45° ≈ 70.71068, shown to four places.
			Assert.Equal("S = 70.7107", Install.Text(g, "labSurf"));
		}

		[Fact]
		public void ParallelogramFromSidesAndAHeightGetsItsAngles()
		{
			Choose(2);
			Box("parallelogramP", "tbA").Text = "5";
			Box("parallelogramP", "tbHa").Text = "3";
			Box("parallelogramP", "tbB").Text = "6";
			Calculate();
			// sin α = ha/b = 3/6, so α = 30 and the adjacent angle is 180 − 30 = 150.
			Assert.Equal("30", Box("parallelogramP", "tbAlfa").Text);
			Assert.Equal("150", Box("parallelogramP", "tbBeta").Text);
		}

		[Fact]
		public void Trapecium()
		{
			Choose(3);
			Box("trapeciumP", "tbA").Text = "6";
			Box("trapeciumP", "tbB").Text = "2";
			Box("trapeciumP", "tbH").Text = "3";
			Calculate();
			// 12 is (6+2)/2·3, that trapezium's area.
			Assert.Equal("12", Box("trapeciumP", "tbAlf1").Text);
		}

		[Fact]
		public void TrapeciumWithADiagonalGetsItsSidesTheOtherDiagonalAndTheirAngle()
		{
			Choose(3);
			Box("trapeciumP", "tbA").Text = "6";
			Box("trapeciumP", "tbB").Text = "2";
			Box("trapeciumP", "tbH").Text = "3";
			Box("trapeciumP", "tbD1").Text = "5";
			Calculate();
			// Each leg overhangs (6−2)/2 = 2, so a leg is √(4+9) ≈ 3.6056, and a diagonal spans
			// 2+2 = 4, giving √(16+9) = 5.
			Assert.Equal("3.6056", Box("trapeciumP", "tbLr").Text);
			Assert.Equal("5", Box("trapeciumP", "tbD2").Text);
			Install.Click(g, "butClear_Click");

			// Midline 4 with b = 2 implies a = 6 again. Each diagonal makes atan(3/4) ≈ 36.87°
			// with the base, so the diagonals meet at 73.74°.
			Box("trapeciumP", "tbM").Text = "4";
			Box("trapeciumP", "tbH").Text = "3";
			Box("trapeciumP", "tbB").Text = "2";
			Box("trapeciumP", "tbD2").Text = "5";
			Calculate();
			Assert.Equal("3.6056", Box("trapeciumP", "tbRr").Text);
			Assert.Equal("5", Box("trapeciumP", "tbD1").Text);
			Assert.Equal("73.74", Box("trapeciumP", "tbTita").Text);
		}

		[Fact]
		public void RightAngledTrapeciumGetsItsRightAngle()
		{
			Choose(3);
			Box("trapeciumP", "tbA").Text = "5";
			Box("trapeciumP", "tbB").Text = "2";
			Box("trapeciumP", "tbH").Text = "4";
			Box("trapeciumP", "tbLr").Text = "5";
			Calculate();
			// The bases differ by 3 and the slanted leg is 5, so its rise is √(25−9) = 4 = h; the
			// other leg equals the height and stands at 90.
			Assert.Equal("4", Box("trapeciumP", "tbRr").Text);
			Assert.Equal("90", Box("trapeciumP", "tbBeta").Text);
		}

		[Fact]
		public void Circle()
		{
			Choose(4);
			Box("circleP", "tbR").Text = "2";
			Calculate();
			// With r = 2, d = 4, and both the area πr² and the circumference 2πr equal 4π ≈
			// 12.5664.
			Assert.Equal("4", Box("circleP", "tbD").Text);
			Assert.Equal("S = 12.5664", Install.Text(g, "labSurf"));
			Assert.Equal("C = 12.5664", Install.Text(g, "labPerim"));
		}

		[Fact]
		public void Ellipse()
		{
			Choose(5);
			Box("ellipseP", "tbA").Text = "3";
			Box("ellipseP", "tbB").Text = "2";
			Calculate();
			// The area is πab = 6π ≈ 18.8496. The circumference matches Ramanujan's π(3(a+b) −
			// √((3a+b)(a+3b))) = π(15 − √99) ≈ 15.8654.
			Assert.Equal("S = 18.8496", Install.Text(g, "labSurf"));
			Assert.Equal("C = 15.8654", Install.Text(g, "labPerim"));
		}

		[Fact]
		public void MovingOverTheCircleOrEllipsePictureFocusesTheBoxUnderThePointer()
		{
			Choose(4);
			Hover("circleP", "picCircle", 80, 60);
			Assert.Same(Box("circleP", "tbR"), g.keyB.txtBoxRef);
			Hover("circleP", "picCircle", 58, 30);
			Assert.Same(Box("circleP", "tbD"), g.keyB.txtBoxRef);
			Assert.Equal(Color.Black, Box("circleP", "tbR").BackColor);

			Choose(5);
			Hover("ellipseP", "picEllipse", 20, 48);
			Assert.Same(Box("ellipseP", "tbA"), g.keyB.txtBoxRef);
			Hover("ellipseP", "picEllipse", 60, 30);
			Assert.Same(Box("ellipseP", "tbB"), g.keyB.txtBoxRef);
		}

		[Fact]
		public void RingNeedsRLargerThanr()
		{
			Choose(6);
			Box("RingP", "tbR1").Text = "1";
			// R1 = 1 with R2 = 2 keeps Calculate off. With R1 = 3, the area is π(9−4) ≈ 15.70796
			// and labPerim shows 9π ≈ 28.2743.
			Box("RingP", "tbR2").Text = "2";
			Assert.False(CalculateEnabled());
			Box("RingP", "tbR1").Text = "3";
			Assert.True(CalculateEnabled());
			Calculate();
			Assert.Equal("S = 15.70796", Install.Text(g, "labSurf"));
			Assert.Equal("S1 = 28.2743", Install.Text(g, "labPerim"));
		}

		[Fact]
		public void RegularPyramids()
		{
			// At index 8 with a = 6 and h = 4: the base is 36 and V = 36·4/3 = 48; the slant
			// height √(16+9) = 5 gives 4·6·5/2 = 60. Index 7 gives base 9√3 and V = 9√3·4/3,
			// rounded to four places.
			Choose(8);
			Box("pyramidP", "aTB").Text = "6";
			Box("pyramidP", "hTB").Text = "4";
			Calculate();
			Assert.Equal("V = 48", Install.Text(g, "labVol"));
			Assert.Equal("Sb = 36", Install.Text(g, "labSurf"));
			Assert.Equal("Sp = 60", Install.Text(g, "labPerim"));

			Choose(7);
			Box("pyramidP", "aTB").Text = "6";
			Box("pyramidP", "hTB").Text = "4";
			Calculate();
			Assert.Equal("V = " + Math.Round(4 * 9 * Math.Sqrt(3) / 3, 4), Install.Text(g, "labVol"));
		}

		[Fact]
		public void KeypadTypesIntoTheFocusedBoxAndClearEmptiesAll()
		{
			TextBox a = Box("triangleP", "aTB");
			Type(a, "3.5");
			Assert.Equal("3.5", a.Text);

			Box("triangleP", "bTB").Text = "4";
			Box("triangleP", "cTB").Text = "5";
			Calculate();
			Install.Click(g, "butClear_Click");
			Assert.Equal("", a.Text);
			Assert.Equal("", Box("triangleP", "sTB").Text);
			Assert.False(((Label)Install.Get(g, "frm1")).Visible);
		}

		[Fact]
		public void CalculateAnswersOnlyWhenTheFigureHasEnoughValues()
		{
			// With a single side, the click must change nothing: aTB keeps 4, and bTB and rTB stay
			// empty.
			Type(Box("triangleP", "aTB"), "3");
			Type(Box("triangleP", "bTB"), "4");
			Type(Box("triangleP", "cTB"), "5");
			Assert.Empty(ClickAtCalculate());
			Assert.Equal("90", Box("triangleP", "gamaTB").Text);
			Assert.Equal("6", Box("triangleP", "sTB").Text);
			Install.Click(g, "butSolCancel_Click");
			Install.Click(g, "butClear_Click");

			Type(Box("triangleP", "aTB"), "4");
			Assert.Empty(ClickAtCalculate());
			Assert.Equal("4", Box("triangleP", "aTB").Text);
			Assert.Equal("", Box("triangleP", "bTB").Text);
			Assert.Equal("", Box("triangleP", "rTB").Text);
		}

		[Fact]
		public void AFigureChosenWhileTheRingHasTheFocusTakesTheKeypad()
		{
			((MenuItem)Install.Get(g, "miRing")).PerformClick();
			// After the menu switch away from a focused ring box, Type asserts that the pyramid's
			// boxes take the keypad, and the window must stay open.
			Type(Box("RingP", "tbR1"), "5");
			Type(Box("RingP", "tbR2"), "3");
			((MenuItem)Install.Get(g, "miPyr4")).PerformClick();
			Type(Box("pyramidP", "aTB"), "6");
			Type(Box("pyramidP", "hTB"), "4");
			Assert.Empty(ClickAtCalculate());
			Assert.Equal("V = 48", Install.Text(g, "labVol"));
			Assert.True(g.Visible);
		}

		[Fact]
		public void CalculateGoesOffWhenAClearedValueLeavesTooFew()
		{
			// Enabling is re-evaluated on each change: a, b, c and R is enough, but a, b and R is
			// not until s is added. A trapezium's bases with a height suffice, but without the
			// height they do not.
			Box("triangleP", "aTB").Text = "3";
			Box("triangleP", "bTB").Text = "4";
			Box("triangleP", "cTB").Text = "5";
			Box("triangleP", "RTB").Text = "2.5";
			Assert.True(CalculateEnabled());
			Box("triangleP", "cTB").Text = "";
			Assert.False(CalculateEnabled());
			Box("triangleP", "sTB").Text = "6";
			Assert.True(CalculateEnabled());

			Choose(3);
			Box("trapeciumP", "tbA").Text = "6";
			Box("trapeciumP", "tbB").Text = "2";
			Box("trapeciumP", "tbH").Text = "3";
			Assert.True(CalculateEnabled());
			Box("trapeciumP", "tbH").Text = "";
			Assert.False(CalculateEnabled());
		}

		[Fact]
		public void FormulasShowsTheLastSolutionAgainAndCloseHidesIt()
		{
			Box("triangleP", "aTB").Text = "3";
			Box("triangleP", "bTB").Text = "4";
			Box("triangleP", "cTB").Text = "5";
			Calculate();
			Install.Click(g, "butSolCancel_Click");
			Assert.False(((Label)Install.Get(g, "frm1")).Visible);
			MenuItem formulas = (MenuItem)Install.Get(g, "miFormulas");
			Assert.True(formulas.Enabled);
			formulas.PerformClick();
			Assert.True(((Label)Install.Get(g, "frm1")).Visible);
			Assert.Equal("S = sqr(p(p-a)(p-b)(p-c))", Install.Text(g, "frm1"));
		}

		[Fact]
		public void SettingsAccuracyRoundsTheNextResults()
		{
			((NumericUpDown)Install.Get(g, "sbAccuracyGrad")).Value = 4;
			((NumericUpDown)Install.Get(g, "sbAccuracySide")).Value = 2;
			// Four places for angles, two for sTB. For 3, 4, 6, cos α = (16+36−9)/48 = 43/48, so α
			// ≈ 26.3843. Heron with p = 6.5 gives √28.4375 ≈ 5.3327, shown as 5.33.
			Install.Click(g, "butSetOK_Click");
			Box("triangleP", "aTB").Text = "3";
			Box("triangleP", "bTB").Text = "4";
			Box("triangleP", "cTB").Text = "6";
			Calculate();
			Assert.Equal("26.3843", Box("triangleP", "alfaTB").Text);
			Assert.Equal("5.33", Box("triangleP", "sTB").Text);
		}

		[Fact]
		public void EachFigureIsReachableFromTheFileMenu()
		{
			// Menu items and panels are paired by position, and both pyramid items use pyramidP.
			// Item i must set combo index i.
			string[] items = { "miTriangle", "miRect", "miParallel", "miTrapec", "miCircle", "miEllipse", "miRing", "miPyr3", "miPyr4" };
			string[] panels = { "triangleP", "rectangleP", "parallelogramP", "trapeciumP", "circleP", "ellipseP", "RingP", "pyramidP", "pyramidP" };
			for (int i = 0; i < items.Length; i++)
			{
				((MenuItem)Install.Get(g, items[i])).PerformClick();
				Assert.Equal(i, ((ComboBox)Install.Get(g, "combo")).SelectedIndex);
				Assert.Contains((Control)Install.Get(g, panels[i]), g.Controls.Cast());
			}
		}

		// the rules the triangle rests on

		[Theory]
		[InlineData("aTB", "bTB", null, false)]
		[InlineData("aTB", "alfaTB", null, false)]
		[InlineData("aTB", "bTB", "betaTB", true)]
		[InlineData("alfaTB", "betaTB", "cTB", true)]
		[InlineData("alfaTB", "betaTB", "sTB", true)]
		[InlineData("alfaTB", "betaTB", "gamaTB", false)]
		public void TriangleNeedsThreeElementsWithASideOrMeasure(string first, string second, string third, bool enough)
		{
			// Boxes get 30, 40, 50 in turn. Two sides, a side with an angle, or three angles leave
			// Calculate off; two angles with cTB or sTB turn it on.
			Box("triangleP", first).Text = "30";
			Box("triangleP", second).Text = "40";
			if (third != null)
				Box("triangleP", third).Text = "50";
			Assert.Equal(enough, CalculateEnabled());
		}

		[Theory]
		[InlineData("1", "2", "3", null, "It can not be drawn a triangle")]
		[InlineData("3", "4", null, "190", "Some of the angles are bigger 180 grad: gama = 190")]
		public void ImpossibleTriangleGetsItsMessageAndRedInputs(string a, string b, string c, string gama, string message)
		{
			// 1+2 is not greater than 3, and γ = 190 exceeds 180. Each case must show exactly its
			// message, leave Solved false, turn aTB or gamaTB red and leave sTB empty.
			Box("triangleP", "aTB").Text = a;
			Box("triangleP", "bTB").Text = b;
			if (c != null) Box("triangleP", "cTB").Text = c;
			if (gama != null) Box("triangleP", "gamaTB").Text = gama;
			Assert.Equal(new[] { message }, Calculate());
			Assert.False(SmartGeometry.Triangle.Solved);
			Assert.Equal(Color.Red, Box("triangleP", c != null ? "aTB" : "gamaTB").BackColor);
			Assert.Equal("", Box("triangleP", "sTB").Text);
		}

		[Fact]
		public void TriangleAnglesSummingOver180AreRefused()
		{
			Box("triangleP", "alfaTB").Text = "100";
			Box("triangleP", "betaTB").Text = "90";
			Box("triangleP", "aTB").Text = "3";
			Assert.Equal(new[] { "The sum of the angles is bigger 180 grad: alfa + beta = 190" }, Calculate());
		}
	}

	static class ControlsExtension
	{
		/// <summary>
		/// Yields the untyped collection's items as Control so that Assert.Contains can search
		/// them.
		/// </summary>
		public static IEnumerable<Control> Cast(this Control.ControlCollection controls)
		{
			foreach (Control c in controls)
				yield return c;
		}
	}
}
