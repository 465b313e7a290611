/*
 * Screen types for ScreensController; an unlisted one loads the prefab named after the value.
 */
namespace game.scenes
{
    public enum Screens
    {
        Lobby,
        Shop,
        OpenPacks,
        DeckBuilder,
        Leaderboard,
        Login,
        Register
    }
}
