/*
 * Caches this object's Canvas component and its own Transform in Awake and exposes both through
 * read-only properties.
 */
using UnityEngine;

namespace game.UI
{
  public sealed class UICanvas : MonoBehaviour
  {
    private Canvas _canvas;

    private Transform _canvasTransform;

    public Canvas Canvas => _canvas;
    
    public Transform Transform => _canvasTransform;

    private void Awake()
    {
      _canvas = GetComponent<Canvas>();
      _canvasTransform = transform;
    }
  }
}
