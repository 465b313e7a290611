namespace game.UI.system.error
{
    /// <summary>
    /// Error dialog ids the game adds to ErrorCode's.
    /// </summary>
    public class CustomErrors
    {
        /// <summary>
        /// The battle's room is gone (shown by BattleRoundAction).
        /// </summary>
        public const int DISCONNECTED_OVERRIDE = 42;
    }
}
