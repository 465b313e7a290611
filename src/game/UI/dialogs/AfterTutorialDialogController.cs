/*
 * Dialog shown after the tutorial with three buttons. OK and close both just close it. The third
 * opens an external page through Application.OpenURL and leaves the dialog open.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.dialogs
{
  public sealed class AfterTutorialDialogController : UIDialogController
  {
    private const string FB_PAGE_LINK = "https://www.facebook.com/examplecards/";
    
    [SerializeField] private Button _okButton;
    [SerializeField] private Button _closeButton;
    [SerializeField] private Button _fbButton;

    protected override void OnEnable()
    {
      base.OnEnable();
      UIUtil.AddListener(_okButton, OnOkClicked);
      UIUtil.AddListener(_closeButton, OnCloseClicked);
      UIUtil.AddListener(_fbButton, OnFBClicked);
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      UIUtil.RemoveListener(_okButton, OnOkClicked);
      UIUtil.RemoveListener(_closeButton, OnCloseClicked);
      UIUtil.RemoveListener(_fbButton, OnFBClicked);
    }

    private void OnFBClicked()
    {
      // Following the link does not dismiss the dialog; only OK and close do.
      Application.OpenURL(FB_PAGE_LINK);
    }

    private void OnCloseClicked()
    {
      Close();
    }

    private void OnOkClicked()
    {
      Close();
    }
  }
}
