namespace game.UI.dialogs
{
    /// <summary>
    /// Indexes the end dialog's states array, so the order is the inspector's.
    /// </summary>
    public enum EndBattleDialogStates
    {
        TutorialDraw,
        TutorialWin,
        TutorialLose,
        Draw,
        Win,
        Lose
    }
}
