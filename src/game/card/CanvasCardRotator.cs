/*
 * Swaps a canvas card between its face and back objects as its Y rotation crosses half-turn
 * boundaries. It checks the rotation every frame and toggles the two objects only when the
 * computed side changes.
 */
using System;
using UnityEngine;

namespace game.card
{
	public sealed class CanvasCardRotator : MonoBehaviour
	{
		#region Inspector Data

		[SerializeField] private GameObject _cardFace;
		[SerializeField] private GameObject _cardBack;
		[SerializeField] private bool _isBackSideByDefault;

		#endregion

		private Transform _transform;
		private bool _isFaceCardSide;

		#region Unity methods

		private void Awake()
		{
			_transform = transform;
			// The starting side is not applied to the objects here; UpdateUI first runs once the
			// angle-derived side differs from this value.
			_isFaceCardSide = !_isBackSideByDefault;
		}

		private void Update()
		{
			// Adding 90 before dividing by 180 gives a half-turn index. For y=100 this is 190/180,
			// floored to 1, which is odd, so the face shows. For y=0 (index 0) or y=300 (index 2)
			// the back shows.
			bool newValue = Convert.ToBoolean(
				Mathf.FloorToInt((_transform.eulerAngles.y + Y_ROTATION_OFFSET) / Y_DEGREES_BY_SIDE) % 2);
			if (newValue != _isFaceCardSide)
			{
				_isFaceCardSide = newValue;
				UpdateUI();
			}
		}

		#endregion

		private void UpdateUI()
		{
			_cardFace.SetActive(_isFaceCardSide);
			_cardBack.SetActive(!_isFaceCardSide);
		}

		#region Private constants

		const float
			Y_ROTATION_OFFSET = 90f,
			Y_DEGREES_BY_SIDE = 180f;

		#endregion
	}
}
