namespace game.actions.chest
{
    public class ChestsResponseCode
    {
        /// <summary>
        /// Chest failure statuses; 104 to 107 overlap numerically with RENVARELResponseCode values, so
        /// the meaning depends on the action.
        /// </summary>
        public const sbyte CHEST_NOT_READY = 104;
        public const sbyte INVALID_PRICE = 105;
        public const sbyte INVALID_SIZE = 106;
        public const sbyte INVALID_YOUTUBER_ID = 107;
    }
}
