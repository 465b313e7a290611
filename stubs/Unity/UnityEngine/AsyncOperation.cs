// Stand-in for UnityEngine.AsyncOperation: work that finishes later; a coroutine can wait on it.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private volatile bool _isDone;
        private Action<AsyncOperation> _completed;

        public bool isDone
        {
            get { return _isDone; }
        }

        public float progress
        {
            // Jumps from 0 to 1, unlike Unity's gradually rising progress.
            get { return _isDone ? 1f : 0f; }
        }

        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (_isDone) value(this);
                else _completed += value;
            }
            remove { _completed -= value; }
        }

        internal void Finish()
        {
            _isDone = true;
            var handlers = _completed;
            _completed = null;
            if (handlers != null)
                handlers(this);
        }
    }
}
