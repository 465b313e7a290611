using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.deckBuilder
{
    /// <summary>
    /// The panel behind a card preview; a touch on it is reported so the preview can close.
    /// </summary>
    public class DeckBuilderPreviewPanel : MonoBehaviour, IPointerDownHandler
    {
        public event Action PointerDown;

        public void OnPointerDown(PointerEventData eventData)
        {
            if (PointerDown != null)
                PointerDown();
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
