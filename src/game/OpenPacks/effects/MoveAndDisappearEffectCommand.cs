/*
 * Runs one disappear sequence at a time. The item tweens to the target, then the particle effect
 * plays and the item grows to 1.3 scale and shrinks to zero; half a second later the busy flag
 * clears and the callback runs. Calls made during a run are logged and dropped.
 */
using DG.Tweening;
using game.utils;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace game.OpenPacks.effects
{
    public sealed class MoveAndDisappearEffectCommand : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem _disappearEffect;

        private Action _callback;
        private DragItemBase _item;
        private bool _isPlaying;

        public void Execute(DragItemBase item, Vector3 target, Action callback)
        {
            if (_isPlaying)
            {
                Debug.LogWarning("Need wait previous command finishing");
                return;
            }
            _item = item;
            _callback = callback;
            _item.MoveToTarget(target, OnItemMovedToTarget);
            _isPlaying = true;
        }

        private void OnItemMovedToTarget()
        {
            _disappearEffect.Play(true);
            float delay = 1.4f;
            _item.RectTransform.DOScale(Vector3.one * 1.3f, delay);
            // The shrink is delayed by the grow's 1.4 s, so the two scale tweens run back to back;
            // from arrival to callback takes about 1.4 + 0.3 + 0.5 = 2.2 s.
            _item.RectTransform.DOScale(Vector3.zero, 0.3f).SetEase(Ease.InBack).SetDelay(delay).OnComplete(OnCardPackAnimCompleted);
        }

        private void OnCardPackAnimCompleted()
        {
            StartCoroutine(WaitEndExecute(.5f, _callback));
        }

        private IEnumerator WaitEndExecute(float timeInSeconds, Action action)
        {
            yield return new WaitForSeconds(timeInSeconds);
            _isPlaying = false;
            ActionUtils.SafeRaise(action);
        }

    }
}
