/*
 * Static string helpers with ActionScript-style names over .NET string calls, with numbers
 * formatted and parsed in the invariant culture and searches done ordinally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace com.quarevex.util
{
	public static class StringUtil
	{
		public static string concat(string a, string b)
		{
			return a + b;
		}

		public static string concatList(string first, params object[] rest)
		{
			var builder = new StringBuilder(first);
			foreach (var part in rest)
			{
				// Append(object) uses ToString, so null parts add nothing.
				builder.Append(part);
			}
			return builder.ToString();
		}

		public static string intToString(int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static int indexOf(string text, string part)
		{
			return text.IndexOf(part, StringComparison.Ordinal);
		}

		public static string substr(string text, int start, int length)
		{
			return text.Substring(start, length);
		}

		public static int toInt(string text)
		{
			// Throws on text that is not a plain integer, such as "12a", instead of returning 0.
			return int.Parse(text, CultureInfo.InvariantCulture);
		}

		public static List<string> split(string text, string separator)
		{
			// Keeps empty entries, so "a,,b" split by "," gives three items.
			return new List<string>(text.Split(new[] { separator }, StringSplitOptions.None));
		}
	}
}
