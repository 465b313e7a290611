/*
 * Drives one battle spot where a card is shown. It fades a portrait in and out, shows the card's
 * channel stats and skill text with counting and scaling tweens, marks the round's main stat,
 * flashes damage or healing, and plays an emotion video. A private State controls every fade:
 * changing it restyles the texts, the frame and the skill icon, and while it is Initialization
 * colours are set at once instead of tweened. ShowBattleStats and ShowDisappearEffect each store
 * one completion callback, and Update raises it after the stats animation time, only while the
 * spot is Showing.
 */
using System.IO;

using core.assetbundle;

using DG.Tweening;

using game.battle.emotionVideos;
using game.battle.factory;
using game.battle.ui.effects.textEffects;
using game.battle.ui.viewSettings;
using game.card;
using game.data;
using game.utils;
using game.UI.core;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui
{
    public class CardSpotView : UIController
    {
        /// <summary>
        /// Extra seconds added after the settings' showing duration when the stats' hide time is
        /// worked out.
        /// </summary>
        public const float ADDITIONAL_STATS_DELAY = 1.5f;

        private enum StateType
        {
            None,
            Initialization,
            Hiding,
            Showing
        }

        [SerializeField] private TextMeshProUGUI _videosCardInfo;
        [SerializeField] private TextMeshProUGUI _subscribersCardInfo;
        [SerializeField] private TextMeshProUGUI _grownCardInfo;
        [SerializeField] private TextMeshProUGUI _skillDescription;
        [SerializeField] private Image _skillIcon;
        [SerializeField] private Image _youtuberSprite;
        [SerializeField] private Transform _cardPosition;
        [SerializeField] private CardSpotViewSettings _settings;
        [SerializeField] private Image _spotFrameImage;
        [SerializeField] private Image _imgYourCardHereGroup;
        [SerializeField] private TextMeshProUGUI _txtPutYourCardHere;
        [SerializeField] private EmotionVideoPlayer _emotionVideoPlayer;

        /// <summary>
        /// The main stat's text grows from the first size to the second, then later snaps back to
        /// the first.
        /// </summary>
        private readonly float _defaultDeterminantFontSize = 18f;
        private readonly float _selectedDeterminantFontSize = 28f;

        private float _hideTime;
        private float _showCompleteTime;
        /// <summary>
        /// Holds at most one pending callback. Each Show call replaces it, and
        /// RaiseShowCompleteCallback clears it after raising.
        /// </summary>
        private System.Action _showCompleteCallback;

        private StateType _stateOnlyForProperty;
        /// <summary>
        /// Every restyle reads State, so the backing field is written before the updates run.
        /// Assigning the same value again does nothing, so repeated calls don't restart the tweens.
        /// </summary>
        private StateType State
        {
            get { return _stateOnlyForProperty; }
            set
            {
                if(_stateOnlyForProperty != value)
                {
                    _stateOnlyForProperty = value;
                    UpdateTextsColors();
                    UpdateBackgroundColors();
                    _skillIcon.gameObject.SetActive(State == StateType.Showing);
                }
            }
        }

        public Transform CardTransform
        {
            get { return _cardPosition; }
        }

        /// <summary>
        /// This moves State from None to Initialization, so the restyle sets colours instantly.
        /// Hide then clears the portrait without a tween before switching to Hiding.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            State = StateType.Initialization;
            Hide();
        }

        /// <summary>
        /// A null card raises the callback at once. Otherwise the card's own disappear effect is
        /// given the callback.
        /// </summary>
        public void ShowDisappearEffect(CardMiniUI cardUI, System.Action showCompleteCallback = null)
        {
            _showCompleteCallback = showCompleteCallback;
            if (cardUI == null)
            {
                RaiseShowCompleteCallback();
                return;
            }

            // The effect raises the callback when it ends, so Update must not raise it as well.
            _showCompleteCallback = null;
            cardUI.PlayDisappearEffect(showCompleteCallback);
        }

        /// <summary>
        /// A null video is ignored. The spot is hidden first, so the portrait fades out while the
        /// player loads the file named by the video's title from the YoutubersVideo folder under
        /// streaming assets.
        /// </summary>
        public void ShowYoutuberEmotionVideo(EmotionVideo video, System.Action finishEvent = null)
        {
            if (video != null)
            {
                this.Hide();

                string basePath = Path.Combine(Application.streamingAssetsPath, "YoutubersVideo");
                string path = Path.Combine(basePath, video.GetTitle());

                RawImage imgMask = this._emotionVideoPlayer.ImageMask.GetComponentInChildren<RawImage>();
                this._emotionVideoPlayer.SetCallback(finishEvent);
                this._emotionVideoPlayer.SetEmotionVideo(path);
                this._emotionVideoPlayer.Play();
            }
        }

        /// <summary>
        /// The portrait starts at the hiding colour and tweens to the showing colour over AnimTime.
        /// finishEvent is raised when that tween completes.
        /// </summary>
        public void ShowYoutuberSprite(RENVARELCard cardModel, System.Action finishEvent = null)
        {
            SetYoutuberSprite(YoutuberInfoFactory.GetIconSprite.Invoke(cardModel.Info.YoutuberId));
            _youtuberSprite.color = _settings.HidingColor;
            _youtuberSprite.DOColor(_settings.ShowingColor, _settings.AnimTime).OnComplete(() => {finishEvent.SafeRaise();});
        }

        /// <summary>
        /// With a null model the callback is raised at once and nothing else changes. Otherwise,
        /// switching to Showing fades the texts, frame and skill icon in, each stat counts up
        /// through the text effect with its own format, and the description widens from zero.
        /// </summary>
        public void ShowBattleStats(RENVARELCard cardModel, System.Action showCompleteCallback = null)
        {
            _showCompleteCallback = showCompleteCallback;
            if (cardModel == null)
            {
                RaiseShowCompleteCallback();
                return;
            }

            State = StateType.Showing;
            setInfoText(_videosCardInfo, cardModel.YoutubeChannelStats.Videos, "{0:0}");
            setInfoText(_subscribersCardInfo, cardModel.YoutubeChannelStats.Subscribers, "{0:### ### ###}");
            setInfoText(_grownCardInfo, cardModel.YoutubeChannelStats.Growth, "{0:0.##}%");
            SetDescriptionText(_skillDescription, CardInfoFactory.GetAbilityDescription(cardModel.Info.skill));
            _hideTime = Time.timeSinceLevelLoad + _settings.ShowingDuration + ADDITIONAL_STATS_DELAY;
            // For example, AnimTime 0.5 and AnimDelay 0.3 with a call at 10 s give 10.8 s, so
            // Update raises the callback on the first frame after that.
            _showCompleteTime = Time.timeSinceLevelLoad + _settings.AnimTime + _settings.AnimDelay;
        }

        /// <summary>
        /// A determinant with no matching text returns null, and nothing happens. Otherwise the
        /// text fades to full alpha after animDelay.
        /// </summary>
        public void ShowMainDeterminantStat(DeterminantTypes determinant, float animDelay)
        {
            var infoText = GetStatsTextInfo(determinant);
            if (infoText != null)
            {
                SetGraphicColor(infoText, 1f, animDelay);
                var determinantText = GetStatsTextInfo(determinant);
                var sizeDelta = _selectedDeterminantFontSize - _defaultDeterminantFontSize;
                // After animDelay the font grows over another animDelay seconds; each step sets 18
                // + f times 10, so f = 0.5 gives 23.
                CoroutineRunner.Wait(animDelay, () =>
                {
                    CoroutineRunner.EveryFrame(animDelay, f =>
                    {
                        determinantText.fontSize = _defaultDeterminantFontSize + f * sizeDelta;
                    });
                });
                // Seven seconds after the call the size goes back to the default, whatever state
                // the growth is in.
                CoroutineRunner.Wait(7f, () => {
                    determinantText.fontSize = _defaultDeterminantFontSize;
                });
            }
        }

        public void ShowNeedPutCardEffect()
        {
            ChangePutYourCardHereEnabling(true);
        }

        public void HideNeedPutCardEffect()
        {
            ChangePutYourCardHereEnabling(false);
        }

        /// <summary>
        /// Both parts of the hint fade together, to alpha 1 or 0; a fade to 0 also disables them
        /// once it ends.
        /// </summary>
        private void ChangePutYourCardHereEnabling(bool isEnable)
        {
            var targetAlpha = isEnable ? 1f : 0f;
            SetGraphicColor(_imgYourCardHereGroup, targetAlpha);
            SetGraphicColor(_txtPutYourCardHere, targetAlpha);
        }

        /// <summary>
        /// A pending callback waits until State is Showing. It is then raised on the first frame
        /// past _showCompleteTime.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            if(State != StateType.Showing)
            {
                return;
            }

            if (_showCompleteCallback != null && _showCompleteTime < Time.timeSinceLevelLoad)
            {
                RaiseShowCompleteCallback();
            }
        }

        private void RaiseShowCompleteCallback()
        {
            if(_showCompleteCallback != null)
            {
                _showCompleteCallback.SafeRaise();
                _showCompleteCallback = null;
            }
        }

        /// <summary>
        /// Outside Initialization the portrait fades to the hiding colour, and its sprite is
        /// cleared only when that fade completes. During Initialization both happen at once.
        /// Setting Hiding last fades the texts out and dims the frame.
        /// </summary>
        public void Hide()
        {
            if (State != StateType.Initialization)
            {
                _youtuberSprite.DOColor(_settings.HidingColor, _settings.AnimTime).OnComplete(() => {SetYoutuberSprite(null);});
            }
            else
            {
                _youtuberSprite.color = _settings.HidingColor;
                SetYoutuberSprite(null);
            }
            State = StateType.Hiding;
        }

        /// <summary>
        /// A null sprite disables the image, so an empty portrait is not drawn.
        /// </summary>
        private void SetYoutuberSprite(Sprite sprite)
        {
            _youtuberSprite.overrideSprite = sprite;
            _youtuberSprite.SetNativeSize();
            _youtuberSprite.enabled = sprite != null;
        }

        private void setInfoText(TextMeshProUGUI field, double value, string format = "{0:0.##}")
        {
            TextEffectController.GetIncreasingEffect.Invoke(field).Play(value, _settings.AnimTime, _settings.AnimDelay, format);
        }

        /// <summary>
        /// The text is squashed to zero width and, if non-empty, tweened back to full scale. An
        /// empty or null description stays squashed.
        /// </summary>
        private void SetDescriptionText(TextMeshProUGUI field, string description)
        {
            field.text = description;
            field.transform.localScale = new Vector3(0, 1f, 1f);
            if(!string.IsNullOrEmpty(description))
            {
                field.transform.DOScale(Vector3.one, _settings.AnimTime);
            } 
        }

        /// <summary>
        /// While Showing, the stats sit at 0.7 alpha and the skill description at full alpha. Any
        /// other state hides all four.
        /// </summary>
        private void UpdateTextsColors()
        {
            var alpha = State == StateType.Showing ? 0.7f : 0f;
            SetGraphicColor(_videosCardInfo, alpha);
            SetGraphicColor(_subscribersCardInfo, alpha);
            SetGraphicColor(_grownCardInfo, alpha);

            SetGraphicColor(_skillDescription, State == StateType.Showing ? 1f : 0f);
        }

        /// <summary>
        /// When the spot is not Showing, the frame stays partly visible at 0.4.
        /// </summary>
        private void UpdateBackgroundColors()
        {
            var alpha = State == StateType.Showing ? 1f : 0.4f;
            SetGraphicColor(_spotFrameImage, alpha);
        }

        private TextMeshProUGUI GetStatsTextInfo(DeterminantTypes determinant)
        {
            if ((determinant == DeterminantTypes.GROWTH))
            {
                return _grownCardInfo;
            }
            else if ((determinant == DeterminantTypes.SUBSCRIBERS))
            {
                return _subscribersCardInfo;
            }
            else if ((determinant == DeterminantTypes.VIDEOS))
            {
                return _videosCardInfo;
            }

            return null;
        }

        /// <summary>
        /// Only alpha changes; the graphic keeps its RGB. The delay applies only to the tween, not
        /// to the instant set during Initialization.
        /// </summary>
        private void SetGraphicColor(Graphic graphic, float targetAlpha, float delay = 0f)
        {
            var color = graphic.color;

            color.a = targetAlpha;

            if (State != StateType.Initialization)
            {
                graphic.DOColor(color, _settings.AnimTime).SetDelay(delay).OnComplete(() => {UpdateGraphicEnabling(graphic);});
            }
            else
            {
                graphic.color = color;
            }
            // Enabling follows the current alpha here and the final alpha when the tween
            // completes. So a fade out keeps the graphic drawn until it reaches 0, then disables
            // it.
            UpdateGraphicEnabling(graphic);
            // A fade in shows the graphic from its start, though its alpha is still low.
            graphic.enabled |= targetAlpha > 0.05f;
        }

        private void UpdateGraphicEnabling(Graphic graphic)
        {
            graphic.enabled = (graphic.color.a > 0.05f);
        }

        /// <summary>
        /// A zero change plays nothing. A positive value tints with the healing colour and a
        /// negative one with the damage colour, while the portrait shakes for AnimTime.
        /// </summary>
        public void PlayHealthChangeEffect(int healthChangeValue)
        {
            if(healthChangeValue == 0)
            {
                return;
            }

            var effectColor = healthChangeValue > 0 ? _settings.HealingColor : _settings.DamageColor;
            _youtuberSprite.transform.DOShakePosition(_settings.AnimTime, 1f);
            _youtuberSprite.DOColor(effectColor, _settings.DamageAnimTime / 2f);

            // The colour is read in this call, before the tint has advanced. So with
            // DamageAnimTime 1 the portrait tints for 0.5 s and returns over the next 0.5 s.
            _youtuberSprite.DOColor(_youtuberSprite.color, _settings.DamageAnimTime / 2f)
                .SetDelay(_settings.DamageAnimTime / 2f);
        }

        public void PlayWinEffect()
        {
            Debug.Log("Add video playing here");
        }
    }
}
