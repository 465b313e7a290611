/*
 * Single-button message dialog. Callers open it and call setText to fill the title and body, and
 * OK closes it. OkButton is exposed so callers can attach their own handling to the same button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.dialogs
{
  public sealed class InfoDialogController : UIDialogController
  {
    [SerializeField] private Button _okButton;
    [SerializeField] private TextMeshProUGUI _titleText;
    [SerializeField] private TextMeshProUGUI _bodyText;

    protected override void OnEnable()
    {
      base.OnEnable();
      UIUtil.AddListener(_okButton, OnOkClicked);
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      UIUtil.RemoveListener(_okButton, OnOkClicked);
    }

    private void OnOkClicked()
    {
      Close();
    }

    public void setText(string titleText, string bodyText)
    {
      this._titleText.text = titleText;
      this._bodyText.text = bodyText;
    }

    public Button OkButton => _okButton;
  }
}
