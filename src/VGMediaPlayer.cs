/*
 * Plays effects and music through two AudioSources on one persistent object that setupSoundSources
 * creates; until it has run, nothing plays. All state is static. startMusic is the one place that
 * sets the music clip, and it also cancels any fade. The nested Driver component, updated each
 * frame, runs a fade-out started by stopMusic(float, Action) and moves a music list on when its
 * song ends. An id stored by setSongToResume is looked up in the sound manager when the current
 * soundtrack is played again.
 */
using System;
using UnityEngine;
using com.quarevex;
using com.galmetia.app.common;

/// <summary>
/// Plays effects and music on two AudioSources, with the volumes of the sound options. Music can
/// fade out, play a list in turn, and resume the last song asked for.
/// </summary>
public static class VGMediaPlayer
{
    private static AudioSource _musicSource;
    private static AudioSource _soundSource;
    private static AudioClip _currentMusic;
    /// <summary>
    /// -1 means no id is set, so playCurrentSoundTrack keeps whatever clip _currentMusic already
    /// holds.
    /// </summary>
    private static int _songToResume = -1;
    private static VGVector<AudioClip> _musicList;
    private static int _musicListIndex;
    /// <summary>
    /// _fadeOutTime is the full fade length; _fadeOutLeft counts down from it, and any value above
    /// zero means a fade is running.
    /// </summary>
    private static float _fadeOutTime;
    private static float _fadeOutLeft;
    private static Action _onFadeOutEnd;

    public static void setupSoundSources()
    {
        var gameObject = new GameObject("VGMediaPlayer");
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        _musicSource = gameObject.AddComponent<AudioSource>();
        _musicSource.loop = true;
        _soundSource = gameObject.AddComponent<AudioSource>();
        // Driver sits on the same DontDestroyOnLoad object, so the fade and list handling survive
        // scene loads.
        gameObject.AddComponent<Driver>();
        updateMusicVolume();
        updateSoundVolume();
    }

    public static void play(AudioClip sound)
    {
        if (sound != null && _soundSource != null)
            _soundSource.PlayOneShot(sound);
    }

    /// <summary>
    /// null resumes the current song.
    /// </summary>
    public static void playMusic(AudioClip music)
    {
        if (music == null)
        {
            playCurrentSoundTrack();
            return;
        }
        // Clearing the list stops Driver from replacing this song; the song loops instead.
        _musicList = null;
        startMusic(music, true);
    }

    public static void setSongToResume(int soundId)
    {
        _songToResume = soundId;
    }

    public static void playCurrentSoundTrack()
    {
        if (_songToResume >= 0)
            _currentMusic = App.resourceManager.SoundManager.getSound(_songToResume);
        // Loops only when no list is active; a resumed list song plays once, and Driver then moves
        // to the list's next entry.
        if (_currentMusic != null)
            startMusic(_currentMusic, _musicList == null);
    }

    public static void playMusicList(VGVector<AudioClip> list)
    {
        // A null or empty list leaves the current music untouched.
        if (list == null || list.Length == 0)
            return;
        _musicList = list;
        _musicListIndex = 0;
        // List songs never loop, so Driver can tell through isPlaying when each one ends.
        startMusic(list.get(0), false);
    }

    public static void stopMusic()
    {
        // Also cancels a running fade together with its callback, so a pending onEnd never fires.
        _onFadeOutEnd = null;
        _fadeOutLeft = 0f;
        _musicList = null;
        if (_musicSource != null)
            _musicSource.Stop();
    }

    public static void stopMusic(float fadeOutTime, Action onEnd)
    {
        // With nothing playing or a time of zero or less, the music stops at once and onEnd runs
        // immediately.
        if (_musicSource == null || !_musicSource.isPlaying || fadeOutTime <= 0f)
        {
            stopMusic();
            if (onEnd != null)
                onEnd();
            return;
        }
        // Only records the fade; Driver's Update lowers the volume and stops the music when the
        // time runs out.
        _fadeOutTime = fadeOutTime;
        _fadeOutLeft = fadeOutTime;
        _onFadeOutEnd = onEnd;
    }

    public static void updateMusicVolume()
    {
        // The float cast avoids integer division when mapping the option value onto the
        // AudioSource range.
        if (_musicSource != null)
            _musicSource.volume = (float)App.soundOptions().MusicVolume / SoundOptions.MAX_VOLUME;
    }

    public static void updateSoundVolume()
    {
        if (_soundSource != null)
            _soundSource.volume = (float)App.soundOptions().SfxVolume / SoundOptions.MAX_VOLUME;
    }

    private static void startMusic(AudioClip music, bool loop)
    {
        if (_musicSource == null)
            return;
        // Starting any song cancels a fade in progress without calling its callback.
        _fadeOutLeft = 0f;
        _onFadeOutEnd = null;
        _currentMusic = music;
        _musicSource.clip = music;
        _musicSource.loop = loop;
        // Restores full option volume, because a cancelled fade may have left the source quieter.
        updateMusicVolume();
        _musicSource.Play();
    }

    /// <summary>
    /// Runs the fade-out and moves a music list on to its next song.
    /// </summary>
    private class Driver : MonoBehaviour
    {
        private void Update()
        {
            if (_fadeOutLeft > 0f)
            {
                _fadeOutLeft -= Time.unscaledDeltaTime;
                if (_fadeOutLeft > 0f)
                {
                    // Volume falls linearly with the time left: at volume 1, a 2 s fade with 0.5 s
                    // left plays at 0.25.
                    _musicSource.volume = (float)App.soundOptions().MusicVolume / SoundOptions.MAX_VOLUME * _fadeOutLeft / _fadeOutTime;
                    return;
                }
                // The callback is copied first because stopMusic clears _onFadeOutEnd.
                var onEnd = _onFadeOutEnd;
                stopMusic();
                // The fade left the volume near zero; this restores the option volume for the next
                // song.
                updateMusicVolume();
                if (onEnd != null)
                    onEnd();
            }
            else if (_musicList != null && !_musicSource.isPlaying && _musicSource.clip != null)
            {
                // Wraps around, so with 3 songs index 2 goes back to 0 and the list repeats.
                _musicListIndex = (_musicListIndex + 1) % _musicList.Length;
                startMusic(_musicList.get(_musicListIndex), false);
            }
        }
    }
}
