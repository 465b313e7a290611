/*
 * Declares the single callback an observer gets, with the IObservable model passed in.
 */
namespace PrinoVel.ObserverView
{
	public interface IObserver
	{
		void OnChanged(IObservable model);
	}
}
