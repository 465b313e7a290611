/*
 * Thin static wrappers over System.Math with lowercase names, plus min and max overloads for ints
 * and doubles.
 */
using System;

namespace com.quarevex
{
	public static class VGMath
	{
		public static int minAB(int a, int b) { return a < b ? a : b; }
		/// <summary>
		/// A NaN argument makes the comparison false, so b is returned.
		/// </summary>
		public static double minAB(double a, double b) { return a < b ? a : b; }
		public static int maxAB(int a, int b) { return a > b ? a : b; }
		public static double maxAB(double a, double b) { return a > b ? a : b; }
		public static double abs(double x) { return Math.Abs(x); }
		public static double sqrt(double x) { return Math.Sqrt(x); }
		public static double pow(double x, double y) { return Math.Pow(x, y); }
		public static double log(double x) { return Math.Log(x); }
		/// <summary>
		/// Rounds halves away from zero, so 2.5 gives 3 and -2.5 gives -3, where Math.Round's
		/// default would give 2 and -2.
		/// </summary>
		public static double round(double x) { return Math.Round(x, MidpointRounding.AwayFromZero); }
		public static double sin(double x) { return Math.Sin(x); }
		public static double cos(double x) { return Math.Cos(x); }
		public static double atan(double x) { return Math.Atan(x); }
		public static double atan2(double y, double x) { return Math.Atan2(y, x); }
	}
}
