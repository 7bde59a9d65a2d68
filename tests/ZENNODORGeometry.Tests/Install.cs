using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SmartGeometry;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZENNODORGeometry.Tests
{
	/// <summary>The test copy of the install layout: a registry of the tests' own, message boxes answered.</summary>
	static class Install
	{
		/// <summary>
		/// This key holds the program's trial and registration values.
		/// </summary>
		public const string Key = "HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\BelreRia";
		public static readonly string ExeFolder = Path.GetDirectoryName(typeof(Geometry).Assembly.Location);

		static Install()
		{
			// Each test process gets a registry folder of its own, so separate runs do not share
			// values.
			string reg = Path.Combine(Path.GetTempPath(), "geometry-tests-registry-" + Process.GetCurrentProcess().Id);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", reg);
			Directory.SetCurrentDirectory(ExeFolder);
		}

		/// <summary>A registry without the program: the next start is the first.</summary>
		public static void ClearRegistry()
		{
			Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR", false);
			// These flags are statics that outlive a window, so they are reset for every test.
			Registry.REGISTERED = false;
			Registry.IsRegistered = false;
			Registry.ValidKey = true;
			// The expected messages are in English.
			Config.currentLanguage = "English";
		}

		public static Microsoft.Win32.RegistryKey Program()
		{
			return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Key, true);
		}

		/// <summary>Moves the recorded install and start dates back by days, as if the program was installed then.</summary>
		public static void InstalledDaysAgo(int days)
		{
			// For example, days = 20 puts both the install and start dates 20 days before now.
			DateTime d = DateTime.Now.AddDays(-days);
			using (Microsoft.Win32.RegistryKey k = Program())
			{
				k.SetValue("Install Year", d.Year); k.SetValue("Install Month", d.Month); k.SetValue("Install Day", d.Day);
				k.SetValue("Start Year", d.Year); k.SetValue("Start Month", d.Month); k.SetValue("Start Day", d.Day);
			}
		}

		/// <summary>Starts the program as Main does (the form shown, its Load run), answering its message boxes with answer.</summary>
		public static Geometry Start(DialogResult answer, List<string> messages)
		{
			Geometry g = null;
			// The form is shown inside Answering, so the boxes from its Load are answered.
			messages.AddRange(Answering(answer, delegate { g = new Geometry(); g.Show(); }));
			return g;
		}

		public static Geometry Start()
		{
			return Start(DialogResult.No, new List<string>());
		}

		public static object Get(object o, string field)
		{
			return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		public static string Text(object o, string field)
		{
			return ((Control)Get(o, field)).Text;
		}

		public static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
		}

		public static void Click(Geometry g, string handler)
		{
			Call(g, handler, g, EventArgs.Empty);
		}

		/// <summary>Runs action; every message box it shows is answered with answer, and its text is returned.</summary>
		public static List<string> Answering(DialogResult answer, Action action)
		{
			List<string> texts = new List<string>();
			Timer t = new Timer();
			// A Forms timer ticks only while this thread pumps messages, which it does inside a
			// modal box.
			t.Interval = 50;
			t.Tick += delegate
			{
				// The list is copied because answering a box closes it, which changes OpenForms.
				foreach (Form f in new List<Form>(ApplicationForms()))
					if (f.GetType().Name == "MessageBoxForm" && f.Visible)
					{
						texts.Add((string)Get(f, "msgbox_text"));
						f.DialogResult = answer;
					}
			};
			t.Start();
			try { action(); }
			finally { t.Stop(); t.Dispose(); }
			return texts;
		}

		public static IEnumerable<Form> ApplicationForms()
		{
			foreach (Form f in Application.OpenForms)
				yield return f;
		}
	}
}
