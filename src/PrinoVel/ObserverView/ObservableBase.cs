using System.Collections.Generic;

namespace PrinoVel.ObserverView
{
    public class ObservableBase : IObservable
    {
        private readonly List<IObserver> _observers = new List<IObserver>();
        
        public void AddObserver(IObserver observer)
        {
            // Duplicates are not checked, so an observer added twice is notified twice.
            _observers.Add(observer);
        }

        public void RemoveObserver(IObserver observer)
        {
            // Removes only the first occurrence of the observer.
            if (_observers.Contains(observer))
            {
                _observers.Remove(observer);
            }
        }
        
        public void SetChanges()
        {
            // Notifies observers synchronously, in the order they were added. A copy is walked, so an
            // observer may add or remove itself while it is notified.
            new List<IObserver>(_observers).ForEach(observer => observer.OnChanged(this));
        }
    }
}
