/*
 * Base for the deck-builder list items, pairing a spawned GameObject with the card it shows.
 * button and image look up their component on every access and return null when the object has
 * none; CardItem relies on the Button it adds itself.
 */
using game.card;
using UnityEngine;
using UnityEngine.UI;

namespace game.deckBuilder.itemView
{
    public class ViewItem
    {
        protected GameObject _gameObject;
        protected RENVARELCard _card;

        public ViewItem(GameObject go, RENVARELCard card)
        {
            _gameObject = go;
            _card = card;
        }

        public Button button
        {
            get { return _gameObject.GetComponent<Button>(); }
        }

        public Image image
        {
            get { return _gameObject.GetComponent<Image>(); }
        }

        public RENVARELCard card
        {
            get { return _card; }
        }

        public GameObject gameObject
        {
            get { return _gameObject; }
        }
    }
}
