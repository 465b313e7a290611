/*
 * Translates platform key codes and fans key, character and text events out to registered keyboard
 * handlers. The constructor picks a key mapper by operating system, and onKeyDown and onKeyUp use
 * it unless the code is already universal. It also tracks whether the on-screen keyboard is shown
 * and moves focus among handlers that are UI elements.
 */
using com.galmetia.app.common;
using com.galmetia.gui;
using com.galmetia.ui.input;

namespace com.quarevex.input
{
    public class VGKeyboard : VGObject
    {
        protected bool _isKeyboardEnabled;
        protected VGVector<VGKeyboardHandler> _handlers;
        protected InputDeviceKey _key;

        /// <summary>
        /// On Mac the Mac mapper is used; every other OS gets the ASCII mapper. init runs once
        /// here.
        /// </summary>
        public VGKeyboard()
        {
            _handlers = new VGVector<VGKeyboardHandler>();

            if (VGSystem.getOS() == VGSystem.OS_MAC)
            {
                _key = new MacKeyboardKey();
            }
            else
            {
                _key = new ASCIIKeyboardKey();
            }

            _key.init();
        }

        /// <summary>
        /// Clears the key mapper made in the constructor.
        /// </summary>
        public void De()
        {
            _key.clear();
        }

        public virtual void init()
        {

        }

        public virtual void tick()
        {

        }

        /// <summary>
        /// The base version only sets the enabled flag. Subclasses decide how text and length are
        /// used.
        /// </summary>
        public virtual void show(string initialText, int maxNumChars)
        {
            _isKeyboardEnabled = true;
        }

        /// <summary>
        /// The overloads without a limit pass 128 as the maximum character count.
        /// </summary>
        public void show()
        {
            show(string.Empty, 128);
        }

        public void show(string initialText)
        {
            show(initialText, 128);
        }

        /// <summary>
        /// The flag guard means repeated hide calls raise ui_keyboardClosed only once until show
        /// runs again.
        /// </summary>
        public virtual void hide()
        {
            if (_isKeyboardEnabled)
            {
                _isKeyboardEnabled = false;
                onKeyboardHidden();
            }
        }

        public bool isKeyboardEnabled
        {
            get {return _isKeyboardEnabled;}
        }

        public void onKeyDown(int keyCode, bool isUniversalKeyCode)
        {
            // For example, onKeyDown(k) translates k through the mapper, while onKeyDown(k, true)
            // passes k unchanged.
            var realKeyCode = isUniversalKeyCode ? keyCode : _key.getKeyCode(keyCode);
            for (var i = 0; i < _handlers.Length; i++)
            {
                _handlers.get(i).handleKeyDown(realKeyCode);
            }
        }

        public void onKeyDown(int keyCode)
        {
            onKeyDown(keyCode, false);
        }

        public void onKeyUp(int keyCode, bool isUniversalKeyCode)
        {
            var realKeyCode = isUniversalKeyCode ? keyCode : _key.getKeyCode(keyCode);
            for (var i = 0; i < _handlers.Length; i++)
            {
                _handlers.get(i).handleKeyUp(realKeyCode);
            }
        }

        public void onKeyUp(int keyCode)
        {
            onKeyUp(keyCode, false);
        }
        
        public InputDeviceKey key
        {
            get {return _key;}
        }
        
        /// <summary>
        /// Unfocuses every registered handler that is a UIElement other than newFocus, then focuses
        /// newFocus even if it is not registered. newFocus must be non-null.
        /// </summary>
        public void changeFocus(UIElement newFocus)
        {
            foreach (var handler in _handlers)
            {
                var element = handler as UIElement;
                if (element != null && element != newFocus)
                    element.setUnfocused();
            }
            newFocus.setFocused();
        }

        public void onCharDown(int ch)
        {
            for (var i = 0; i < _handlers.Length; i++)
            {
                _handlers.get(i).handleCharInput(ch);
            }
        }

        public virtual void onTextChanged(string text)
        {
            for (var i = 0; i < _handlers.Length; i++)
            {
                _handlers.get(i).handleTextChanged(text);
            }
        }

        public void onKeyboardHidden()
        {
            App.eventProcessor.processEvent("ui_keyboardClosed");
        }

        /// <summary>
        /// Compares by reference, so adding the same handler twice leaves one entry, and handlers
        /// are called in the order added.
        /// </summary>
        public virtual void addKeyboardHandler(VGKeyboardHandler keyboardHandler)
        {
            for (var i = 0; i < _handlers.Length; i++)
            {
                if (_handlers.get(i) == keyboardHandler)
                {
                    return;
                }
            }
            _handlers.push(keyboardHandler);
        }

        /// <summary>
        /// Removes the first match with splice, then stops.
        /// </summary>
        public virtual void removeKeyboardHandler(VGKeyboardHandler keyboardHandler)
        {
            for (var i = 0; i < _handlers.Length; i++)
            {
                if (_handlers.get(i) == keyboardHandler)
                {
                    _handlers.splice(i, 1);
                    return;
                }
            }
        }
        
        public virtual void resetText()
        {
            
        }
    }
}
