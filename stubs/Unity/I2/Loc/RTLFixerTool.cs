// Stand-in for I2 Localization's right-to-left and Hindi text helpers that src/I2/Loc/RTLFixer.cs
// calls. The headless text screen shows text in its stored (logical) order, so both leave text as it is.
namespace I2.Loc
{
    public static class RTLFixerTool
    {
        public static bool showTashkeel = true;
        public static bool useHinduNumbers;

        public static string FixLine(string str)
        {
            return str;
        }
    }

    public static class HindiFixer
    {
        public static string Fix(string text)
        {
            return text;
        }
    }
}
