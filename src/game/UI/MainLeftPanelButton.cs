/*
 * Three values, one for each button of the main left panel.
 */
namespace game.UI
{
    public enum MainLeftPanelButton
    {
        Lobby,
        OpenPacks,
        MyDeck
    }
}
