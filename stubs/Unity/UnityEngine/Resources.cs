// Stand-in for UnityEngine.Resources: the game's assets are not here, so a load hands out a blank
// placeholder named after the asset's file name.
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return (T)Headless.Authoring.Asset(typeof(T), System.IO.Path.GetFileName(path));
        }

        /// <summary>
        /// Nothing is held that could be let go: the operation is done at once.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            var operation = new AsyncOperation();
            operation.Finish();
            return operation;
        }
    }
}
