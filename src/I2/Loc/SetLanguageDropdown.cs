/*
 * Each time the component is enabled, it fills a sibling Dropdown with all languages and selects
 * the current one. Picking an option then sets CurrentLanguage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace I2.Loc
{
    [AddComponentMenu("I2/Localization/SetLanguage Dropdown")]
    public class SetLanguageDropdown : MonoBehaviour
    {
        private void OnEnable()
        {
            var dropdown = GetComponent<Dropdown>();
            if (dropdown == null)
                return;

            var currentLanguage = LocalizationManager.CurrentLanguage;

            if (LocalizationManager.Sources.Count == 0)
                LocalizationManager.UpdateSources();

            var languages = LocalizationManager.GetAllLanguages(true);

            dropdown.ClearOptions();
            dropdown.AddOptions(languages);
            dropdown.value = languages.IndexOf(currentLanguage);

            // Removing the listener before adding it keeps a single registration across repeated
            // enables.
            dropdown.onValueChanged.RemoveListener(OnValueChanged);
            dropdown.onValueChanged.AddListener(OnValueChanged);
        }

        void OnValueChanged(int index)
        {
            var dropdown = GetComponent<Dropdown>();
            // IndexOf gives -1 when the current language is missing. That index is clamped to 0,
            // so the first option's text becomes the language.
            if (index < 0)
            {
                index = 0;
                dropdown.value = index;
            }

            LocalizationManager.CurrentLanguage = dropdown.options[index].text;
        }
    }
}
