/*
 * Prepares text for right-to-left display. The three-argument Fix tries HindiFixer first;
 * otherwise it sets RTLFixerTool's static options and passes each line to FixLine.
 */
using System;

namespace I2.Loc
{
	public class RTLFixer
	{
		public static string Fix(string str)
		{
			return Fix(str, false, true);
		}

		public static string Fix(string str, bool rtl)
		{
			if (rtl)
				return Fix(str);
			string[] words = str.Split(' ');
			string result = string.Empty;
			string rtlWords = string.Empty;
			foreach (string word in words)
			{
				// A word is kept as it is when its middle character lowercases to a lowercase
				// letter, so any cased letter qualifies. Other words, such as "123", are buffered
				// and fixed together as one run when the next cased word arrives.
				if (word.Length > 0 && char.IsLower(word.ToLower()[word.Length / 2]))
				{
					result += Fix(rtlWords) + word + " ";
					rtlWords = string.Empty;
				}
				else
					rtlWords += word + " ";
			}

			if (rtlWords != string.Empty)
				result += Fix(rtlWords);

			return result;
		}

		public static string Fix (string str, bool showTashkeel, bool useHinduNumbers)
		{
			#region HINDI
			string result = HindiFixer.Fix(str);

			// Any change made by HindiFixer is returned as final, and the RTL steps below are
			// skipped.
			if (result!=str)
				return result;
			#endregion

			// These flags are static, so they stay set for later calls as well.
			RTLFixerTool.showTashkeel = showTashkeel;
			RTLFixerTool.useHinduNumbers = useHinduNumbers;


			if (str.Contains("\n"))
				str = str.Replace("\n",Environment.NewLine);
			// Support for Unix/Mac style of newLine
			if (str.Contains(Environment.NewLine))
			{
				string[] to = {Environment.NewLine};
				string[] splittedStr = str.Split(to, StringSplitOptions.None);
				if (splittedStr.Length == 0)
					return RTLFixerTool.FixLine(str);
				else if (splittedStr.Length == 1)
					return RTLFixerTool.FixLine(str);
				else
				{
					// Each line is fixed on its own, and the lines are rejoined with
					// Environment.NewLine.
					string resultStr = RTLFixerTool.FixLine(splittedStr[0]);
					int i = 1;
					if (splittedStr.Length > 1)
						for (; i < splittedStr.Length; i++)
							resultStr += Environment.NewLine + RTLFixerTool.FixLine(splittedStr[i]);
					return resultStr;
				}
			}
			else
				return RTLFixerTool.FixLine(str);
			
		}
	}

}
