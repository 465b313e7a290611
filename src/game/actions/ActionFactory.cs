/*
 * Static registry holding one shared instance of each game action, created when the class is first
 * used. Callers reach actions through these fields, so each action object is shared by every
 * caller. The actions store their receiver, player or callback on the instance, so a new request
 * on the same action overwrites what the previous one stored before its reply arrives.
 */
using core.common.app.platform;
using core.online.serverLinkedApp.actions;
using game.actions.battle;
using game.actions.chest;
using game.actions.debug;
using game.actions.deck;
using game.actions.findMatch;
using game.actions.login;
using game.actions.pack;
using game.actions.player;
using game.actions.tutorial;

namespace game.actions
{
    public class ActionFactory
    {
        public static FindOpponentAction findOpponentAction = new FindOpponentAction();
        public static CancelFindOpponentAction cancelFindOpponentAction = new CancelFindOpponentAction();
        public static HandshakeAction handshakeAction = new HandshakeAction();
        public static MulliganDropCardsAction mulliganDropCardsAction = new MulliganDropCardsAction();
        public static PlayCardAction playCardAction = new PlayCardAction();

        /// <summary>
        /// Polls battle events; see CheckBattleStatusAction.
        /// </summary>
        public static CheckBattleStatusAction checkBattleStatusAction = new CheckBattleStatusAction();

        public static OpenPackAction openPackAction = new OpenPackAction();

        public static AddCardToDeckAction addCardToDeck = new AddCardToDeckAction();
        public static RemoveCardFromDeckAction removeCardFromDeck = new RemoveCardFromDeckAction();

        public static ConcedeAction concedeAction = new ConcedeAction();

        public static DiscardCardAction discardCardAction = new DiscardCardAction();

        public static FinishTutorialAction finishTutorial = new FinishTutorialAction();

        public static VerifyGoogleReceiptAction verifyGoogleReceiptAction = new VerifyGoogleReceiptAction();
        /// <summary>
        /// Unlike the other fields, this name starts with a capital letter; callers must use it as
        /// written.
        /// </summary>
        public static VerifyAppleReceiptAction VerifyAppleReceiptAction = new VerifyAppleReceiptAction();

        /// <summary>
        /// A separate DebugLogAction instance from the one GalmetiaActionFactory.init creates.
        /// </summary>
        public static DebugLogAction debugLogAction = new DebugLogAction();
        /// <summary>
        /// These three fields are readonly; the others can be reassigned by any caller.
        /// </summary>
        public static readonly UnlockChestAction unlockChest = new UnlockChestAction();
        public static readonly OpenChestAction openChest = new OpenChestAction();
        public static readonly MergeFragmentsAction mergeFragments = new MergeFragmentsAction();

        /// <summary>
        /// Login and registration actions, paired with the login codes in RENVARELActions.
        /// </summary>
        public static LoginAsGuestAction loginAsGuestAction = new LoginAsGuestAction();
        public static LoginToRalledorAction loginToRalledorAction = new LoginToRalledorAction();
        public static RegisterOnRalledorAction registerOnRalledorAction = new RegisterOnRalledorAction();
        public static RegisterNLinkGuestAction registerNLinkGuestAction = new RegisterNLinkGuestAction();
        public static LoginNMergeGuestAction loginNMergeGuestAction = new LoginNMergeGuestAction();

        public static RENVARELSendDynamicLinkAction renvarelSendDynamicLinkAction = new RENVARELSendDynamicLinkAction();

        /// <summary>
        /// Sends the debug crash request; see CrashServerWithMessageAction.
        /// </summary>
        public static CrashServerWithMessageAction crashWithMessageAction = new CrashServerWithMessageAction();
    }
}
