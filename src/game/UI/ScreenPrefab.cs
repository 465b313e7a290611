/*
 * A serializable pair linking a Screens value to a prefab name string, so lists of them can be
 * stored in serialized data.
 */
using System;
using game.scenes;

namespace game.UI {
    [Serializable]
    public class ScreenPrefab
    {
        public Screens Type;
        public string PrefabName;
    }
}
