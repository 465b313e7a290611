/*
 * Tracks a camera position over a Map: a current x/y and a target. Each tick eases toward the
 * target by an eighth of the remaining gap, snaps once both axes are within 1.5, and redraws the
 * map while moving. moveToPoint clamps the requested target so half a screen stays between it and
 * the map edges, in scaled units, and then either jumps there or starts the eased move. Zoom sets
 * scale and magnification as reciprocal powers of two, with zoom 2 giving 1 for both. Screen
 * half-sizes are read from App at construction and refreshed by onScreenResize, so App must be
 * launched first.
 */
using com.quarevex;
using com.quarevex.geom;
using com.galmetia.app.common;
using com.galmetia.utils.math;

namespace com.galmetia.gui.camera
{
    public class Camera : VGObject
    {
        public Camera(Map m)
        {
            _baseSpeed = 3d;
            _map = m;
            _accelerator = new Accelerator();
            // Zoom 2 gives a scale of 1 and a magnification of 1, so map units and screen units
            // start out equal.
            updateZoom(2d);
            // The division is done on integers before the result is stored as a double: an
            // 801-pixel-wide screen gives 400.
            _halfScreenWidth = App.screenWidth / 2;
            _halfScreenHeight = App.screenHeight / 2;
        }

        public void DeCamera()
        {
        }

        public void tick()
        {
            tickMove();
            // Easing toward the target runs regardless of control; only the accelerator waits for
            // _underControl.
            if (!_underControl)
            {
                return;
            }
            _accelerator.tick();
        }

        private void tickMove()
        {
            if (_inMove)
            {
                // Once both axes are closer than SNAP_DISTANCE, the camera jumps exactly onto the
                // target and ends the move, so the shrinking steps do not go on indefinitely.
                if (VGMath.abs(_endX - _x) < SNAP_DISTANCE && VGMath.abs(_endY - _y) < SNAP_DISTANCE)
                {
                    _x = _endX;
                    _y = _endY;
                    _inMove = false;
                }
                else
                {
                    // Example: from 80 units away, the steps are 10, 8.75, and so on, each 7/8 of
                    // the last; the snap zone is reached after about 30 ticks.
                    double dX = (_endX - _x) / INERTIA_DIVIDER;
                    double dY = (_endY - _y) / INERTIA_DIVIDER;
                    _x += dX;
                    _y += dY;
                }
                _map.redraw();
            }
        }

        public void moveToPoint(double endX, double endY, double mapWidth, double mapHeight, bool immediately)
        {
            // A value of -1 means the map's own width or height is used.
            if (mapWidth == -1)
                mapWidth = _map.width;
            if (mapHeight == -1)
                mapHeight = _map.height;

            // Example at zoom 2 (scale 1) on an 800-pixel screen and a 2000-wide map: endX 100
            // clamps to 400, 1800 clamps to 1600, and 1000 is kept. The lower bound is tested
            // first, so on a map narrower than the screen a small endX still goes to the left
            // limit.
            if (endX * _scale < _halfScreenWidth)
                _endX = _halfScreenWidth * _magnification;
            else if (endX * _scale > mapWidth - _halfScreenWidth)
                _endX = (mapWidth - _halfScreenWidth) * _magnification;
            else
                _endX = endX;
            if (endY * _scale < _halfScreenHeight)
                _endY = _halfScreenHeight * _magnification;
            else if (endY * _scale > mapHeight - _halfScreenHeight)
                _endY = (mapHeight - _halfScreenHeight) * _magnification;
            else
                _endY = endY;

            // immediately jumps and redraws once; otherwise tickMove carries out the eased
            // approach.
            if (immediately)
            {
                _x = _endX;
                _y = _endY;
                if(_map != null)
                {
                    _map.redraw();
                }
            }
            else
            {
                _inMove = true;
            }
        }

        public void moveToPoint(double endX, double endY)
        {
            moveToPoint(endX, endY, -1, -1);
        }

        public void moveToPoint(double endX, double endY, double mapWidth)
        {
            moveToPoint(endX, endY, mapWidth, -1);
        }

        public void moveToPoint(double endX, double endY, double mapWidth, double mapHeight)
        {
            moveToPoint(endX, endY, mapWidth, mapHeight, false);
        }

        private void updateZoom(double value)
        {
            _zoom = value;
            // Example: zoom 3 gives a scale of 0.5 and a magnification of 2; zoom 1 gives a scale
            // of 2 and a magnification of 0.5.
            _scale = 1d / VGMath.pow(2d, _zoom - 2d);
            _magnification = VGMath.pow(2d, _zoom - 2d);
        }

        public double getScale()
        {
            return _scale;
        }

        public double getMagnification()
        {
            return _magnification;
        }

        public double getZoomMultiplier()
        {
            return _map.width / App.screenWidth;
        }

        public void onScreenResize()
        {
            _halfScreenWidth = App.screenWidth / 2;
            _halfScreenHeight = App.screenHeight / 2;
            // Re-clamps the current target against the new half-sizes and jumps there at once,
            // without easing.
            moveToPoint(_endX, _endY, -1, -1, true);
        }

        public void applyTransformation(VGRectangle rect)
        {
            // Converts the rectangle in place from map-local coordinates using the map's position
            // and scale, so the caller's rect is modified.
            rect.x = _map.x + rect.x * _map.scaleX;
            rect.y = _map.y + rect.y * _map.scaleY;
            rect.width *= _map.scaleX;
            rect.height *= _map.scaleY;
        }

        public double endY
        {
            get { return _endY; }
        }

        public double endX
        {
            get { return _endX; }
        }

        public bool underControl 
        {
            get { return _underControl; }
            set { _underControl = value; }
        }

        public bool isInMove
        {
            get { return _inMove; }
        }

        private double speed
        {
            get { 
                // Divides the base speed by the accelerator multiplier: a multiplier of 2 gives
                // 1.5, a multiplier of 0 gives 0, and with no accelerator the result is the base
                // 3.
                return _baseSpeed * (_accelerator != null ? (_accelerator.accelerationMultiplier == 0 ? 0 : 1 / _accelerator.accelerationMultiplier) : 1);
            }
        }

        public double zoom
        { 
            get { return _zoom; }
            set { updateZoom(value); }
        }

        public double x { get { return _x; } }
        public double y { get { return _y; } }

        public double shiftX { set { _shiftX = value;}}
        public double shiftY { set { _shiftY = value;}}

        public Map map { get { return _map; } }

        private double _x;
        private double _y;
        protected bool _underControl;
        const double HALF_SIZE = 11d;
        const double INERTIA_DIVIDER = 8d;
        private bool _inMove = false;
        private double _endX;
        private double _endY;
        private Map _map;
        private double _baseSpeed;
        private Accelerator _accelerator;
        private double _zoom;
        const double SNAP_DISTANCE = 1.5d;
        double _shiftX;
        double _shiftY;
        private double _scale;
        private double _magnification;
        double _halfScreenWidth;
        double _halfScreenHeight;
    }
}
