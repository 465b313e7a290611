/*
 * Turns game sound events into calls on MediaPlayer. onResourcesInit registers every serialized
 * clip with the resource manager's VGSoundManager under an integer id, and onSoundEvent later
 * plays by that id. Effect ids are the SoundEventType values cast to int, while the two music
 * tracks use their own constants. playSound records the last effect id in currentSound, and
 * isEndGamePlayed reads it back so round sounds are skipped after a game-end sound. onButtonClick
 * and onToggleChanged let UI callbacks play the click sound.
 */
using game.UI;
using UnityEngine;
using UnityEngine.UI;
using com.galmetia.app.common;

using I2.Loc;

/// <summary>
/// Binds clips to sound ids and picks music or effects for each game sound event. onResourcesInit
/// must run before events play, because all binding happens there.
/// </summary>
public class GameSoundFactory : MonoBehaviour {

    /// <summary>
    /// Fade length passed to MediaPlayer.stopMusic whenever music is stopped here.
    /// </summary>
    private const float FADE_DURATION = 2;

    /// <summary>
    /// Music ids are registered directly with addSound rather than through bindSound, so they share
    /// one id space with the cast SoundEventType values and must not equal any of them.
    /// </summary>
    private const int MENU_MUSIC = 10000;
    private const int BATTLE_MUSIC = 10001;

    private VGSoundManager soundManager;

    [Header("Music")]
    [SerializeField] private AudioClip menuMusic;
    [SerializeField] private AudioClip battleMusic;

    [Header("SFX")]
    [SerializeField] private AudioClip openCardPack;
    [SerializeField] private AudioClip butonClick1;
    [SerializeField] private AudioClip opponentSearch;
    [SerializeField] private AudioClip opponentFound;
    [SerializeField] private AudioClip addStar;
    [SerializeField] private AudioClip winStreak;

    [Header("SFX Battle")]
    [SerializeField] private AudioClip winGame;
    [SerializeField] private AudioClip loseGame;
    [SerializeField] private AudioClip damage;
    [SerializeField] private AudioClip heal;
    [SerializeField] private AudioClip putCard;
    [SerializeField] private AudioClip round;
    [SerializeField] private AudioClip takeCardFromDeck;

    /// <summary>
    /// Id of the last effect started by playSound, 0 until the first one; music ids are never
    /// stored here because music goes through MediaPlayer.playMusic.
    /// </summary>
    private int currentSound;

    public void onSoundEvent(SoundEventType type) {
        switch (type) {
            case SoundEventType.OPPONENT_SEARCH: {
                    // Music fades out while the search sound plays.
                    MediaPlayer.stopMusic(FADE_DURATION);
                    playSound(type);
                    break;
                }
            case SoundEventType.OPPONENT_FOUND: {
                    // Battle music starts as soon as an opponent is found, together with the found
                    // sound.
                    MediaPlayer.playMusic(BATTLE_MUSIC);
                    playSound(type);
                    break;
                }
            case SoundEventType.GO_MENU: {
                    MediaPlayer.playMusic(MENU_MUSIC);
                    break;
                }
            case SoundEventType.GAME_DRAW:
            case SoundEventType.GAME_WIN:
            case SoundEventType.GAME_LOSE: {
                    // The end sound is deferred to stopMusic's callback, so currentSound keeps the
                    // earlier id until that callback runs.
                    MediaPlayer.stopMusic(FADE_DURATION, () => {
                        playSound(type);
                    });
                    break;
                }
            case SoundEventType.ROUND_DRAW:
            case SoundEventType.ROUND_WIN:
            case SoundEventType.ROUND_LOSE: {
                    // A round result is silent when a game win, lose or draw was the last effect
                    // played; for example, ROUND_WIN after GAME_WIN plays nothing. Any later
                    // effect, such as a button click, replaces currentSound and lets round sounds
                    // play again.
                    if (!isEndGamePlayed()) {
                        playSound(type);
                    }
                    break;
                }
            default: {
                    playSound(type);
                    break;
                }
        }
    }

    private void playSound(SoundEventType type) {
        currentSound = (int)type;
        MediaPlayer.play(currentSound);
    }

    private bool isEndGamePlayed() {
        SoundEventType t = (SoundEventType)currentSound;
        return t == SoundEventType.GAME_WIN || t == SoundEventType.GAME_LOSE || t == SoundEventType.GAME_DRAW;
    }

    /// <summary>
    /// Must run before any sound event, because it fetches the sound manager from
    /// App.resourceManager and does all registration. GAME_DRAW reuses the lose clip, and the three
    /// round events share one clip.
    /// </summary>
    public void onResourcesInit() {
        soundManager = App.resourceManager.SoundManager;
        soundManager.addSound(MENU_MUSIC, menuMusic);
        soundManager.addSound(BATTLE_MUSIC, battleMusic);

        bindSound(SoundEventType.BUTTON_CLICK_1, butonClick1);

        bindSound(SoundEventType.DAMAGE, damage);
        bindSound(SoundEventType.HEAL, heal);

        bindSound(SoundEventType.GAME_WIN, winGame);
        bindSound(SoundEventType.GAME_LOSE, loseGame);
        bindSound(SoundEventType.GAME_DRAW, loseGame);

        bindSound(SoundEventType.PUT_CARD, putCard);

        bindSound(SoundEventType.TAKE_CARD_FROM_DECK, takeCardFromDeck);

        bindSound(SoundEventType.ROUND_WIN, round);
        bindSound(SoundEventType.ROUND_LOSE, round);
        bindSound(SoundEventType.ROUND_DRAW, round);

        bindSound(SoundEventType.OPPONENT_FOUND, opponentFound);
        bindSound(SoundEventType.OPPONENT_SEARCH, opponentSearch);

        bindSound(SoundEventType.OPEN_PACK, openCardPack);
    }

    /// <summary>
    /// Registers the clip under the event's int value, the same id playSound later passes to
    /// MediaPlayer.play.
    /// </summary>
    private void bindSound(SoundEventType type, AudioClip sound) {
        soundManager.addSound((int)type, sound);
    }

    public void onButtonClick() {
        playSound(SoundEventType.BUTTON_CLICK_1);
    }

    /// <summary>
    /// Only switching a toggle on plays the click; switching it off is silent.
    /// </summary>
    public void onToggleChanged(bool isOn) {
        if (isOn) {
            playSound(SoundEventType.BUTTON_CLICK_1);
        }
    }
}
