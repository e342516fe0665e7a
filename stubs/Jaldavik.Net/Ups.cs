// Stand-in for the maker's Jaldavik.Net library, which can't be had: the program's assembly
// attributes and Windows-style wildcard matching of file names.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Jaldavik.Net
{
	public static class Ups
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAssemblyProductName()
		{
			return Assembly.GetCallingAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAssemblyVersion()
		{
			return Assembly.GetCallingAssembly().GetName().Version.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAssemblyCopyright()
		{
			return Assembly.GetCallingAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
		}

		/// <summary>
		/// True when the name matches any of the patterns ('*' any run, '?' one character),
		/// ignoring case as Windows does.
		/// </summary>
		public static bool FilenameMatchesPattern(string name, List<string> patterns)
		{
			foreach (string pattern in patterns)
			{
				string regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
				if (Regex.IsMatch(name, regex, RegexOptions.IgnoreCase))
				{
					return true;
				}
			}
			return false;
		}
	}
}
