/*
 * Policy prompt shown before registration. Accept closes it, the terms button opens the terms
 * document, and close asks through an accept dialog whether to leave the game. A yes answer quits
 * the application; any other answer reopens this policy dialog. TermsAndPrivacyURL holds the
 * shared link, support address and subject constants.
 */
using game.UI.dialogs;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace game.ui.policy
{
  public class PolicyDialogBeforeRegisterController : UIDialogController
  {
    [SerializeField] private Button _acceptButton;
    [SerializeField] private Button _termsButton;
    [SerializeField] private Button _closeButton;

    protected override void OnEnable()
    {
      base.OnEnable();
      UIUtil.AddListener(_closeButton, OnCloseButtonClick);
      UIUtil.AddListener(_acceptButton, OnAcceptClicked);
      UIUtil.AddListener(_termsButton, OnTermsClicked);
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      UIUtil.RemoveListener(_closeButton, OnCloseButtonClick);
      UIUtil.RemoveListener(_acceptButton, OnAcceptClicked);
      UIUtil.RemoveListener(_termsButton, OnTermsClicked);
    }

    public void OnCloseButtonClick()
    {
      // This dialog closes before the confirmation opens. A no answer later reopens it through
      // UIManager rather than keeping this one.
      Close();

      AcceptDialogController acceptDialog = Game.Instance.UIManager.OpenDialog<AcceptDialogController>();
      acceptDialog.Init
      (
        LocalizationManager.GetTranslation("Misc/ACCEPT_LEAVE_TITLE"),
        LocalizationManager.GetTranslation("Misc/ACCEPT_LEAVE_BODY"),
        OnExitGameAcceptCallback
      );
    }

    #region Callbacks

    private void OnExitGameAcceptCallback(bool isLeaveTheGame)
    {
      if (isLeaveTheGame)
      {
        // Application.Quit has no effect in the editor.
        Application.Quit();
      }
      else
      {
        Game.Instance.UIManager.OpenDialog<PolicyDialogBeforeRegisterController>();
      }
    }

    private void OnAcceptClicked()
    {
      Close();
    }

    private void OnTermsClicked()
    {
      Application.OpenURL(TermsAndPrivacyURL.TERMS);
    }

    #endregion
  }

  public class TermsAndPrivacyURL
  {
    public const string TERMS = "https://legal.example/assets/Terms_Of_Use.pdf";
    public const string PRIVACY = "https://legal.example/assets/Privacy_Policy.pdf";
    public const string SUPPORT_EMAIL = "support@cardgame.example";
    public const string SUPPORT_SUBJECT = "Game support";
  }
}
