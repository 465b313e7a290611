using System;
using com.quarevex;

namespace com.galmetia.app.client.screen
{
	// screenset is resolution for UI elements, media, etc. It merges "device independent unit" and "resolution unit" concepts
	public class ScreenSet: VGObject
	{
		public ScreenSet ()
		{
		}

		/// <summary>
		/// Unknown values, including NONE, map to an empty string.
		/// </summary>
		public static string toString(int set)
		{
			switch (set) {
			case ScreenSet.XS:
				return "XS";
			case ScreenSet.S:
				return "S";
			case ScreenSet.M:
				return "M";
			case ScreenSet.L:
				return "L";
			case ScreenSet.WEB:
				return "WEB";
			default:
				return String.Empty;
			}
		}

		public const int NONE = -1;
		public const int XS = 0;
		public const int S = 1;
		public const int M = 2;
        /// <summary>
        /// The value 3 is skipped, so the set ids are not contiguous.
        /// </summary>
        public const int L = 4;
		public const int WEB = 5;
    }
}
