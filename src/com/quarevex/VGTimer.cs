using System;

namespace com.quarevex
{
	public static class VGTimer
	{
		/// <summary>
		/// Hours between local time and UTC.
		/// </summary>
		public static int getTimeZone()
		{
			return (int)Math.Round(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours);
		}
	}
}
