/*
 * Sealed UIController subclass that adds no members; all behaviour comes from the base class.
 */
using UnityEngine;

namespace game.UI.chest
{
    public sealed class OpenChestCoinItemController : UI.core.UIController
    {
    }
}
