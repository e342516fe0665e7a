// Stand-in for the maker's Jaldavik.Net library, which can't be had: path helpers.
using System;
using System.IO;

namespace Jaldavik.Net
{
	public static class StringRoutines
	{
		private static readonly string[] BuildFolders = { "debug", "release", "x86", "x64" };

		/// <summary>
		/// Cuts trailing build-output folders (Debug, Release, x86, x64, any case) and the bin
		/// folder above them, so "C:\App\bin\x86\Debug" gives "C:\App".
		/// </summary>
		public static string StripDebugDirectories(string path)
		{
			string trimmed = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			string stripped = trimmed;
			while (Array.IndexOf(BuildFolders, Path.GetFileName(stripped).ToLowerInvariant()) >= 0)
			{
				stripped = Path.GetDirectoryName(stripped);
			}
			if (stripped != trimmed && string.Equals(Path.GetFileName(stripped), "bin", StringComparison.OrdinalIgnoreCase))
			{
				stripped = Path.GetDirectoryName(stripped);
			}
			return stripped;
		}
	}
}
