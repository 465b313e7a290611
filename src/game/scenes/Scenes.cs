namespace game.scenes {
    /// <summary>
    /// Constants for scene names.
    /// </summary>
    public class Scenes {
        /// <summary>
        /// Scene name of application main scene.
        /// </summary>
        public const string MAIN                = "MainScene";
        /// <summary>
        /// Names must match scenes in the build settings, because SceneController passes them
        /// straight to SceneManager.LoadScene.
        /// </summary>
        public const string BATTLE              = "BattleScene";
        public const string LOBBY               = "LobbyScene";
        public const string LOGIN               = "LoginScene";

        public const string COLLECTION_SCENE    = "CollectionScene";
        public const string PRELOADER           = "PreloaderScene";
    }
}
