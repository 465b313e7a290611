/*
 * Each frame compares the distance between this area's reference point and the dragged target's.
 * When the in-area state flips, it switches the particle loops and recomputes IsDropping from the
 * target's isDropAllowed.
 */
using System.Collections.Generic;
using game.UI.core;
using UnityEngine;

namespace game.OpenPacks
{
    public sealed class DropAreaController : UIController
    {
        public bool IsDropping { get; private set; }
        public bool IsPointerInArea { get; private set; }
        [SerializeField]
        private List<ParticleSystem> _particleSystems;
        private DragItemBase _target;
        [SerializeField]
        private float _maxDistanceForDrop = 5;

        public void SetTarget(DragItemBase target)
        {
            _target = target;
        }

        protected override void Update()
        {
            base.Update();

            // Uses world-space distance and must be strictly below _maxDistanceForDrop (default
            // 5); a null target always counts as outside.
            bool inArea = _target != null && Vector2.Distance(GetCenter(), GetCenterOf(_target.RectTransform)) < _maxDistanceForDrop;
            if (IsPointerInArea != inArea)
            {
                IsPointerInArea = inArea;
                foreach (ParticleSystem particles in _particleSystems)
                {
                    ParticleSystem.MainModule psMain = particles.main;
                    // Leaving the area only turns looping off, so running particles finish their
                    // cycle instead of stopping.
                    psMain.loop = IsPointerInArea;
                    if (IsPointerInArea)
                    {
                        particles.Play();
                    }
                }
                // This is evaluated only when the state changes, so IsDropping keeps its value
                // while the target stays inside.
                IsDropping = IsPointerInArea && _target.isDropAllowed();
            }
        }

        private Vector3 GetCenterOf(RectTransform rectTransform)
        {
            Vector3 scale = rectTransform.lossyScale;
            Rect rect = rectTransform.rect;
            Vector3 position = rectTransform.position;
            // Returns the point half the scaled height below the pivot, which is the rect's centre
            // when the pivot is on the top edge: y 10, height 4 and scale 0.5 give y 9.
            return new Vector3(position.x, position.y - rect.height / 2f * scale.y, position.z);
        }

        public Vector3 GetCenter()
        {
            return GetCenterOf((RectTransform)transform);
        }
    }
}
