/*
 * Navigators form a tree, and each holds a stack of menus. One active navigator is stored on the
 * parentless navigator at the top of a chain and is read from App's main navigator, which also
 * keeps the stack of open navigators. go and goMenu push a closed navigator onto that stack, make
 * it active and disable the previous navigator or menu. Closing a menu re-enables the one below
 * it, and closing the last menu may keep the navigator active or close it. close() tears down
 * menus and children, pops the stack and hands activity back to the parent, while the root
 * forwards tick and resize to the stacked navigators.
 */
using com.galmetia.app.common;
using com.galmetia.gui;
using com.galmetia.gui.menu;
using com.quarevex;
using com.quarevex.util;
using UnityEngine;

namespace com.galmetia.navigation
{
    public class Navigator : VGObject {
        protected int _state = NavState.NONE;
        protected int _lastState = NavState.NONE;
        /// <summary>
        /// Starts true so the first activation pushes this navigator. close() sets it back to true
        /// and returns early while it is set.
        /// </summary>
        protected bool _closed = true;

        private VGVector<Menu> _menus;
        private VGVector<int> _states;
        private Navigator _parent;
        private VGVector<Navigator> _children;
        /// <summary>
        /// Read only on a root navigator through activeNavigator. The setter writes it on whichever
        /// navigator in the parent chain has no parent.
        /// </summary>
        private Navigator _activeNavigator;
        /// <summary>
        /// Stack of open navigators, filled only on App's main navigator through pushNavigator and
        /// popNavigator.
        /// </summary>
        private VGVector<Navigator> _navigators;
        
        protected bool _keepActiveWithoutMenus;
        protected bool _keepPreviousNavigatorInteractive;
        protected bool _keepPreviousMenuInteractive;
        protected bool _isRoot;
        private bool _clearParentOnClose;
        
        public Navigator(Navigator parent) {
            _menus = new VGVector<Menu>();
            _states = new VGVector<int>();
            _navigators = new VGVector<Navigator>();
            
            // Registers this navigator as a child of the parent, so the parent's close() also
            // closes it.
            setParent(parent);
        }

        public virtual void De() {}
        
        public virtual void tick() {
            if (_isRoot) {
                // Index 0, the first navigator pushed onto the root stack, is skipped. The others
                // tick their own menus through this call.
                for (var i = 1; i < _navigators.Length; i++) {
                    _navigators.get(i).tick();
                }
            }
            foreach (Menu menu in _menus) {
                menu.tick();
            }
        }   
        
        private Navigator getRootNavigator(){
            return App.instance().mainNavigator;
        }
        
        public virtual void go() {
            activate();
        }
        /// <summary>
        /// Reparents under the current active navigator before activating. The menu is pushed only
        /// after activate, so the previous-menu lookup sees the menu below it and not this one.
        /// </summary>
        public virtual void goMenu(Menu menu) {
            setParent(activeNavigator);
            activate(true);
            _menus.push(menu);
        }
        
        private void activate(bool openingMenu) {
            // Captured before pushNavigator changes the active navigator, so it holds the
            // navigator being left; a root navigator has no previous one.
            var prevNav = (_isRoot ? null : activeNavigator);
            Menu prevMenu = null;
            if (_closed) {
                pushNavigator();
            }
            // When another navigator was active, its current menu is the one being covered.
            // Otherwise this navigator's own top menu is covered, as when goMenu stacks a second
            // menu on the same navigator.
            if (prevNav != this && prevNav != null) {                
                if (!_keepPreviousNavigatorInteractive) {
                    prevNav.disableInteractivity();
                }
                prevMenu = prevNav.getCurrentMenu();
            } else {
                prevMenu = getCurrentMenu();
            }
            
            if (openingMenu && !_keepPreviousMenuInteractive && prevMenu != null) {
                prevMenu.disableInteractivity();
            }
        }
        
        private void activate() {
            activate(false);
        }
        
        private void pushNavigator() {            
            // A navigator opened without a parent adopts the active one and sets the flag that
            // makes close() drop it again.
            if(_parent == null) {
                _clearParentOnClose = true;
                setParent(activeNavigator);
            }
            activeNavigator = this;
            _closed = false;

            // The stack lives on App's main navigator no matter which navigator heads this tree.
            getRootNavigator()._navigators.push(this);
        }
        
        private void popNavigator() {
            var rootNavigators = getRootNavigator()._navigators;
            int count = rootNavigators.Length;
            if (count == 0) {
                return;
            }
            // Only the top of the stack may be popped. Any other navigator is logged and left in
            // place, and the active navigator is not changed.
            if (rootNavigators.get(count - 1) != this) {
                Debug.Log("ERROR: trying to pop invalid navigator!!!");
                return;
            }

            getRootNavigator()._navigators.pop();
            activeNavigator = _parent;
        }
        
        public virtual void closeCurrentMenu(bool closeNavigator) {
            Menu currentMenu = getCurrentMenu();
            
            if(currentMenu == null) {
                return;
            }
            // The menu leaves the stack before it is closed, so activateLatestMenu then re-enables
            // and shows the menu below it.
            _menus.splice(_menus.Length - 1, 1);
            currentMenu.close();
            activateLatestMenu();
            // With no menus left, a navigator flagged to stay active gets onReturnedActivity
            // instead of closing. A closeNavigator of false, which close() passes through
            // closeAllMenus(false), leaves it open.
            if (_menus.Length == 0) {
                if (_keepActiveWithoutMenus) {
                    onReturnedActivity();
                } else {
                    if (closeNavigator) {
                        close();
                    }
                }
            }
        }

        public void closeCurrentMenu() {
            closeCurrentMenu(true);
        }

        public virtual Menu getCurrentMenu() {
            if (_menus.Length > 0)
            {
                return _menus.get(_menus.Length - 1);
            }
            return null;
        }

        public void close() {
            if (_closed) {
                return;
            }
            
            // Passing false stops the last closed menu from calling close() on this navigator
            // again.
            closeAllMenus(false);
            
            // Children close first, so navigators opened on top of this one pop before it does.
            if (_children != null) {
                foreach (Navigator child in _children) {
                    child.close();
                }
            }
            
            beforeClose();

            popNavigator();

            // This must run before an adopted parent is cleared below; it gives the parent back
            // its interactivity and its top menu.
            if (_parent != null)
            {
                _parent.onReturnedActivity();
            }
            
            _state = NavState.NONE;
            _closed = true;

            if(_clearParentOnClose) {
                _parent = null;            
            }
            
            afterClose();
        }

        virtual protected void beforeClose() {
        }

        virtual protected void afterClose() {
        }

        /// <summary>
        /// Loops on the live count because each closeCurrentMenu removes one menu; an empty stack
        /// does nothing.
        /// </summary>
        public void closeAllMenus(bool closeNavigator) {
            while (_menus.Length > 0) {
                closeCurrentMenu(closeNavigator);
            }
        }
        
        public void closeAllMenus() {
            closeAllMenus(true);
        }

        public virtual void back() {
            closeCurrentMenu();
        }

        /// <summary>
        /// Returns the same menu as getCurrentMenu but is not virtual, so overrides of
        /// getCurrentMenu do not change it.
        /// </summary>
        public Menu getLastMenu() {
            if (_menus.Length > 0) {
                return _menus.get(_menus.Length - 1);
            }
            
            return null;
        }
        
        public void setParent(Navigator parent) {
            // Self-parenting is ignored. Setting the same parent again removes and re-adds the
            // child, so no duplicate entry appears.
            if (parent == this) {
                return;
            }
            
            if(_parent != null) {
                _parent.removeChild(this);
            }

            _parent = parent;
            
            if(_parent != null) {
                _parent.addChild(this);
            }
        }
        
        private void addChild(Navigator navigator) {
            if (_children == null) {
                _children = new VGVector<Navigator>();
            }
            
            _children.push(navigator);
        }
        
        /// <summary>
        /// Removes only the first matching entry. An unknown navigator, or no children list at all,
        /// leaves things unchanged.
        /// </summary>
        public void removeChild(Navigator navigator) {
            if (_children != null)
            {
                for (var i = 0; i < _children.Length; i++)
                {
                    if (_children.get(i) == navigator)
                    {
                        _children.splice(i, 1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Called on the parent when a child closes, and on a navigator kept active with no menus.
        /// It makes this navigator active and marks it open without pushing it onto the root stack.
        /// </summary>
        public virtual void onReturnedActivity() {
            enableInteractivity();
            activateLatestMenu();
            activeNavigator = this;
            _closed = false;
        }

        /// <summary>
        /// Restores input, returned-activity handling and visibility on the new top menu, undoing
        /// what activate disabled; it does nothing when the stack is empty.
        /// </summary>
        private void activateLatestMenu() {
            Menu menu = getCurrentMenu();
            if (menu != null) {
                menu.enableInteractivity();
                menu.onReturnedActivity();
                menu.visible = true;
            }
        }
        
        /// <summary>
        /// Empty hooks: activate calls disableInteractivity on the navigator being covered, and
        /// onReturnedActivity calls enableInteractivity.
        /// </summary>
        public virtual void enableInteractivity() {
        }

        public virtual void disableInteractivity() {
        }

        /// <summary>
        /// Searches only the top menu and returns null when there are no menus.
        /// </summary>
        public TouchItem getTouchItemById(int id) {
            Menu menu =  getCurrentMenu();

            if(menu == null) {
                return null;
            }
            return menu.getTouchItemById(id);
        }
        
        public virtual void onScreenResize() {
            // Same rule as tick: only the root fans out, and it skips stack index 0.
            if(isRoot) {
                for (var i = 1; i < _navigators.Length; i++) {
                    _navigators.get(i).onScreenResize();
                }    
            }
            
            for(var i = 0; i < _menus.Length; i++) {
                _menus.get(i).onScreenResize();
            }
        }

        /// <summary>
        /// Reads return the root's field; on a non-root instance they go through App's main
        /// navigator. Writes climb the parent chain and are stored on the first navigator that has
        /// no parent.
        /// </summary>
        public Navigator activeNavigator
        {
            get
            {
                if (_isRoot)
                {
                    return _activeNavigator;
                }
                else
                {
                    return App.instance().mainNavigator.activeNavigator;
                }
            }
            set
            {
                if (_parent == null)
                {
                    _activeNavigator = value;
                }
                else
                {
                    _parent.activeNavigator = value;
                }
            }
        }

        public int state {
            get { return _state; }
            set { _state = value; }
        }
        
        public int lastState {
            get { return _lastState; }
            set { _lastState = value; }
        }
        public Navigator parent        
        {
            get { return _parent; }
        }
        public bool isRoot
        {
            get { return _isRoot; }
            set { _isRoot = value;}
        }
    }
}
