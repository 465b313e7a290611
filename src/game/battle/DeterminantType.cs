/*
 * Integer ids for the three determinant kinds, plus helpers that turn an id or a value into
 * display text. Unknown ids give fallback strings.
 */
namespace game.battle
{
	public class DeterminantType
	{
		public const int VIDEOS = 0;
		public const int GROWTH = 1;
		public const int SUBSCRIBERS = 2;
		
		public static string getNameByType(int type)
		{
			switch (type)
			{
				case VIDEOS:
					return "Videos";
				case GROWTH:
					return "Growth";
				case SUBSCRIBERS:
					return "Subscribers";
				default:
					return "Unknown";
			}
		}
		public static string getLetterByType(int type)
		{
			switch (type)
			{
				case VIDEOS:
					return "V";
				case GROWTH:
					return "G";
				case SUBSCRIBERS:
					return "S";
				default:
					return "Unk";
			}
		}
		
		/// <summary>
		/// Zero gives an empty string. Positive values get a plus sign, so 3 gives "+3", while
		/// negatives keep their own minus, so -2 gives "-2".
		/// </summary>
		public static string getDeterminantText(int determinantValue)
		{
			string result = string.Empty;
			
			if (determinantValue != 0)
			{
				string prefix = determinantValue > 0 ? "+" : string.Empty; 
				
				result += prefix + determinantValue;
			}
			
			return result;
		}
	}
}
