/*
 * Drives the formula calculator's main window against a newly built formula.sdf. Each test
 * rebuilds the database, inserts formulas, starts the window, selects a tree node and reads
 * private fields by reflection. Input values go in only through the on-screen keyboard, and
 * Calculate is pressed by invoking its click handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalcFormula;
using Xunit;

namespace PelviVan.Tests
{
	/// <summary>
	/// Tests in one xUnit collection never run in parallel, which these need because each one
	/// deletes and rebuilds the same formula.sdf and uses Install's static Answer and Shown.
	/// </summary>
	[Collection("PelviVan")]
	public class MainWindowTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance per test, so each test has its own 50 ms timer. The timer
		/// answers MessageBoxForm windows while their modal loop pumps messages, and Dispose stops
		/// it.
		/// </summary>
		readonly IDisposable watcher = Install.WatchMessageBoxes();

		public void Dispose()
		{
			watcher.Dispose();
		}

		static DetailFormula[] Inputs(CalcFomula main)
		{
			return (DetailFormula[])Install.Get(main, "arrDetails");
		}

		/// <summary>
		/// Each values[i] goes to row i, which is emptied first and then typed by clicking every
		/// keyboard button whose Text equals the character. A character with no key is dropped,
		/// rows past values.Length keep their text, and more values than rows throws.
		/// </summary>
		static string Calculate(CalcFomula main, params string[] values)
		{
			DetailFormula[] inputs = Inputs(main);
			for (int i = 0; i < values.Length; i++)
			{
				inputs[i].txtBox.Text = "";
				main.kbd.txtBoxRef = inputs[i].txtBox;
				foreach (char c in values[i])
					foreach (Control key in main.kbd.Controls)
						if (key.Text == c.ToString())
							((Button)key).PerformClick();
			}
			Install.Call(main, "btnCalculate_Click", main, EventArgs.Empty);
			return ((TextBox)Install.Get(main, "tbResult")).Text;
		}

		[Fact]
		public void FirstStartCreatesTheTrialAndALaterStartAsksToRegister()
		{
			Install.NewDatabase();
			Install.ClearRegistry();
			// A first start on an empty registry must show no message box and must store the
			// expiry fifteen days ahead as unpadded month/day/year.
			List<string> asked = Install.Answering(DialogResult.No, delegate { Install.Start().Close(); });
			Assert.Empty(asked);
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\PelviVan");
			DateTime expires = DateTime.Now.AddDays(15);
			Assert.Equal(expires.Month + "/" + expires.Day + "/" + expires.Year, key.GetValue("Exp Date"));

			CalcFomula main = null;
			asked = Install.Answering(DialogResult.No, delegate { main = new CalcFomula(); main.Show(); });
			Assert.Contains(asked, t => t.StartsWith("The trial period of PelviVan expires in"));
			Assert.Equal("zennoDor Formula", main.Text);
			Assert.Contains(main.kbd, new List<Control>(ControlsOf(main)));
			main.Close();
		}

		static IEnumerable<Control> ControlsOf(Control c)
		{
			foreach (Control child in c.Controls)
				yield return child;
		}

		[Fact]
		public void SelectingAFormulaShowsItsTextAndOneInputRowPerVariable()
		{
			Install.NewDatabase();
			// The stored text "#a*#b" must be shown without the # marks, with one input row per
			// variable.
			Install.AddFormula(1, "Geometry", "Rectangle area", "#a*#b", "a", "b");
			CalcFomula main = Install.Start();
			Install.Select(main, "Rectangle area");
			Assert.Equal("a*b", ((TextBox)Install.Get(main, "tbFormula")).Text);
			Assert.Equal(2, Inputs(main).Length);
			main.Close();
		}

		[Fact]
		public void CalculateGroupsTheResultAndWorksInDegreesThenRadians()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Geometry", "Rectangle area", "#a*#b", "a", "b");
			Install.AddFormula(2, "Trigonometry", "Sine", "sin(#x)", "x");
			Install.AddFormula(3, "Geometry", "Square", "power(#s^2)", "s");
			CalcFomula main = Install.Start();
			Install.Select(main, "Rectangle area");
			// 1000×1250 = 1250000 comes back grouped by apostrophes; -5×.5 checks the minus key
			// and a leading point.
			Assert.Equal("1'250'000", Calculate(main, "1000", "1250"));
			Assert.Equal("-2.5", Calculate(main, "-5", ".5"));
			Install.Select(main, "Square");
			Assert.Equal("16", Calculate(main, "4"));
			Assert.Equal("9", Calculate(main, "3"));

			Install.Select(main, "Sine");
			// sin 30 is 0.5 only in degrees. After butRad_Click, sin(30 rad) ≈ -0.98803, while
			// Square, with no trigonometric function, must still give 16 and then 9.
			Assert.Equal("0.5", Calculate(main, "30"));
			Install.Call(main, "butRad_Click", main, EventArgs.Empty);
			Assert.StartsWith("-0.98803", Calculate(main, "30"));
			Install.Select(main, "Square");
			Assert.Equal("16", Calculate(main, "4"));
			Assert.Equal("9", Calculate(main, "3"));
			main.Close();
		}

		[Fact]
		public void AnArcFunctionWithASpaceBeforeItsBracketAnswersInDegrees()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Trigonometry", "Arc sine", "asin (#x)", "x");
			CalcFomula main = Install.Start();
			Install.Select(main, "Arc sine");
			// asin(0.5) must give 30 degrees, even with a space before the bracket.
			Assert.Equal("30", Calculate(main, ".5"));
			main.Close();
		}

		[Fact]
		public void AnEmptyInputRowTurnsCyanAndNoResultShows()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Geometry", "Rectangle area", "#a*#b", "a", "b");
			CalcFomula main = Install.Start();
			Install.Select(main, "Rectangle area");
			// The second row is left empty, so no result may show and that row must turn cyan.
			Assert.Equal("", Calculate(main, "3", ""));
			Assert.Equal(Color.Cyan, Inputs(main)[1].txtBox.BackColor);
			main.Close();
		}

		[Fact]
		public void ClearEmptiesTheInputRows()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Geometry", "Rectangle area", "#a*#b", "a", "b");
			CalcFomula main = Install.Start();
			Install.Select(main, "Rectangle area");
			Calculate(main, "3", "4");
			Install.Call(main, "butClear_Click", main, EventArgs.Empty);
			Assert.All(Inputs(main), d => Assert.Equal("", d.txtBox.Text));
			main.Close();
		}

		[Fact]
		public void TheFilterShowsTheSymbolsKeyboardAndFiltersAndSortsTheTree()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Geometry", "Rectangle area", "#a*#b", "a", "b");
			Install.AddFormula(2, "Trigonometry", "Sine", "sin(#x)", "x");
			CalcFomula main = Install.Start();
			CustomTreeViewFilter.CustomTreeViewFilter filter = (CustomTreeViewFilter.CustomTreeViewFilter)Install.Get(main, "CTVF");
			TextBox box = (TextBox)Install.Get(filter, "txtFilter");
			// The S, I, N keys are clicked through OnClick, and the text is compared lower-cased
			// so the keys' case does not matter.
			Install.Call(filter, "txtFilter_GotFocus", box, EventArgs.Empty);
			Assert.True(main.kbdsymbols.Visible);
			foreach (string key in new string[] { "btnS", "btnI", "btnN" })
				Install.Call(Install.Get(main.kbdsymbols, key), "OnClick", EventArgs.Empty);
			Assert.Equal("sin", box.Text.ToLower());

			// Filtering by "sin" must keep only Trigonometry, with iID equal to 2, the id given to
			// Sine.
			Install.Call(filter, "btnFilter_Click", filter, EventArgs.Empty);
			Assert.Single(filter.CTV.Nodes);
			Assert.Equal("Trigonometry", filter.CTV.Nodes[0].Text);
			Assert.Equal(2, filter.CTV.iID);

			// An empty filter restores both categories: Trigonometry comes first before
			// btnSortOrder_Click and Geometry first after it.
			box.Text = "";
			Install.Call(filter, "btnFilter_Click", filter, EventArgs.Empty);
			Assert.Equal("Trigonometry", filter.CTV.Nodes[0].Text);
			Install.Call(filter, "btnSortOrder_Click", filter, EventArgs.Empty);
			Assert.Equal("Geometry", filter.CTV.Nodes[0].Text);
			main.Close();
		}
	}
}
