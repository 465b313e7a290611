/*
 * Drives a Camera over a Map from input. A pointer drag, bracketed by startCameraMove and
 * stopCameraMove, moves the camera's target. A two-finger pinch delivered through the
 * VGMultiTouchHandler callbacks changes the zoom. The input handlers only record state; tick
 * applies drag and pinch each frame and then ticks the camera. setZoom clamps the zoom, updates
 * the camera and any ZoomHolder, copies the camera's scale onto the map and redraws it. initCamera
 * must run before the other methods.
 */
using com.galmetia.app.common;
using com.galmetia.utils.math;
using com.quarevex;
using com.quarevex.display;
using com.quarevex.events;
using com.quarevex.geom;
using com.quarevex.input;

namespace com.galmetia.gui.camera
{
    public class CameraManager : VGSprite, VGMultiTouchHandler
    {
        public Camera camera;
        public bool enabled = true;

        Map _map;

        public CameraManager()
        {
            App.input.addMultitouchHandler(this);
            _firstDistance = 0;
            _firstCameraZoom = 0;
        }

        /// <summary>
        /// Zoom limits used by setZoom. Both start at 1, so the zoom stays pinned at 1 until they
        /// are set.
        /// </summary>
        private double _maxZoom = 1;
        private double _minZoom = 1;
        /// <summary>
        /// Finger distance and camera zoom at the start of a pinch; a distance of 0 means no
        /// baseline has been taken yet.
        /// </summary>
        private double _firstDistance;
        private double _firstCameraZoom;
        private double _lastMouseX;
        private double _lastMouseY;
        private bool _moveCamera;
        private const double ZOOM_STEP = 0.02;
        private bool _zoomAllowed = true;

        private double _touch1X;
        private double _touch1Y = 0;
        private double _touch2X = 0;
        private double _touch2Y = 0;
        private bool _isTickMultiTouch = false;

        private const double INERTIA_MULTIPLIER = 1.1;
        private const double DRAG_DISTANCE_MULTIPLIER = 1.25;

        private ZoomHolder _zoomHolder;

        public void De()
        {
            App.input.removeMultitouchHandler(this);
        }

        public void initCamera(Map m)
        {
            _map = m;
            camera = new Camera(_map);
            camera.moveToPoint(_map.width / 2, _map.height / 2, -1, -1, true);
        }

        public void startCameraMove()
        {
            if (!enabled) return;
            _lastMouseX = App.stage.mouseX;
            _lastMouseY = App.stage.mouseY;
            // The camera is first sent to its own position; tick then adds each drag delta to
            // camera.endX and camera.endY.
            camera.moveToPoint(camera.x, camera.y);
            _moveCamera = true;
        }

        /// <summary>
        /// Inertia: any distance still left to the current target is stretched by
        /// INERTIA_MULTIPLIER. For example, a remaining offset of 10 becomes a new target 11 past
        /// the current position.
        /// </summary>
        public void stopCameraMove()
        {
            _moveCamera = false;

            double diffX = camera.endX - camera.x;
            double diffY = camera.endY - camera.y;
            if (diffX != 0 || diffY != 0)
            {
                camera.moveToPoint(camera.x + diffX * INERTIA_MULTIPLIER, camera.y + diffY * INERTIA_MULTIPLIER);
            }
        }

        public bool moveCamera
        {
            get
            {
                return _moveCamera;
            }
        }

        public double maxZoom
        {
            set
            {
                _maxZoom = value;
            }
        }

        public double minZoom
        {
            set
            {
                _minZoom = value;
            }
        }

        public void tick()
        {
            // The scales are read before any zoom change this frame, because the pinch shift below
            // needs them.
            double oldScaleX = _map.scaleX;
            double oldScaleY = _map.scaleY;
            
            if (_moveCamera)
            {
                var newMouseX = App.stage.mouseX;
                var newMouseY = App.stage.mouseY;
                // Screen movement is converted to map units by dividing by the map scale, then
                // exaggerated by DRAG_DISTANCE_MULTIPLIER. A 40-pixel move to the left at scale 2
                // moves the target 25 to the right.
                double dx = (_lastMouseX - newMouseX) / _map.scaleX * DRAG_DISTANCE_MULTIPLIER;
                double dy = (_lastMouseY - newMouseY) / _map.scaleY * DRAG_DISTANCE_MULTIPLIER;
                camera.moveToPoint(camera.endX + dx, camera.endY + dy);
                _lastMouseX = newMouseX;
                _lastMouseY = newMouseY;
            }
            if (enabled && _isTickMultiTouch)
            {
                double distance = VGMath.sqrt(MathUtils.distance2(_touch1X, _touch1Y, _touch2X, _touch2Y));
                if (_firstDistance == 0)
                {
                    _firstDistance = distance;
                    _firstCameraZoom = camera.zoom;
                }

                // Zoom is inversely proportional to finger distance. Starting at zoom 2 with the
                // fingers 100 pixels apart, spreading them to 200 asks for zoom 1, which
                // setZoomFromInput may then clamp or ignore.
                double zoom = _firstCameraZoom * _firstDistance / distance;
                setZoomFromInput(zoom);

                double newScaleX = _map.scaleX;
                double newScaleY = _map.scaleY;
                // Equals the pointer's offset from the screen centre times (1/new - 1/old). An
                // offset of 100 with the scale going from 1 to 2 gives -50.
                double shiftX = (App.screenWidth * 0.5 - App.stage.mouseX) * (oldScaleX - newScaleX) / (oldScaleX * newScaleX);
                double shiftY = (App.screenHeight * 0.5 - App.stage.mouseY) * (oldScaleY - newScaleY) / (oldScaleY * newScaleY);
                camera.moveToPoint(camera.endX + shiftX, camera.endY + shiftY, _map.width, _map.height, true);
            }
            camera.tick();
        }

        public void toggleZoom()
        {
            double zoom;
            // Steps the zoom up by ZOOM_STEP until it reaches the maximum, then wraps back to the
            // minimum; setZoom still clamps each step.
            if (camera.zoom >= _maxZoom)
            {
                zoom = _minZoom;
            }
            else
            {
                zoom = camera.zoom + ZOOM_STEP;
            }
            setZoom(zoom);
        }

        public void setZoomFromInput(double zoom)
        {
            // Zoom driven by input respects zoomAllowed and enabled; setZoom itself ignores both.
            if (_zoomAllowed && enabled)
            {
                setZoom(zoom);
            }
        }

        public void setZoom(double zoom)
        {
            // Clamps to the range from _minZoom to _maxZoom. With limits 1 and 3, a request of 5
            // becomes 3 and 0.5 becomes 1.
            if (zoom > _maxZoom)
            {
                zoom = _maxZoom;
            }
            else if (zoom < _minZoom)
            {
                zoom = _minZoom;
            }

            camera.zoom = zoom;
            if (_zoomHolder != null) _zoomHolder.setZoom(zoom);
            double s = camera.getScale();
            _map.scaleX = s;
            _map.scaleY = s;
            _map.redraw();
        }

        // multi touch

        public void handleMultiTouch(double x1, double y1, double x2, double y2)
        {
            _touch1X = x1;
            _touch1Y = y1;
            _touch2X = x2;
            _touch2Y = y2;
            _isTickMultiTouch = true;
        }

        public void stopMultiTouch()
        {
            // Clearing the baseline makes the next pinch measure a fresh starting distance and
            // zoom.
            _firstDistance = 0;
            _isTickMultiTouch = false;
        }

        public void updateZoomToFitTheScreenIfNeeded()
        {
            _maxZoom = calculateMaxZoomToFitTheScreen();
            if (camera.zoom > _maxZoom)
            {
                setZoom(_maxZoom);
            }
        }

        private double calculateMaxZoomToFitTheScreen()
        {
            // Map.width already includes the map scale, so dividing by scaleX gives the unscaled
            // size.
            double mapWidth = _map.width / _map.scaleX;
            double mapHeight = _map.height / _map.scaleY;
            double xScale = App.screenWidth / mapWidth;
            double yScale = App.screenHeight / mapHeight;
            // yScale is chosen exactly when xScale < yScale, so minScale is the larger of the two
            // ratios. The result is 2 plus log2 of its inverse. A 3200 by 2400 map on an 800 by
            // 600 screen gives 0.25 and a maximum zoom of 4.
            double minScale = mapHeight * xScale < App.screenHeight ? yScale : xScale;
            return 2 + VGMath.log(1 / minScale) / VGMath.log(2);
        }


        public ZoomHolder zoomHolder
        {
            set
            {
                _zoomHolder = value;
            }
        }

        public bool zoomAllowed
        {
            set
            {
                _zoomAllowed = value;
            }
        }

        public Map map
        {
            get
            {
                return _map;
            }
        }

        public void onScreenResize()
        {
            camera.onScreenResize();
        }
    }
}
