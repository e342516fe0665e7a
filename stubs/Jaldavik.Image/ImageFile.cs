// Stand-in for the maker's Jaldavik.Image library, which can't be had: reads the EXIF of
// JPG, PNG, TIFF, CR3, ARW and DNG files through MetadataExtractor; only JPEG files write.
using System.Collections.Generic;
using System.IO;
using MetadataExtractor;
using MetadataDirectory = MetadataExtractor.Directory;

namespace Jaldavik.Image
{
	public class ImageFile
	{
		public enum Type
		{
			JPG, PNG, TIFF, CR3, ARW, DNG
		}

		private const string WriteExifDataFunction = "WriteExifData";

		/// <summary>
		/// The class is chosen from the file's leading bytes: a JPEG (FF D8) gets the writing
		/// class, every other file the reading one.
		/// </summary>
		public static ImageFile CreateClassInstanceDependingOnImageFile(string path)
		{
			byte[] start = new byte[2];
			using (FileStream stream = File.OpenRead(path))
			{
				stream.Read(start, 0, start.Length);
			}
			return start[0] == 0xFF && start[1] == 0xD8 ? new JpegFile() : new ImageFile();
		}

		/// <summary>
		/// True only when every type in the list offers the function.
		/// </summary>
		public static bool IsFunctionAvailableForImageTypes(string function, List<Type> types)
		{
			return types.TrueForAll(type => type == Type.JPG && function == WriteExifDataFunction);
		}

		public virtual bool IsFunctionAvailable(string function)
		{
			return false;
		}

		/// <summary>
		/// A file whose content is no readable image gives empty tag groups.
		/// </summary>
		public ExifData ReadExifData(string path)
		{
			IReadOnlyList<MetadataDirectory> directories;
			try
			{
				using (FileStream stream = File.OpenRead(path))
				{
					directories = ImageMetadataReader.ReadMetadata(stream);
				}
			}
			catch (ImageProcessingException)
			{
				directories = new MetadataDirectory[0];
			}
			return new ExifData(directories);
		}

		/// <summary>
		/// Returns whether the date taken was written.
		/// </summary>
		public virtual bool WriteExifData(string path, ExifData exifData)
		{
			return false;
		}
	}
}
