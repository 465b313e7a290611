namespace core.common.observer
{
    public interface IObserver
    {
        void OnObjectChanged();
    }
}
