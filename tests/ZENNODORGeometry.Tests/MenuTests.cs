/*
 * Drives the Geometry window through its menus and its trial checks, with the constructor clearing
 * the registry so that each test begins as a first start. Install's reflection helpers read
 * private controls and call handlers, and Answering answers and collects each message box. The
 * trial tests start the program once to record the install, move the recorded dates with
 * InstalledDaysAgo, start it again, and check the message texts and the Registry flags. The tests
 * share static state, so they run in the Geometry collection with parallel runs turned off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SmartGeometry;
using Xunit;

namespace ZENNODORGeometry.Tests
{
	/// <summary>Issue 5: German, the help pages, registration, the trial as Registry sets it out, Exit.</summary>
	[Collection("Geometry")]
	public class MenuTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so the registry and the Registry and Config
		/// statics are reset before every test.
		/// </summary>
		public MenuTests()
		{
			Install.ClearRegistry();
		}

		/// <summary>
		/// Reads a private panel field and then a text box inside it; a wrong name gives a null
		/// field and the cast or lookup throws.
		/// </summary>
		static TextBox Box(Geometry g, string panel, string box)
		{
			return (TextBox)Install.Get(Install.Get(g, panel), box);
		}

		/// <summary>
		/// Returns null when no RegisterForm is open, which is how the tests tell whether Calculate
		/// or the menu opened registration.
		/// </summary>
		static Form OpenRegisterForm()
		{
			foreach (Form f in Install.ApplicationForms())
				if (f is RegisterForm)
					return f;
			return null;
		}

		[Fact]
		public void GermanSwitchesTheWindowAndTheFiguresMessagesAndEnglishSwitchesBack()
		{
			// The German entry's display name, Deutsch, is also the key that the window's
			// langNames table must hold.
			Assert.Equal("Deutsch", Config.GetExternalValue("display", "CodeName", "German"));
			Assert.Equal("English", Config.GetExternalValue("display", "CodeName", "English"));
			Geometry g = Install.Start();
			Assert.True(((Hashtable)Install.Get(g, "langNames")).ContainsKey("Deutsch"));

			((MenuItem)Install.Get(g, "German")).PerformClick();
			Assert.Equal("Dreieck", ((ComboBox)Install.Get(g, "combo")).Items[0]);
			Assert.Equal("Datei", ((MenuItem)Install.Get(g, "miFile")).Text);
			Assert.Equal("Genauigkeit Winkel:", Install.Text(g, "labAccuracyGrad"));
			((MenuItem)Install.Get(g, "miTriangle")).PerformClick();
			// Sides 1, 2, 3 fail the triangle rule because 1 + 2 = 3 is not greater than 3, so
			// Calculate must show the German refusal.
			Box(g, "triangleP", "aTB").Text = "1";
			Box(g, "triangleP", "bTB").Text = "2";
			Box(g, "triangleP", "cTB").Text = "3";
			List<string> messages = Install.Answering(DialogResult.OK, delegate { Install.Click(g, "butOK_Click"); });
			Assert.Equal(new[] { "Es kann kein Dreieck gezeichnet werden" }, messages);

			((MenuItem)Install.Get(g, "English")).PerformClick();
			Assert.Equal("Triangle", ((ComboBox)Install.Get(g, "combo")).Items[0]);
			Assert.Equal("File", ((MenuItem)Install.Get(g, "miFile")).Text);
			g.Close();
		}

		[Fact]
		public void HelpPagesAreWrittenForTheShellAndClosingRemovesThem()
		{
			Geometry g = Install.Start();
			// The pages are written to Help beside the executable; closing the window must delete
			// that folder.
			Config.ExtractHTM();
			Assert.Contains("How to use", File.ReadAllText(Path.Combine(Install.ExeFolder, "Help", "How_to.htm")));
			Assert.Contains("zennoDor Geometry", File.ReadAllText(Path.Combine(Install.ExeFolder, "Help", "About_BelreRia.htm")));
			g.Close();
			Assert.False(Directory.Exists(Path.Combine(Install.ExeFolder, "Help")));
		}

		[Fact]
		public void RegisterRefusesAWrongKeyAndTheItemStays()
		{
			Geometry g = Install.Start();
			MenuItem register = (MenuItem)Install.Get(g, "menuItem6");
			register.PerformClick();
			Form form = OpenRegisterForm();
			Assert.NotNull(form);
			((TextBox)Install.Get(form, "tbKey")).Text = "ABCD-1234";
			List<string> messages = Install.Answering(DialogResult.OK, delegate { ((Button)Install.Get(form, "butRegister")).PerformClick(); });
			Assert.Equal(new[] { "The registration key is not valid!" }, messages);
			// A refused key leaves KEY at the TRIAL value written on the first start.
			Assert.Equal("TRIAL", Install.Program().GetValue("KEY"));
			form.Close();
			Assert.False(Registry.IsRegistered);
			Assert.True(((MenuItem)Install.Get(g, "miHelp")).MenuItems.Contains(register));
			g.Close();
		}

		[Fact]
		public void FirstStartRecordsTheTrial()
		{
			List<string> messages = new List<string>();
			// On a first start no message appears, and today is recorded as both the install date
			// and the start date.
			Install.Start(DialogResult.No, messages).Close();
			Assert.Empty(messages);
			Assert.Equal("TRIAL", Install.Program().GetValue("KEY"));
			Assert.Equal(DateTime.Now.Year, Install.Program().GetValue("Install Year"));
			Assert.Equal(DateTime.Now.Day, Install.Program().GetValue("Start Day"));
		}

		[Fact]
		public void AFewDaysInTheTrialHasAlmostExpired()
		{
			Install.Start().Close();
			// Four days in, the start warns once, but REGISTERED stays true and the program stays
			// usable.
			Install.InstalledDaysAgo(4);
			List<string> messages = new List<string>();
			Install.Start(DialogResult.OK, messages).Close();
			Assert.Equal(new[] { "Trial almost expired!" }, messages);
			Assert.True(Registry.REGISTERED);
		}

		[Fact]
		public void ExpiredTrialAsksToRegisterAndThenCalculateOpensTheRegistration()
		{
			Install.Start().Close();
			Install.InstalledDaysAgo(7);
			List<string> messages = new List<string>();
			Geometry g = Install.Start(DialogResult.No, messages);
			Assert.Equal(new[] { "Trial period has expired!\r\nDo you want to register?" }, messages);
			Assert.False(Registry.REGISTERED);
			// Sides 3, 4, 5 form a valid triangle, yet with the trial expired Calculate opens
			// registration and leaves sTB empty.
			Box(g, "triangleP", "aTB").Text = "3";
			Box(g, "triangleP", "bTB").Text = "4";
			Box(g, "triangleP", "cTB").Text = "5";
			Install.Click(g, "butOK_Click");
			Assert.NotNull(OpenRegisterForm());
			Assert.Equal("", Box(g, "triangleP", "sTB").Text);
			OpenRegisterForm().Close();
			g.Close();
		}

		[Fact]
		public void AClockSetBackIsRefusedAndTheWindowCloses()
		{
			Install.Start().Close();
			// A negative count puts the install date two days in the future, as a clock set back
			// would.
			Install.InstalledDaysAgo(-2);
			// Show is called directly and not through Start, so that the exception it throws can
			// be caught.
			Geometry g = new Geometry();
			List<string> messages = Install.Answering(DialogResult.OK, delegate
			{
				// Mono's Show goes on creating the window that Load has closed, and fails there
				try { g.Show(); } catch (NullReferenceException) { }
			});
			Assert.Equal(new[] { "Incorrect date and time in device!", "System Error!" }, messages);
			Assert.True(g.IsDisposed);
		}

		[Fact]
		public void ExitClosesTheProgram()
		{
			Geometry g = Install.Start();
			((MenuItem)Install.Get(g, "miExit")).PerformClick();
			Assert.True(g.IsDisposed);
		}
	}
}
