/*
 * A mutable 2D point with double coordinates. The parameterless constructor leaves it at the
 * origin.
 */
namespace com.quarevex.geom
{
    public class VGPoint
    {
        private double _x;
        private double _y;

        public VGPoint()
        {

        }

        public VGPoint( double x, double y )
        {
            _x = x;
            _y = y;
        }

        public double x
        {
            get { return _x;}
            set { _x = value;}
        }

        public double y
        {
            get {return _y;}
            set {_y = value;}
        }
    }
}
