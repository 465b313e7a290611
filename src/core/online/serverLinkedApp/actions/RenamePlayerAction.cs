/*
 * Sends a rename request with the player's key, the new name and the app version. The outcome goes
 * back to the same renamer that started the request.
 */
using com.galmetia.app.common;
using core.online.serverLinkedApp.player;
using com.galmetia.net;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;

namespace core.online.serverLinkedApp.actions
{

    public class RenamePlayerAction : MAction
    {
        private IPlayerRenamer _renamer;

        public RenamePlayerAction()
        {
        }

        public void rename(IPlayerRenamer renamer, string newName)
        {
            // Stored so onComplete and onFail can call back; a second rename before the first
            // reply replaces it.
            this._renamer = renamer;

            RequestParameterList parameterList = new RequestParameterList();

            parameterList.push("a"); parameterList.push("rnp");

            parameterList.push("uk");
            parameterList.push(renamer.getPlayer().key);

            parameterList.push("u");
            parameterList.push(newName);

            parameterList.push("clv");
            parameterList.pushInt(App.config.appVersionInt);

            this.perform(parameterList);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            this._renamer.onRenamingSucceed();
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            this._renamer.onRenamingFailed(status);

            // Returns processOK instead of the status once the renamer has been told.
            return processOK;
        }
    }
}
