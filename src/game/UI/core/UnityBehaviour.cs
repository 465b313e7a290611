/*
 * Gives subclasses empty virtual Unity messages, so every override can call base, plus a SetActive
 * shortcut on the GameObject.
 */
using UnityEngine;

namespace game.UI.core
{
    /// <summary>
    /// A MonoBehaviour whose Unity messages subclasses override.
    /// </summary>
    public abstract class UnityBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void Update()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>
        /// Activating or deactivating the object makes Unity run OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            gameObject.SetActive(value);
        }
    }
}
