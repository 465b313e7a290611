/*
 * Screen-level UIComponent tied to a Navigator. go hands the menu to the navigator, lays it out
 * and adds it to App.stage. close removes it from the stage only if go added it, then lets the
 * base class notify sub-components. onScreenResize rebuilds touch rectangles; the interactivity
 * and align hooks do nothing until overridden.
 */
using com.galmetia.app.common;
using com.galmetia.navigation;
using com.galmetia.utils.math;
using com.quarevex.geom;

namespace com.galmetia.gui.menu
{
    public class Menu : UIComponent
    {
        protected Navigator _navigator;

        public Menu(Navigator navigator)
        {
            _navigator = navigator;
        }

        bool _addedToStage;

        public override void close()
        {
            if (_addedToStage)
            {
                App.stage.removeChild(this);
                // Clearing the flag means a second close leaves the stage alone.
                _addedToStage = false;
            }
            base.close();
        }

        public virtual void go()
        {
            _navigator.goMenu(this);
            // Layout runs before the menu joins the stage.
            layout();
            afterLayout();
            App.stage.addChild(this);
            _addedToStage = true;
        }

        public virtual void onScreenResize()
        {
            updateTouchElements();
        }

        public virtual void disableInteractivity()
        {

        }

        public virtual void enableInteractivity()
        {

        }

        public virtual void onReturnedActivity()
        {

        }

        protected VGRectangle getTotalBounds()
        {
            VGRectangle rect = new VGRectangle();
            if (_components == null || _components.Length == 0) return rect;
            // rect is returned unchanged when no sub-component is a UIComponent. Otherwise the
            // first UIComponent seeds it and each later one is unioned in, all in App.stage
            // coordinates.
            bool seeded = false;
            foreach (ISubUIComponent sub in _components)
            {
                if (sub is UIComponent)
                {
                    UIComponent el = (UIComponent)sub;
                    VGRectangle r = el.getBounds(App.stage);
                    VGRectangle totalRect = null;
                    if (seeded)
                    {
                        totalRect = MathUtils.unionRectangles(rect, r);
                        MathUtils.copyRectangle(rect, totalRect);
                    }
                    else
                    {
                        seeded = true;
                        MathUtils.copyRectangle(rect, r);
                    }
                }
            }
            return rect;
        }

        public virtual void align(int alignX, int alignY, double offsetX, double offsetY)
        {

        }

        public void align(int alignX, int alignY)
        {
            // The shorter overloads fill any missing offset with 0.
            align(alignX, alignY, 0, 0);
        }

        public void align(int alignX, int alignY, double offsetX)
        {
            align(alignX, alignY, offsetX, 0);
        }

        public Navigator navigator
        {
            get
            {
                return _navigator;
            }
            set
            {
                _navigator = value;
            }
        }
    }
}
