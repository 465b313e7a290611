/*
 * Base for effects bound to one card view. Initialize stores the target and then calls the
 * subclass's OnInitialize, so it must precede Play. Type lets the controller match an effect when
 * stopping it. DestroyEffect hides the effect at once and destroys its object one second later.
 */
using game.battle.ui.cards;
using UnityEngine;

namespace game.battle.ui.effects.cardEffects
{
    public abstract class CardEffectBase : UIEffectBase
    {
        public CardViewBase TargetCard { get; private set; }

        public abstract CardEffectType Type { get; }
        
        public void Initialize(CardViewBase card)
        {
            TargetCard = card;
            OnInitialize();
        }

        public virtual void DestroyEffect()
        {
            gameObject.SetActive(false);
            Destroy(gameObject, 1f);
        }

        protected abstract void OnInitialize();
        public abstract void Stop();
    }
}
