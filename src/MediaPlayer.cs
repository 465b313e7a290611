/*
 * Static front for sound effects and music. Each play call checks the matching on/off flag in the
 * app's sound options, then looks up an AudioClip by id in the resource manager's sound manager
 * and hands it to VGMediaPlayer. The volume setters write the new level into that same options
 * object before telling VGMediaPlayer to apply it, so the options object is the state both sides
 * share.
 */
using System;
using UnityEngine;
using com.quarevex;
using com.galmetia.app.common;

public static class MediaPlayer
{
    public static int defaultTheme = 0;

    public static void play(int soundId)
    {
        // Negative ids are ignored, so a caller can pass -1 to mean "no sound"; playMusic does the
        // same.
        if (soundId < 0)
        {
            return;
        }

        if (App.soundOptions().Sounds)
        {
            AudioClip sound = App.resourceManager.SoundManager.getSound(soundId);
            VGMediaPlayer.play(sound);
        }
    }

    public static void stopMusic()
    {
        VGMediaPlayer.stopMusic();
    }

    public static void stopMusic(float fadeOutTime)
    {
        stopMusic(fadeOutTime, null);
    }

    public static void stopMusic(float fadeOutTime, Action onEnd)
    {
        VGMediaPlayer.stopMusic(fadeOutTime, onEnd);
    }

    public static void playMusic(int soundId)
    {
        if (soundId < 0)
        {
            return;
        }

        if (App.soundOptions().Music)
        {
            AudioClip music = App.resourceManager.SoundManager.getSound(soundId);
            VGMediaPlayer.playMusic(music);
        }

        // The song is recorded even when music is off, so it can be resumed once music is switched
        // back on.
        VGMediaPlayer.setSongToResume(soundId);
    }

    public static void playMusicList(VGVector<AudioClip> list)
    {
        if (App.soundOptions().Music)
        {
            VGMediaPlayer.playMusicList(list);
        }
    }

    public static void updateMusicVolume(int volume)
    {
        // Setting MusicVolume also sets the Music flag (0 means off, any other value on). When
        // music was off, a nonzero volume turns the flag back on through that setter, and the
        // current soundtrack is started rather than only re-leveled.
        if (App.soundOptions().Music)
        {
            App.soundOptions().MusicVolume = volume;
            VGMediaPlayer.updateMusicVolume();
        }
        else
        {
            App.soundOptions().MusicVolume = volume;
            VGMediaPlayer.playCurrentSoundTrack();
        }
    }

    public static void updateSoundVolume(int volume)
    {
        App.soundOptions().SfxVolume = volume;
        VGMediaPlayer.updateSoundVolume();
    }

    public static int getSfxVolume()
    {
        return App.soundOptions().SfxVolume;
    }

    public static int getMusicVolume()
    {
        return App.soundOptions().MusicVolume;
    }
}
