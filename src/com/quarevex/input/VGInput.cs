/*
 * Holds the last touch coordinates, a current touch id and a multitouch flag, and declares init
 * and tick plus add and remove pairs for interact, multitouch and mouse-wheel handlers. Those
 * methods have empty bodies, so only the touch coordinates change, through their setters.
 */
namespace com.quarevex.input
{
    public class VGInput
    {
        private double _lastTouchX;
        private double _lastTouchY;
        private int _currentTouchId;
        private bool _isMultitouchFriendly;

        public VGInput()
        {

        }

        public void init()
        {
            
        }

        public void tick()
        {
                        
        }

        /// <summary>
        /// Nothing assigns _isMultitouchFriendly here, so it returns false.
        /// </summary>
        public bool isMultitouchFriendly()
        {
            return _isMultitouchFriendly;
        }

        /// <summary>
        /// There is no setter, so this stays 0.
        /// </summary>
        public int currentTouchId
        {
            get { return _currentTouchId;}
        }

        public double lastTouchX
        {
            get { return _lastTouchX;}
            set { _lastTouchX = value;}
        }

        public double lastTouchY
        {
            get { return _lastTouchY;}
            set { _lastTouchY = value;}
        }

        public void addInteractObject( VGInteractObject handler )
        {
            
        }

        public void removeInteractObject( VGInteractObject handler )
        {

        }

        public void addMultitouchHandler( VGMultiTouchHandler handler )
        {
            
        }

        public void removeMultitouchHandler( VGMultiTouchHandler handler )
        {
            
        }

        public void addMouseWheelHandler( VGMouseWheelHandler handler )
        {
            
        }

        public void removeMouseWheelHandler( VGMouseWheelHandler handler )
        {
            
        }



    }
}
