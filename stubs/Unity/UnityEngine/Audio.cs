// Stand-in for UnityEngine.AudioSource: there is no speaker, so playing prints one line saying
// what would be heard, and a clip stops by itself after its length.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool mute;

        private float _endTime = -1f;

        public bool isPlaying
        {
            get { return _endTime >= 0f && (loop || Time.time < _endTime); }
        }

        public void Play()
        {
            if (clip == null)
                return;
            Console.WriteLine("[sound] " + (loop ? "music " : "") + clip.name + " (volume " + volume.ToString("0.##") + ")");
            _endTime = Time.time + clip.length;
        }

        public void PlayOneShot(AudioClip sound, float volumeScale = 1f)
        {
            if (sound == null)
                return;
            Console.WriteLine("[sound] " + sound.name + " (volume " + (volume * volumeScale).ToString("0.##") + ")");
        }

        public void Stop()
        {
            _endTime = -1f;
        }
    }
}
