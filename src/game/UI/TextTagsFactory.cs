/*
 * Builds rich-text sprite tags by index, as in "<sprite=3>", or by name, inserting the value
 * without quoting or escaping.
 */
using UnityEngine;

namespace game.UI
{
    public sealed class TextTagsFactory
    {
        public static string GetSpriteTag(int spriteId)
        {
            return "<sprite=" + spriteId + ">";
        }

        public static string GetSpriteTag(string name)
        {
            return "<sprite name=" + name + ">";
        }
    }
}
