namespace game.battle
{
    /// <summary>
    /// The round determinants as an enum; the values are DeterminantType's.
    /// </summary>
    public enum DeterminantTypes
    {
        VIDEOS = DeterminantType.VIDEOS,
        GROWTH = DeterminantType.GROWTH,
        SUBSCRIBERS = DeterminantType.SUBSCRIBERS
    }
}
