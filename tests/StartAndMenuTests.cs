/*
 * Tests drive the main window through ProgramRun, inside a using block per test, and check that
 * settings in the registry sections LastUsed, Config and MainWindow are read when the window
 * starts and written back as the user acts. Values a test needs at start are written with
 * ProgramRun.Key before Start, because the window reads them when it is created. Controls and menu
 * items are then found or clicked by their designer names, and the test compares the registry
 * values and the visible texts or file list.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jaldavik.Net;
using Microsoft.Win32;
using Xunit;

namespace NorveMex.Tests
{
	public class StartAndMenuTests
	{
		[Fact]
		public void StartRestoresTheLastSessionAndResizingIsStored()
		{
			using (ProgramRun run = new ProgramRun())
			{
				// Written before Start so the new window reads them: JPG off and PNG on is why
				// only photo.png is expected in the list.
				ProgramRun.Key("LastUsed").SetValue("Directory", run.Folder);
				ProgramRun.Key("LastUsed").SetValue("CheckBoxJPG", 0, RegistryValueKind.DWord);
				ProgramRun.Key("LastUsed").SetValue("CheckBoxPNG", 1, RegistryValueKind.DWord);
				ProgramRun.Key("Config").SetValue("AppLanguage", "en");
				ProgramRun.Key("MainWindow").SetValue("Width", 800, RegistryValueKind.DWord);
				ProgramRun.Key("MainWindow").SetValue("Height", 600, RegistryValueKind.DWord);

				MainWindow window = run.Start();

				// The title holds the name, two spaces, then the assembly version.
				Assert.Equal("NorveMex  " + typeof(MainWindow).Assembly.GetName().Version, window.Text);
				Assert.Equal(run.Folder, run.Find<TextBox>("editDirectory").Text);
				Assert.Equal(new[] { "photo.png" }, run.FileNames());
				Assert.Equal("Folder:", run.Find<Label>("label1").Text);
				Assert.Equal(new Size(800, 600), window.Size);

				// The registry is read right after setting Size, so the values must be written
				// during the resize itself.
				window.Size = new Size(900, 650);
				Assert.Equal(900, ProgramRun.Key("MainWindow").GetValue("Width"));
				Assert.Equal(650, ProgramRun.Key("MainWindow").GetValue("Height"));
				// A normal window stores Maximized as 0 next to its width and height.
				Assert.Equal(0, ProgramRun.Key("MainWindow").GetValue("Maximized"));
			}
		}

		[Fact]
		public void MaximizingIsStoredWithoutTheSizeAndRestored()
		{
			using (ProgramRun run = new ProgramRun())
			{
				// Xvfb has no window manager to maximize a shown window, so the window is left
				// unshown, where the state set is the state it reports.
				MainWindow window = run.Start(false);
				// The state is set before the resize, so that resize is stored as maximized only,
				// and the null Width shows the size is then left out.
				window.WindowState = FormWindowState.Maximized;
				window.Size = new Size(1200, 900);

				Assert.Equal(1, ProgramRun.Key("MainWindow").GetValue("Maximized"));
				Assert.Null(ProgramRun.Key("MainWindow").GetValue("Width"));
				// The first window is disposed before a second one starts, and that second window
				// takes its state from the stored Maximized value alone.
				window.Dispose();
				Assert.Equal(FormWindowState.Maximized, run.Start(false).WindowState);
			}
		}

		[Fact]
		public void SelectFolderFillsTheListAndIsStoredUnlessCancelled()
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.Start();
				// The folder dialog opens at the folder in the text box, which the user confirms.
				run.Find<TextBox>("editDirectory").Text = run.Folder;

				// The handler is registered before the click, because the click returns only once
				// the dialog has been closed.
				run.WhenFormOpens(form => form.GetType().Name == "DialogForm", form => ProgramRun.Click(form, "Cancel"));
				run.Find<Button>("buttonSelectDirectory").PerformClick();
				// Cancel writes no Directory value and fills no list.
				Assert.Null(ProgramRun.Key("LastUsed").GetValue("Directory"));
				Assert.Empty(run.FileNames());

				run.WhenFormOpens(form => form.GetType().Name == "DialogForm", form => ProgramRun.Click(form, "OK"));
				run.Find<Button>("buttonSelectDirectory").PerformClick();
				Assert.Equal(run.Folder, ProgramRun.Key("LastUsed").GetValue("Directory"));
				// A fresh start lists the two JPEGs but not photo.png, so JPG starts on and PNG
				// starts off.
				Assert.Equal(new[] { "nodate.jpg", "photo.jpg" }, run.FileNames());
			}
		}

		[Fact]
		public void FormatBoxesRefillTheListAreStoredAndEnableEditAllForJpegOnly()
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.StartInFolder();
				Button editAll = run.Find<Button>("buttonEditMultiExif");
				Assert.True(editAll.Enabled);

				run.Find<CheckBox>("cbPNG").Checked = true;
				Assert.Equal(new[] { "nodate.jpg", "photo.jpg", "photo.png" }, run.FileNames());
				Assert.Equal(1, ProgramRun.Key("LastUsed").GetValue("CheckBoxPNG"));
				// Edit-all turns off as soon as a PNG is listed, even though JPEGs remain.
				Assert.False(editAll.Enabled);

				run.Find<CheckBox>("cbJPG").Checked = false;
				Assert.Equal(new[] { "photo.png" }, run.FileNames());
				Assert.Equal(0, ProgramRun.Key("LastUsed").GetValue("CheckBoxJPG"));
			}
		}

		[Fact]
		public void LanguageMenuSwitchesTextsAndSeparatorsAndIsStored()
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.StartInFolder();
				// A file is selected so EXIF rows exist and their first, translated row can be
				// checked.
				run.Select("photo.jpg");

				run.ClickMenu("englischToolStripMenuItem");
				Assert.Equal("en", ProgramRun.Key("Config").GetValue("AppLanguage"));
				Assert.Equal(new[] { "Manual", "Language", "Info" }, run.Find<MenuStrip>("menuMain").Items.Cast<ToolStripItem>().Select(item => item.Text));
				Assert.Equal("Folder:", run.Find<Label>("label1").Text);
				Assert.Equal("Edit EXIF of all files", run.Find<Button>("buttonEditMultiExif").Text);
				Assert.Equal("Primary tags (IFD0)=", run.ExifRows()[0]);

				run.ClickMenu("deutschToolStripMenuItem");
				Assert.Equal("de", ProgramRun.Key("Config").GetValue("AppLanguage"));
				Assert.Equal("Verzeichnis:", run.Find<Label>("label1").Text);
				Assert.Equal("Haupt-Tags (IFD0)=", run.ExifRows()[0]);
			}
		}

		[Fact]
		public void ManualAndVersionNotesFindThePdfOfEachLanguage()
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.Start();
				// Under MONO_IOMAP=all Mono finds the PDF and then refuses to run it: "Access
				// denied" (5); a missing PDF would give "Cannot find the specified file" (2).
				foreach (string language in new[] { "deutschToolStripMenuItem", "englischToolStripMenuItem" })
				{
					run.ClickMenu(language);
					// A code of 5 rather than 2 shows the PDF was found for both the manual and
					// the version notes, once per language in the loop.
					Assert.Equal(5, Assert.Throws<Win32Exception>(() => run.ClickMenu("handbuchToolStripMenuItem")).NativeErrorCode);
					Assert.Equal(5, Assert.Throws<Win32Exception>(() => run.ClickMenu("versionsinformationenToolStripMenuItem")).NativeErrorCode);
				}
			}
		}

		[Fact]
		public void AboutOpensOwnedByTheWindowWithTheProgramsValues()
		{
			using (ProgramRun run = new ProgramRun())
			{
				MainWindow window = run.Start();
				run.ClickMenu("überNorveMexToolStripMenuItem");

				// Single fails if no About window or more than one is open.
				AboutWindow about = Application.OpenForms.OfType<AboutWindow>().Single();
				string text = about.Controls.Find("labelAbout", true).Single().Text;
				// Owner is compared by reference, so the About window belongs to this run's own
				// main window.
				Assert.Same(window, about.Owner);
				about.Close();
				// MainWindow.appVersion is read from the program itself, so the label is checked
				// against the program's own value.
				foreach (string value in new[] { "NorveMex", MainWindow.appVersion, "Copyright © Jaldavik Software", "www.jaldavik.de" })
				{
					Assert.Contains(value, text);
				}
			}
		}
	}
}
