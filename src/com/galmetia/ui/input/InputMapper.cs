/*
 * Turns keyboard key events and mouse-wheel steps into game actions and passes them to registered
 * handlers. Each event is looked up in the keyboard bindings by key code and trigger, and each
 * bound action becomes an InputAction. onInputAction forwards that action only when the active
 * action set is one of the sets bound to it. init() must run before anything else: it registers
 * with App's keyboard and input, creates every collection, then calls initMappings, where
 * subclasses add bindings with the protected bind methods. Steam bindings and action-set names are
 * stored here and exposed through properties.
 */
namespace com.galmetia.ui.input
{
    using com.quarevex;
    using com.quarevex.input;
    using com.galmetia.app.common;
    using com.galmetia.utils.maps;
    using com.galmetia.ui.input.steam;

    public class InputMapper : VGObject, VGKeyboardHandler, VGMouseWheelHandler
    {
        /// <summary>
        /// Holds handlers in registration order, each at most once, and onInputAction calls them in
        /// this order.
        /// </summary>
        private VGVector<IInputActionHandler> _handlers;
        /// <summary>
        /// Pairs of an action code (first) and an action set code (second). One action may belong
        /// to several sets.
        /// </summary>
        private VGVector<Pair> _actionToActionSet;
        private VGVector<KeyboardInputBinding> _keyboardKeyBindings;
        private IntStringMap _actionSetCodeToSteamName;
        private VGVector<SteamInputBinding> _steamBindings;

        /// <summary>
        /// Stays -1 until it is set, so before a set is chosen only actions bound to set -1 pass
        /// onInputAction.
        /// </summary>
        private int _activeActionSet = -1;
        /// <summary>
        /// Net wheel steps for the current event. It is reset to 0 after each event, so every wheel
        /// action dispatched carries +1 or -1.
        /// </summary>
        private int _wheelCount;

        public InputMapper() : base()
        {
        }
        public void init()
        {
            // The keyboard may be absent, in which case it is skipped. App.input is used without a
            // check.
            if (App.keyboard != null)
            {
                App.keyboard.addKeyboardHandler(this);
            }
            App.input.addMouseWheelHandler(this);

            _handlers = new VGVector<IInputActionHandler>();
            _actionToActionSet = new VGVector<Pair>();
            _keyboardKeyBindings = new VGVector<KeyboardInputBinding>();
            _actionSetCodeToSteamName = new IntStringMap();
            _steamBindings = new VGVector<SteamInputBinding>();

            // Called last so that subclass bindings find the collections already created.
            initMappings();
        }
        public void De()
        {
            if (App.keyboard != null)
            {
                App.keyboard.removeKeyboardHandler(this);
            }
            App.input.removeMouseWheelHandler(this);


            int i;
            for (i = 0; i < _actionToActionSet.Length; i++)
            {
            }
            for (i = 0; i < _keyboardKeyBindings.Length; i++)
            {
            }
            for (i = 0; i < _steamBindings.Length; i++)
            {
            }
        }

        public void onMouseWheelChanged(bool wheelDirection)
        {
            if ( wheelDirection )
            {
                _wheelCount++;
            }
            else
            {
                _wheelCount--;
            }

            // Wheel actions are those bound to key code 200 with the VALUE_CHANGED trigger. The
            // net step goes in the second constructor argument of InputAction.
            VGVector<int> actionCodes = getActionsBoundToKey( 200, InputActionTriggers.VALUE_CHANGED );
            foreach (int actionCode in actionCodes)
            {
                InputAction action = new InputAction(actionCode, _wheelCount, 0, false, false);
                onInputAction(action);
            }
            _wheelCount = 0;
        }
        public void handleCharInput(int charCode)
        {
        }
        public void handleKeyDown(int universalKeyCode)
        {
            // One InputAction is made per binding, so a key bound to two actions for PRESSED
            // dispatches two actions, in binding order.
            VGVector<int> actionCodes = getActionsBoundToKey( universalKeyCode, InputActionTriggers.PRESSED );
            foreach (int actionCode in actionCodes)
            {
                InputAction action = new InputAction(actionCode, 0, 0, true, false);
                onInputAction(action);
            }
        }
        public void handleKeyUp(int universalKeyCode)
        {
            VGVector<int> actionCodes = getActionsBoundToKey( universalKeyCode, InputActionTriggers.RELEASED );
            foreach(int actionCode in actionCodes)
            {
                // A release differs from a press only in the two flags, which are false and then
                // true.
                InputAction action = new InputAction(actionCode, 0, 0, false, true);
                onInputAction(action);
            }
        }
        public void handleTextChanged(string text)
        {
        }

        public void onInputAction(InputAction action)
        {
            bool isLegalAction = false;

            // An action with no set binding gets an empty list here and is never dispatched.
            VGVector<int> actionSetCodes = getActionSetsBoundToAction(action.actionCode);
            for ( int i = 0; i < actionSetCodes.Length; i++ )
            {
                if (_activeActionSet == actionSetCodes.get(i))
                {
                    isLegalAction = true;
                    break;
                }
            }
            
            if (isLegalAction)
            {
                for (int j = 0; j < _handlers.Length; j++ )
                {
                    _handlers.get(j).handleInputAction(action);
                }
            }
        }

        public void addInputActionHandler(IInputActionHandler handler)
        {
            // Handlers are compared by reference, so adding the same one twice keeps a single
            // entry.
            for (int i = 0; i < _handlers.Length; i++)
            {
                if (_handlers.get(i) == handler)
                {
                    return;
                }
            }
            _handlers.push(handler);
        }
        public void removeInputActionHandler(IInputActionHandler handler)
        {
            for (int i = 0; i < _handlers.Length; i++)
            {
                if (_handlers.get(i) == handler)
                {
                    // Removes only the first match, which is the only one because
                    // addInputActionHandler refuses duplicates.
                    _handlers.splice(i, 1);
                    return;
                }
            }
        }

        public int activeActionSet
        {
            get
            {
                return _activeActionSet;
            }
            set
            {
                _activeActionSet = value;
            }
        }

        /// <summary>
        /// A linear scan that returns a new list of the action codes, in binding order, whose key
        /// and trigger both match.
        /// </summary>
        protected VGVector<int> getActionsBoundToKey(int keyCode, int inputActionTrigger)
        {
            VGVector<int> resultActions = new VGVector<int>();
            for (int i = 0; i < _keyboardKeyBindings.Length; i++)
            {
                KeyboardInputBinding binding = _keyboardKeyBindings.get(i);
                if (binding.key == keyCode && binding.inputActionTrigger == inputActionTrigger)
                {
                    resultActions.push(binding.gameActionCode);
                }
            }
            return resultActions;
        }
        protected VGVector<int> getActionSetsBoundToAction(int actionCode)
        {
            VGVector<int> actionSetCodes = new VGVector<int>();
            for (int i = 0; i < _actionToActionSet.Length; i++)
            {
                Pair pair = _actionToActionSet.get(i);
                if (pair.first == actionCode)
                {
                    actionSetCodes.push(pair.second);
                }
            }
            return actionSetCodes;
        }

        protected void bindActionToActionSet(int actionCode, int actionSetCode)
        {
            // Exact duplicate pairs are skipped.
            for (int i = 0; i < _actionToActionSet.Length; i++)
            {
                Pair pair = _actionToActionSet.get(i);
                if (pair.first == actionCode && pair.second == actionSetCode)
                {
                    return;
                }
            }
            _actionToActionSet.push(new Pair(actionCode, actionSetCode));
        }

        protected void bindKeyToAction(int key, int actionCode, int inputActionTrigger)
        {
            // A binding counts as a duplicate only if key, action and trigger all match, so one
            // key may map to several actions or triggers.
            for (int i = 0; i < _keyboardKeyBindings.Length; i++)
            {
                KeyboardInputBinding binding = _keyboardKeyBindings.get(i);
                if (binding.key == key && binding.gameActionCode == actionCode && binding.inputActionTrigger == inputActionTrigger)
                {
                    return;
                }
            }
            _keyboardKeyBindings.push(new KeyboardInputBinding(key, actionCode, inputActionTrigger));
        }

        protected void bindActionSetCodeToSteamName(int actionSetCode, string steamActionSetName)
        {
            // Stored through IntStringMap.setValue, with no duplicate check here.
            _actionSetCodeToSteamName.setValue(actionSetCode, steamActionSetName);
        }
        protected void bindSteamActionToGameAction(string steamActionName, int steamActionType, int actionCode, int inputActionTrigger)
        {
            // Checked for duplicates on all four fields, the same way as keyboard bindings.
            for (int i = 0; i < _steamBindings.Length; i++)
            {
                SteamInputBinding binding = _steamBindings.get(i);
                if (binding.steamActionName == steamActionName 
                    && binding.steamActionType == steamActionType 
                    && binding.gameActionCode == actionCode 
                    && binding.inputActionTrigger == inputActionTrigger)
                {
                    return;
                }
            }
            _steamBindings.push(new SteamInputBinding(steamActionName, steamActionType, actionCode, inputActionTrigger));
        }

        /// <summary>
        /// Empty here. Subclasses override it to declare their bindings, and init() calls it.
        /// </summary>
        protected virtual void initMappings()
        {
	    }

        /// <summary>
        /// These properties return the live collections, so changes made through them affect
        /// dispatch.
        /// </summary>
        public VGVector<Pair> actionToActionSet { get { return _actionToActionSet; } }
	    public VGVector<KeyboardInputBinding> universalKeyToAction { get { return _keyboardKeyBindings; } }
	    public IntStringMap actionSetCodeToSteamName { get { return _actionSetCodeToSteamName; } }
	    public VGVector<SteamInputBinding> steamBindings { get { return _steamBindings; } }
    }
}
