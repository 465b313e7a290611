/*
 * Abstract base for scene controllers that holds two inspector-assigned transforms, one for panels
 * and one for screens, and exposes both read-only.
 */
using game.UI;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI {
 public abstract class SceneControllerBase : MonoBehaviour {
  [SerializeField]
  protected Transform _panelsContainer;
  [SerializeField]
  protected Transform _screenContainer;

  public Transform PanelsContainer => _panelsContainer;

  public Transform ScreenContainer => _screenContainer;
 }
}
