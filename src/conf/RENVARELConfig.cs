using com.galmetia.app.client;
using com.galmetia.app.stores;

namespace conf
{
    /*
     * Config содержит в себе информацию об используемых платформами магазинах и серверах.
     */
    public class RENVARELConfig : Config
    {
        private const string LOCAL_SERVER_URL = "http://localhost:8080/card-game/request";
        private const string RELEASE_SERVER_URL = "https://game-server.example/";
        private const string DEFAULT_TEST_SERVER_URL = RELEASE_SERVER_URL + "test-default";
        private const string RELEASE_TEST_SERVER_URL = RELEASE_SERVER_URL + "test-release";
        private const string MASTER_SERVER_URL = "";

        //ЕСЛИ ВЫ УПАЛИ ПРИ КОНСТРУКТОРЕ - ПОПРОБУЙТЕ ПОМЕНЯТЬ VERSION_INT, ДЛЯ КЛИЕНТ НЕ МОЖЕТ НАЙТИ СЕРВЕР С ВЕРСИЕЙ 3.2.3.2
        private const string VERSION = "v3.2.3.2";
        private const int VERSION_INT = 3232;

        public RENVARELConfig()
        {
            //Поддерживаемые магазины
            supportStore(StoreID.APPLE_IOS_APP_STORE, new AppleIOSStoreConfig());
            supportStore(StoreID.GOOGLE_PLAY_STORE, new GooglePlayStoreConfig());
        }

        public override void init()
        {
            base.init();

            // The master server is set to the release URL; the test URLs are not used here.
            _masterHTTPServer = RELEASE_SERVER_URL;
            _localHTTPServer = LOCAL_SERVER_URL;

            appVersion = VERSION;
            appVersionInt = VERSION_INT;
        }
    }
}
