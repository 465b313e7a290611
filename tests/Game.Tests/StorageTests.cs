/*
 * Checks that shared-object values survive a flush and reload, and that complex keys are built
 * with the correct layout.
 */
using System.IO;
using com.quarevex.data;
using core.online.auth.key;
using com.galmetia.utils.serialization;
using Xunit;

namespace GameTests
{
    [Collection("Game")]
    public class StorageTests
    {
        [Fact]
        public void SharedObjectSavedIsLoadedByAFreshInstance()
        {
            // A fresh temp folder per run keeps the saved file apart from other runs and from real
            // data.
            UnityEngine.Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
            var saved = new VGSharedObject("test.dat");
            saved.saveInt("SFX_VOL", 40);
            saved.saveString("key", "1-abc");
            saved.flush();

            // A second instance reads the file written by flush, so the assertions test
            // persistence rather than in-memory state.
            var loaded = new VGSharedObject("test.dat");
            Assert.Equal(40, loaded.loadInt("SFX_VOL"));
            Assert.Equal("1-abc", loaded.loadString("key"));
            Assert.False(loaded.hasKey("missing"));
        }

        [Fact]
        public void ComplexKeyHasTheRealmAndTheUserWhenSet()
        {
            // A zero second argument is left out of the key, while 7 is put in front of it.
            Assert.Equal("3-ab", ComplexKey.generate(3, 0, "ab"));
            Assert.Equal("7-3-ab", ComplexKey.generate(3, 7, "ab"));

            var pack = new Pack();
            pack.putUTF("key").putInt(12).putInt(0);
            // Rewinding lets generateFromBytes read from the start. The string key, 12 and 0 give
            // 12-key, the same layout as the first assertion.
            pack.setPosition(0);
            Assert.Equal("12-key", ComplexKey.generateFromBytes(pack));
        }
    }
}
