/*
 * Drives PelviVan's forms end to end. Each test builds a fresh database with Install, opens a
 * form, fills its controls, and calls its private click handlers by name through Install.Get and
 * Install.Call. It then checks the message boxes shown and the rows left in the database.
 * Install.Answering runs a step, gives each message box the answer named, and returns the texts
 * those boxes showed, which the tests compare word for word. Tests that change shared files or
 * folders put them back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalcFormula;
using Xunit;

namespace PelviVan.Tests
{
	/// <summary>
	/// xUnit runs the tests of one collection one after another. These tests share the database,
	/// language.xml, status.xml, the help folder, the registry and /Storage Card.
	/// </summary>
	[Collection("PelviVan")]
	public class DialogTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own watch, and Dispose
		/// ends it.
		/// </summary>
		readonly IDisposable watcher = Install.WatchMessageBoxes();

		public void Dispose()
		{
			watcher.Dispose();
		}

		static Add_New_Formula NewFormula(string category, string description, string formula)
		{
			Add_New_Formula dialog = new Add_New_Formula();
			dialog.Show();
			((RadioButton)Install.Get(dialog, "rbNotExCateg")).Checked = true;
			Text(dialog, "txtCategory").Text = category;
			Text(dialog, "txtDescription").Text = description;
			Text(dialog, "txtFormula").Text = formula;
			return dialog;
		}

		static TextBox Text(object form, string field)
		{
			return (TextBox)Install.Get(form, field);
		}

		/// <summary>
		/// The form is passed as the sender, and EventArgs.Empty is passed as the arguments.
		/// </summary>
		static List<string> Click(DialogResult answer, object form, string handler)
		{
			return Install.Answering(answer, delegate { Install.Call(form, handler, form, EventArgs.Empty); });
		}

		static int Count(string table)
		{
			return new Calc.DBCal(Install.Connection).GetCountFromTable(table, "");
		}

		/// <summary>
		/// The SQL goes into brackets so that Calculate evaluates it as a subquery and returns its
		/// value as text. For example, group_concat over variables b and c gives "bc".
		/// </summary>
		static string Scalar(string sql)
		{
			return new Calc.DBCal(Install.Connection).Calculate("(" + sql + ")");
		}

		[Fact]
		public void AddSavesTheFormulaWithAFunctionFromTheListAndItCalculatesInTheMainWindow()
		{
			Install.NewDatabase();
			// The function button turns "4*" into "4*sqrt(", and typing "a)" completes
			// "4*sqrt(a)".
			Add_New_Formula dialog = NewFormula("Geometry", "Square side", "4*");
			ListBox functions = (ListBox)Install.Get(dialog, "lbFunctions");
			functions.SelectedIndex = functions.Items.IndexOf("sqrt(x)");
			Install.Call(dialog, "btnex_Click", dialog, EventArgs.Empty);
			Text(dialog, "txtFormula").Text += "a)";
			Assert.Equal("4*sqrt(a)", Text(dialog, "txtFormula").Text);
			Assert.Equal(new[] { "Correct" }, Click(DialogResult.OK, dialog, "miCheckSyntax_Click"));
			Assert.Equal(new[] { "Successful Saved!" }, Click(DialogResult.OK, dialog, "miSave_Click"));
			dialog.Close();
			// Variables are stored with a leading '#', and each one gets a row in formula_values.
			Assert.Equal("4*sqrt(#a)", Scalar("SELECT cformula_text FROM formula WHERE id = 1"));
			Assert.Equal("a", Scalar("SELECT group_concat(ccode, '') FROM formula_values WHERE id = 1"));

			CalcFomula main = Install.Start();
			Install.Select(main, "Square side");
			DetailFormula[] inputs = (DetailFormula[])Install.Get(main, "arrDetails");
			inputs[0].txtBox.Text = "9";
			Install.Call(main, "btnCalculate_Click", main, EventArgs.Empty);
			// a = 9 gives 4 * sqrt(9) = 12.
			Assert.Equal("12", Text(main, "tbResult").Text);
			main.Close();
		}

		[Fact]
		public void SaveRefusesAnEmptyCategoryDescriptionFormulaAndAWrongSyntax()
		{
			Install.NewDatabase();
			Add_New_Formula dialog = new Add_New_Formula();
			dialog.Show();
			// Each save shows only the first missing or wrong field, in the order category,
			// description, formula, syntax.
			Assert.Equal(new[] { "Category can't be empty" }, Click(DialogResult.OK, dialog, "miSave_Click"));
			Text(dialog, "txtCategory").Text = "Geometry";
			Assert.Equal(new[] { "Description can't be empty" }, Click(DialogResult.OK, dialog, "miSave_Click"));
			Text(dialog, "txtDescription").Text = "Area";
			Assert.Equal(new[] { "Fomula can't be empty" }, Click(DialogResult.OK, dialog, "miSave_Click"));
			Text(dialog, "txtFormula").Text = "a*(b+";
			Assert.Equal(new[] { "Incorect fomula syntax" }, Click(DialogResult.OK, dialog, "miSave_Click"));
			Assert.Equal(0, Count("formula"));
			dialog.Close();
		}

		[Fact]
		public void CheckSyntaxSaysCorrectOrIncorrect()
		{
			Install.NewDatabase();
			Add_New_Formula dialog = NewFormula("Geometry", "Area", "a*(b+1)");
			Assert.Equal(new[] { "Correct" }, Click(DialogResult.OK, dialog, "miCheckSyntax_Click"));
			// brackets and operators between operators are no variables
			Text(dialog, "txtFormula").Text = "a*(-b)+pi()";
			Assert.Equal(new[] { "Correct" }, Click(DialogResult.OK, dialog, "miCheckSyntax_Click"));
			Text(dialog, "txtFormula").Text = "a*(b+";
			Assert.Equal(new[] { "Incorrect" }, Click(DialogResult.OK, dialog, "miCheckSyntax_Click"));
			dialog.Close();
		}

		[Fact]
		public void MoreThanFiveVariablesAreRefused()
		{
			Install.NewDatabase();
			Add_New_Formula dialog = NewFormula("Algebra", "Sum of six", "a+b+c+d+e+f");
			// Six variables, a to f, are one over the limit, and neither table gains a row.
			Assert.Contains("Variables  are more than 5 !", Click(DialogResult.OK, dialog, "miSave_Click"));
			Assert.Equal(0, Count("formula"));
			Assert.Equal(0, Count("formula_values"));
			dialog.Close();
		}

		[Fact]
		public void ADescriptionThatAlreadyExistsIsRefused()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Geometry", "Area", "#a*#b", "a", "b");
			// The same description is refused even under another category.
			Add_New_Formula dialog = NewFormula("Algebra", "Area", "c*d");
			Assert.Equal(new[] { "Such formula description: Area, already exits." }, Click(DialogResult.OK, dialog, "miSave_Click"));
			Assert.Equal(1, Count("formula"));
			dialog.Close();
		}

		[Fact]
		public void ClosingWithUnsavedChangesAsksToSave()
		{
			Install.NewDatabase();
			Add_New_Formula dialog = NewFormula("Geometry", "Area", "a*b");
			// Answering No discards the changes and lets the dialog close.
			List<string> asked = Install.Answering(DialogResult.No, delegate { dialog.Close(); });
			Assert.Equal(new[] { "Save Changes?" }, asked);
			Assert.True(dialog.IsDisposed);
			Assert.Equal(0, Count("formula"));
		}

		[Fact]
		public void AnsweringYesOnCloseKeepsTheDialogOpenWhenTheSaveIsRefused()
		{
			Install.NewDatabase();
			Add_New_Formula dialog = NewFormula("Geometry", "", "a*b");
			// Yes tries the save. While the save is refused, the close is cancelled, so the dialog
			// stays open for a second try.
			List<string> asked = Install.Answering(DialogResult.Yes, delegate { dialog.Close(); });
			Assert.Equal(new[] { "Save Changes?", "Description can't be empty" }, asked);
			Assert.False(dialog.IsDisposed);
			Text(dialog, "txtDescription").Text = "Area";
			Assert.Equal(new[] { "Save Changes?", "Successful Saved!" }, Install.Answering(DialogResult.Yes, delegate { dialog.Close(); }));
			Assert.True(dialog.IsDisposed);
			Assert.Equal(1, Count("formula"));
		}

		[Fact]
		public void CutCopyAndPasteMoveTextThroughTheClipboard()
		{
			Install.NewDatabase();
			Add_New_Formula dialog = NewFormula("Geometry", "Area", "a*b");
			TextBox description = Text(dialog, "txtDescription");
			TextBox formula = Text(dialog, "txtFormula");
			description.Focus();
			description.SelectAll();
			Install.Call(dialog, "miCopy_Click", dialog, EventArgs.Empty);
			formula.Focus();
			formula.Select(formula.Text.Length, 0);
			Install.Call(dialog, "miPaste_Click", dialog, EventArgs.Empty);
			// Copy took the whole description "Area", and Paste put it at the caret at the end of
			// "a*b".
			Assert.Equal("a*bArea", formula.Text);

			formula.Select(0, 3);
			Install.Call(dialog, "miCut_Click", dialog, EventArgs.Empty);
			Assert.Equal("Area", formula.Text);
			Assert.Equal("a*b", Clipboard.GetText());
			// only the selected range goes, not the same text elsewhere
			formula.Text = "a*b*a";
			// This selects the last "a" (index 4). Only that character goes, and the first "a"
			// stays.
			formula.Select(4, 1);
			Install.Call(dialog, "miCut_Click", dialog, EventArgs.Empty);
			Assert.Equal("a*b*", formula.Text);
			Install.Answering(DialogResult.No, delegate { dialog.Close(); });
		}

		[Fact]
		public void EditOpensTheFormulaAndSaveUpdatesItAndItsVariables()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Geometry", "Square", "#a*#a", "a");
			// The second argument opens formula 1 for editing.
			Add_New_Formula dialog = new Add_New_Formula(1, true);
			dialog.Show();
			Assert.Equal("Square", Text(dialog, "txtDescription").Text);
			// The stored "#a*#a" is shown without its '#' marks.
			Assert.Equal("a*a", Text(dialog, "txtFormula").Text);
			Text(dialog, "txtFormula").Text = "b*c";
			Assert.Equal(new[] { "Successful Updated!" }, Click(DialogResult.OK, dialog, "miSave_Click"));
			// a wrong syntax changes neither the formula nor its variables
			Text(dialog, "txtFormula").Text = "d*(e+";
			Assert.Equal(new[] { "Incorect fomula syntax" }, Click(DialogResult.OK, dialog, "miSave_Click"));
			Install.Answering(DialogResult.No, delegate { dialog.Close(); });
			Assert.Equal("#b*#c", Scalar("SELECT cformula_text FROM formula WHERE id = 1"));
			// ORDER BY fixes the order that group_concat sees. The update replaced variable a with
			// b and c.
			Assert.Equal("bc", Scalar("SELECT group_concat(ccode, '') FROM (SELECT ccode FROM formula_values WHERE id = 1 ORDER BY ccode)"));
		}

		[Fact]
		public void ParameterDescriptionsAreKeptAndShowBesideTheInputRows()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Geometry", "Circle area", "#r*#r*3.1416", "r");
			EditVarDesc descriptions = new EditVarDesc(1);
			descriptions.Show();
			((DetailFormula[])Install.Get(descriptions, "arrDetails"))[0].txtBox.Text = "radius";
			Install.Call(descriptions, "miExit_Click", descriptions, EventArgs.Empty);

			CalcFomula main = Install.Start();
			Install.Select(main, "Circle area");
			// The label shows the variable code, " - " and its saved description.
			Assert.Equal("r - radius", ((DetailFormula[])Install.Get(main, "arrDetails"))[0].lab.Text);
			main.Close();
		}

		[Fact]
		public void DeleteAsksThenRemovesTheFormulaAndItsVariables()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Geometry", "Area", "#a*#b", "a", "b");
			CalcFomula main = Install.Start();
			Install.Select(main, "Area");
			// The question names the selected formula's description.
			Assert.Equal(new[] { "Are you sure you want to delete formula: Area?" }, Click(DialogResult.Yes, main, "miDel_Click"));
			Assert.Equal(0, Count("formula"));
			Assert.Equal(0, Count("formula_values"));
			Assert.Empty(Install.Tree(main).Nodes);
			main.Close();
		}

		[Fact]
		public void CategoryRenameTurnsRedOnAnEmptyOrLongNameAndDeleteRemovesItsFormulas()
		{
			Install.NewDatabase();
			Install.AddFormula(1, "Geometry", "Area", "#a*#b", "a", "b");
			CalcFomula main = Install.Start();
			Install.Select(main, "Geometry");
			Install.Call(main, "miRename_Click", main, EventArgs.Empty);
			TextBox name = Text(main, "txtRename");
			Install.Call(main, "btnRename_Click", main, EventArgs.Empty);
			// An empty name leaves the box red.
			Assert.Equal(Color.Red, name.BackColor);
			name.Text = new string('x', 50);
			Install.Call(main, "btnRename_Click", main, EventArgs.Empty);
			// A 50-character name also leaves the box red.
			Assert.Equal(Color.Red, name.BackColor);
			name.Text = "Shapes";
			Install.Call(main, "btnRename_Click", main, EventArgs.Empty);
			Assert.Equal("Shapes", Scalar("SELECT ctopic FROM formula WHERE id = 1"));

			Install.Select(main, "Shapes");
			// Deleting a category also removes its formulas' variables.
			Assert.Equal(new[] { "Are you sure you want to delete: Shapes?" }, Click(DialogResult.Yes, main, "miDelete_Click"));
			Assert.Equal(0, Count("formula"));
			Assert.Equal(0, Count("formula_values"));
			main.Close();
		}

		[Fact]
		public void LanguagesListsTheDllsAndLoadWritesLanguageXml()
		{
			// Languages lies beside the program folder, under ExeFolder's parent.
			string folder = Path.Combine(Path.GetDirectoryName(Install.ExeFolder), "Languages") + Path.DirectorySeparatorChar;
			string xml = folder + "language.xml";
			string shipped = File.ReadAllText(xml);
			try
			{
				Lang dialog = new Lang(folder);
				// The dialog is built before this rewrite. Replacing the language code lets the
				// test see whether Load writes it again.
				File.WriteAllText(xml, shipped.Replace("lngEnglish", "lngNone"));
				ListBox list = (ListBox)Install.Get(dialog, "lbLang");
				Assert.Contains("English", list.Items.Cast<object>());
				dialog.Show();
				// Load with no language chosen keeps the one there is
				Install.Call(dialog, "butLoad_Click", dialog, EventArgs.Empty);
				Assert.Contains("<Lang>lngNone</Lang>", File.ReadAllText(xml));
				list.SelectedItem = "English";
				Install.Call(dialog, "butLoad_Click", dialog, EventArgs.Empty);
				Assert.Contains("<Lang>lngEnglish</Lang>", File.ReadAllText(xml));
				// A load with a language chosen also closes the dialog.
				Assert.True(dialog.IsDisposed);
			}
			finally
			{
				File.WriteAllText(xml, shipped);
			}
		}

		[Fact]
		public void HelpForALanguageWithoutPagesSaysSo()
		{
			string folder = Path.Combine(Path.GetDirectoryName(Install.ExeFolder), "Languages");
			string xml = Path.Combine(folder, "language.xml");
			string shipped = File.ReadAllText(xml);
			// The English help folder is moved aside and moved back in finally, so later tests
			// still find it.
			string english = Path.Combine(Install.ExeFolder, "Help_English");
			CalcFomula main = Install.Start();
			try
			{
				// no English pages either, so no page is opened through the shell
				Directory.Move(english, english + ".off");
				File.WriteAllText(xml, shipped.Replace("lngEnglish", "lngGerman"));
				Assert.Contains("There is no German help installed.", Click(DialogResult.OK, main, "miHelp_Click"));
				// About falls back to the same message when it has no pages.
				Assert.Contains("There is no German help installed.", Click(DialogResult.OK, main, "miAbout_Click"));
			}
			finally
			{
				File.WriteAllText(xml, shipped);
				Directory.Move(english + ".off", english);
			}
			main.Close();
		}

		[Fact]
		public void BackupSavesToTheStorageCardAndCopiesItBack()
		{
			// A /Storage Card made by this test is removed at the end. If the card was already
			// there, only the backup file is removed.
			bool hadCard = Directory.Exists("/Storage Card");
			Directory.CreateDirectory("/Storage Card");
			string backup = "/Storage Card/ZENNODOR/Backup/PelviVan/formula.sdf";
			try
			{
				Install.NewDatabase();
				Install.AddFormula(1, "Geometry", "Area", "#a*#b", "a", "b");
				BackUpFrm save = new BackUpFrm("PelviVan", "formula.sdf", "id", "formula");
				save.Show();
				((RadioButton)Install.Get(save, "rbToStCard")).Checked = true;
				Assert.Contains("File successfully copied.", Click(DialogResult.Yes, save, "butBackUp_Click"));
				Assert.True(File.Exists(backup));

				// A new empty database is made before the restore, so the single formula found
				// afterwards must come from the backup.
				Install.NewDatabase();
				BackUpFrm restore = new BackUpFrm("PelviVan", "formula.sdf", "id", "formula");
				restore.Show();
				((RadioButton)Install.Get(restore, "rbFromStCard")).Checked = true;
				List<string> shown = Click(DialogResult.Yes, restore, "butBackUp_Click");
				// The program names the file in Windows form, while the test finds it under the
				// matching path with '/'.
				Assert.StartsWith("Restoring database from file: \\Storage Card\\ZENNODOR\\Backup\\PelviVan\\formula.sdf", shown[0]);
				Assert.Equal(1, Count("formula"));

				CalcFomula main = Install.Start();
				Assert.NotNull(Install.Node(main, "Geometry"));
				main.Close();
			}
			finally
			{
				if (hadCard)
					File.Delete(backup);
				else
					Directory.Delete("/Storage Card", true);
			}
		}

		[Fact]
		public void CopyFromStorageCardRefusesAFileThatIsNotAFormulaDatabase()
		{
			Install.NewDatabase();
			string other = Path.Combine(Path.GetTempPath(), "pelvivan-not-formula.sdf");
			File.Delete(other);
			// The sqlite3 tool makes a valid database that has only a notes table. UseShellExecute
			// false runs the tool directly, and WaitForExit makes sure the file exists before the
			// restore reads it.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sqlite3", "\"" + other + "\" \"CREATE TABLE notes (id INT); INSERT INTO notes VALUES (7);\"") { UseShellExecute = false }).WaitForExit();
			BackUpFrm restore = new BackUpFrm("PelviVan", "formula.sdf", "id", "formula");
			restore.Show();
			((RadioButton)Install.Get(restore, "rbFromStCard")).Checked = true;
			Text(restore, "txtDestPat").Text = other;
			Assert.Equal(new[] { "Database file is either empty or corrupt" }, Click(DialogResult.Yes, restore, "butBackUp_Click"));
			// functionsTbl still has rows, so the current database was left in place.
			Assert.True(Count("functionsTbl") > 0);
			restore.Close();
			File.Delete(other);
		}

		[Fact]
		public void FileExplorerBrowsesMakesAFolderAndPicksAFile()
		{
			// The process id in the folder name keeps concurrent runs apart.
			string root = Path.Combine(Path.GetTempPath(), "pelvivan-explorer-" + System.Diagnostics.Process.GetCurrentProcess().Id);
			Directory.CreateDirectory(root);
			File.WriteAllText(Path.Combine(root, "formula.sdf"), "");
			try
			{
				FileExplorer explorer = new FileExplorer("formula", ".sdf", false);
				explorer.Show();
				TreeView tree = (TreeView)Install.Get(explorer, "tvFolders");
				TreeNode node = tree.Nodes[0];
				// The walk starts at the first root node and selects each path segment in turn.
				// After a node is selected, the test expects to find that segment's child nodes
				// under it.
				foreach (string part in root.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
				{
					node = node.Nodes.Cast<TreeNode>().First(n => n.Text == part);
					tree.SelectedNode = node;
				}
				Assert.Equal(new object[] { "formula.sdf" }, ((ListBox)Install.Get(explorer, "lbFiles")).Items.Cast<object>());

				Install.Call(explorer, "butNewFolder_Click", explorer, EventArgs.Empty);
				Text(explorer, "txtDir").Text = "Backup";
				Install.Call(explorer, "butCreateDir_Click", explorer, EventArgs.Empty);
				Assert.True(Directory.Exists(Path.Combine(root, "Backup")));
				Assert.Contains("Backup", node.Nodes.Cast<TreeNode>().Select(n => n.Text));

				((ListBox)Install.Get(explorer, "lbFiles")).SelectedIndex = 0;
				Click(DialogResult.Yes, explorer, "butFileName_Click");
				// The chosen folder is stored in Windows form with a trailing backslash, in a
				// static field of BackUpFrm.
				Assert.Equal(root.Replace('/', '\\') + "\\", BackUpFrm.DirPath);
				Assert.Equal("formula.sdf", BackUpFrm.bckFile);

				// a name of four letters is a name
				explorer = new FileExplorer("formula", ".sdf", false);
				explorer.Show();
				// The extension given to the explorer is added to a typed name, so "back" gives
				// "back.sdf" with no message.
				Text(explorer, "txtFile").Text = "back";
				Assert.Empty(Click(DialogResult.Yes, explorer, "butFileName_Click"));
				Assert.Equal("back.sdf", BackUpFrm.bckFile);
				Assert.True(explorer.IsDisposed);
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}

		[Fact]
		public void AWrongKeyIsRefusedAndResetClearsTheFields()
		{
			Install.NewDatabase();
			Install.ClearRegistry();
			// The program starts once after the registry is cleared, and the trial message is then
			// expected on the next start.
			Install.Start().Close();
			List<string> seen = new List<string>();
			// The registration form appears while the main window is being shown inside Answering.
			// A timer polling every 100 ms reaches the form from the message loop.
			Timer registration = new Timer();
			registration.Interval = 100;
			registration.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is reg_test.register && f.Visible)
					{
						registration.Stop();
						// The Crypter stub's CheckKey returns false for every key, so any three
						// parts are refused.
						Text(f, "txtKey").Text = "0000";
						Text(f, "txtKey1").Text = "1111";
						Text(f, "txtKey2").Text = "22222";
						Install.Call(f, "butOK_Click", f, EventArgs.Empty);
						// The list gets the messages shown so far, which include the refusal from
						// OK.
						seen.AddRange(Install.Shown);
						Install.Call(f, "btnReset_Click", f, EventArgs.Empty);
						// After Reset, all three fields join to an empty string.
						seen.Add(Text(f, "txtKey").Text + Text(f, "txtKey1").Text + Text(f, "txtKey2").Text);
						f.Close();
						return;
					}
			};
			registration.Start();
			CalcFomula main = null;
			List<string> asked = Install.Answering(DialogResult.Yes, delegate { main = new CalcFomula(); main.Show(); });
			registration.Dispose();
			Assert.StartsWith("The trial period of PelviVan expires in", asked[0]);
			Assert.Contains("The enterred key is not valid.", seen);
			Assert.Equal("", seen[seen.Count - 1]);
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\PelviVan");
			// After the refused key, the key's Licenced value is still "1".
			Assert.Equal("1", key.GetValue("Licenced"));
			main.Close();
		}

		[Fact]
		public void ExitClosesAndWritesTheResultBackForTheCalculator()
		{
			string status = Path.Combine(Path.GetDirectoryName(Install.ExeFolder), "status.xml");
			string shipped = File.ReadAllText(status);
			try
			{
				// Status FromCalculator sets up the hand-over case. On exit the program is
				// expected to write FromFormulas and its result.
				File.WriteAllText(status, "<NewDataSet><XML><Status>FromCalculator</Status><Result /></XML></NewDataSet>");
				Install.NewDatabase();
				Install.AddFormula(1, "Geometry", "Area", "#a*#b", "a", "b");
				CalcFomula main = Install.Start();
				Install.Select(main, "Area");
				DetailFormula[] inputs = (DetailFormula[])Install.Get(main, "arrDetails");
				inputs[0].txtBox.Text = "3";
				inputs[1].txtBox.Text = "4";
				Install.Call(main, "btnCalculate_Click", main, EventArgs.Empty);
				Install.Call(main, "miExit_Click", main, EventArgs.Empty);
				Assert.True(main.IsDisposed);
				string written = File.ReadAllText(status);
				Assert.Contains("<Status>FromFormulas</Status>", written);
				// The result is 3 * 4 = 12.
				Assert.Contains("<Result>12</Result>", written);
			}
			finally
			{
				File.WriteAllText(status, shipped);
			}
		}
	}
}
