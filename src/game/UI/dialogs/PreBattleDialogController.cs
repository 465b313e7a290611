/*
 * In Start, fills two info panels from the current room: one with the battle player and one with
 * the opponent.
 */
using game.battle.ui;
using UnityEngine;

namespace game.UI.dialogs
{
  public sealed class PreBattleDialogController : UIDialogController
  {
    [SerializeField] private PlayerInfoController _playerInfoController;
    [SerializeField] private PlayerInfoController _opponentInfoController;

    protected override void Start()
    {
      base.Start();
      _playerInfoController.Init(Game.Instance.Room.battlePlayer);
      _opponentInfoController.Init(Game.Instance.Room.battleOpponent);
    }
  }
}
