/*
 * Keys for battle request values: room id, round number, card list and connection try.
 */
namespace game.actions.battle
{
    public class BattleRequestParameters
    {
        public const string ROOM_ID = "rmid";
        public const string ROUND = "rnd";
        public const string CARDS = "crd";
        public const string CONNECTION_TRY = "ctr";
    }
}
