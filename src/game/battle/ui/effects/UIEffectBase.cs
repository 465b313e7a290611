/*
 * Base for UI effects. Play starts the effect and takes an optional callback that defaults to
 * null.
 */
using System;
using UnityEngine;

namespace game.battle.ui.effects
{
    public abstract class UIEffectBase : MonoBehaviour
    {
        public abstract void Play(Action callback = null);
    }
}
