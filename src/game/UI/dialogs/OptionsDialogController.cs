/*
 * Settings dialog for sound volume, account actions and legal links. Start hides the login,
 * register and logout buttons, then, unless a match is active, shows logout for a linked account
 * or login and register otherwise. OnEnable sizes the sliders, loads the saved volumes and wires
 * every control; OnDisable unwires them. Every account or link button first records an analytics
 * event.
 */
using core.online.auth.key;
using game.player;
using game.scenes;
using game.ui.lobby;
using game.ui.policy;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using com.quarevex.net;
using com.galmetia.app.common;

namespace game.UI.dialogs
{
  public sealed class OptionsDialogController : UIDialogController
  {
    [SerializeField] private Slider _sfxVolumeSlider;
    [SerializeField] private Slider _musicVolumeSlider;
    [SerializeField] private Button _loginButton;
    [SerializeField] private Button _registerButton;
    [SerializeField] private Button _logoutButton;
    [SerializeField] private Button _closeButton;
    [SerializeField] private Button _termsOfUseButton;
    [SerializeField] private Button _creditsButton;
    [SerializeField] private Button _supportButton;
    [SerializeField] private Button _privacyPolicyButton;
    [SerializeField] private RectTransform _content;
    /// <summary>
    /// Read through App on every access rather than cached.
    /// </summary>
    private SoundOptions SoundOptions => App.soundOptions();

    /// <summary>
    /// Start runs once per object, so button visibility is not recomputed when the dialog is shown
    /// again.
    /// </summary>
    protected override void Start()
    {
      base.Start();
      _loginButton.gameObject.SetActive(false);
      _registerButton.gameObject.SetActive(false);
      _logoutButton.gameObject.SetActive(false);
      TryToActivateLoginButtons();
    }

    private void TryToActivateLoginButtons()
    {
      var game = Game.Instance;
      // During an active match all three account buttons stay hidden.
      if (game.battleRequestHandler.isMatchActive())
      {
        return;
      }
      RENVARELPlayer player = game.player;
      if (player.isRalledorUser())
      {
        _logoutButton.gameObject.SetActive(true);
      }
      else
      {
        _registerButton.gameObject.SetActive(true);
        _loginButton.gameObject.SetActive(true);
      }
    }

    protected override void OnEnable()
    {
      base.OnEnable();
      SetupSliders();
      UIUtil.AddListener(_closeButton, OnCloseButtonClick);
      UIUtil.AddListener(_loginButton, OnLoginClicked);
      UIUtil.AddListener(_registerButton, OnRegisterClicked);
      UIUtil.AddListener(_logoutButton, OnLogoutClicked);
      UIUtil.AddListener(_termsOfUseButton, OnTermsOfUseClicked);
      UIUtil.AddListener(_creditsButton, OnCreditsClicked);
      UIUtil.AddListener(_supportButton, OnSupportClicked);
      UIUtil.AddListener(_privacyPolicyButton, OnPrivacyPolicyClicked);

      // SetupSliders has already set these values. Assigning them before AddListener means no
      // volume handler fires here.
      _sfxVolumeSlider.value = SoundOptions.SfxVolume;
      _musicVolumeSlider.value = SoundOptions.MusicVolume;

      _sfxVolumeSlider.onValueChanged.AddListener(SfxVolumeScrollBarChanged);
      _musicVolumeSlider.onValueChanged.AddListener(MusicVolumeScrollBarChanged);
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      UIUtil.RemoveListener(_closeButton, OnCloseButtonClick);
      UIUtil.RemoveListener(_registerButton, OnRegisterClicked);
      UIUtil.RemoveListener(_loginButton, OnLoginClicked);
      UIUtil.RemoveListener(_logoutButton, OnLogoutClicked);
      UIUtil.RemoveListener(_termsOfUseButton, OnTermsOfUseClicked);
      UIUtil.RemoveListener(_creditsButton, OnCreditsClicked);
      UIUtil.RemoveListener(_supportButton, OnSupportClicked);
      UIUtil.RemoveListener(_privacyPolicyButton, OnPrivacyPolicyClicked);

      _sfxVolumeSlider.onValueChanged.RemoveListener(SfxVolumeScrollBarChanged);
      _musicVolumeSlider.onValueChanged.RemoveListener(MusicVolumeScrollBarChanged);
    }
    
    public void SetupSliders()
    {
      _sfxVolumeSlider.minValue = 0;
      _sfxVolumeSlider.maxValue = SoundOptions.MAX_VOLUME;
      _sfxVolumeSlider.value = SoundOptions.SfxVolume;

      _musicVolumeSlider.minValue = 0;
      _musicVolumeSlider.maxValue = SoundOptions.MAX_VOLUME;
      _musicVolumeSlider.value = SoundOptions.MusicVolume;
    }

    /// <summary>
    /// The slider value is cast to int, which drops any fraction, and the options are saved on
    /// every change.
    /// </summary>
    private void SfxVolumeScrollBarChanged(float sfxValue)
    {
      MediaPlayer.updateSoundVolume((int)sfxValue);
      SoundOptions.saveSoundOptions();
    }

    private void MusicVolumeScrollBarChanged(float musicValue)
    {
      MediaPlayer.updateMusicVolume((int)musicValue);
      SoundOptions.saveSoundOptions();
    }

    public void OnCloseButtonClick()
    {
      // Saves once more on close, although each slider change has already saved.
      SoundOptions.saveSoundOptions();
      Close();
    }

    #region Options

    /// <summary>
    /// Register and login differ only in the event name and in which auth-flow method is called
    /// before the login scene loads.
    /// </summary>
    private void OnRegisterClicked()
    {
      RENVARELAnalyticsTracker.Instance.OpenSettingsTracker("register_clicked");
      Close();
      Game.Instance.AuthScreenFlow.RegisterScreenWasChosen();
      SceneController.loadScene("LoginScene", false);
    }

    private void OnLoginClicked()
    {
      RENVARELAnalyticsTracker.Instance.OpenSettingsTracker("ralledor_clicked");
      Close();
      Game.Instance.AuthScreenFlow.LoginScreenWasChosen();
      SceneController.loadScene("LoginScene", false);
    }

    private void OnLogoutClicked()
    {
      RENVARELAnalyticsTracker.Instance.OpenSettingsTracker("logout_clicked");
      Close();      
      // Logout stores blank values through UserKeyManager, then loads the login scene without
      // calling either auth-flow method.
      UserKeyManager.getInstance().save(string.Empty, string.Empty);
      SceneController.loadScene("LoginScene", false);
    }
    
    private void OnPrivacyPolicyClicked()
    {
      RENVARELAnalyticsTracker.Instance.OpenSettingsTracker("privacy_policy");
      // Privacy and terms open their links through Net.Go. Support composes a mail with the fixed
      // address and subject and an empty body.
      Net.Go(TermsAndPrivacyURL.PRIVACY);
    }

    private void OnSupportClicked()
    {
      RENVARELAnalyticsTracker.Instance.OpenSettingsTracker("support");
      Net.sendMail(TermsAndPrivacyURL.SUPPORT_EMAIL, TermsAndPrivacyURL.SUPPORT_SUBJECT, string.Empty);
    }

    private void OnTermsOfUseClicked()
    {
      RENVARELAnalyticsTracker.Instance.OpenSettingsTracker("terms_of_use");
      Net.Go(TermsAndPrivacyURL.TERMS);
    }

    private void OnCreditsClicked()
    {
      RENVARELAnalyticsTracker.Instance.OpenSettingsTracker("credits");
      // Opens the credits dialog on top without closing this one.
      Game.Instance.UIManager.OpenDialog<CreditDialogController>();
    }

    #endregion

  }
}
