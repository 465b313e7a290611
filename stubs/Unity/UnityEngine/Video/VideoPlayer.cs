// Stand-in for UnityEngine.Video: there is no video decoder, so playing prints one line saying
// what would be seen; the video plays as a blank of a fixed short length, and then
// loopPointReached is raised.
using System;
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public enum VideoSource
    {
        VideoClip = 0,
        Url = 1
    }

    public enum VideoAudioOutputMode
    {
        None = 0,
        AudioSource = 1
    }

    public class VideoClip : Object
    {
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        /// <summary>
        /// Seconds a video plays for, since it cannot be decoded to learn its length.
        /// </summary>
        internal const float BlankLength = 2f;

        /// <summary>
        /// Players that play, for the frame loop to end them (see CheckEnd).
        /// </summary>
        internal static readonly List<VideoPlayer> playing = new List<VideoPlayer>();

        public VideoSource source;
        public string url;
        public VideoAudioOutputMode audioOutputMode;

        public event EventHandler loopPointReached;

        private readonly Dictionary<ushort, AudioSource> _audioTargets = new Dictionary<ushort, AudioSource>();
        private float _endTime = -1f;

        public bool isPrepared { get; private set; }

        public Texture texture { get; private set; }

        public void SetTargetAudioSource(ushort trackIndex, AudioSource source)
        {
            _audioTargets[trackIndex] = source;
        }

        /// <summary>
        /// Nothing to decode: the player is ready at once, with a blank picture.
        /// </summary>
        public void Prepare()
        {
            texture = new Texture { name = VideoName };
            isPrepared = true;
        }

        public void Play()
        {
            Prepare();
            Console.WriteLine("[video] " + VideoName);
            _endTime = Time.time + BlankLength;
            if (!playing.Contains(this))
                playing.Add(this);
        }

        /// <summary>
        /// Called by the frame loop: once the video's time is over, it stops and raises
        /// loopPointReached.
        /// </summary>
        internal void CheckEnd()
        {
            if (_endTime < 0f || Time.time < _endTime)
                return;
            _endTime = -1f;
            playing.Remove(this);
            var handlers = loopPointReached;
            if (handlers != null)
                handlers(this);
        }

        private string VideoName
        {
            get { return source == VideoSource.Url ? url : "(no clip)"; }
        }
    }
}
