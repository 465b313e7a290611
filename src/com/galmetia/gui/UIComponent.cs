/*
 * Container that keeps a flat list of touch items for its whole subtree, plus a list of
 * sub-components. Adding a TouchItem or UIComponent child registers the item, or the child's
 * items, here and in every UIComponent ancestor through addTouchItem's forwarding; removeChild
 * undoes this. Prior items go to the front of the list. Sub-components added with addComponent are
 * told of each later arrival, closed by close, and ticked by tick when they implement ITickable.
 */
using com.galmetia.app.common;
using com.quarevex;
using com.quarevex.display;

namespace com.galmetia.gui
{
    public class UIComponent : UIElement
    {
        /// <summary>
        /// Created on the first addTouchItem and null until then, so readers must check for null.
        /// </summary>
        protected VGVector<TouchItem> _touchItems;
        /// <summary>
        /// Read by a parent's addChild or addChildAt to decide whether this component's items enter
        /// the parent's list at the front.
        /// </summary>
        protected bool _isPriorTouchItems;

        protected VGVector<ISubUIComponent> _components;

        /// <summary>
        /// Holds the members of _components that implement ITickable, kept separately for tick.
        /// </summary>
        private VGVector<ITickable> _tickableComponents;

        public VGVector<TouchItem> touchItems
        {
            get
            {
                return _touchItems;
            }
        }

        public UIComponent()
        {
        }

        public virtual void De()
        {
            if (_components != null)
            {
                foreach (ISubUIComponent component in _components)
                {

                }
            }
        }

        /// <summary>
        /// Searches the children depth-first but never checks this component itself. Each UIElement
        /// child is checked before its own subtree; children that are not UIElements are skipped
        /// along with their subtrees.
        /// </summary>
        public UIElement getElementByType(int elementType)
        {
            UIElement found = null;
            for (int i = 0; i < numChildren; i++)
            {
                VGDisplayObject child = getChildAt(i);
                if (child is UIElement)
                {
                    UIElement uiel = (UIElement)child;
                    if (uiel.elementType == elementType)
                    {
                        return uiel;
                    }
                    if (child is UIComponent)
                    {
                        UIComponent uco = (UIComponent)child;
                        found = uco.getElementByType(elementType);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }

        public virtual void tick()
        {
            if (_tickableComponents != null)
            {
                foreach (ITickable subCom in _tickableComponents)
                {
                    subCom.tick();
                }
            }
        }

        public virtual void close()
        {
            if (_components != null)
            {
                foreach (ISubUIComponent component in _components)
                {
                    component.onClose();
                }
            }
        }

        public virtual void addComponent(ISubUIComponent component)
        {
            if (_components == null)
            {
                _components = new VGVector<ISubUIComponent>();
            }

            // first we send new component message so components can react to new come
            foreach (ISubUIComponent comp in _components)
            {
                comp.onComponentAdded(component);
            }

            // finally we add new component to container
            _components.push(component);

            // Tickable components also go into _tickableComponents, which is how tick reaches
            // them.
            if (component is ITickable)
            {
                if (_tickableComponents == null)
                {
                    _tickableComponents = new VGVector<ITickable>();
                }
                _tickableComponents.push((ITickable)component);
            }
        }

        protected virtual void removeComponent(ISubUIComponent component)
        {
            // Removes the component from both lists; its onClose is not called here.
            int index = _components.indexOf(component);
            _components.splice(index, 1);

            if (component is ITickable)
            {
                ITickable c = (ITickable)component;
                int tickableIndex = _tickableComponents.indexOf(c);
                _tickableComponents.splice(tickableIndex, 1);
            }
        }

        public override VGDisplayObject addChild(VGDisplayObject child)
        {
            VGDisplayObject ch = base.addChild(child);
            if (child is UIComponent)
            {
                UIComponent uic = (UIComponent)child;
                // Passes up the child's whole list, which already holds its descendants' items,
                // together with the child's own priority flag.
                addTouchItems(uic.touchItems, uic._isPriorTouchItems);
            }
            else if (child is TouchItem)
            {
                addTouchItem((TouchItem)child);
            }
            return ch;
        }

        /// <summary>
        /// Registers touch items as addChild does.
        /// </summary>
        public override VGDisplayObject addChildAt(VGDisplayObject child, int index)
        {
            VGDisplayObject ch = base.addChildAt(child, index);
            if (child is UIComponent)
            {
                UIComponent uic = (UIComponent)child;
                addTouchItems(uic.touchItems, uic._isPriorTouchItems);
            }
            else if (child is TouchItem)
            {
                addTouchItem((TouchItem)child);
            }
            return ch;
        }

        public override VGDisplayObject removeChild(VGDisplayObject child)
        {
            if (child is UIComponent)
            {
                UIComponent uic = (UIComponent)child;
                if (uic.touchItems != null)
                {
                    removeTouchItems(uic.touchItems);
                }
            }
            else if (child is TouchItem)
            {
                removeTouchItem((TouchItem)child);
            }
            return base.removeChild(child);
        }

        public void addTouchItems(VGVector<TouchItem> touchItems, bool prior)
        {
            if (touchItems == null) return;
            foreach (TouchItem item in touchItems)
            {
                addTouchItem(item, prior);
            }
        }

        public void addTouchItems(VGVector<TouchItem> touchItems)
        {
            addTouchItems(touchItems, false);
        }

        public virtual void addTouchItem(TouchItem touchItem, bool prior)
        {
            if (_touchItems == null)
            {
                _touchItems = new VGVector<TouchItem>();
            }
            int index = _touchItems.indexOf(touchItem);
            // If the item is already in the list and prior is false, the call is ignored and
            // nothing is forwarded. If prior is true, the item is taken out so it can be
            // reinserted at the front.
            if (index != -1)
            {
                if (prior)
                {
                    _touchItems.splice(index, 1);
                }
                else
                {
                    return;
                }
            }
            // The item is registered in each UIComponent ancestor, through this recursive call,
            // before it is added here, so every ancestor's list covers its whole subtree.
            if (parent != null && parent is UIComponent)
            {
                UIComponent uic = (UIComponent)parent;
                uic.addTouchItem(touchItem, prior);
            }
            if (prior)
            {
                addPriorTouchItem(touchItem);
            }
            else
            {
                _touchItems.push(touchItem);
            }
        }

        public void addTouchItem(TouchItem touchItem)
        {
            addTouchItem(touchItem, false);
        }

        private void addPriorTouchItem(TouchItem touchItem)
        {
            // Builds a new vector with the item first and then replaces _touchItems. A list
            // reference obtained earlier from touchItems does not see the change.
            VGVector<TouchItem> ti = new VGVector<TouchItem>();
            ti.push(touchItem);
            foreach (TouchItem t in _touchItems)
            {
                ti.push(t);
            }
            _touchItems = ti;
        }

        public virtual void removeTouchItem(TouchItem touchItem)
        {
            // Removal is also forwarded up through the ancestors; at each level only the first
            // occurrence is removed.
            if (parent != null && parent is UIComponent)
            {
                UIComponent uic = (UIComponent)parent;
                uic.removeTouchItem(touchItem);
            }
            for (int i = 0; i < _touchItems.Length; i++)
            {
                if (_touchItems.get(i) == touchItem)
                {
                    _touchItems.splice(i, 1);
                    return;
                }
            }
        }

        public virtual void removeTouchItems(VGVector<TouchItem> touchItems)
        {
            if (touchItems != null)
            {
                foreach (TouchItem item in touchItems)
                {
                    removeTouchItem(item);
                }
            }
        }

        public virtual void updateTouchElements()
        {
            // Rebuilds each registered item's enlarged touch rectangle from its current bounds;
            // Menu.onScreenResize calls this.
            if (touchItems != null)
            {
                foreach (TouchItem item in _touchItems)
                {
                    item.recreateTouchRectangle();
                }
            }
        }

        public TouchItem getTouchItemById(int id)
        {
            // Delegates to TouchItemFinder, which checks this component's flat list before
            // descending into its children.
            return TouchItemFinder.find(id, this);
        }
    }
}
