/*
 * Feeds hand-built status-8 replies through a login request and checks where the URL for key 1
 * ends up. The URL should be saved both in memory and in storage, unless the real status
 * redirects. A finally block restores the stored URL for later tests.
 */
using com.galmetia.net.requests;
using com.galmetia.net.updatableUrl;
using com.galmetia.utils.serialization;
using game.actions.login;
using Xunit;

namespace GameTests
{
    [Collection("Game")]
    public class UrlUpdateTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit set up the shared game before these tests run.
        /// </summary>
        public UrlUpdateTests(GameFixture game)
        {
        }

        /// <summary>
        /// A reply with status 8 to an MMO action (URL key 1): real status 0 (a custom message),
        /// one URL for key 1, the realm id, then the message.
        /// </summary>
        private static void Reply(int realStatus, string url)
        {
            var pack = new Pack();
            // The bytes are status 8, a 0, the real status, then one URL entry for key 1. The
            // realm id 5 and an empty message follow.
            pack.putByte(8).putByte(0).putByte(realStatus).putByte(1).putByte(1).putUTF(url).putShort(5).putUTF("");
            pack.setPosition(0);
            // Handing the pack to onRespond makes the login action process it as if the server had
            // sent it.
            new Request(new RequestParameterList(), false, 0, new LoginAsGuestAction()).onRespond(pack);
        }

        private static string Stored(int key)
        {
            // A newly loaded container reads what was persisted, independent of the in-memory
            // saved URLs.
            var stored = new KeyUrlContainer("default");
            stored.load();
            return stored.getUrl(key);
        }

        [Fact]
        public void AnUrlUpdateIsSavedUnlessTheRealStatusRedirects()
        {
            try
            {
                Reply(0, "http://localhost:8081/updated");
                Assert.Equal("http://localhost:8081/updated", UpdatableUrlAction.getSavedUrls().getUrl(1));
                Assert.Equal("http://localhost:8081/updated", Stored(1));

                // With real status 14 the new URL must not reach storage, so the earlier value
                // remains.
                Reply(14, "http://localhost:8082/redirected");
                Assert.Equal("http://localhost:8081/updated", Stored(1));
            }
            finally
            {
                // Key 1 is cleared and dontSave set back to false before saving. Otherwise the
                // updated URL would leak into later tests.
                var saved = UpdatableUrlAction.getSavedUrls();
                saved.put(1, "");
                saved.dontSave = false;
                saved.save();
            }
        }
    }
}
