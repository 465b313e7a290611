/*
 * Status byte values the handshake reply can carry, compared against in HandshakeAction.
 */
namespace game.actions.findMatch
{
    public class HandshakeResult
    {
        public const sbyte ROOM_CREATED = 0;
        public const sbyte RETURN_TO_FIND_OPPONENT = 1;
        public const sbyte WAITING_OPPONENT_HANDSHAKE = 2;
    }
}
