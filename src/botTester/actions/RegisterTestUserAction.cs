/*
 * Registers a new test user through an updatable-URL request. registerUser stores both callbacks,
 * builds the request parameters and calls perform. The reply reaches onComplete, which reads a
 * result int; on a registered result it reads a complex key from the rest of the pack and passes
 * it to the success callback. Any other result, or a request failure, calls the fail callback
 * instead. The callbacks live in fields, so calling registerUser again before a reply replaces
 * them.
 */
using core.online.auth.key;
using com.galmetia.net.updatableUrl;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using game.actions.player;
using core.common.app.platform.userServices;

namespace botTester.actions
{
    public class RegisterTestUserAction : UpdatableUrlAction
    {
        private System.Action<string> _onRegisteredCallback;
        private System.Action _onFailCallback;

        public RegisterTestUserAction() : base(null)
        {
        }

        public void registerUser(System.Action<string> completeCallBack, System.Action failCallBack)
        {
            _onRegisteredCallback = completeCallBack;
            _onFailCallback = failCallBack;
            RequestParameterList parameterList = new RequestParameterList();
            // Parameters are pushed as name-then-value pairs: "a" with the action name, then psid,
            // tz and clv with their int values.
            parameterList.push("a");
            parameterList.push(TestActions.RALLEDOR_REGISTER_ON_DISTRIB);
            parameterList.push("psid");
            parameterList.pushInt(UserServicesID.UNDEFINED);
            parameterList.push("tz");
            parameterList.pushInt(com.quarevex.VGTimer.getTimeZone());
            parameterList.push("clv");
            parameterList.pushInt(TMain.CLIENT_VERSION);
            perform(parameterList);
        }

        override protected int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            // The fail callback runs first; the base result is then returned unchanged.
            _onFailCallback();
            return base.onFail(status, parameters, pack);
        }

        override protected void onComplete(Pack pack, RequestParameterList parameters)
        {
            // Only result 2 counts as success; any other result calls the fail callback.
            int result = pack.getInt();
            if (result == ResponsePackType.USER_REGISTERED)
            {
                string cKey = ComplexKey.generateFromBytes(pack);
                UnityEngine.Debug.Log("user registered:" + cKey);
                
                _onRegisteredCallback(cKey);
            }
            else
            {
                _onFailCallback();
            }
        }
    }
}
