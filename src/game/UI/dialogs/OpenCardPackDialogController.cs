/*
 * Shows the cards from an opened pack and fades in the done button once every card has been
 * turned. showNewCards creates one view per card and tracks it as unopened. Each view's
 * RotateComplete event removes that view from the list. OnEnable sets the button group to
 * transparent, so the button starts hidden each time the dialog is shown.
 */
using System.Collections.Generic;
using com.quarevex;
using core.common.player;
using DG.Tweening;
using game.battle.ui.cards;
using game.card;
using game.OpenPacks;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.dialogs
{
  public sealed class OpenCardPackDialogController : UIDialogController
  {
    [SerializeField] private OpenPackCard _cardPrefab;
    [SerializeField] private RectTransform _cardsParent;
    [SerializeField] private Button _doneButton;
    [SerializeField] private CanvasGroup _doneButtonGroup;

    const float DONE_BUTTON_FADE_DURATION = 1f;

    List<OpenPackCard> _notOpenedCards = new List<OpenPackCard>();

    protected override void OnEnable()
    {
      base.OnEnable();
      UIUtil.AddListener(_doneButton, OnCloseButtonClick);
      _doneButtonGroup.alpha = 0;
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      UIUtil.RemoveListener(_doneButton, OnCloseButtonClick);
    }

    void OnCloseButtonClick()
    {
      Close();
    }

    public void showNewCards(VGVector<RENVARELCard> cards, Player player)
    {
      foreach (RENVARELCard renvarelCard in cards)
      {
        OpenPackCard cardView = Instantiate(_cardPrefab, _cardsParent);
        cardView.Card = renvarelCard;
        cardView.RotateComplete += OnCardRotated;
        _notOpenedCards.Add(cardView);
      }
    }

    void OnCardRotated(OpenPackCard cardViewBase)
    {
      _notOpenedCards.Remove(cardViewBase);
      // Example: three cards give three entries, and the third rotation brings the count to zero
      // and starts the one-second fade. An empty card list never starts the fade.
      if (_notOpenedCards.Count == 0)
      {
        _doneButtonGroup.DOFade(1, DONE_BUTTON_FADE_DURATION);
      }
    }
  }
}
