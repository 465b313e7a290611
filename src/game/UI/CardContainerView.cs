/*
 * Lays out this object's child cards in a grid when the scene starts. Start runs Init first, which
 * finds the scene's FlexibleTableController, collects every child CardDeckBuilderUI and measures
 * the first card; AutoPositionElements then uses those cached values, so the two calls must stay
 * in this order.
 */
using UnityEngine;
using UnityEngine.UI;
using game.battle.ui;

namespace game.UI
{
	public class CardContainerView : MonoBehaviour
	{
		[SerializeField]
		private float _scaleX;
		[SerializeField]
		private float _scaleY;

		private FlexibleTableController _tableController;
		private CardDeckBuilderUI[] _cards;
		private Vector2 _cardSize;

		/// <summary>
		/// Read from the table controller on every access rather than cached, so the wrap point
		/// follows its current column count.
		/// </summary>
		private int _cols { get { return _tableController.Columns; } }

		private void Start()
		{
			Init();
			AutoPositionElements();
		}

		private void Init()
		{
			_tableController = FindObjectOfType<FlexibleTableController>();
			_cards = GetComponentsInChildren<CardDeckBuilderUI>();
			_cardSize = GetCardSize();
		}

		private Canvas canvas { get { return Game.Instance.Canvas; } }

		/// <summary>
		/// Width and height are both multiplied by the x scale of the first card; with no child
		/// cards it returns zero and the layout loop has nothing to place.
		/// </summary>
		private Vector2 GetCardSize()
		{
			if (_cards.Length <= 0)
				return Vector2.zero;
			var rect = _cards[0].GetComponent<RectTransform>();
			var scale = rect.localScale.x;
			return new Vector2 { x = rect.rect.width * scale, y = rect.rect.height * scale };
		}

		private Vector3 GetStartPosition()
		{
			return new Vector3
			{
				x = _tableController.borderPadding + _tableController.ArrowWidth + _tableController.OuterPaddingX,
				y = -_tableController.borderPadding - _tableController.OuterPaddingY
			};
		}

		/// <summary>
		/// With 3 columns, cards 0 to 2 fill the first row stepping right by card width plus
		/// innerPadding, and card 3 wraps back to the start x one card height plus innerPadding
		/// lower; rows go down as negative local y.
		/// </summary>
		private void AutoPositionElements()
		{
			var startPosition = GetStartPosition();
			var cardPos = Vector3.zero;

			int k = 0;
			foreach (var card in _cards)
			{
				if (k <= 0)
				{
					cardPos = startPosition;
				}
				else if (k % _cols == 0)
				{
					cardPos.x = startPosition.x;
					cardPos.y -= _cardSize.y + _tableController.innerPadding;
				}
				else
				{
					cardPos.x += _cardSize.x + _tableController.innerPadding;
				}
				card.gameObject.transform.localPosition = cardPos;
				++k;
			}
		}
	}
}
