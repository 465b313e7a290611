/*
 * Shows a yes/no confirmation dialog. Init sets the title, the body and a result callback, and
 * each of the three buttons closes the dialog and reports a bool to that callback, true only for
 * the yes button. Button handlers are attached in OnEnable and detached in OnDisable.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.dialogs
{
  public sealed class AcceptDialogController : UIDialogController
  {
    [SerializeField] private Button _yesButton;
    [SerializeField] private Button _noButton;
    [SerializeField] private Button _closeButton;
    [SerializeField] private TextMeshProUGUI _titleText;
    [SerializeField] private TextMeshProUGUI _bodyText;

    private Action<bool> _resultCallback;

    /// <summary>
    /// Call before any click. Without Init the callback stays null, and clicks just close the
    /// dialog.
    /// </summary>
    public void Init(string titleText, string bodyText, Action<bool> resultCallback)
    {
      _resultCallback = resultCallback;
      _titleText.text = titleText;
      _bodyText.text = bodyText;
    }

    protected override void OnEnable()
    {
      base.OnEnable();
      UIUtil.AddListener(_yesButton, OnYesClicked);
      UIUtil.AddListener(_noButton, OnNoClicked);
      UIUtil.AddListener(_closeButton, OnCloseClicked);
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      UIUtil.RemoveListener(_yesButton, OnYesClicked);
      UIUtil.RemoveListener(_noButton, OnNoClicked);
      UIUtil.RemoveListener(_closeButton, OnCloseClicked);
    }

    private void OnCloseClicked()
    {
      CallbackAndClose(false);
    }

    private void OnYesClicked()
    {
      CallbackAndClose(true);
    }

    private void OnNoClicked()
    {
      CallbackAndClose(false);
    }

    private void CallbackAndClose(bool value)
    {
      // Close runs before the callback. A callback that opens another dialog, such as the policy
      // dialog's exit handler, therefore does so after this one has closed.
      Close();
      _resultCallback?.Invoke(value);
    }
  }
}
