/*
 * Scrollable, zoomable sprite that owns its own CameraManager. The constructor creates the manager
 * and initialises the camera on this map, tick forwards to the manager, and De unregisters it from
 * input. scaleX and scaleY live in the map's own fields and are never passed to the base sprite.
 * width and height report the base size times those values. CameraManager sets the scale and then
 * calls redraw, which subclasses override.
 */
using com.quarevex.display;

namespace com.galmetia.gui.camera
{
    public class Map : VGSprite
    {
        protected CameraManager _cameraManager;

        protected double _shiftX;
        protected double _shiftY;

        protected double __scaleX = 1;
        protected double __scaleY = 1;

        double __x;
        double __y;


        public Map()
        {
            // App.input must exist before any Map is built, since the CameraManager constructor
            // registers with it. initCamera reads width and height, so a subclass's overrides run
            // here before that subclass's constructor body.
            _cameraManager = new CameraManager();
            _cameraManager.initCamera(this);
        }

        public void De()
        {
            _cameraManager.De();
        }

        public virtual void tick()
        {
            _cameraManager.tick();
        }

        public virtual void redraw()
        {

        }

        public CameraManager cameraManager
        {
            get
            {
                return _cameraManager;
            }
        }

        public Camera camera
        {
            get
            {
                return _cameraManager.camera;
            }
        }

        public double shiftX
        {
            get
            {
                return _shiftX;
            }
        }

        public double shiftY
        {
            get
            {
                return _shiftY;
            }
        }

        /// <summary>
        /// The setter writes both __x, which the getter returns, and base.x.
        /// </summary>
        public override double x
        {
            get
            {
                return __x;
            }
            set
            {
                __x = value;
                base.x = value;
            }
        }

        public override double y
        {
            get
            {
                return __y;
            }
            set
            {
                __y = value;
                base.y = value;
            }
        }

        public override double scaleX
        {
            get
            {
                return __scaleX;
            }
            set
            {
                // Only the stored value changes; the base sprite's scaleX is not set.
                __scaleX = value;
            }
        }
        public override double scaleY
        {
            get
            {
                return __scaleY;
            }
            set
            {
                __scaleY = value;
            }
        }

        public override double height
        {
            get
            {
                return base.height * __scaleY;
            }
        }

        public override double width
        {
            get
            {
                return base.width * __scaleX;
            }
        }

        public virtual void onScreenResize()
        {
            // Redraws before the camera reacts to the new screen size.
            redraw();
            _cameraManager.onScreenResize();
        }
    }
}
