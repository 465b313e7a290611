/*
 * Serializable visuals for one determinant: two circle sprites and a color.
 */
namespace game.battle
{
    using UnityEngine;
    using System;

    [Serializable]
    public class CardDeterminantInfo
    {
        public Sprite FilledCircleSprite;
        public Sprite BackgroundCilcleSprite;
        public Color DeterminantColor;
    }
}
