using UnityEngine;

namespace PrinoVel.ObserverView
{
    /// <summary>
    /// A view of one model: while enabled it observes the model and redraws when it changes.
    /// </summary>
    public abstract class ObserverViewBase<TModel> : MonoBehaviour, IObserver where TModel : IObservable
    {
        public TModel Model { get; private set; }

        /// <summary>
        /// Observes the new model instead of the old one and draws it.
        /// </summary>
        public void ApplyModel(TModel model)
        {
            if (Model != null && isActiveAndEnabled)
                Model.RemoveObserver(this);
            Model = model;
            if (Model != null && isActiveAndEnabled)
                Model.AddObserver(this);
            if (Model != null)
                OnModelChanged();
        }

        protected virtual void OnEnable()
        {
            if (Model != null)
            {
                Model.AddObserver(this);
                OnModelChanged();
            }
        }

        protected virtual void OnDisable()
        {
            if (Model != null)
                Model.RemoveObserver(this);
        }

        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }

        public void OnChanged(IObservable model)
        {
            OnModelChanged();
        }

        protected abstract void OnModelChanged();
    }
}
