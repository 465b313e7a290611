/*
 * Base class for device key tables. Subclasses fill the map from device key codes to universal
 * codes in init(). getKeyCode looks a code up and returns -1 for any code that is not mapped, and
 * isKey compares that result with the given universal code.
 */
namespace com.galmetia.ui.input
{
    using com.quarevex;
    using com.galmetia.utils.maps;

    public class InputDeviceKey : VGObject
    {
	    protected IntMap _keyToUniversalKey;

        public InputDeviceKey() : base()
        {
            _keyToUniversalKey = new IntMap();
        }

	    public bool isKey(int keyCode, int universalKeyCode)
        {
		    return getKeyCode(keyCode) == universalKeyCode;
	    }
	    public int getKeyCode( int keyCode )
        {
            if (_keyToUniversalKey.hasKey(keyCode))
            {
                return _keyToUniversalKey.getByKey(keyCode);
            }
            return -1;
	    }

        public virtual void init()
        {
        }
        public void clear()
        {
        }
    }
}
