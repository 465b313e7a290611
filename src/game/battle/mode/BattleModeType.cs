/*
 * Kinds of battle: none, single, multi or tutorial.
 */
namespace game.battle.mode
{
    public enum BattleModeType
    {
        Null,
        Single,
        Multi,
        Tutorial
    }
}
