/*
 * Checks the Pack byte buffer. It covers big-endian reads in order, UTF strings with a two-byte
 * length prefix, the exception when reading past the end, sub-packs from getPack, and a
 * little-endian round trip. MemoryStreamBytes copies a written pack out byte by byte, so it can be
 * read again through a new Pack.
 */
using System.IO;
using com.galmetia.utils.serialization;
using Xunit;

namespace GameTests
{
    public class PackTests
    {
        [Fact]
        public void ReadsBigEndianValuesInOrder()
        {
            var pack = new Pack(new byte[] {
                0x01, 0x02, 0x03, 0x04,                         // int
                0xFF, 0xFE,                                     // short -2
                0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x02, // long
                0x3F, 0xC0, 0x00, 0x00,                         // float 1.5
                0x01, 0x00,                                     // two booleans
                0x00, 0x02, 0x68, 0x69 });                      // UTF "hi"

            // Each get moves the position past what it read, so the reads must follow the byte
            // layout. A bytesAvailable of 0 shows nothing was left over.
            Assert.Equal(0x01020304, pack.getInt());
            Assert.Equal(-2, pack.getShort());
            Assert.Equal(0x0000000100000002L, pack.getLong());
            Assert.Equal(1.5f, pack.getFloat());
            Assert.True(pack.getBoolean());
            Assert.False(pack.getBoolean());
            Assert.Equal("hi", pack.getUTF());
            Assert.Equal(0, pack.bytesAvailable);
        }

        [Fact]
        public void UtfIsPrefixedWithItsByteLengthAndReadsBack()
        {
            var written = new Pack();
            written.putUTF("héllo ж").putInt(7);

            var read = new Pack(new MemoryStreamBytes(written).bytes);
            // "héllo ж" has 7 characters but 9 UTF-8 bytes, since é and ж take two bytes each. The
            // prefix therefore reads 9.
            Assert.Equal(9, read.getShort());
            // Rewinding lets getUTF read the length prefix itself.
            read.setPosition(0);
            Assert.Equal("héllo ж", read.getUTF());
            Assert.Equal(7, read.getInt());
        }

        [Fact]
        public void ReadingPastTheEndFails()
        {
            var pack = new Pack(new byte[] { 0x00, 0x01 });
            // Only two bytes are there and an int needs four.
            Assert.Throws<EndOfStreamException>(() => pack.getInt());
        }

        [Fact]
        public void ACopiedPackAndALittleEndianLongReadBack()
        {
            var pack = new Pack(new byte[] { 0x00, 0x00, 0x00, 0x07, 0x00, 0x00, 0x00, 0x09 });
            pack.getInt();
            // After the first int the position is 4. getPack(4) takes the next four bytes as its
            // own pack, whose int is 9.
            Assert.Equal(9, pack.getPack(4).getInt());

            var little = new Pack(false);
            little.putLong(0x0102030405060708L);
            // Writing left the position at the end, so it is rewound before reading.
            little.setPosition(0);
            Assert.Equal(0x0102030405060708L, little.getLong());
        }

        /// <summary>
        /// The bytes a Pack holds, read back through its own API.
        /// </summary>
        private class MemoryStreamBytes
        {
            public readonly byte[] bytes;

            public MemoryStreamBytes(Pack pack)
            {
                // Copying moves the given pack's position to its end; getLength gives the full
                // written size, whatever position the pack was at.
                int length = pack.getLength();
                pack.setPosition(0);
                bytes = new byte[length];
                for (int i = 0; i < length; i++)
                    bytes[i] = pack.getUnsignedByte();
            }
        }
    }
}
