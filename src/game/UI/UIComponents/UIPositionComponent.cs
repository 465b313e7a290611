/*
 * Shifts a UI object by the offset from the option for the current layout, multiplied by the
 * canvas scale.
 */
using System;
using UnityEngine;

namespace game.UI.UIComponents
{
    [Serializable]
    public class UIPositionComponentOption : UIComponentOption
    {
        public float DeltaX;
        public float DeltaY;
    }

    public class UIPositionComponent : UIComponent<UIPositionComponentOption>
    {
        protected override void UpdateGameObject(UIPositionComponentOption option)
        {
            var position = new Vector3(option.DeltaX * UICanvasScale, option.DeltaY * UICanvasScale, 0);
            // The offset is added to the current world position, so applying it twice moves the
            // object twice; DeltaX 10 at canvas scale 0.5 moves it 5 units.
            gameObject.transform.position += position;
        }
    }
}
