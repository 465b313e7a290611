/*
 * Steps a horizontal carousel through the children of _contentT one at a time, using previous and
 * next buttons supplied by setUpArrows. next and previous move _selectedIndex between 0 and the
 * last child index, refresh the buttons and call move. move starts the Tween coroutine, which
 * slides the content so the selected child sits at a fixed offset. While the tween runs, _isMoving
 * rejects further steps and both buttons are non-interactable, and the tween's end clears the flag
 * and re-enables them. setUpArrows has to run before Start, since Start reads both buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using game.UI.lobby;
using game.utils;

namespace game.UI.swipe
{
    public class SlideSwiper : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _contentT;

        /// <summary>
        /// Starts at 0, the first child, and next and previous keep it between 0 and
        /// _lastItemIndex.
        /// </summary>
        private int _selectedIndex;
        private Transform _selectedItem;

        private Button _prevBtn;
        private Button _nextBtn;

        private Coroutine snapper;
        private bool _isMoving;

		public float axisSlideDuration = 0.3f;

        /// <summary>
        /// Is -1 when the content has no children; index 0 then already counts as the last item, so
        /// next does nothing and its button is hidden.
        /// </summary>
        private int _lastItemIndex
        {
            get { return _contentT.childCount - 1; }
        }

        void Start()
        {
            CheckButtonsShow();
        }

		/// <summary>
		/// Called from Start and from every move, so button visibility follows _selectedIndex:
		/// previous is hidden at the first item and next at the last.
		/// </summary>
		void CheckButtonsShow()
		{
            if (_selectedIndex <= 0)
            {
                _prevBtn.gameObject.SetActive(false);
            }
			else
			{
                _prevBtn.gameObject.SetActive(true);
            }

            if (_selectedIndex >= _lastItemIndex)
            {
                _nextBtn.gameObject.SetActive(false);
            }
            else
            {
                _nextBtn.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Buttons are locked and _isMoving is set until the tween ends, so next and previous are
        /// ignored while the content is moving.
        /// </summary>
        private void move()
        {
            LockButtons();
            _isMoving = true;
            CheckButtonsShow();
            _selectedItem = _contentT.GetChild(_selectedIndex);
            // Target x is the negated local x of the selected child minus 182, with y unchanged; a
            // child at x 400 moves the content to x −582.
            snapper = StartCoroutine(Tween(_contentT, new Vector2(-_selectedItem.localPosition.x  - 182, _contentT.localPosition.y), axisSlideDuration));
        }

		private System.Collections.IEnumerator Tween(RectTransform item, Vector2 destination, float duration)
		{
			// The frame count is estimated from the current frame's deltaTime: 0.3 s at about
			// 0.0167 s per frame gives 18 steps of posDiff / 18. If the estimate is 0, the loop is
			// skipped and only the final assignment moves the content.
			int approxNoOfFrames = Mathf.RoundToInt(duration / Time.deltaTime);
			float posDiff = destination.x - item.localPosition.x;
			float eachFrameProgress = posDiff / approxNoOfFrames;

			for (int i = 0; i < approxNoOfFrames; i++)
			{
				yield return new WaitForEndOfFrame();
				item.localPosition = new Vector2(item.localPosition.x + eachFrameProgress, destination.y);
			}

			// Frame times vary, so the stepped position can drift; this last assignment puts the
			// content exactly on destination.
			yield return new WaitForEndOfFrame();
			item.localPosition = destination;

            _isMoving = false;
            // Sets both buttons interactable; a button hidden at either end stays inactive.
            UnlockButtons();
        }
			
        public void next()
		{
            if (_isMoving || _selectedIndex >= _lastItemIndex)
            {
                return;
            }

            _selectedIndex++;
            // Buttons are updated for the new index before move locks them, and move then calls
            // CheckButtonsShow on the same index.
            updateArrowsInteractability();
            move();
        }

		public void previous()
		{
            if (_isMoving || _selectedIndex <= 0)
            {
                return;
            }

            _selectedIndex--;
            updateArrowsInteractability();
            move();
        }

		public void updateArrowsInteractability()
		{
            setButtonShown(_prevBtn, !(_selectedIndex == 0));
            setButtonShown(_nextBtn, !(_selectedIndex == _lastItemIndex));
		}

        /// <summary>
        /// Shown and interactable are set together, so false both disables and hides the button.
        /// </summary>
        public void setButtonShown(Button btn, bool value)
        {
			btn.interactable = value;
			btn.gameObject.SetActive(value);
		}

        public RectTransform contentTrans
        {
            get { return _contentT; }
        }

        public void setUpArrows(Button prevBtn, Button nextBtn)
        {			
            _prevBtn = prevBtn;
            _nextBtn = nextBtn;
            // _selectedIndex starts at 0, so previous starts non-interactable; next keeps its
            // current state.
            _prevBtn.interactable = false;

            UIUtil.AddListener(_prevBtn, previous);
            UIUtil.AddListener(_nextBtn, next);
        }

        /// <summary>
        /// Only resets the selection to the first item; the content position and button visibility
        /// are left as they are, and nothing happens when the index is already 0.
        /// </summary>
        public void Clear()
        {
            if (_selectedIndex <= 0)
			{
                return;
			}

            _selectedItem = null;
            _selectedIndex = 0;
		}

        private void LockButtons()
        {
            _prevBtn.interactable = false;
            _nextBtn.interactable = false;
        }

        private void UnlockButtons()
        {
            _prevBtn.interactable = true;
            _nextBtn.interactable = true;
        }
	}
}
