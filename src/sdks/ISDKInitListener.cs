/*
 * FirebaseSDK.init calls it once its dynamic-link handler is attached.
 */
namespace sdks
{
    public interface ISDKInitListener
    {
        void onSDKInitialized();
    }
}
