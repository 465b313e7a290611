/*
 * Formats counts for display. Subscriber counts become compact k and M strings with fewer decimals
 * as the number grows, growth values become whole percentages, and video counts are left plain.
 */
namespace game.utils
{
    public static class StatsConverter
    {
        public static string SubscribersToString(long subsCount)
        {
            // Examples: 123,456,789 gives "123.5 M", 1,234,567 gives "1.23 M", 123,456 gives "123
            // k", 12,345 gives "12.3 k", 1,234 gives "1.23 k" and 999 gives "999". Rounding can
            // reach the next unit: 999,950 gives "1000 k". Negative counts fall to the last
            // branch.
            if (subsCount >= 100000000)
            {
                return (subsCount/1000000.0).ToString("0.# M");
            }
            else if (subsCount >= 1000000)
            {
                return (subsCount/1000000.0).ToString("0.## M");
            }
            else if (subsCount >= 100000)
            {
                return (subsCount/1000.0).ToString("0 k");
            }
            else if (subsCount >= 10000)
            {
                return (subsCount/1000.0).ToString("0.# k");
            }
            else if (subsCount >= 1000)
            {
                return (subsCount/1000.0).ToString("0.## k");
            }
            else
            {
                return subsCount.ToString("#,0");
            }
        }

        public static string GrowthToString(double growthValue)
        {
            // Dividing by 100 cancels the "%" format's multiply by 100, so the input is already in
            // percent: 12.4 becomes 0.124 and is shown as "12%".
            return (growthValue/100).ToString("0.%");
        }

        public static string VideosToString(long videosCount)
        {
            return videosCount.ToString();
        }
    }
}
