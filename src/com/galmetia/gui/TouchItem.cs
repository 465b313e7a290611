/*
 * Base class for interactive UI elements, tracking whether the item is pressed and whether the
 * current touch lies over it. A caller, typed as Menu in the signatures, drives it through
 * handleMouseDown, tickMouseDown, handleMouseUp and handleMouseUpBeyond, and the pressed flag
 * follows onHover and onOut. isMouseIn tests App.input's last touch against the item's live stage
 * bounds. When any touch-area factor differs from 1, it tests against an enlarged rectangle cached
 * in _touchRect instead. If a Camera has been assigned, the camera transforms the rectangle before
 * the test.
 */
using com.galmetia.app.common;
using com.galmetia.gui.camera;
using com.galmetia.gui.menu;
using com.galmetia.utils.math;
using com.quarevex;
using com.quarevex.display;
using com.quarevex.geom;

namespace com.galmetia.gui
{
    public class TouchItem : UIElement
    {
        /// <summary>
        /// Lookup key used by TouchItemFinder; every item left at -1 shares the same key.
        /// </summary>
        protected int _touchItemId = -1;
        protected bool _enabled;
        private bool _pressed;
        protected bool _isHidesKeyboard = true;
        protected bool _isUIElement;

        protected VGRectangle _touchRect;

        VGRectangle _cameraTouchRect;

        /// <summary>
        /// Touch-area factors, where 1 means no enlargement. When _touchArea is not 1, it replaces
        /// both _touchAreaX and _touchAreaY.
        /// </summary>
        protected double _touchArea = 1;
        protected double _touchAreaX = 1;
        protected double _touchAreaY = 1;
        protected int _firstMouseDownTime;
        protected bool _ignoreFocus;
        protected bool _declinedMouseDown;
        /// <summary>
        /// Touch id recorded on the first press and set back to -1 on release.
        /// </summary>
        protected int _touchId = -1;
        Camera _camera;

        public TouchItem()
        {
            _enabled = true;
            _isUIElement = true;
        }

        public virtual void De()
        {

        }

        public int touchItemId
        {
            get
            {
                return _touchItemId;
            }
            set
            {
                _touchItemId = value;
            }
        }

        public virtual bool enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        public bool isUIElement
        {
            get
            {
                return _isUIElement;
            }
        }

        public bool pressed
        {
            get
            {
                return _pressed;
            }
        }

        public bool isHidesKeyboard
        {
            get
            {
                return _isHidesKeyboard;
            }
        }

        public bool ignoreFocus
        {
            get
            {
                return _ignoreFocus;
            }
        }

        public bool declinedMouseDown
        {
            get
            {
                return _declinedMouseDown;
            }
        }

        public VGRectangle touchRect
        {
            get
            {
                return _touchRect;
            }
        }

        public virtual void onHover()
        {
            // A disabled item never becomes pressed, so every mouse down on it takes the
            // first-press path in handleMouseDown again.
            if (!_enabled) return;
            _pressed = true;
        }

        public virtual void onOut()
        {
            _pressed = false;
        }

        protected virtual void handleFirstMouseDown(Menu menu)
        {
            _firstMouseDownTime = VGSystem.getTimer();
            this.onHover();
        }

        public virtual void handleMouseDown(Menu menu)
        {
            // Only the first down of a press records the touch id and the time; later downs while
            // pressed just run onHover again.
            if (!_pressed)
            {
                _touchId = App.input.currentTouchId;
                handleFirstMouseDown(menu);
            }
            else
            {
                onHover();
            }
        }

        public virtual void tickMouseDown(Menu menu)
        {

        }

        public virtual void handleMouseUp(Menu menu)
        {
            // Runs whether or not the item is enabled, so a release always clears the press.
            _touchId = -1;
            onOut();
        }

        public override bool isMouseIn()
        {
            // When all factors are 1, the cached rectangle is not used and the live bounds are
            // tested at the end instead.
            if (_touchArea != 1 || _touchAreaX != 1 || _touchAreaY != 1)
            {
                if (_touchRect == null)
                {
                    // The rectangle is built once and then reused. If the item moves or resizes,
                    // it stays stale until recreateTouchRectangle runs.
                    createTouchRectangle();
                }
                int mouseX = (int)App.input.lastTouchX;
                int mouseY = (int)App.input.lastTouchY;
                if (_camera != null)
                {
                    if (_cameraTouchRect == null)
                    {
                        // The camera works on a copy, so the cached _touchRect stays in
                        // untransformed stage coordinates. The copy is kept and reset on later
                        // calls.
                        _cameraTouchRect = new VGRectangle(_touchRect.x, _touchRect.y, _touchRect.width, _touchRect.height);
                    }
                    else
                    {
                        _cameraTouchRect.setTo(_touchRect.x, _touchRect.y, _touchRect.width, _touchRect.height);
                    }
                    _camera.applyTransformation(_cameraTouchRect);
                    return MathUtils.isPointInSimpleRectangle(mouseX, mouseY, _cameraTouchRect.x, _cameraTouchRect.y, _cameraTouchRect.width, _cameraTouchRect.height);
                }
                return MathUtils.isPointInSimpleRectangle(mouseX, mouseY, _touchRect.x, _touchRect.y, _touchRect.width, _touchRect.height);
            }
            return ClickHandlingUtils.isPointInSprite(getTouchHandlerSprite(), _camera);
        }

        public void recreateTouchRectangle()
        {
            createTouchRectangle();
        }

        protected void createTouchRectangle()
        {
            VGRectangle rectSelf = getTouchHandlerSprite().getBounds(App.stage);
            // dwx is added on each side, so the width grows by twice width times (factor - 1).
            // Width 100 with factor 1.2 gives dwx 20, moves x 20 to the left and makes the width
            // 140.
            double dwx = rectSelf.width * ((_touchArea != 1 ? _touchArea : _touchAreaX) - 1);
            double dwy = rectSelf.height * ((_touchArea != 1 ? _touchArea : _touchAreaY) - 1);
            _touchRect = new VGRectangle(rectSelf.x - dwx, rectSelf.y - dwy, rectSelf.width + dwx * 2, rectSelf.height + dwy * 2);
        }

        protected virtual VGSprite getTouchHandlerSprite()
        {
            return this;
        }

        public virtual void handleMouseUpBeyond(Menu menu)
        {

        }

        public virtual bool isCameraRequired()
        {
            return false;
        }

        public Camera camera
        {
            set
            {
                _camera = value;
            }
        }
    }
}
