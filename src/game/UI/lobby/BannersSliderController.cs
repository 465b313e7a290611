/*
 * Horizontal banner carousel moved by arrow buttons or by press and drag. Each move changes the
 * current index by one and tweens the content's anchored x to minus index times banner width.
 * While a tween runs, new presses are ignored, and when it ends the paging dots are updated.
 * Update polls the mouse during a press and slides once the horizontal distance reaches
 * _sensitivity. When no press is active, Update re-reads the banner width so later moves follow
 * layout changes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace game.UI.lobby
{
    public class BannersSliderController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        private float _slideDuration;
        [SerializeField]
        private Button _leftArrow;
        [SerializeField]
        private Button _rightArrow;
        [SerializeField]
        private RectTransform _content;
        [SerializeField]
        private SliderPagingView _paging;
        [SerializeField]
        private GameObject[] _banners;
        [SerializeField]
        private float _sensitivity;

        private float _bannerWidth;
        private bool isSliding = false;
        private bool isDragging = false;
        private int _currentBannerId = 0;
        private Vector3 _pressPosition = Vector3.zero;

        private RectTransform _bannerRect;

        private void Awake()
        {
            // Every banner is taken to share the first one's width.
            if (_banners.Length > 0)
            {
                _bannerRect = _banners[0].GetComponent<RectTransform>();
                SetBannerWidth();
            }
        }
        private void OnEnable()
        {
            _leftArrow.onClick.AddListener(OnLeftArrowClicked);
            _rightArrow.onClick.AddListener(OnRightArrowClicked);
        }

        private void OnDisable()
        {
            _leftArrow.onClick.RemoveListener(OnLeftArrowClicked);
            _rightArrow.onClick.RemoveListener(OnRightArrowClicked);
        }

        private void OnLeftArrowClicked()
        {
            SlideLeft();
        }

        private void OnRightArrowClicked()
        {
            SlideRight();
        }

        private void Start()
        {
            _paging.SetPoint(0);
            CheckButtonsShow();
        }
        
        private void CheckButtonsShow()
        {
            // The left arrow hides at index 0 and the right arrow hides at the last index, so with
            // a single banner both are hidden.
            if (_currentBannerId <= 0)
            {
                _leftArrow.gameObject.SetActive(false);
            }
            else
            {
                _leftArrow.gameObject.SetActive(true);
            }

            if (_currentBannerId >= _banners.Length - 1)
            {
                _rightArrow.gameObject.SetActive(false);
            }
            else
            {
                _rightArrow.gameObject.SetActive(true);
            }
        }
        
        /// <summary>
        /// Need to check banner width when resolution changed or LayoutGroup changed
        /// </summary>
        private void SetBannerWidth()
        {
            _bannerWidth = _bannerRect.rect.width;
        }

        private void SlideLeft()
        {
            if(_currentBannerId <= 0)
            {
                return;
            }

            _currentBannerId--;

            // For example, index 2 with 300 wide banners moves the content to x = -600.
            var newPosition = -1 * _currentBannerId * _bannerWidth;

            MoveContent(newPosition);
        }

        private void SlideRight()
        {
            if (_currentBannerId >= _banners.Length - 1)
            {
                return;
            }

            _currentBannerId++;
            var newPosition = -1 * _currentBannerId * _bannerWidth;

            MoveContent(newPosition);
        }

        void MoveContent(float newX)
        {
            isSliding = true; //Not allow drag event
            _content.DOAnchorPosX(newX, _slideDuration).OnComplete(() => OnSlideFinish());
            // Arrow visibility follows the new index at once, before the tween finishes.
            CheckButtonsShow();
        }

        void DoSlide(float deltaX)
        {
            if(Mathf.Abs(deltaX) < _sensitivity)
            {
                return;
            }

            // Dragging ends once the threshold is passed, so one press gives at most one slide.
            isDragging = false;

            // The delta is the press position minus the current position, so dragging leftward
            // gives a positive delta and moves to the next banner on the right.
            if(deltaX > 0)
            {
                SlideRight();
            }else
            {
                SlideLeft();
            }
        }

        void OnSlideFinish()
        {
            isSliding = false;
            _paging.SetPoint(_currentBannerId);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (!isSliding)
            {
                isDragging = true;
                // Stores Input.mousePosition in screen pixels rather than eventData's position.
                // Update compares against this value each frame.
                _pressPosition = Input.mousePosition;
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isDragging = false;
        }

        void Update()
        {
            if (isDragging)
            {
                var dragDelta = _pressPosition - Input.mousePosition;

                if (dragDelta.x != 0)
                {
                    DoSlide(dragDelta.x);
                }
            }else
            {
                // The width is only refreshed while no drag is active, so it stays fixed during a
                // gesture.
                SetBannerWidth();
            }


        }
    }
}
