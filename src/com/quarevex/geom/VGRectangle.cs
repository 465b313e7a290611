/*
 * A mutable rectangle that stores x, y, width and height alongside cached left, right, top and
 * bottom edges. The constructor and setTo keep all eight in step. Setting x, y, width or height
 * directly leaves the edge fields unchanged, while the edge setters adjust position and size.
 */
namespace com.quarevex.geom
{
    public class VGRectangle
    {
        private double _x;
        private double _y;
        private double _width;
        private double _height;

        private double _left;
        private double _right;
        private double _top;
        private double _bottom;

        public VGRectangle()
        {

        }

        public VGRectangle(double x, double y, double width, double height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;

            _left = x;
            _right = x + width;
            _top = y;
            _bottom = y + height;
        }

        public double x
        {
            get {return _x;}
            set {_x = value;}
        }
        public double y
        {
            get {return _y;}
            set {_y = value;}
        }
        public double width
        {
            get { return _width;}
            set {_width = value;}
        }

        public double height
        {
            get { return _height;}
            set {_height = value;}
        }

        public void setTo(double x, double y, double width, double height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;

            _left = x;
            _right = x + width;
            _top = y;
            _bottom = y + height;
        }

        /// <summary>
        /// Resets all eight values to zero through setTo.
        /// </summary>
        public void setEmpty()
        {
            setTo(0,0,0,0);
        }

        /// <summary>
        /// Moves the left edge while the right edge stays put. For example, with x 10 and width 20
        /// (right 30), setting left to 15 makes x 15 and width 15.
        /// </summary>
        public double left
        {
            get { return _left;}
            set
            {
                _left = value;
                x = value;
                width = _right - x;
            }
        }

        /// <summary>
        /// Keeps x and derives width. For example, x 10 with right set to 25 gives width 15.
        /// </summary>
        public double right
        {
            get { return _right;}
            set { _right = value; width = _right - x;}
        }

        /// <summary>
        /// Like left on the vertical axis: y moves and height becomes bottom minus the new y.
        /// </summary>
        public double top
        {
            get { return _top;}
            set 
            { 
              _top = value; 
              y = value; 
              height = _bottom - y;
            }
        }

        public double bottom
        {
            get { return _bottom;}
            set { _bottom = value; height = _bottom - y;}
        }
    }
}
