/*
 * Mutable 2D vector with public fields. The arithmetic methods change this vector and return it
 * for chaining, and copy is the way to get an independent one. angle and rotate work in degrees.
 */
using com.quarevex;
using com.galmetia.utils.math;

namespace com.galmetia.geometry
{
	public class Vector2 : VGObject
	{
		public double x;
		public double y;
		
		public Vector2 (double x_, double y_)
		{
			x = x_;
			y = y_;
		}

		public Vector2(): this(0d, 0d)
		{
			
		}

		public Vector2(double x_): this(x_, 0d)
		{
			
		}

		public Vector2 copy ()
		{
			return new Vector2(x, y);
		}

		public Vector2 set (double x_, double y_) {
			x = x_;
			y = y_;

			return this;
		}
		
		public Vector2 add (double x_, double y_) {
			x += x_;
			y += y_;

			return this;
		}
		
		public Vector2 sub (double x_, double y_) {
			x -= x_;
			y -= y_;

			return this;
		}
		
		public Vector2 mul (double scalar) {
			x *= scalar;
			y *= scalar;

			return this;
		}
		
		/// <summary>
		/// With a scalar of 0 the double division yields infinities or NaN rather than throwing.
		/// </summary>
		public Vector2 div (double scalar) {
			x /= scalar;
			y /= scalar;

			return this;
		}

		public double len()
		{
			return VGMath.sqrt(x * x + y * y);
		}
		
		public Vector2 nor ()
		{
			double length = len();
			// A zero-length vector is left at (0,0) instead of being divided by zero.
			if (length != 0) 
			{
				x /= length;
				y /= length;
			}
			return this;
		}
		
		public double angle ()
		{
			double angle = VGMath.atan2(y, x) / MathUtils.PI_DIV_180;
			
			// Negative results are wrapped by adding 360, so the angle falls in [0, 360); for
			// example (0,-1) gives -90, which is returned as 270.
			if (angle < 0) angle += 360;

			return angle;
		}
		
		public Vector2 rotate (double degrees)
		{
			double radians = degrees * MathUtils.PI_DIV_180;
			double cos = VGMath.cos(radians);
			double sin = VGMath.sin(radians);
			
			// Both new coordinates are computed before either field is written, so newY still uses
			// the original x. Rotating (1,0) by 90 gives about (0,1).
			double newX = x * cos - y * sin;
			double newY = x * sin + y * cos;

			x = newX;
			y = newY;
			
			return this;
		}
		
		public double dist (double x_, double y_)
		{
			double x_d = x - x_;
			double y_d = y - y_;
			return VGMath.sqrt(x_d * x_d + y_d * y_d);
		}
		
		/// <summary>
		/// Skips the square root, so distances can be compared without that cost.
		/// </summary>
		public double distSquared (double x_, double y_)
		{
			double x_d = x - x_;
			double y_d = y - y_;
			return x_d * x_d + y_d * y_d;
		}
	}
}
