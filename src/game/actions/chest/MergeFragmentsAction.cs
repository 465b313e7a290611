/*
 * Asks the server to merge one youtuber's card fragments into a card. On success the card is read
 * from the reply for the player and that youtuber's fragment count is lowered. An analytics event
 * follows, and the callback receives a one-card vector along with the player.
 */
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;
using core.common.app.platform;
using game.actions.player;
using game.card;
using game.player;
using game.utils;

namespace game.actions.chest
{
    public class MergeFragmentsAction : PlayerAction
    {
        /// <summary>
        /// Kept from the request so onComplete knows which fragments to decrease.
        /// </summary>
        int youtuberId;
        private System.Action<VGVector<RENVARELCard>, RENVARELPlayer> _onCompleteCallback;

        public MergeFragmentsAction()
        {
        }

        public void mergeFragments(RENVARELPlayer player, int youtuberId, System.Action<VGVector<RENVARELCard>, RENVARELPlayer> onCompleteCallback)
        {
            this.youtuberId = youtuberId;
            this._player = player;
            this._onCompleteCallback = onCompleteCallback;

            RequestParameterList parameters = new RequestParameterList();

            parameters.push(PlayerAction.ActionMark); parameters.push(RENVARELActions.MERGE_FRAGMENTS);
            
            parameters.push(RENVARELRequestParameters.YOUTUBER_ID);
            parameters.pushInt(youtuberId);
            

            perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            // The stored player must be a RENVARELPlayer, or this cast throws.
            RENVARELPlayer player = (RENVARELPlayer)_player;
            var card = player.readCard(pack);
            player.decreaseFragmentsOnMerge(youtuberId);


            VGVector<RENVARELCard> newCards = new VGVector<RENVARELCard>();
            newCards.Add(card);

            //tracker
            // Analytics receive the class id of the merged card.
            RENVARELAnalyticsTracker.Instance.FragmentsConvertedTracker(card.Info.ClassId);
            //end

            ActionUtils.SafeRaise(_onCompleteCallback, newCards, player);
        }

    }
}
