/*
 * Shows the end-of-battle panel with the player's rank, or a legend rating when the rank is 0.
 * Calling show fills in the rank text, star slot backgrounds and earned stars, then activates the
 * object. The rank picks which of the five slot positions are used, and each earned star fills
 * those slots in order. The Next and Restart buttons are wired while the object is enabled and
 * forward clicks to the public actions.
 */
using System;
using game.battle.ui.animViews;
using game.battle.ui.winlosedialog;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.dialogs
{
    public class EndBattleDialogStateView : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _rating;
        [SerializeField]
        private Button _nextButton;
        [SerializeField]
        private Button _restartButton;

        [SerializeField]
        private GameObject[] _stars;
        [SerializeField]
        private GameObject[] _starBackgrounds;

        public Action NextButtonClicked;
        public Action RestartButtonClicked;

        /// <summary>
        /// Set only after showSlots in show, so the first show animates the slot backgrounds and
        /// every later one snaps them straight to their final state.
        /// </summary>
        private bool isRedraw;

        public void show(EndBattleDialogModel model)
        {
            showSlots(model);
            isRedraw = true;

            // Rank 0 is the legend case: getStarsPerRank(0) shows all five backgrounds, and no
            // star is lit.
            if (model.Rank == default(int))
            {
                resetStars();

                _rating.text = $"L {model.LegendRating.ToString()}";
                gameObject.SetActive(true);
                return;
            }

            var strRating = model.Rank.ToString();

            // Compares against the text left by the previous show, so earned stars stay lit across
            // shows at the same rank after a win. showStars only turns stars on.
            var isNewRating = !_rating.text.Equals(strRating);
            if (isNewRating || !model.IsWin)
            {
                resetStars();
            }

            _rating.text = model.Rank.ToString();
            showStars(model);

            gameObject.SetActive(true);
        }

        private void resetStars()
        {
            foreach (var star in _stars)
            {
                star.SetActive(false);
            }
        }

        private void showSlots(EndBattleDialogModel model)
        {
            if (_starBackgrounds.Length > 0)
            {
                // The slot positions for the rank. For example, rank 15 gives positions 0, 1, 3
                // and 4, so position 2 is hidden.
                var showingIndexes = getStarsPerRank(model.Rank);

                for (var i = 0; i < _starBackgrounds.Length; i++)
                {
                    var star = _starBackgrounds[i];
                    
                    if (Array.IndexOf(showingIndexes, i) > -1)
                    {
                        if (isRedraw)
                        {
                            star.GetComponent<ShowingAnimationComponent>().SetImmediately();
                        }
                        
                        star.SetActive(true);
                    }
                    else
                    {
                        star.SetActive(false);
                    }
                }
            }
        }
        
        private void showStars(EndBattleDialogModel model)
        {
            // The nth earned star goes to the nth position in the rank's layout. For rank 25, two
            // stars light positions 1 and 2.
            var completedStars = model.Stars;
            if (_stars.Length >= completedStars)
            {
                var i = default(int);
                var starsArray = getStarsPerRank(model.Rank);
                while (i < completedStars)
                {
                    var idx = starsArray[i++];
                    _stars[idx].SetActive(true);
                }
            }
        }

        public void hide()
        {
            gameObject.SetActive(false);
        }

        private void OnEnable()
        {
            // Listeners follow the enabled state, so a hidden dialog gets no clicks. The Restart
            // button is optional.
            UIUtil.AddListener(_nextButton, OnNextButtonClick);
            
            if(_restartButton != null)
                UIUtil.AddListener(_restartButton, OnRestartButtonClick);
        }

        private void OnDisable()
        {
            UIUtil.RemoveListener(_nextButton, OnNextButtonClick);
            
            if(_restartButton != null)
                UIUtil.RemoveListener(_restartButton, OnRestartButtonClick);
        }

        private void OnNextButtonClick()
        {
            NextButtonClicked();
        }
        
        private void OnRestartButtonClick()
        {
            RestartButtonClicked();
        }

        private int[] getStarsPerRank(int rank)
        {
            // Ranges are 0–9, 10–19, 20–29 and 30–50, giving five, four, three and two positions.
            // Any negative rank or a rank above 50 throws.
            if (rank < 0)
            {
                throw new ArgumentException();
            }

            if (rank < 10)
            {
                return new[] {0, 1, 2, 3, 4};
            }

            if (rank < 20)
            {
                return new[] {0, 1, 3, 4};
            }

            if (rank < 30)
            {
                return new[] {1, 2, 3};
            }

            if (rank <= 50)
            {
                return new[] {1, 3};
            }

            throw new ArgumentException();
        }
    }
}
