/*
 * Lists popup kinds, and SearchOpponent is the only member.
 */
namespace game.scenes {

public enum Popups {
	SearchOpponent
}

}
