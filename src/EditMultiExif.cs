/*
 * Shifts the date taken of several files by six amounts and previews each file's old and new date
 * in a list before anything is written. The constructor keeps each file's date in a FileData.
 * Every change to any of the six NumericUpDowns passes all six values to each FileData and
 * rebuilds the list. OK then re-reads each changed file's EXIF and writes its new date.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Jaldavik.Image;

namespace NorveMex
{
	/// <summary>
	/// Shifts the date taken of many files by the same years, months, days, hours, minutes and
	/// seconds, showing each file's old and new date before anything is written.
	/// </summary>
	public class EditMultiExif : Form
	{
		/// <summary>
		/// The order matters: index 0 to 5 is passed as years, months, days, hours, minutes and
		/// seconds. Each name also serves as a resource key and builds a control name, such as
		/// "numericHours".
		/// </summary>
		private static readonly string[] ShiftNames = { "Years", "Months", "Days", "Hours", "Minutes", "Seconds" };

		private readonly List<FileData> files = new List<FileData>();
		private readonly ListView lvFiles;
		private readonly NumericUpDown[] shifts = new NumericUpDown[ShiftNames.Length];

		public EditMultiExif(List<string> filenames, ResourceManager rm)
		{
			foreach (string filename in filenames)
			{
				ExifData exifData = ImageFile.CreateClassInstanceDependingOnImageFile(filename).ReadExifData(filename);
				// Only the name and date are kept; the full ExifData is read again at OK.
				files.Add(new FileData(filename, exifData.DateTimeOriginal));
			}

			Text = rm.GetString("EditMultiExifTitle");
			ClientSize = new Size(584, 380);
			StartPosition = FormStartPosition.CenterParent;

			lvFiles = new ListView { Name = "lvFiles", Location = new Point(12, 12), Size = new Size(560, 260), View = View.Details, FullRowSelect = true, GridLines = true };
			lvFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvFiles.Columns.Add(rm.GetString("ColumnFile"), 200);
			lvFiles.Columns.Add(rm.GetString("ColumnOldDateTaken"), 170);
			lvFiles.Columns.Add(rm.GetString("ColumnNewDateTaken"), 170);
			Controls.Add(lvFiles);

			for (int i = 0; i < ShiftNames.Length; i++)
			{
				// Each unit gets a 95-pixel column, so index 5 (Seconds) sits at x = 12 + 475 =
				// 487.
				Controls.Add(new Label { Location = new Point(12 + 95 * i, 282), AutoSize = true, Text = rm.GetString(ShiftNames[i]), Anchor = AnchorStyles.Bottom | AnchorStyles.Left });
				// The range of -1000 to 1000 keeps the int casts in Shift_ValueChanged from
				// overflowing.
				shifts[i] = new NumericUpDown { Name = "numeric" + ShiftNames[i], Location = new Point(12 + 95 * i, 302), Width = 85, Minimum = -1000, Maximum = 1000, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
				shifts[i].ValueChanged += Shift_ValueChanged;
				Controls.Add(shifts[i]);
			}

			Button buttonOK = new Button { Name = "buttonOK", Location = new Point(416, 345), Text = rm.GetString("ButtonOK"), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			Button buttonCancel = new Button { Name = "buttonCancel", Location = new Point(497, 345), Text = rm.GetString("ButtonCancel"), DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			buttonOK.Click += ButtonOK_Click;
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			CancelButton = buttonCancel;

			FillList();
		}

		private void Shift_ValueChanged(object sender, EventArgs e)
		{
			foreach (FileData file in files)
			{
				// All six current values go in together, and FileData computes from the old date
				// each time, so the shifts do not add up across changes.
				file.UpdateNewOriginalDateTime((int)shifts[0].Value, (int)shifts[1].Value, (int)shifts[2].Value, (int)shifts[3].Value, (int)shifts[4].Value, (int)shifts[5].Value);
			}
			FillList();
		}

		private void FillList()
		{
			lvFiles.BeginUpdate();
			// The list is rebuilt in full on each change; BeginUpdate and EndUpdate keep it from
			// redrawing per row.
			lvFiles.Items.Clear();
			foreach (FileData file in files)
			{
				lvFiles.Items.Add(new ListViewItem(new string[] { Path.GetFileName(file.Name), file.FormattedOldOriginalDateTime, file.FormattedNewOriginalDateTime }));
			}
			lvFiles.EndUpdate();
		}

		/// <summary>
		/// FileData never shifts an undefined date, so a new date that differs from the old one
		/// is always a defined one.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			foreach (FileData file in files)
			{
				// Files with zero shifts or an undefined date are skipped, so they are not opened
				// for writing.
				if (file.NewOriginalDateTime == file.OldOriginalDateTime)
				{
					continue;
				}
				ImageFile imageFile = ImageFile.CreateClassInstanceDependingOnImageFile(file.Name);
				// The EXIF is read fresh so the write starts from the file's current data rather
				// than the data read at construction.
				ExifData exifData = imageFile.ReadExifData(file.Name);
				exifData.DateTimeOriginal = file.NewOriginalDateTime;
				// The returned bool is not checked, so a non-JPEG file or one without the tag
				// stays as it was and the dialog still closes with OK.
				imageFile.WriteExifData(file.Name, exifData);
			}
			DialogResult = DialogResult.OK;
		}
	}
}
