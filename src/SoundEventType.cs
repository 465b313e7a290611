/// <summary>
/// Lists sound event kinds with explicit integer values; NONE is 0, so it is the default value of
/// the enum.
/// </summary>
public enum SoundEventType
{
	NONE = 0,
	GO_MENU = 1,
	OPPONENT_FOUND = 2,
	OPPONENT_SEARCH = 3,

	ROUND_DRAW = 4,
	ROUND_WIN = 5,
	ROUND_LOSE = 6,

	GAME_DRAW = 7,
	GAME_WIN = 8,
	GAME_LOSE = 9,

	TAKE_CARD_FROM_DECK = 10,
	PUT_CARD = 11,
	DAMAGE = 12,
    HEAL = 13,

	OPEN_PACK = 14,

	BUTTON_CLICK_1 = 15,
};
