/*
 * Holds the on/off flags and the volume levels for sound effects and music, and saves them through
 * VGStorage under four fixed keys. The volume setters keep each flag in step with its level. The
 * plain Music and Sounds setters and the switch methods change only the flag. Loading restores
 * only the keys that are present and keeps the defaults (on, 100) for the rest.
 */
using System;
using UnityEngine;
using com.quarevex;
using com.tallaro.data;
using com.galmetia.app.common;

public class SoundOptions
{
    const string STORAGE_SFX = "SFX_ON";
    const string STORAGE_MUSIC = "MUSIC_ON";
    const string STORAGE_SFX_VOLUME = "SFX_VOL";
    const string STORAGE_MUSIC_VOLUME = "MUSIC_VOL";

    Boolean _music = true;
    Boolean _sounds = true;
    Int32 _sfxVolume = MAX_VOLUME;
    Int32 _musicVolume = MAX_VOLUME;

    public const int MAX_VOLUME = 100;

    public Int32 MusicVolume 
    {
        get { return _musicVolume; }
        set 
        {
            _musicVolume = value;
            // A level of 0 turns music off and every other value, negative ones included, turns it
            // on; for example 0 gives Music false and 40 gives Music true. SfxVolume below follows
            // the same rule.
            if (_musicVolume == 0)
                _music = false;
            else
                _music = true;
        }
    }

    public Int32 SfxVolume
    {
        get { return _sfxVolume; }
        set
        {
			_sfxVolume = value;
            if (_sfxVolume == 0)
                _sounds = false;
            else
                _sounds = true;
        }
    }


    public Boolean Music
    {
        get { return _music; }
        set { _music = value; }
    }

    public Boolean Sounds
    {
        get { return _sounds; }
        set { _sounds = value; }
    }

    public void switchMusic()
    {
        _music = !_music;

        if (!_music)
        {
            VGMediaPlayer.stopMusic();
        }
        else
        {
            VGMediaPlayer.playMusic(null);            
        }
    }

    public void saveSoundOptions()
    {
        // Flags are stored as 1 or 0, and the volumes as raw ints; all four writes come before a
        // single flush.
        VGStorage.saveInt(STORAGE_SFX, _sounds ? 1 : 0);
        VGStorage.saveInt(STORAGE_MUSIC, _music ? 1 : 0);
        VGStorage.saveInt(STORAGE_SFX_VOLUME, _sfxVolume);
        VGStorage.saveInt(STORAGE_MUSIC_VOLUME, _musicVolume);
        VGStorage.flush();
    }

    public void loadSoundOptions()
    {
        // Any stored flag value other than 1 reads as off. Fields are assigned directly, so the
        // flags are not re-derived from the loaded volumes: a saved MUSIC_ON of 0 with MUSIC_VOL
        // 50 stays off.
        if (VGStorage.hasKey(STORAGE_SFX))
            _sounds = VGStorage.loadInt(STORAGE_SFX) == 1;

        if (VGStorage.hasKey(STORAGE_MUSIC))
            _music = VGStorage.loadInt(STORAGE_MUSIC) == 1;

        if (VGStorage.hasKey(STORAGE_SFX_VOLUME))
            _sfxVolume = VGStorage.loadInt(STORAGE_SFX_VOLUME);

        if (VGStorage.hasKey(STORAGE_MUSIC_VOLUME))
            _musicVolume = VGStorage.loadInt(STORAGE_MUSIC_VOLUME);
    }

    public void switchSounds()
    {
        // Only the flag flips here; unlike switchMusic, nothing is sent to the player.
        _sounds = !_sounds;
    }
}
