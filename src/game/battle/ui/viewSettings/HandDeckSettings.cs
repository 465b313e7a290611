/*
 * Animation settings asset for laying out a hand of cards. It holds a per-card angle step, X and Y
 * position steps, and an offset and scale factor used for hiding.
 */
using UnityEngine;

namespace game.battle.ui.viewSettings
{
    [CreateAssetMenu(fileName = "HandDeckSettings", menuName = "Data/HandDeckSettings")]
    public class HandDeckSettings : AnimSettings
    {
        /// <summary>
        /// These initializers only seed newly created assets; values saved in an existing asset
        /// take their place.
        /// </summary>
        [SerializeField] private float _angleStep = 2f;
        [SerializeField] private float _positionStepY = 10f;
        [SerializeField] private float _positionStepX = 80f;
        [SerializeField] private float _hidePositionOffset = 20f;
        [SerializeField] private float _hideScaleFactor = 0.4f;

        public float AngleStep => _angleStep;

        public float PositionStepX => _positionStepX;
        public float PositionStepY => _positionStepY;

        public float HidePositionOffset => _hidePositionOffset;

        public float HideScaleFactor => _hideScaleFactor;
    }
}
