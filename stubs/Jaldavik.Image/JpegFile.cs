// Stand-in for the maker's Jaldavik.Image library, which can't be had: the JPEG file, the one
// format whose date taken is written.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Jaldavik.Image
{
	public class JpegFile : ImageFile
	{
		private const int ExifIfdPointerTag = 0x8769;
		private const int DateTimeOriginalTag = 0x9003;

		public override bool IsFunctionAvailable(string function)
		{
			return IsFunctionAvailableForImageTypes(function, new List<Type> { Type.JPG });
		}

		/// <summary>
		/// Overwrites the value of the existing DateTimeOriginal tag in place; every other byte
		/// stays. A file without that tag is left as it is and false returned.
		/// </summary>
		public override bool WriteExifData(string path, ExifData exifData)
		{
			int offset = FindDateTimeOriginal(File.ReadAllBytes(path));
			if (offset < 0)
			{
				return false;
			}

			byte[] value = Encoding.ASCII.GetBytes(exifData.DateTimeOriginal.ToString("yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture));
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Write))
			{
				stream.Position = offset;
				stream.Write(value, 0, value.Length);
			}
			return true;
		}

		/// <summary>
		/// Walks the segments before the image data to the APP1 Exif segment, then its TIFF block
		/// from IFD0 to the Exif IFD; gives the file offset of the DateTimeOriginal text, or -1.
		/// </summary>
		private static int FindDateTimeOriginal(byte[] file)
		{
			for (int segment = 2; segment + 10 <= file.Length && file[segment] == 0xFF && file[segment + 1] != 0xDA;
				segment += 2 + Read(file, segment + 2, 2, false))
			{
				if (file[segment + 1] != 0xE1 || Encoding.ASCII.GetString(file, segment + 4, 6) != "Exif\0\0")
				{
					continue;
				}

				int tiff = segment + 10;
				bool littleEndian = file[tiff] == 'I';
				int exifIfdEntry = FindEntry(file, littleEndian, tiff + Read(file, tiff + 4, 4, littleEndian), ExifIfdPointerTag);
				if (exifIfdEntry < 0)
				{
					return -1;
				}
				int dateEntry = FindEntry(file, littleEndian, tiff + Read(file, exifIfdEntry + 8, 4, littleEndian), DateTimeOriginalTag);
				return dateEntry < 0 ? -1 : tiff + Read(file, dateEntry + 8, 4, littleEndian);
			}
			return -1;
		}

		private static int FindEntry(byte[] file, bool littleEndian, int ifd, int tag)
		{
			int count = Read(file, ifd, 2, littleEndian);
			for (int entry = ifd + 2; entry < ifd + 2 + 12 * count; entry += 12)
			{
				if (Read(file, entry, 2, littleEndian) == tag)
				{
					return entry;
				}
			}
			return -1;
		}

		private static int Read(byte[] file, int offset, int size, bool littleEndian)
		{
			int value = 0;
			for (int i = 0; i < size; i++)
			{
				value |= file[offset + i] << (8 * (littleEndian ? i : size - 1 - i));
			}
			return value;
		}
	}
}
