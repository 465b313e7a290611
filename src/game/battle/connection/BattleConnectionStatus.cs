/*
 * Status codes that the connection controller stores and passes to its listener; errors use 10.
 */
namespace game.battle.connection
{
	public class BattleConnectionStatus
	{
		public const int SEARCHING_OPPONENT = 0;
		public const int RETURNING_TO_SEARCH_OPPONENT = 1;
		public const int WAITING_OPPONENT = 2;
		public const int ROOM_CREATED = 3;
		public const int ERROR_OCCURRED = 10;
	}
}
