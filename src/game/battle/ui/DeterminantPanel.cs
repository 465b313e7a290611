/*
 * Groups the three stat views and feeds them the current values from the battle's determinant
 * manager. It also highlights the round's main stat, plays that stat's effect, and opens a tooltip
 * when its button is clicked.
 */
using System;
using System.Collections.Generic;

using game.UI.tooltip;

using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui
{
    public class DeterminantPanel : MonoBehaviour
    {
        [SerializeField] private DeterminantItemView _subscribers;
        [SerializeField] private DeterminantItemView _growth;
        [SerializeField] private DeterminantItemView _videos;
        [SerializeField] private Button _showTooltipButton;
        [SerializeField] private TooltipController _determinantPanelTooltip;

        private Dictionary<DeterminantTypes, DeterminantItemView> _determinantItemViews;
        private int _currActive = -1;

        /// <summary>
        /// The map is built in Awake, so showMainRoundDeterminant and playDeterminantEffect need
        /// Awake to have run.
        /// </summary>
        private void Awake()
        {
            _determinantItemViews = new Dictionary<DeterminantTypes, DeterminantItemView>()
            {
                { DeterminantTypes.VIDEOS, _videos },
                { DeterminantTypes.GROWTH, _growth },
                { DeterminantTypes.SUBSCRIBERS, _subscribers }
            };
        }

        public void UpdateProgress(Battle battle)
        {
            changeProgress(battle.DeterminantManager);
        }

        private void changeProgress(DeterminantManager manager)
        {
            _subscribers.changeValue(manager.currentSubscribers);
            _growth.changeValue(manager.currentGrowthPoints);
            _videos.changeValue(manager.currentVideos);
        }

        /// <summary>
        /// Only the matching view gets true. The others get false, which starts nothing for them.
        /// </summary>
        public void showMainRoundDeterminant(DeterminantTypes battleDeterminant)
        {
            foreach (var determinant in _determinantItemViews.Keys)
            {
                _determinantItemViews[determinant].SetMainDeterminantState(battleDeterminant == determinant);
            }
        }

        /// <summary>
        /// A type not in the map throws KeyNotFoundException. The view raises the callback when its
        /// burst effect ends.
        /// </summary>
        public void playDeterminantEffect(DeterminantTypes battleDeterminant, Action callback)
        {
            _determinantItemViews[battleDeterminant].PlayBattleEffect(callback);
        }

        /// <summary>
        /// The listener is added on enable and removed on disable, so each click is handled once.
        /// </summary>
        private void OnEnable()
        {
            UIUtil.AddListener(_showTooltipButton, OnDeterminantPanelClicked);
        }

        private void OnDisable()
        {
            UIUtil.RemoveListener(_showTooltipButton, OnDeterminantPanelClicked);
        }

        private void OnDeterminantPanelClicked()
        {
            _determinantPanelTooltip.Show(2f);
        }
    }
}
