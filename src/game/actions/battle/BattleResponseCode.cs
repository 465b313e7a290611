/*
 * NONE is passed to onCompleteMulligan on success; the nonzero values are battle failure statuses.
 */
namespace game.actions.battle
{
    public class BattleResponseCode
    {
        public const sbyte NONE = 0;
        public const sbyte TIME_ERROR = 29;
        public const sbyte CARD_NOT_FOUND = 30;
        public const sbyte ROOM_NOT_FOUND = 31;
        public const sbyte BATTLE_ENDED = 32;
        public const sbyte DECK_IS_NOT_FULL = 33;
    }
}
