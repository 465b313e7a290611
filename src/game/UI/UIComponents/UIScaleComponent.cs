/*
 * Sets a UI object's local scale uniformly to the Scale of the option for the current device
 * layout.
 */
using System;
using UnityEngine;

namespace game.UI.UIComponents
{
    [Serializable]
    public class UIScaleComponentOption : UIComponentOption
    {
        public float Scale;
    }

    public class UIScaleComponent : UIComponent<UIScaleComponentOption>
    {
        protected override void UpdateGameObject(UIScaleComponentOption option)
        {
            var scale = new Vector3(option.Scale, option.Scale, option.Scale);
            // Replaces the existing scale rather than multiplying it.
            gameObject.transform.localScale = scale;
        }
    }
}
