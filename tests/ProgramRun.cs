using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace NorveMex.Tests
{
	/// <summary>
	/// One start of the program as a user starts it: its registry key emptied, a folder of copies
	/// of the test pictures, and MainWindow on the display (Xvfb).
	/// </summary>
	internal sealed class ProgramRun : IDisposable
	{
		private const string KeyPath = @"SOFTWARE\Jaldavik Software\NorveMex";

		public readonly string Folder = Path.Combine(Path.GetTempPath(), "NorveMexTest" + Guid.NewGuid().ToString("N"));
		public MainWindow Window;
		private Exception dialogFailure;

		public ProgramRun()
		{
			Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
			Directory.CreateDirectory(Folder);
			foreach (string file in Directory.GetFiles("data"))
			{
				File.Copy(file, PathOf(Path.GetFileName(file)));
			}
		}

		public static RegistryKey Key(string name)
		{
			return Registry.CurrentUser.CreateSubKey(KeyPath + "\\" + name);
		}

		public static IEnumerable<Control> AllControls(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(AllControls(control)));
		}

		/// <summary>
		/// Clicks the button with that name or text, as in Mono's own dialogs.
		/// </summary>
		public static void Click(Form form, string button)
		{
			AllControls(form).OfType<Button>().First(b => b.Name == button || b.Text == button).PerformClick();
		}

		public static bool IsMessageBox(Form form)
		{
			return form.GetType().Name == "MessageBoxForm";
		}

		public MainWindow Start(bool show = true)
		{
			Window = new MainWindow();
			if (show)
			{
				Window.Show();
				Application.DoEvents();
			}
			return Window;
		}

		/// <summary>
		/// Starts as a user who last chose the test folder and these format boxes beside JPG.
		/// </summary>
		public MainWindow StartInFolder(params string[] formatBoxes)
		{
			Key("LastUsed").SetValue("Directory", Folder);
			foreach (string box in formatBoxes)
			{
				Key("LastUsed").SetValue("CheckBox" + box, 1, RegistryValueKind.DWord);
			}
			return Start();
		}

		public string PathOf(string name)
		{
			return Path.Combine(Folder, name);
		}

		public T Find<T>(string name) where T : Control
		{
			return (T)Window.Controls.Find(name, true).Single();
		}

		public void ClickMenu(string name)
		{
			ToolStripMenuItem[] menus = Find<MenuStrip>("menuMain").Items.OfType<ToolStripMenuItem>().ToArray();
			menus.Concat(menus.SelectMany(menu => menu.DropDownItems.OfType<ToolStripMenuItem>())).Single(item => item.Name == name).PerformClick();
		}

		public void Select(string file)
		{
			Find<ListBox>("lbFiles").SelectedItem = file;
		}

		public string[] FileNames()
		{
			return Find<ListBox>("lbFiles").Items.Cast<string>().OrderBy(name => name).ToArray();
		}

		/// <summary>
		/// Rows of the EXIF list as "name=value"; a separator row is "title=".
		/// </summary>
		public string[] ExifRows()
		{
			return Find<ListView>("lvExif").Items.Cast<ListViewItem>()
				.Select(row => row.Text + "=" + (row.SubItems.Count > 1 ? row.SubItems[1].Text : "")).ToArray();
		}

		/// <summary>
		/// Acts on the first form that matches once it is open, from inside its modal loop. A
		/// failure there closes the form, so the test does not hang, and is thrown at Dispose.
		/// </summary>
		public void WhenFormOpens(Func<Form, bool> match, Action<Form> act)
		{
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Visible && match(open));
				if (form == null)
				{
					return;
				}
				timer.Dispose();
				try
				{
					act(form);
				}
				catch (Exception exception)
				{
					dialogFailure = exception;
					form.Close();
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			if (Window != null)
			{
				Window.Dispose();
			}
			Directory.Delete(Folder, true);
			Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
			if (dialogFailure != null)
			{
				throw dialogFailure;
			}
		}
	}
}
