/*
 * Shows a player's nickname and HP bar, keeps the current HP, and opens the player info tooltip on
 * any pointer press on this object. Init uses the starting HP as both the current and the maximum
 * value. PlayerInfoModel is a plain data holder with MaxHp defaulting to 10, and the controller
 * does not use it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using game.UI.tooltip;

namespace game.battle.ui
{
    public class PlayerInfoController: MonoBehaviour, IPointerDownHandler
    {
        [SerializeField] private PlayerInfoView _view;
        [SerializeField] private TooltipController _playerInfoTooltip;

        private int _currentHp;

        public void Init(BattlePlayer player)
        {
            _view.SetNickName(player.player.username);
            // Starting HP is also the maximum, so the bar starts full.
            _view.InitHP(player.hp, player.hp);
            _currentHp = player.hp;
        }

        public void SetHP(int hp)
        {
            // The cached value changes before the view call, so GetHP returns the new HP even
            // while the bar is still animating.
            _currentHp = hp;
            _view.updateHP(hp);
        }
        
        public int GetHP()
        {
            return _currentHp;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            OnPlayerInfoClicked();
        }
        
        private void OnPlayerInfoClicked()
        {
            _playerInfoTooltip.Show(2f);
        }
    }


    public class PlayerInfoModel
    {
        public int HP;
        public string Nickname;
        public int MaxHp = 10;

    }
}
