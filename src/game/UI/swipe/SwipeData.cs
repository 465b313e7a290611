/*
 * Value type describing one swipe by its start and end positions and its direction; isLeft and
 * isRight test the direction field.
 */
using UnityEngine;
namespace game.UI.swipe
{
    public struct SwipeData
    {
        public Vector2 startPosition;
        public Vector2 endPosition;
        public SwipeDirection direction;

        public bool isLeft()
        {
            return direction == SwipeDirection.Left;
        }
        public bool isRight()
        {
            return direction == SwipeDirection.Right;
        }
    }
}
