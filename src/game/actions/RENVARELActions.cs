/*
 * Action code strings pushed after the action mark to select the server operation. They are public
 * static fields rather than const, so any code can reassign them at runtime.
 */
using game.card;

namespace game.actions
{
    public class RENVARELActions
    {
        //LOGIN
        public static string RALLEDOR_LOGIN = "dm_login";
        /// <summary>
        /// Each login flow has its own code; the values are sent as written.
        /// </summary>
        public static string RALLEDOR_LOGIN_N_MERGE = "dm_lnm";
        public static string RALLEDOR_GUEST_LOGIN = "dm_gl";
        public static string RALLEDOR_REGISTER = "dm_ru";
        public static string RALLEDOR_REGISTER_N_LINK = "dm_rnl";

        // Battle actions
        public static string FIND_OPPONENT = "fo";
        public static string CANCEL_FIND_OPPONENT = "cfo";
        public static string HANDSHAKE = "hs";
        public static string MULLIGAN_DROP_CARDS = "mdc";
        public static string PLAY_CARD = "pc";
        public static string CHECK_BATTLE_STATUS = "cbs";

        public static string OPEN_CARD_PACK = "opc";

        public static string ADD_CARD_TO_DECK = "actd";
        public static string REMOVE_CARD_FROM_DECK = "rcfd";

        public static string PREPARE_FOR_BATTLE = "pfb";

        /// <summary>
        /// Used by DiscardCardAction, and kept separate from MULLIGAN_DROP_CARDS.
        /// </summary>
        public static string DROP_CARDS = "dc";

        public static string CONCEDE = "cnc";

        public static string CHEST_UNLOCK = "chun";
        public static string CHEST_OPEN = "chop";

        public static string FINISH_TUTORIAL = "ft";

        /// <summary>
        /// Used by MergeFragmentsAction.
        /// </summary>
        public static string MERGE_FRAGMENTS = "mrfrg"; 

        public static string SET_DYNAMIC_LINK = "sdl";

        public static string CRASH_WITH_MESSAGE = "oops"; //Only for debugging runtime server errors.
    }
}
