/*
 * MonoBehaviour with only an empty parameterless constructor and no state.
 */
using UnityEngine;

namespace game.controllers.cardController
{
	public class CardController : MonoBehaviour
	{
		public CardController()
		{
		}
	}
}
