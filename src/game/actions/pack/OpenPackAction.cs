/*
 * Opens one card pack for the player and reports the cards through caller-supplied callbacks.
 * performOpenPack stores the player and both callbacks. onComplete reads a count followed by that
 * many cards, sends their class ids to analytics and raises the success callback. onFail shows an
 * error, adds one to the player's pack count and raises the fail callback. The callbacks are
 * instance fields, so a second call before the reply replaces the ones the first reply would use.
 */
using System;
using com.quarevex;
using game.player;
using com.galmetia.utils.serialization;
using game.card;
using game.UI;
using game.actions.player;
using game.utils;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using I2.Loc;

namespace game.actions.pack {

    public class OpenPackAction : PlayerAction {

        ///////////////////////////////////////////////////////////////////////

        private Action<VGVector<RENVARELCard>, RENVARELPlayer> _onCompleteCallback = null;
        /// <summary>
        /// Both callbacks stay null until performOpenPack sets them.
        /// </summary>
        private Action<RENVARELPlayer> _onFailCallback = null;

        ///////////////////////////////////////////////////////////////////////

        public OpenPackAction() {}

        ///////////////////////////////////////////////////////////////////////

        public void performOpenPack(RENVARELPlayer renvarelPlayer, Action<VGVector<RENVARELCard>, RENVARELPlayer> onCompleteCallback, Action<RENVARELPlayer> onFailCallback) {
            
            // _player is set before perform because PlayerAction.perform reads its key.
            _player = renvarelPlayer;
            _onCompleteCallback = onCompleteCallback;
            _onFailCallback = onFailCallback;

            RequestParameterList parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push(RENVARELActions.OPEN_CARD_PACK);

            perform(parameters);
        }

        ///////////////////////////////////////////////////////////////////////

        protected override void onComplete(Pack pack, RequestParameterList parameters) {
            RENVARELPlayer player = (RENVARELPlayer)_player;
            VGVector<RENVARELCard> cards = new VGVector<RENVARELCard>();

            // A count of zero or less gives an empty list, which is still passed to analytics and
            // to the callback.
            int cardsAmount = pack.getInt();
            for (int i = 0; i < cardsAmount; i++) {
                // Each card is read from the pack by player.readCard, one per count.
                RENVARELCard card = player.readCard(pack);
                cards.Add(card);
            }

            analyticsTrackOpenPack(cards);
            ActionUtils.SafeRaise(_onCompleteCallback, cards, player);
        }

        //////////////////////////////////////////////////////////////////////

        protected override int onFail(int status, RequestParameterList parameters, Pack pack) {
            // A base result of processOK means the failure was already handled elsewhere, so no dialog is
            // shown and no pack is returned.
            int statusCode = base.onFail(status, parameters, pack);
            if (statusCode != processOK) {
                Game game = App.instance() as Game;
                RENVARELPlayer player = (RENVARELPlayer)_player;
                ErrorDialogController errorDialog = game.UIManager.OpenDialog<ErrorDialogController>();
                errorDialog.setErrorText(LocalizationManager.GetTranslation("Misc/FAIL_UNPREDICTED_TEXT"));
                // The pack count goes up by one only when the failure was not already handled (for
                // example 2 becomes 3), before the fail callback sees the player.
                player.AmountOfCardPacks = player.AmountOfCardPacks + 1;
                ActionUtils.SafeRaise(_onFailCallback, player);
            }
            // Always processOK, so callers treat every failure as handled.
            return processOK;
        }

        /// <summary>
        /// Joins the card class ids, each followed by '|', then splits the string again to take the
        /// first three. For ids 7, 12 and 3 the string is "7|12|3|", giving "7", "12" and "3"; any
        /// cards past the third are not tracked.
        /// </summary>
        public void analyticsTrackOpenPack(VGVector<RENVARELCard> openedCards)
        {
            string receivedCardsIDs = string.Empty;

            foreach(RENVARELCard card in openedCards)
            {
                receivedCardsIDs = receivedCardsIDs + card.Info.ClassId + "|";
            }
    
            string[] splitReceivedCards = receivedCardsIDs.Split('|');

            // With fewer than three cards the missing ids are empty, as the split's last part is.
            string firstReceivedCardID = splitReceivedCards[0];
            string secondReceivedCardID = splitReceivedCards.Length > 1 ? splitReceivedCards[1] : string.Empty;
            string thirdReceivedCardID = splitReceivedCards.Length > 2 ? splitReceivedCards[2] : string.Empty;

            RENVARELAnalyticsTracker.Instance.OpenPackTracker(firstReceivedCardID, secondReceivedCardID, thirdReceivedCardID);
        }
    }
}
