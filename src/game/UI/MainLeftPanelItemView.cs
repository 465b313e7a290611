/*
 * One entry in the left navigation panel: on click it reports its configured type and marks itself
 * active, which disables its button and shows the hover object.
 */
using DG.Tweening;
using game.UI.dialogs;
using UnityEngine;
using UnityEngine.UI;
using com.galmetia.utils;
using System;
using game.utils;

namespace game.UI
{
    public class MainLeftPanelItemView : MonoBehaviour
    {
        public Action<MainLeftPanelButton> ButtonClicked;

        [SerializeField]
        MainLeftPanelButton _type;
        [SerializeField]
        Button _button;
        [SerializeField]
        GameObject _hover;

        public void SetActive()
        {
            // Making the active item non-interactable stops the current screen's button from being
            // clicked again.
            _button.interactable = false;
            _hover.SetActive(true);
        }

        public void SetUnactive()
        {
            _button.interactable = true;
            _hover.SetActive(false);
        }

        void OnEnable()
        {
            UIUtil.AddListener(_button, OnButtonClick);
        }

        void OnDisable()
        {
            UIUtil.RemoveListener(_button, OnButtonClick);
        }

        void OnButtonClick()
        {
            // Raised before SetActive because the panel's handler clears all items; setting active
            // afterwards keeps this item highlighted.
            ActionUtils.SafeRaise(ButtonClicked, _type);
            SetActive();
        }
    }
}
