/*
 * Declares registering and removing IObserver instances, plus a parameterless SetChanges call on
 * the model.
 */
namespace PrinoVel.ObserverView
{
	public interface IObservable
	{
		void AddObserver(IObserver observer);
		void RemoveObserver(IObserver observer);
		void SetChanges();
	}
}
