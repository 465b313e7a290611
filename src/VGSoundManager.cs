using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's sound clips by id. An unbound id gives null.
/// </summary>
public class VGSoundManager
{
    private readonly Dictionary<int, AudioClip> _sounds = new Dictionary<int, AudioClip>();

    public void addSound(int id, AudioClip sound)
    {
        _sounds[id] = sound;
    }

    public AudioClip getSound(int id)
    {
        AudioClip sound;
        _sounds.TryGetValue(id, out sound);
        return sound;
    }
}
