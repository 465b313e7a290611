/*
 * Maps struct keys to values through a list of key/value elements edited on a ScriptableObject
 * asset. GetValue scans the list in order and returns the serialized default when no key matches.
 */
using UnityEngine;

namespace core.common
{
    public abstract class ScriptableModelElementBase<TKey, TValue>
        where TKey : struct
    {
        public TKey Key;
        public TValue Value;
    }

    public abstract class ScriptableListModelBase<TModel, TKey, TValue> :
        ScriptableObject
        where TModel : ScriptableModelElementBase<TKey, TValue>
        where TKey : struct
    {
        [SerializeField]
        private TValue _default;

        [SerializeField]
        private TModel[] _list;

        public TValue GetValue(TKey type)
        {
            foreach (var model in _list)
            {
                // Keys are compared by their ToString text, not by struct equality. The first
                // matching element wins, so later duplicates of a key are never reached.
                if (model.Key.ToString() == type.ToString())
                    return model.Value;
            }
            return _default;
        }
    }
}
