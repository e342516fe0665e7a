// Stand-in for the maker's Jaldavik.Image library, which can't be had: the EXIF groups of one
// file, read by MetadataExtractor, its date taken and its GPS position.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;
using MetadataDirectory = MetadataExtractor.Directory;

namespace Jaldavik.Image
{
	public class ExifData
	{
		public List<ExifTag> PrimaryTags;
		public List<ExifTag> PrivateTags;
		public List<ExifTag> GpsTags;

		/// <summary>
		/// The date taken; 1 Jan 1800 when the file has none.
		/// </summary>
		public DateTime DateTimeOriginal { get; set; }

		private readonly GpsDirectory gps;

		internal ExifData(IReadOnlyList<MetadataDirectory> directories)
		{
			ExifSubIfdDirectory subIfd = directories.OfType<ExifSubIfdDirectory>().FirstOrDefault();
			gps = directories.OfType<GpsDirectory>().FirstOrDefault();

			PrimaryTags = TagsOf(directories.OfType<ExifIfd0Directory>().FirstOrDefault());
			PrivateTags = TagsOf(subIfd);
			GpsTags = TagsOf(gps);

			DateTime date;
			DateTimeOriginal = subIfd != null && subIfd.TryGetDateTime(ExifDirectoryBase.TagDateTimeOriginal, out date) ? date : new DateTime(1800, 1, 1);
		}

		public GeoCoordinate GetGeoCoordinate()
		{
			return new GeoCoordinate(gps == null ? null : gps.GetGeoLocation());
		}

		private static List<ExifTag> TagsOf(MetadataDirectory directory)
		{
			return directory == null ? new List<ExifTag>() : directory.Tags.Select(tag => new ExifTag(tag.Name, tag.Description)).ToList();
		}
	}

	public class ExifTag
	{
		public readonly string Name;
		private readonly string value;

		public ExifTag(string name, string value)
		{
			Name = name;
			this.value = value;
		}

		public string ValueDisplay()
		{
			return value;
		}
	}

	public class GeoCoordinate
	{
		private readonly GeoLocation location;

		public GeoCoordinate(GeoLocation location)
		{
			this.location = location;
		}

		/// <summary>
		/// Decimal degrees, south and west negative, with a decimal point whatever the culture;
		/// empty without a position.
		/// </summary>
		public string GetGoogleMapsLink()
		{
			if (location == null)
			{
				return "";
			}
			return string.Format(CultureInfo.InvariantCulture, "https://www.google.com/maps?q={0},{1}", location.Latitude, location.Longitude);
		}
	}
}
