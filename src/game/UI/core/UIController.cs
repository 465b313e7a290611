/*
 * Abstract base for UI behaviours that exposes the object's RectTransform, cast from transform in
 * Awake or on first access; the cast throws if the transform is not a RectTransform.
 */
using UnityEngine;

namespace game.UI.core
{
  public abstract class UIController : UnityBehaviour
  {
    private RectTransform _rectTransform;
    public RectTransform RectTransform => (_rectTransform == null) ? _rectTransform = (RectTransform) transform : _rectTransform;

    protected override void Awake()
    {
      _rectTransform = (RectTransform) transform;
    }
  }
}
