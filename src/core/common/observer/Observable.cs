namespace core.common.observer
{
    using System.Collections.Generic;

    /// <summary>
    /// Keeps a distinct list of observers and notifies them in the order they were added.
    /// </summary>
    public abstract class Observable
    {
        private readonly List<IObserver> _observers = new List<IObserver>(5);

        protected Observable() { }

        // attaches the specified observer to the collection of observers
        public void AddObserver(IObserver observer)
        {
            // The check keeps duplicates out, so one observer is notified only once per commit.
            if (!_observers.Contains(observer))
            {
                _observers.Add(observer);
            }
        }

        // detaches the specified observer from the collection of observers
        public void RemoveObserver(IObserver observer)
        {
            if (_observers.Contains(observer))
            {
                _observers.Remove(observer);
            }
        }

        // detaches all observers from the collection of observers
        public void RemoveAllObservers()
        {
            _observers.Clear();
        }

        public void SetChangedAndCommit()
        {
            // Observers must not add or remove observers during notification, since changing a
            // List while it is enumerated throws.
            foreach (var observer in _observers)
            {
                observer.OnObjectChanged();
            }
        }
    }
}
