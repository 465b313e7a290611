/*
 * Card view for the deck builder. It scales itself by the table's FinalScale factor, can be dimmed
 * by an inactive overlay, and shows the limit label that matches a deck response code. On Start it
 * fills both labels' counts from CardDeck's limits.
 */
using System;
using game.battle.ui.cards;
using game.deck;
using game.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui {
    public class CardDeckBuilderUI : CardViewBase
    {
        [SerializeField]
        private GameObject _inactiveShader;

        [SerializeField]
        private Image _hexagonsShader;
        
        private float _scale = 0;
        
        [SerializeField]
        private GameObject _deckLimit;
        [SerializeField]
        private TextMeshProUGUI _deckLimitText;
        [SerializeField]
        private TextMeshProUGUI _deckLimitCount;
        [SerializeField]
        private GameObject _abilityLimit;
        [SerializeField]
        private TextMeshProUGUI _abilityLimitText;
        [SerializeField]
        private TextMeshProUGUI _abilityLimitCount;
        
     
        private UnityEngine.Transform _parent;
        private Action<CardMiniUI> _moveCompleteCallback;
        private RectTransform _canvas;
        
        
        /// <summary>
        /// Multiplies whatever _scale already holds, so calling it twice without GetTargetScale
        /// reseeding _scale compounds the factor. It needs a FlexibleTableController in the scene.
        /// </summary>
        public void ScaleCard() {
            _scale *= FindObjectOfType<FlexibleTableController>().FinalScale;
        }
        
        /// <summary>
        /// Seeds _scale from the current x scale before scaling, e.g. x 0.5 with FinalScale 1.2
        /// gives (0.6, 0.6, 1); z always stays 1.
        /// </summary>
        protected override Vector3 GetTargetScale() {
            _scale = transform.localScale.x;
            
            
            ScaleCard();

            return new Vector3(_scale, _scale, 1);
        }

        public void SetInactive(bool value) {
            _inactiveShader.SetActive(value);
        }

        /// <summary>
        /// At most one label shows, and any code other than the two limit codes hides both.
        /// </summary>
        public void setActivityLabel(DeckResponseCode code) {
            _abilityLimit.SetActive(code == DeckResponseCode.SKILL_IN_DECK_LIMIT);
            _deckLimit.SetActive(code == DeckResponseCode.YOUTUBERS_IN_DECK_LIMIT);
        }

        protected override void Start() {
            base.Start();
            _parent = transform.parent;
            
            // The limit counts shown are the deck's creator and same-skill limits.
            _deckLimitCount.text = CardDeck.MAX_YOUTUBERS.ToString();
            _abilityLimitCount.text = CardDeck.MAX_SAME_SKILLS.ToString();
        }


    }
}
