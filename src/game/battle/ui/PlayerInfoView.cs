/*
 * Thin view for a nickname text and a segmented HP bar. updateHP passes the new value to the bar
 * and raises ON_HP_ANIMATED through the app event processor.
 */
using com.galmetia.app.common;
using game.battle.ui.animViews;
using game.battle.ui.events;
using TMPro;
using UnityEngine;

namespace game.battle.ui
{
    public class PlayerInfoView: MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _nickName;
        [SerializeField] private ProgressBarFillingByParts _hpBarFill;

        public void SetNickName(string name)
        {
            _nickName.text = name;
        }

        public void InitHP(int hp, int maxHp)
        {
            _hpBarFill.Initialize(hp, maxHp);
        }

        public void updateHP(int hp)
        {
            _hpBarFill.SetTargetValue(hp, true);
            // The event is raised as soon as SetTargetValue returns.
            App.eventProcessor.processEvent(BattleUIEvents.ON_HP_ANIMATED);
        }
    }
}
