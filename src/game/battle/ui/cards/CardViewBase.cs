/*
 * Base view for a battle card. Assigning Card fills the front from the card model, or shows the
 * back for null, and the extra parts in _viewComponents refresh after the built-in fields. It
 * tweens the card to targets at a fixed speed and applies the screen-based scale on Awake. It
 * forwards pointer presses as instance events and asks any subscriber of its static events to play
 * or stop card effects on it.
 */
using DG.Tweening;
using game.battle.ui.cards.components;
using game.battle.ui.effects.cardEffects;
using game.battle.factory;
using game.card;
using game.data;
using game.utils;
using game.UI.core;
using I2.Loc;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.battle.ui.cards
{
	public class CardViewBase : UIController, 
		IPointerDownHandler, 
		IPointerUpHandler
	{
		#region Definitions
		/// <summary>
		/// Speed in units per second over the 2D distance; a distance of 50 takes 0.5 s.
		/// </summary>
		private const float MOVE_TO_TARGET_SPEED = 100f;
		/// <summary>
		/// The rarity value that selects the gold frame. Every other value uses the common frame.
		/// </summary>
		private const sbyte RARITY_GOLD = 1;
		#endregion
		[SerializeField] private TextMeshProUGUI _subscribersText;
		[SerializeField] private TextMeshProUGUI _videosText;
		[SerializeField] private TextMeshProUGUI _growthText;
		[SerializeField] private TextMeshProUGUI _nameText;
		[SerializeField] private TextMeshProUGUI _countryText;
		[SerializeField] private TextMeshProUGUI _cardNumberText;
		[SerializeField] private GameObject _back;
		[SerializeField] private GameObject _front;
		[SerializeField] private Image _imgIcon;
		[SerializeField] private Image _cardBackgroundImage;
		[SerializeField] private Image _imgBlurPanel;
		[SerializeField] private TextMeshProUGUI _descriptionText;
		[SerializeField] private List<CardComponentBase> _viewComponents;
		[SerializeField] private GameObject _commonCardFrame;
		[SerializeField] private GameObject _goldCardFrame; 
		
		[SerializeField] private bool _showFullSubscribersText;

		/// <summary>
		/// These events are static, so one listener serves every card. The card passes itself, the
		/// effect type and, for play, a finish callback.
		/// </summary>
		public static event Action<CardViewBase, CardEffectType, Action> NeedPlayEffect;
		public static event Action<CardViewBase, CardEffectType> NeedStopEffect;

		public event Action<CardViewBase> PointerDown;
		public event Action<CardViewBase> PointerUp;

		private Action<CardViewBase> _moveCompleteCallback;

		private RENVARELCard _card;

		protected GameObject Front { get { return _front; } }
		public RENVARELCard Card { 
			get { return _card; }
			set { 
				_card = value;
				UpdateUI (value);
			}
		}
		public Vector3 TargetScale
		{
			get { return GetTargetScale ();}
		}

		public Image YoutuberIcon
		{ get { return _imgIcon; } }

		void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
		{
			PointerDown.SafeRaise (this);
		}

		void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
		{
			PointerUp.SafeRaise (this);
		}

		/// <summary>
		/// DOKill(true) completes any running tween first. That fires the earlier move's completion
		/// with the earlier callback before the new one is stored. Reparenting keeps the world
		/// position, so the tween starts where the card is seen.
		/// </summary>
		public void MoveToTarget(Vector3 target, Transform newParent = null, Action<CardViewBase> callback = null)
		{
			transform.DOKill(true);
			_moveCompleteCallback = callback;
			var time = GetAnimTime (target);
			if (newParent != null) {
				transform.SetParent (newParent, true);
			}
			transform.DOMove (target, time).SetEase (Ease.OutExpo).OnComplete(OnMoveTargetCompleted);
		}

		/// <summary>
		/// Moves into the target and takes it as parent, rotates to its world angles over the same
		/// time, and snaps scale to TargetScale at once.
		/// </summary>
		public void MoveToTarget(Transform target, Action<CardViewBase> callback = null) {
			var targetPos = target.position;
			MoveToTarget(targetPos, target, callback);
			// Taken after the move, which first ends an earlier move, so both take the same time.
			var time = GetAnimTime (targetPos);
			transform.DORotate (target.eulerAngles, time);
			transform.localScale = TargetScale;
		}

		private float GetAnimTime(Vector3 targetPos)
		{
			return Vector2.Distance (targetPos, transform.position) / MOVE_TO_TARGET_SPEED;
		}

		/// <summary>
		/// A local-space move with no callback and no kill of earlier tweens.
		/// </summary>
		public void MoveLocalToTarget(Vector3 target)
		{
			var time = Vector2.Distance (target, transform.localPosition) / MOVE_TO_TARGET_SPEED;
			transform.DOLocalMove (target, time).SetEase (Ease.OutExpo);
		}

		public void PlayEffect(CardEffectType effect, Action onFinishEvent = null)
		{
			NeedPlayEffect.SafeRaise (this, effect, onFinishEvent);
		}

		public void StopEffect(CardEffectType effect)
		{
			NeedStopEffect.SafeRaise (this, effect);
		}

		protected override void Awake ()
		{
			base.Awake ();
			ApplyBasicScale ();
		}

		/// <summary>
		/// Subclasses can override this to change the scale used on Awake and when moving into a
		/// target.
		/// </summary>
		protected virtual Vector3 GetTargetScale()
		{
			return BattleCardsScaler.GetScreenScaleCoeff();
		}

		protected void ApplyBasicScale()
		{
			transform.localScale = TargetScale;
		}

		private void UpdateUI(RENVARELCard card)
        {
        	if (card == null) {
        		OnUpdateUiForBackSide ();
        	} else {
        		OnUpdateUiForFrontSide (card);
        	}
        }

		protected virtual void OnUpdateUiForFrontSide(RENVARELCard card)
        {
			_back.SetActive(false);
            Front.SetActive(true);

            YoutuberInfo youtuberInfo = card.YoutuberInfo;
            YoutubeChannelStats stats = card.YoutubeChannelStats;
            _nameText.text = youtuberInfo.YoutuberName;
            // The country code is looked up as the localization key Country/ followed by the code.
            _countryText.text = LocalizationManager.GetTranslation(string.Format("Country/{0}", youtuberInfo.Country));
            // With the full option, "{0:### ### ###}" groups digits with spaces, so 1234567
            // becomes "1 234 567". Otherwise StatsConverter gives the short form.
            if (_showFullSubscribersText)
            {
                _subscribersText.text = string.Format("{0:### ### ###}", stats.Subscribers);
            }
            else
            {
                _subscribersText.text = StatsConverter.SubscribersToString(stats.Subscribers);
            }
            _growthText.text = StatsConverter.GrowthToString(stats.Growth);
            _videosText.text =  StatsConverter.VideosToString(stats.Videos);
            CardInfo cardInfo = card.Info;
            _cardNumberText.text = cardInfo.collectionIndex.ToString();
            _cardBackgroundImage.sprite = DeterminateFactory.GetBackgroundSprite.Invoke(cardInfo.determinantType);

            _imgIcon.sprite = YoutuberInfoFactory.GetIconSprite.Invoke(youtuberInfo.YoutuberId);
            _imgBlurPanel.color = DeterminateFactory.GetBackgroundColor.Invoke(cardInfo.determinantType);

            // A missing description field only logs a warning; the rest of the front is still
            // filled.
            if (_descriptionText != null) 
            {
                _descriptionText.text = CardInfoFactory.GetAbilityDescription(card.Info.skill);
            }
            else
            {
                Debug.LogWarning("Need add description field for card!");
            }
            
            SetRarityCard(card);
            
            // Components run last, after every built-in field is set.
            _viewComponents.ForEach(item => item.UpdateUI(card));
        }

		protected virtual void OnUpdateUiForBackSide()
        {
			_back.SetActive(true);
            Front.SetActive(false);
        }

		/// <summary>
		/// The callback is cleared after raising, so one move calls back at most once.
		/// </summary>
		private void OnMoveTargetCompleted()
		{
			_moveCompleteCallback.SafeRaise (this);
			_moveCompleteCallback = null;
		}

		private void SetRarityCard(RENVARELCard card)
		{
			switch (card.Info.rarity) 
			{
				case RARITY_GOLD:
					SetGoldCardFrame(true);
					break;
				default:
					SetGoldCardFrame(false);
					break;
			}
		}

		/// <summary>
		/// Either frame may be unset, and each is toggled only if present.
		/// </summary>
		private void SetGoldCardFrame(bool isGoldCard = false)
		{
			if (_commonCardFrame != null)
				_commonCardFrame.SetActive(!isGoldCard);

			if (_goldCardFrame != null)
				_goldCardFrame.SetActive(isGoldCard);
		}
	}
}
