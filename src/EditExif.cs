/*
 * Shows one file's date taken in the EXIF text form and writes an edited one back into the file.
 * The constructor reads the EXIF once, through the ImageFile subclass picked for the file, and
 * keeps that ImageFile and its ExifData in fields. The OK handler then changes the kept ExifData
 * and writes it through the same ImageFile. A parse failure leaves the dialog open. A failed write
 * still closes it with OK after a message.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Jaldavik.Image;

namespace NorveMex
{
	/// <summary>
	/// Edits the date taken of one file, shown and typed in EXIF form.
	/// </summary>
	public class EditExif : Form
	{
		/// <summary>
		/// The same pattern formats the shown text and parses the typed one, so an untouched date
		/// such as "2023:07:04 09:05:00" parses back to the same value.
		/// </summary>
		private const string ExifDateFormat = "yyyy:MM:dd HH:mm:ss";

		private readonly string path;
		private readonly ImageFile imageFile;
		private readonly ExifData exifData;
		private readonly TextBox textDateTaken;

		public EditExif(string path)
		{
			this.path = path;
			// The file's first two bytes pick the class: FF D8 gives a JpegFile, which can write,
			// and anything else the base ImageFile, whose WriteExifData returns false.
			imageFile = ImageFile.CreateClassInstanceDependingOnImageFile(path);
			exifData = imageFile.ReadExifData(path);

			// FileData's rule: 1 Jan 1800 means the file has no date taken.
			bool undefined = exifData.DateTimeOriginal.Date == new DateTime(1800, 1, 1);

			Text = MainWindow.rm.GetString("EditExifTitle");
			ClientSize = new Size(360, 130);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;

			Label labelFile = new Label { Location = new Point(12, 12), AutoSize = true, Text = Path.GetFileName(path) };
			Label labelDateTaken = new Label { Location = new Point(12, 40), AutoSize = true, Text = MainWindow.rm.GetString("EditExifDateTaken") };
			textDateTaken = new TextBox { Name = "textDateTaken", Location = new Point(12, 60), Width = 336 };
			// An undefined date shows as empty text, and empty text fails the exact parse in
			// ButtonOK_Click, so OK on it only shows the invalid-date message.
			textDateTaken.Text = undefined ? "" : exifData.DateTimeOriginal.ToString(ExifDateFormat, CultureInfo.InvariantCulture);
			Button buttonOK = new Button { Name = "buttonOK", Location = new Point(192, 95), Text = MainWindow.rm.GetString("ButtonOK") };
			// Setting DialogResult on the button lets Cancel end the modal dialog without a
			// handler.
			Button buttonCancel = new Button { Name = "buttonCancel", Location = new Point(273, 95), Text = MainWindow.rm.GetString("ButtonCancel"), DialogResult = DialogResult.Cancel };
			buttonOK.Click += ButtonOK_Click;

			Controls.AddRange(new Control[] { labelFile, labelDateTaken, textDateTaken, buttonOK, buttonCancel });
			// With AcceptButton set, Enter in the text box runs ButtonOK_Click just as a click
			// does.
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>
		/// A text that is no EXIF date keeps the dialog open with nothing written.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			DateTime date;
			// The parse accepts only this exact pattern under the invariant culture, so a local
			// form such as "24.12.2024 18:30" fails.
			if (!DateTime.TryParseExact(textDateTaken.Text, ExifDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
			{
				MessageBox.Show(this, MainWindow.rm.GetString("EditExifInvalidDate"), Text);
				// DialogResult is still None here, so a modal dialog stays open for another try.
				return;
			}

			exifData.DateTimeOriginal = date;
			// For a JpegFile this returns false when the file has no DateTimeOriginal tag to
			// overwrite; the base ImageFile always returns false.
			if (!imageFile.WriteExifData(path, exifData))
			{
				MessageBox.Show(this, MainWindow.rm.GetString("EditExifNoDateTaken"), Text);
			}
			DialogResult = DialogResult.OK;
		}
	}
}
