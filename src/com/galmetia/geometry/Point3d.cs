/*
 * Mutable 3D point. sub, multiply and add change this instance in place and return it, so calls
 * can chain but the receiver is altered; copyFrom into a new point keeps the original intact.
 */
using com.quarevex;

namespace com.galmetia.geometry
{
	public class Point3d : VGObject
	{
		public Point3d (double x, double y, double z) : base()
		{
			_z = z;
			_y = y;
			_x = x;
		}

		public Point3d() : this(0d, 0d, 0d)
		{

		}

		public Point3d(double x) : this(x, 0d, 0d)
		{

		}

		public Point3d(double x, double y) : this(x, y, 0d)
		{

		}

		public void copyFrom(Point3d other)
		{
			_x = other._x;
			_y = other._y;
			_z = other._z;
		}

		/// <summary>
		/// Example: (1,2,3).sub((1,1,1)) leaves this point at (0,1,2), and the argument is
		/// unchanged.
		/// </summary>
		public Point3d sub(Point3d other)
		{
			_x -= other._x;
			_y -= other._y;
			_z -= other._z;
			return this;
		}

		public Point3d multiply(double multiplier)
		{			
			_x *= multiplier;
			_y *= multiplier;
			_z *= multiplier;
			return this;
		}

		public Point3d add(Point3d other)
		{			
			_x += other._x;
			_y += other._y;
			_z += other._z;
			return this;
		}

		public double z{get{ return _z;} set{_z = value;}}
		public double y{get{ return _y;} set{_y = value;}}
		public double x{get{ return _x;} set{_x = value;}}

		private double _x;
		private double _y;		
		private double _z;
	}
}
