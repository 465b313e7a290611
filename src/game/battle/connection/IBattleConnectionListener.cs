namespace game.battle.connection
{
    /// <summary>
    /// Told each BattleConnectionStatus of the search.
    /// </summary>
    public interface IBattleConnectionListener
    {
        void onStatus(int status);
    }
}
