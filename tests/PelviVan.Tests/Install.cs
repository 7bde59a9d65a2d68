using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PelviVan.Tests
{
	/// <summary>The test copy of the install layout: a registry of the tests' own, a fresh formula.sdf, message boxes answered.</summary>
	static class Install
	{
		/// <summary>
		/// Everything the tests touch (database, schema script, registry folder) lives in the
		/// folder of the assembly that holds CalcFomula.
		/// </summary>
		public static readonly string ExeFolder = Path.GetDirectoryName(typeof(CalcFormula.CalcFomula).Assembly.Location);

		static Install()
		{
			// The registry folder is deleted once per run, before the first use of Install, so the
			// first start of the program in a run always finds no registry values.
			string reg = Path.Combine(ExeFolder, "registry");
			if (Directory.Exists(reg))
				Directory.Delete(reg, true);
			// Mono keeps its registry under this folder, so the tests never touch the machine's
			// own registry.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", reg);
			// Relative paths the program opens resolve against the exe folder, as they would in an
			// install.
			Directory.SetCurrentDirectory(ExeFolder);
		}

		public static string Connection { get { return @"Data Source=" + ExeFolder + @"\formula.sdf"; } }

		/// <summary>formula.sdf made anew from the shipped schema script.</summary>
		public static void NewDatabase()
		{
			string db = Path.Combine(ExeFolder, "formula.sdf");
			// File.Delete does not throw when the file is missing, so this also works on a fresh
			// build.
			File.Delete(db);
			// formula.sql is read relative to WorkingDirectory, so the script must sit next to the
			// assembly.
			Process p = Process.Start(new ProcessStartInfo("sqlite3", "\"" + db + "\" \".read formula.sql\"") { UseShellExecute = false, WorkingDirectory = ExeFolder });
			// The schema must exist before the next step opens the database.
			p.WaitForExit();
		}

		/// <summary>Adds a formula as Add_New_Formula stores it: the text with # before each variable.</summary>
		public static void AddFormula(int id, string category, string name, string text, params string[] variables)
		{
			Calc.DBCal db = new Calc.DBCal(Connection);
			// The text goes into both columns unchanged; the # marks are removed only when the
			// formula is shown.
			db.ExecuteSQLCEQuery("INSERT INTO formula (id, ctopic, cname, cformula_text, cformula_text_real) VALUES (" + id + ", '" + category + "', '" + name + "', '" + text + "', '" + text + "')");
			foreach (string v in variables)
				db.ExecuteSQLCEQuery("INSERT INTO formula_values (id, ccode, cdescription) VALUES (" + id + ", '" + v + "', ' value')");
		}

		public static void ClearRegistry()
		{
			// Passing false means no exception is thrown when the tree is already absent.
			Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR", false);
		}

		/// <summary>Starts the main window as Main does, its start-up questions answered No.</summary>
		public static CalcFormula.CalcFomula Start()
		{
			CalcFormula.CalcFomula main = null;
			// Answering runs the delegate synchronously, so main is set when it returns.
			Install.Answering(DialogResult.No, delegate
			{
				main = new CalcFormula.CalcFomula();
				main.Show();
			});
			return main;
		}

		public static CustomTreeView.CustomTreeView Tree(CalcFormula.CalcFomula main)
		{
			return ((CustomTreeViewFilter.CustomTreeViewFilter)Install.Get(main, "CTVF")).CTV;
		}

		public static TreeNode Node(CalcFormula.CalcFomula main, string name)
		{
			// Only categories and their direct children are searched. The first node whose text
			// matches wins, and null means no match.
			foreach (TreeNode category in Tree(main).Nodes)
			{
				if (category.Text == name)
					return category;
				foreach (TreeNode node in category.Nodes)
					if (node.Text == name)
						return node;
			}
			return null;
		}

		public static void Select(CalcFormula.CalcFomula main, string name)
		{
			Tree(main).SelectedNode = Node(main, name);
			// Setting SelectedNode alone is not relied on; the handler is raised directly as if
			// the node were clicked.
			Install.Call(Tree(main), "OnAfterSelect", new TreeViewEventArgs(Node(main, name), TreeViewAction.ByMouse));
		}

		public static object Get(object o, string field)
		{
			// A wrong name makes GetField return null, so the call throws NullReferenceException.
			return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		public static object Call(object o, string method, params object[] args)
		{
			// GetMethod throws AmbiguousMatchException when the name is overloaded.
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
		}

		/// <summary>How every message box is answered, and the texts of those shown.</summary>
		public static DialogResult Answer = DialogResult.No;
		public static readonly List<string> Shown = new List<string>();

		/// <summary>Answers the message boxes shown on the calling thread until disposed.</summary>
		public static IDisposable WatchMessageBoxes()
		{
			// A Forms timer ticks only while this thread pumps messages, as it does inside a modal
			// message box.
			Timer watcher = new Timer();
			watcher.Interval = 50;
			watcher.Tick += AnswerMessageBoxes;
			watcher.Start();
			return watcher;
		}

		static void AnswerMessageBoxes(object sender, EventArgs e)
		{
			// The list is copied first because answering a box closes it, which changes OpenForms
			// while it is being enumerated.
			foreach (Form f in new List<Form>(ApplicationForms()))
				if (f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None)
				{
					// A box is recorded once only: once its DialogResult is set, it is skipped on
					// later ticks while it closes.
					Shown.Add((string)Get(f, "msgbox_text"));
					// Setting DialogResult on a modal form closes it.
					f.DialogResult = Answer;
				}
		}

		/// <summary>Runs action with message boxes answered by answer; returns their texts.</summary>
		public static List<string> Answering(DialogResult answer, Action action)
		{
			// Boxes are answered only while a WatchMessageBoxes timer is running. This method only
			// sets the answer and collects the texts.
			Answer = answer;
			Shown.Clear();
			action();
			Answer = DialogResult.No;
			// A copy is returned so the next Answering, which clears Shown, leaves earlier results
			// unchanged.
			return new List<string>(Shown);
		}

		static IEnumerable<Form> ApplicationForms()
		{
			foreach (Form f in Application.OpenForms)
				yield return f;
		}
	}
}
