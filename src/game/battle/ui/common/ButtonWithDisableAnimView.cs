/*
 * Wraps a button so that setting interactable also dims or restores every listed graphic.
 * Listeners are passed through to the button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.UI.core;
using UnityEngine.Events;

namespace game.battle.ui.common
{
	public class ButtonWithDisableAnimView : UIController 
	{
		private const byte _enableColorAlpha = 255;
		private const byte _disableColorAlpha = 128;
	
		[SerializeField] private Button _button;
		[SerializeField] private List<Graphic> _graphics;

		public bool interactable
		{
			set
			{
				// The byte alphas map to 255/255 = 1 when enabled and 128/255, about 0.5, when
				// disabled. Only alpha changes, and the setter has no getter.
				var targetAlpha = value ? _enableColorAlpha : _disableColorAlpha;
				foreach (var graphic in _graphics)
				{
					graphic.color = GetAlphaColor(graphic.color, targetAlpha);
				}

				_button.interactable = value;
			}
		}

		private Color GetAlphaColor(Color color, byte targetAlpha)
		{
			color.a = targetAlpha / 255f;
			return color;
		}

		public void AddListener(UnityAction action)
		{
			UIUtil.AddListener(_button, action);
		}

		public void RemoveListener(UnityAction action)
		{
			UIUtil.RemoveListener(_button, action);
		}
	}
}
