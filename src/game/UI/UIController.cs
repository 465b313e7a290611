/*
 * Base for UI components that exposes the transform as a RectTransform, caching it once the cast
 * gives a non-null value.
 */
using UnityEngine;

namespace game.UI
{
	public abstract class UIController : MonoBehaviour
	{
		private RectTransform _rectTransform;
		public RectTransform RectTransform => _rectTransform != null ? _rectTransform : _rectTransform = transform as RectTransform;
	}
}
