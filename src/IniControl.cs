using System;
using System.IO;

namespace inicls
{
	/// <summary>
	/// Reads settings from the program's ini files.
	/// </summary>
	public class IniControl
	{
		/// <summary>
		/// Returns the value of key= under [section] of the ini file at path, trimmed, or "" where
		/// the file, the section or the key is missing. A backslash in path is a folder separator,
		/// and a relative path starts at the current folder.
		/// </summary>
		public static string getIni(string path, string section, string key)
		{
			string file = path.Replace('\\', Path.DirectorySeparatorChar);
			if (!File.Exists(file))
			{
				return "";
			}

			bool inSection = false;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				int eq = line.IndexOf('=');
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					return line.Substring(eq + 1).Trim();
				}
			}
			return "";
		}
	}
}
