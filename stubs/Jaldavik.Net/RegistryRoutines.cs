// Stand-in for the maker's Jaldavik.Net library, which can't be had: typed registry values,
// bools and ints stored as DWORD; a missing or unreadable value gives the default passed.
using System;
using Microsoft.Win32;

namespace Jaldavik.Net
{
	public static class RegistryRoutines
	{
		public static string ReadStringFromRegistry(RegistryKey key, string name, string defaultValue)
		{
			return ReadValue(key, name, defaultValue);
		}

		public static bool ReadBoolFromRegistry(RegistryKey key, string name, bool defaultValue)
		{
			return ReadValue(key, name, defaultValue ? 1 : 0) != 0;
		}

		public static int ReadIntFromRegistry(RegistryKey key, string name, int defaultValue)
		{
			return ReadValue(key, name, defaultValue);
		}

		public static void WriteStringToRegistry(RegistryKey key, string name, string value)
		{
			key.SetValue(name, value, RegistryValueKind.String);
		}

		public static void WriteBoolToRegistry(RegistryKey key, string name, bool value)
		{
			key.SetValue(name, value ? 1 : 0, RegistryValueKind.DWord);
		}

		public static void WriteIntToRegistry(RegistryKey key, string name, int value)
		{
			key.SetValue(name, value, RegistryValueKind.DWord);
		}

		private static T ReadValue<T>(RegistryKey key, string name, T defaultValue)
		{
			try
			{
				object value = key.GetValue(name);
				return value is T ? (T)value : defaultValue;
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}
	}
}
