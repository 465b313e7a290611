/*
 * Lobby screen controller that adds no behaviour beyond its screen base class.
 */
using game.UI.lobby;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.UI
{
    public sealed class LeaderBoardController : ScreenControllerBase<LobbySceneController>
    {
    }
}
