/*
 * Component that switches the active localization language to the name stored in _Language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace I2.Loc
{
    [AddComponentMenu("I2/Localization/SetLanguage Button")]
    public class SetLanguage : MonoBehaviour
    {
        #region Variables

#pragma warning disable 0649
        public string _Language;
#pragma warning restore 0649

        #endregion

        #region Unity

        private void OnClick()
        {
            ApplyLanguage();
        }

        #endregion

        public void ApplyLanguage()
        {
            // When HasLanguage rejects the name, the current language stays as it is.
            if (LocalizationManager.HasLanguage(_Language, true, true, true))
                LocalizationManager.CurrentLanguage = _Language;
        }
    }
}
