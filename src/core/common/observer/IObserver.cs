namespace core.common.observer
{
    public interface IObserver
    {
        void OnObjectChanged();
    }

    /// <summary>
    /// An observer of one model type.
    /// </summary>
    public interface IObserver<TModel> : IObserver where TModel : Observable
    {
    }
}
