/*
 * Carries an event type string and, during dispatch, the listener being called and the dispatcher
 * that fired it. The static fields give the type names used across the code.
 */
using System;

namespace com.quarevex.events
{
    public class VGEvent
    {
        /// <summary>
        /// These are static fields, not constants, so any code can reassign them. Listeners match
        /// on the string value.
        /// </summary>
        public static string INIT = "init";
        public static string ENTER_FRAME = "enterFrame";
        public static string MOUSE_DOWN = "mouseDown";
        public static string MOUSE_UP = "mouseUp";
        public static string MOUSE_MOVE = "mouseMove";
        public static string COMPLETE = "complete";
        public static string PART_LOADED = "textureLoaded";
        public static string PRELOADER_DISPLAYED = "preloaderDisplayed";
        public static string MOUSE_LEAVE = "mouseLeave";
        public static string APP_UNPAUSE = "appUnpause";
        public static string PROGRESSED = "progress";
        public static string CONNECT = "connect";
        public static string CLOSE = "close";
        public static string FAILED = "failed";

        String _type;
        private System.Action<VGEvent> _handler;
        IEventDispatcher _currentTarget;
        
        public VGEvent(String type)
		{
			_type = type;
            _handler = null;
		}
		
		/// <summary>
		/// bubbles and cancelable are accepted but not stored.
		/// </summary>
		public VGEvent(String type, bool bubbles, bool cancelable)
		{
			_type = type;
            _handler = null;
		}
		
		public String type
		{
			get { return _type;}
		}

        /// <summary>
        /// The dispatcher sets this to the listener being invoked. A handler can therefore pass
        /// e.handler to removeEventListener to unsubscribe itself.
        /// </summary>
        public Action<VGEvent> handler
        {
            get { return _handler;}
            set {_handler = value;}
        }

        public IEventDispatcher currentTarget
        {
            get { return _currentTarget; }
            set { _currentTarget = value; }
        }
		
		public void preventDefault()
		{
			
		}
		
		public void stopPropagation()
		{
		}
    }
}
