using com.galmetia.net.requests;
using com.galmetia.utils.serialization;

namespace core.online.auth.actions
{
    /// <summary>
    /// Reads the player data of a login reply and starts the game once the app is ready.
    /// </summary>
    public interface IPlayerLoginDataHandler
    {
        void handleResponse(Pack pack, RequestParameterList parameters);
        void onAppReadyToPlay();
    }
}
