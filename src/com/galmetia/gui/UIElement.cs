/*
 * Base class for sprites that get laid out. layout followed by afterLayout runs on a UIElement
 * when it is added through addChild or addChildAt. For elements that called enableAutoLayout, it
 * also runs whenever width or height is read. layoutForbidden blocks a repeat once an element both
 * prevents double layout and has finished one layout. So with auto layout, the first add or size
 * read lays the element out and later ones do not. The class also carries margins, an element
 * type, focus state and alignment inside the parent.
 */
using com.quarevex.display;

namespace com.galmetia.gui
{
    public class UIElement : VGSprite
    {
        protected int _elementType = -1;

        protected double _parentWidth;
        protected double _parentHeight;

        protected bool _focused;

        protected bool _preventDoubleLayout;
        bool _layoutDone;

        private bool _autoLayout;

        public UIElement()
        {

        }

        public virtual void layout()
        {
            // Overrides that skip base.layout never set layoutDone, so such elements are laid out
            // again on every add or size read.
            _layoutDone = true;
        }

        protected virtual void afterLayout()
        {

        }

        public void center()
        {
            // Each axis reads parent.width or parent.height, so the element must already have a
            // parent.
            alignByX(Align.CENTER);
            alignByY(Align.CENTER);
        }

        /// <summary>
        /// RIGHT right-aligns and CENTER centres horizontally. Other values leave x unchanged.
        /// </summary>
        public void alignByX(int align)
        {
            // With a parent width of 800 and an own width of 200, RIGHT gives x 600 and CENTER
            // gives x 300. Reading width may trigger an auto layout first.
            switch (align)
            {
                case Align.RIGHT:
                    x = parent.width - width;
                    break;
                case Align.CENTER:
                    x = (parent.width - width) * 0.5;
                    break;
            }
        }

        /// <summary>
        /// BOTTOM bottom-aligns and CENTER centres vertically. Other values leave y unchanged.
        /// </summary>
        public void alignByY(int align)
        {
            switch (align)
            {
                case Align.BOTTOM:
                    y = parent.height - height;
                    break;
                case Align.CENTER:
                    y = (parent.height - height) * 0.5;
                    break;
            }
        }

        double _marginX;
        double _marginY;

        public override double width
        {
            get
            {
                // Once the first layout sets layoutDone, layoutForbidden is true for auto-layout
                // elements, so later reads return the size without laying out again.
                if (_autoLayout)
                {
                    if (!layoutForbidden(this))
                    {
                        layout();
                        afterLayout();
                    }
                }
                return base.width;
            }
        }

        public override double height
        {
            get
            {
                if (_autoLayout)
                {
                    if (!layoutForbidden(this))
                    {
                        layout();
                        afterLayout();
                    }
                }
                return base.height;
            }
        }

        public bool layoutDone
        {
            get
            {
                return _layoutDone;
            }
        }

        public bool preventDoubleLayout
        {
            get
            {
                return _preventDoubleLayout;
            }
        }

        public double parentWidth
        {
            get
            {
                return _parentWidth;
            }
        }

        public double parentHeight
        {
            get
            {
                return _parentHeight;
            }
        }

        public double marginX
        {
            get
            {
                return _marginX;
            }
            set
            {
                _marginX = value;
            }
        }

        public double marginY
        {
            get
            {
                return _marginY;
            }
            set
            {
                _marginY = value;
            }
        }

        public double margin
        {
            set
            {
                _marginX = value;
                _marginY = value;
            }
        }

        public override VGDisplayObject addChild(VGDisplayObject child)
        {
            if (child is UIElement)
            {
                UIElement uic = (UIElement)child;
                // The child is laid out before base.addChild, so its size is already settled when
                // it joins the container.
                if (!layoutForbidden(uic))
                {
                    uic.layout();
                    uic.afterLayout();
                }
            }
            return base.addChild(child);
        }

        public override VGDisplayObject addChildAt(VGDisplayObject child, int index)
        {
            if (child is UIElement)
            {
                UIElement uic = (UIElement)child;
                if (!layoutForbidden(uic))
                {
                    uic.layout();
                    uic.afterLayout();
                }
            }
            return base.addChildAt(child, index);
        }

        private bool layoutForbidden(UIElement element)
        {
            // True only when both flags are set; an element that never prevents double layout is
            // laid out on every add.
            return element.preventDoubleLayout && element.layoutDone;
        }

        protected void enableAutoLayout()
        {
            // Setting both flags makes auto layout run only once: after layout marks layoutDone,
            // further triggers are blocked.
            _preventDoubleLayout = true;
            _autoLayout = true;
        }

        /// <summary>
        /// The default hit test always misses; TouchItem overrides it.
        /// </summary>
        public virtual bool isMouseIn()
        {
            return false;
        }

        public virtual void setUnfocused()
        {
            _focused = false;
        }

        public void setFocused()
        {
            _focused = true;
        }

        public bool isFocused()
        {
            return _focused;
        }

        public int elementType
        {
            get
            {
                return _elementType;
            }
        }
    }
}
