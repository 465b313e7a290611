/*
 * Builds the game's player from the login reply and decides where the app goes once it is ready.
 * handleResponse replaces Game.player with a new deserialized RENVARELPlayer, fixes its key from
 * the request and notifies the game. If a dynamic link is stored, it also sends that link to the
 * server. onAppReadyToPlay reads _game, so handleResponse must run first; after tracking load
 * timing, it opens the lobby when the tutorial is finished and otherwise starts a tutorial match.
 */
using core.common.player;
using core.common.app;
using core.online.auth.actions;
using core.online.auth.key;
using game.player;
using game.scenes;
using com.galmetia.app.common; 
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;
using com.quarevex.util;
using System.Collections.Generic;
using sdks.firebase;

namespace game.actions.player
{
    public class RENVARELEnginePlayerLoginDataHandler : IPlayerLoginDataHandler
    {
        private Game _game;

        public RENVARELEnginePlayerLoginDataHandler() {}

        public void handleResponse(Pack pack, RequestParameterList parameters)
        {
            _game = (Game)App.instance();
            _game.player = new RENVARELPlayer();
            _game.player.deserialize(pack);
            // The key is set after deserialize, since checkUserKey uses the id and dUserId read
            // from the pack.
            checkUserKey(parameters);
            _game.onPlayerDataLoaded();
            
            string linkUrl = FirebaseDynamicLinkContainer.Instance.firebaseDynamicLink;
            // A null link means none is stored, and nothing is sent.
            if (linkUrl != null)
            {
                ActionFactory.renvarelSendDynamicLinkAction.sendDynamicLinkToServer(linkUrl);
            }
        }

        public void onAppReadyToPlay()
        {
            Game.Instance.Reconnection.Activate();
            RENVARELAnalyticsTracker.Instance.LoadGameTracker(new LoadData9LoginPlayerAnalyticsEvent(), VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND);
            // The int timer is divided by 1000 before it becomes a double, so 1500 gives 1.
            double loadDataFinishedTimer = VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND;
            RENVARELAnalyticsTracker.Instance.LoadDataFinishedTutorialTracker(loadDataFinishedTimer);
            ActionFactory.debugLogAction.log("RENVARELEnginePlayerLoginDataHandler", "AppReadyToPlay - 8");

            if (_game.player.isTutorialFinished)
            {
                Game.Instance.onEvent(SoundEventType.GO_MENU);
                SceneController.loadScene("LobbyScene", false);
            }
            else
            {
                _game.battleRequestHandler.findMatchInTutorial();
            }
        }

        /// <summary>
        /// Splits the key sent under "uk" on '-'. With exactly two parts, such as "a-b", the key is
        /// rebuilt by ComplexKey.generate from the player's id, dUserId and "b"; otherwise it is
        /// kept as sent.
        /// </summary>
        private void checkUserKey(RequestParameterList parameters)
        {
            string userKey = parameters.getValue("uk");
            List<string> userKeys = StringUtil.split(userKey, "-");

            if (userKeys.Count == 2)
            {
                userKey = ComplexKey.generate(_game.player.id, _game.player.dUserId, userKeys[1]);
            }
            _game.player.key = userKey;
        }
    }
}
