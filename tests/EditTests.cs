/*
 * Drives the two date dialogs through a running MainWindow. Each test queues its dialog action
 * with WhenFormOpens before clicking the button, because the click blocks in the modal loop. Each
 * test then checks the written bytes on disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NorveMex.Tests
{
	public class EditTests
	{
		[Fact]
		public void EditExifWritesTheDateTakenOfOneJpegInPlace()
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.StartInFolder();
				run.Select("photo.jpg");
				byte[] expected = File.ReadAllBytes(run.PathOf("photo.jpg"));
				// The expected file is the original with only these 19 bytes replaced in place, so
				// comparing whole files proves no other byte changed.
				int at = Encoding.ASCII.GetString(expected).IndexOf("2023:07:04 09:05:00", StringComparison.Ordinal);
				Encoding.ASCII.GetBytes("2024:12:24 18:30:00").CopyTo(expected, at);

				string shown = null;
				run.WhenFormOpens(form => form is EditExif, form =>
				{
					TextBox dateTaken = (TextBox)form.Controls.Find("textDateTaken", true).Single();
					shown = dateTaken.Text;
					dateTaken.Text = "2024:12:24 18:30:00";
					ProgramRun.Click(form, "buttonOK");
				});
				run.Find<Button>("buttonEditSingleExif").PerformClick();

				Assert.Equal("2023:07:04 09:05:00", shown);
				Assert.Contains("Date/Time Original=2024:12:24 18:30:00", run.ExifRows());
				Assert.Equal(expected, File.ReadAllBytes(run.PathOf("photo.jpg")));
			}
		}

		/// <summary>
		/// The bad text fails to parse. The valid date on nodate.jpg parses, but the write returns
		/// false because there is no tag.
		/// </summary>
		[Theory]
		[InlineData("photo.jpg", "24.12.2024 18:30")]
		[InlineData("nodate.jpg", "2024:12:24 18:30:00")]
		public void EditExifWritesNothingForABadDateOrAFileWithoutDateTaken(string file, string typed)
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.StartInFolder();
				run.Select(file);
				byte[] before = File.ReadAllBytes(run.PathOf(file));

				bool messageShown = false;
				bool openAfterMessage = false;
				run.WhenFormOpens(form => form is EditExif, form =>
				{
					form.Controls.Find("textDateTaken", true).Single().Text = typed;
					// Registered before the click, since the message box opens modally inside the
					// OK handler.
					run.WhenFormOpens(ProgramRun.IsMessageBox, message =>
					{
						messageShown = true;
						ProgramRun.Click(message, "OK");
					});
					ProgramRun.Click(form, "buttonOK");
					// Read after the message box closes: None means the handler returned before
					// setting OK.
					openAfterMessage = form.DialogResult == DialogResult.None;
					if (openAfterMessage)
					{
						// Cancel ends the still-open modal dialog so the button click returns.
						ProgramRun.Click(form, "buttonCancel");
					}
				});
				run.Find<Button>("buttonEditSingleExif").PerformClick();

				Assert.True(messageShown);
				// A bad date keeps the dialog open; a file without the tag has nothing to change.
				Assert.Equal(file == "photo.jpg", openAfterMessage);
				Assert.Equal(before, File.ReadAllBytes(run.PathOf(file)));
			}
		}

		[Fact]
		public void EditMultiExifShiftsTheDateTakenOfAllListedFiles()
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.StartInFolder();
				byte[] noDateBefore = File.ReadAllBytes(run.PathOf("nodate.jpg"));

				string[][] rows = null;
				run.WhenFormOpens(form => form is EditMultiExif, form =>
				{
					((NumericUpDown)form.Controls.Find("numericHours", true).Single()).Value = 1;
					((NumericUpDown)form.Controls.Find("numericDays", true).Single()).Value = -2;
					// Rows are read after both values change, so the new column holds the combined
					// shift.
					rows = ((ListView)form.Controls.Find("lvFiles", true).Single()).Items.Cast<ListViewItem>()
						.Select(row => row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray()).ToArray();
					ProgramRun.Click(form, "buttonOK");
				});
				run.Find<Button>("buttonEditMultiExif").PerformClick();

				// 09:05 on 4 July, plus one hour and minus two days, gives 10:05 on 2 July.
				Assert.Contains(new[] { "photo.jpg", "2023:07:04  09:05:00", "2023:07:02  10:05:00" }, rows);
				Assert.Contains(new[] { "nodate.jpg", "", "" }, rows);
				// Selecting another file first makes choosing photo.jpg a change of selection
				// rather than a repeat.
				run.Select("nodate.jpg");
				run.Select("photo.jpg");
				Assert.Contains("Date/Time Original=2023:07:02 10:05:00", run.ExifRows());
				Assert.Equal(noDateBefore, File.ReadAllBytes(run.PathOf("nodate.jpg")));
			}
		}
	}
}
