/*
 * An empty MonoBehaviour that adds no members or behaviour to its GameObject.
 */
using UnityEngine;

namespace game.UI {
    public class SceneView : MonoBehaviour {
    }
}
