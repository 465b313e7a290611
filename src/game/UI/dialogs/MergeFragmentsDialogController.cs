/*
 * Dialog that shows the card produced by merging fragments. ShowMergedCard assigns the card to the
 * inspector-linked card view, and the done button, wired only while the dialog is enabled, closes
 * the dialog.
 */
using game.battle.ui.cards;
using game.card;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.dialogs
{
  public sealed class MergeFragmentsDialogController : UIDialogController
  {
    [SerializeField] private CardViewBase _mergedCardView;
    [SerializeField] private Button _doneButton;

    protected override void OnEnable()
    {
      base.OnEnable();
      UIUtil.AddListener(_doneButton, OnCloseButtonClick);
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      UIUtil.RemoveListener(_doneButton, OnCloseButtonClick);
    }

    private void OnCloseButtonClick()
    {
      Close();
    }

    public void ShowMergedCard(RENVARELCard renvarelCard, global::core.common.player.Player player)
    {
      _mergedCardView.Card = renvarelCard;
    }
  }
}
