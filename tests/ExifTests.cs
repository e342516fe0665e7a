/*
 * Checks what MainWindow shows for a selected file: the picture, the EXIF rows grouped under
 * titles, and which buttons are enabled. Format boxes passed to StartInFolder make PNG, TIFF and
 * CR3 files appear in the list beside the JPGs.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NorveMex.Tests
{
	public class ExifTests
	{
		[Fact]
		public void SelectingAFileShowsPictureAndExifGroupsAndEnablesItsButtons()
		{
			using (ProgramRun run = new ProgramRun())
			{
				// The PNG box lists photo.png, which the later check on a non-JPEG file needs.
				run.StartInFolder("PNG");
				Button editSingle = run.Find<Button>("buttonEditSingleExif");
				Button maps = run.Find<Button>("buttonShowGeoPositionInGoogleMaps");

				run.Select("photo.jpg");
				string[] rows = run.ExifRows();
				Assert.Equal(run.PathOf("photo.jpg"), run.Find<PictureBox>("pictureBox").ImageLocation);
				// The first row is the IFD0 group title, which carries an empty value.
				Assert.Equal("Haupt-Tags (IFD0)=", rows[0]);
				Assert.True(Array.IndexOf(rows, "EXIF-Tags=") < Array.IndexOf(rows, "GPS-Tags="));
				Assert.Contains("Make=Testcam", rows);
				Assert.Contains("Date/Time Original=2023:07:04 09:05:00", rows);
				Assert.Contains("GPS Latitude Ref=S", rows);
				Assert.True(editSingle.Enabled);
				Assert.True(maps.Enabled);

				run.Select("nodate.jpg");
				// nodate.jpg carries no GPS position, so the maps button turns off.
				Assert.False(maps.Enabled);
				run.Select("photo.png");
				Assert.False(editSingle.Enabled);

				// Clearing the selection empties the EXIF list.
				run.Find<ListBox>("lbFiles").SelectedIndex = -1;
				Assert.Empty(run.ExifRows());
			}
		}

		[Fact]
		public void ShowInGoogleMapsPrintsTheLinkOfASouthWestPositionUnderGerman()
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.StartInFolder();
				run.Select("photo.jpg");
				// Under German, numbers use a decimal comma, which the link below must not
				// contain.
				Assert.Equal("de", Thread.CurrentThread.CurrentCulture.Name);

				TextWriter console = Console.Out;
				StringWriter printed = new StringWriter();
				Console.SetOut(printed);
				try
				{
					// Mono then fails to open the link: the host's limit.
					Assert.Throws<Win32Exception>(() => run.Find<Button>("buttonShowGeoPositionInGoogleMaps").PerformClick());
				}
				finally
				{
					Console.SetOut(console);
				}
				// South and west come out as negative degrees with decimal points.
				Assert.Equal("https://www.google.com/maps?q=-22.9519,-43.2105", printed.ToString().Trim());
			}
		}

		[Fact]
		public void Button1ReadsItsFixedFile()
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.Start();
				// Under MONO_IOMAP=all the fixed C:\Temp\DJI-0100.DNG is C:/Temp/DJI-0100.DNG below
				// the current folder.
				Directory.CreateDirectory(run.PathOf("C:/Temp"));
				File.Copy(run.PathOf("photo.tif"), run.PathOf("C:/Temp/DJI-0100.DNG"));
				string currentFolder = Environment.CurrentDirectory;
				// The relative C:/Temp path resolves against the current folder, which the finally
				// block restores even when the click throws.
				Environment.CurrentDirectory = run.Folder;
				try
				{
					run.Find<Button>("button1").PerformClick();
				}
				finally
				{
					Environment.CurrentDirectory = currentFolder;
				}
				Assert.Contains("Date/Time Original=2021:05:06 07:08:09", run.ExifRows());
			}
		}

		[Theory]
		[InlineData("photo.png", "2022:01:02 03:04:05")]
		[InlineData("photo.tif", "2021:05:06 07:08:09")]
		[InlineData("photo.cr3", "2020:02:03 04:05:06")]
		public void EachContainerKindListsItsExif(string file, string dateTaken)
		{
			using (ProgramRun run = new ProgramRun())
			{
				run.StartInFolder("PNG", "TIFF", "CR3");
				run.Select(file);
				Assert.Equal("Haupt-Tags (IFD0)=", run.ExifRows()[0]);
				Assert.Contains("Date/Time Original=" + dateTaken, run.ExifRows());
			}
		}

		[Fact]
		public void AFileThatIsNoImageShowsAnEmptyList()
		{
			using (ProgramRun run = new ProgramRun())
			{
				// Written before the start, so the file list already shows it.
				File.WriteAllText(run.PathOf("text.jpg"), "no picture");
				run.StartInFolder();
				run.Select("photo.jpg");
				run.Select("text.jpg");
				// Unreadable content gives empty tag groups and no position.
				Assert.Empty(run.ExifRows());
				Assert.False(run.Find<Button>("buttonShowGeoPositionInGoogleMaps").Enabled);
			}
		}
	}
}
