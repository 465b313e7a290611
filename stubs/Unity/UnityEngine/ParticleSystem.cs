// Stand-in for UnityEngine.ParticleSystem: nothing is drawn; a system plays for its duration (or
// on, when it loops), then isPlaying is false.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>
        /// A handle on the system's main settings, as Unity has it: setting through a copy sets the
        /// system.
        /// </summary>
        public struct MainModule
        {
            private readonly ParticleSystem _system;

            internal MainModule(ParticleSystem system)
            {
                _system = system;
            }

            public bool loop
            {
                get { return _system._loop; }
                set { _system._loop = value; }
            }
        }

        private bool _loop;
        private float _duration = 5f;
        private float _endTime = -1f;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public bool isPlaying
        {
            get { return _endTime >= 0f && (_loop || Time.time < _endTime); }
        }

        /// <summary>
        /// Plays this system, and with withChildren the systems below it.
        /// </summary>
        public void Play(bool withChildren = true)
        {
            foreach (var system in Systems(withChildren))
                system._endTime = Time.time + system._duration;
        }

        public void Stop(bool withChildren = true)
        {
            foreach (var system in Systems(withChildren))
                system._endTime = -1f;
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? gameObject.GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
    }
}
