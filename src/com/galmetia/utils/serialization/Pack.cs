/*
 * Reads and writes primitives, strings and nested packs in one growable in-memory stream,
 * big-endian by default or little-endian after setEndian. A BinaryReader and a BinaryWriter share
 * that stream and its position, so after writing, setPosition(0) is needed before reading back.
 * Big-endian integers go through byte-by-byte helpers: reads come straight from the stream's
 * backing array, and writes go through a static eight-byte scratch buffer. Floats and doubles
 * travel as their bit patterns in int and long form. Strings carry a 16-bit length prefix and
 * vectors a 16-bit count prefix.
 */
using System;

using System.IO;
using com.quarevex.geom;
using com.galmetia.types;
using com.quarevex;

namespace com.galmetia.utils.serialization
{
    public class Pack
    {
        /// <summary>
        /// debug reads and writes a static field, so setting it on one Pack changes it for every
        /// Pack. While it is true, shiftBack does nothing.
        /// </summary>
        public bool debug
        {
            get { return _debug; }
            set { _debug = value; }
        }

        private static bool _debug = false;

        private const int DEFAULT_ALLOC_SIZE = 16;
        private MemoryStream _byteBuffer;

        private BinaryReader _reader;
        private BinaryWriter _writer;
        private Boolean _isBigEndian = true;

        /// <summary>
        /// Scratch space for big-endian writes, shared by all instances; putBigEndianBytes fills it
        /// and writes it out in one step.
        /// </summary>
        private static byte[] bytes8 = new byte[8];

        public Pack()
        {
            init(DEFAULT_ALLOC_SIZE, true);
        }

        public Pack(Boolean isBigEndian)
        {
            init(DEFAULT_ALLOC_SIZE, isBigEndian);
        }

        /// <summary>
        /// The bytes are written and the stream rewound, so the new pack reads them from the start.
        /// </summary>
        public Pack(byte[] bytes)
        {
            init(bytes.Length, true);
            _writer.Write(bytes);
            _byteBuffer.Position = 0;
        }

        public Pack(int preallocSize)
        {
            init(preallocSize, true);
        }

        /// <summary>
        /// Writes at the current position, not from zero, then rewinds to the start for reading.
        /// Bytes already beyond the written range are kept.
        /// </summary>
        public void setBytes(byte[] bytes)
        {
            _writer.Write(bytes);
            _byteBuffer.Position = 0;
        }

        private void init(int preallocSize, Boolean isBigEndian)
        {
            _byteBuffer = new MemoryStream(preallocSize);
            _reader = new BinaryReader(_byteBuffer);
            _writer = new BinaryWriter(_byteBuffer);
            _isBigEndian = isBigEndian;
        }

		/// <summary>
		/// Bytes from the position to the end of the data; reading more than this throws.
		/// </summary>
		public int bytesAvailable
		{
			get
			{
				return (int)(this._byteBuffer.Length - this._byteBuffer.Position);
			}
		}

        public Boolean getBoolean()
        {
            return _reader.ReadBoolean();
        }

        /// <summary>
        /// ReadBigEndianBytes gives the four bytes as a non-negative Int64, and the int cast keeps
        /// the low 32 bits, so 0xFFFFFFFE comes back as -2.
        /// </summary>
        public int getInt()
        {
            if (_isBigEndian)
            {
                return (int)ReadBigEndianBytes(4);
            }
            return _reader.ReadInt32();
        }

        /// <summary>
        /// The same four bytes as getInt, reinterpreted, so -2 reads as 4294967294.
        /// </summary>
        public uint getUnsignedInt()
        {
            return (uint)getInt();
        }

		public void setPosition(int newPosition)
		{
			this._byteBuffer.Position = newPosition;
		}
		
		public int getPosition()
		{
			return (int) this._byteBuffer.Position;
		}
		
		public int getLength()
		{
			return (int) this._byteBuffer.Length;
		}
		
		public void setLength(long newLength)
		{
			this._byteBuffer.SetLength(newLength);
		}

        /// <summary>
        /// In big-endian order the four bytes are read as an int and their bits reused as a float,
        /// matching putFloat.
        /// </summary>
        public float getFloat()
        {
            if (_isBigEndian)
            {
                return BitConverter.ToSingle(BitConverter.GetBytes(getInt()), 0);
            }
            return _reader.ReadSingle();
        }

        public double getDouble()
        {
            if (_isBigEndian)
            {
                return BitConverter.Int64BitsToDouble(ReadBigEndianBytes(8));
            }
            return _reader.ReadDouble();
        }

		/// <summary>
		/// Only the exact little-endian name selects little-endian; any other string means
		/// big-endian.
		/// </summary>
		public void setEndian(String endian) {
			this._isBigEndian = !(endian.CompareTo(Endian._LITTLE_ENDIAN) == 0);
		}
		
		public String getEndian() {
			return this._isBigEndian ? Endian._BIG_ENDIAN : Endian._LITTLE_ENDIAN;
		}

        public short getShort()
        {
            if (_isBigEndian)
            {
                return (short)ReadBigEndianBytes(2);
            }
            return _reader.ReadInt16();
        }

        public String getUTF()
        {
            return getUTFBytes(getShort());
        }

        /// <summary>
        /// Reads chars until the position has advanced size bytes. The reader decodes UTF-8, so one
        /// char may take several bytes, as "é" takes two.
        /// </summary>
        public String getUTFBytes(int size)
        {
            int startPosition = getPosition();
            string result = string.Empty;

            while (getPosition() < startPosition + size)
            {
                result += _reader.ReadChar();
            }

            return result;
        }

        public SByte getByte()
        {
            return _reader.ReadSByte();
        }

        public byte getUnsignedByte()
        {
            return _reader.ReadByte();
        }

        /// <summary>
        /// Fills result, or a new VGLong when it is null, with two 32-bit reads taken in stream
        /// order.
        /// </summary>
        public VGLong getLong(VGLong result)
        {
            if (result == null)
            {
                result = new VGLong();
            }
            result.set((Int32)getUnsignedInt(), (Int32)getUnsignedInt());
            return result;
        }

        /// <summary>
        /// Copies up to length bytes from the current position into a new pack and moves this pack
        /// past them.
        /// </summary>
        public Pack getPack(int length)
        {
            Pack pack = new Pack(length);

            // putPack caps length at the bytes that remain, and the position moves by the bytes
            // actually copied. The new pack is rewound so that it reads from its start.
            pack.putPack(this, (Int32)_byteBuffer.Position, length);
            this.setPosition(this.getPosition() + pack.getLength());
            pack.setPosition(0);

            return pack;
        }

        /// <summary>
        /// Reads a 16-bit count, then that many ints; a negative count gives an empty vector.
        /// </summary>
        private VGVector<int> getIntVector()
        {
            int length = getShort();
            VGVector<int> v = new VGVector<int>();
            for (int i = 0; i < length; i++)
            {
                v.push(getInt());
            }
            return v;
        }

        /// <summary>
        /// Same layout as getIntVector, with each value read as a float and kept as a double.
        /// </summary>
        private VGVector<double> getFloatVector()
        {
            int length = getShort();
            VGVector<double> v = new VGVector<double>();
            for (int i = 0; i < length; i++)
            {
                v.push(getFloat());
            }
            return v;
        }


        public Pack putBoolean(Boolean value)
        {
            _writer.Write(value);
            return this;
        }

        /// <summary>
        /// Takes an Int64 but writes only its low four bytes in either order, so putUnsignedInt can
        /// pass values up to 0xFFFFFFFF.
        /// </summary>
        public Pack putInt(Int64 value)
        {
            if (_isBigEndian)
            {
                return putBigEndianBytes(value, 4);
            }
            _writer.Write((Int32)value);
            return this;
        }

        public Pack putUnsignedInt(uint value)
        {
            return this.putInt(value);
        }

		/// <summary>
		/// The value is narrowed to float and its bit pattern goes out as an int, so the endian
		/// setting applies to it as well.
		/// </summary>
		public Pack putFloat(double value) {
            return putInt(BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0));
		}
		
		/// <summary>
		/// The double's 64-bit pattern is written through putLong, so getDouble reads it back in
		/// the same order.
		/// </summary>
		public Pack putDouble(double value) {
			return this.putLong(BitConverter.DoubleToInt64Bits(value));
		}
		
		public Pack putShort(Int16 value) {
			if(_isBigEndian) {
				return putBigEndianBytes(value, 2);
			}
			_writer.Write(value);
			return this;
		}
		
		public Pack putShort(Int32 value) {
            return putShort((Int16)value);
		}
		
		/// <summary>
		/// Writes the chars in the writer's encoding with no prefix; putUTF adds the prefix.
		/// </summary>
		public Pack putUTFBytes(String value) {
			char[] charsArray = value.ToCharArray();
            _writer.Write(charsArray);
			return this;
		}
		
		/// <summary>
		/// The prefix is the byte length of the encoded text that putUTFBytes writes.
		/// </summary>
		public Pack putUTF(String value) {
			return this.putShort(System.Text.Encoding.UTF8.GetByteCount(value)).putUTFBytes(value);
		}
		
		public Pack putByte(Char value) {
			_writer.Write((byte)value);
			return this;
		}
		
		/// <summary>
		/// The Int32 goes through Char to a byte, so only its low 8 bits are written: 300 writes
		/// 44.
		/// </summary>
		public Pack putByte(Int32 value) {
			return putByte((Char) value);
		}
		
		/// <summary>
		/// Copies from the source's backing array rather than through its reader, so the source's
		/// position is neither used nor moved. length is capped at what lies after offset.
		/// </summary>
		public Pack putPack(Pack pack, Int32 offset, Int32 length) {
			int availableBytes = pack.getLength() - offset;
			if (length > availableBytes) {
				length = availableBytes;
			}
            _writer.Write(pack._byteBuffer.GetBuffer(), offset, length);
			return this;
		}
		
		/// <summary>
		/// The count goes out as a 16-bit short, followed by each value; getIntVector reads this
		/// layout back.
		/// </summary>
		private Pack putIntVector(VGVector<int> v) {
			int length = v.getLength();
			this.putShort(length);
			for (int i = 0; i < length; i++) {
				this.putInt(v.get(i));
			}
			return this;
		}
	
		private Pack putFloatVector(VGVector<double> v) {
			int length = v.getLength();
			this.putShort(length);
			for (int i = 0; i < length; i++) {
				this.putFloat(v.get(i));
			}
			return this;
		}

        /// <summary>
        /// Steps the position back by the size PrimitiveType.getSizeOf gives for type, so that
        /// value can be read again.
        /// </summary>
        public void shiftBack(int type){
            if (debug)
            {
                return;
            }
            int offset = PrimitiveType.getSizeOf(type);
            _byteBuffer.Position -= offset;
        }

        /// <summary>
        /// Only the first bytesCount bytes of the scratch buffer are written.
        /// </summary>
        Pack putBigEndianBytes(Int64 value, int bytesCount)
        {
            CopyToBigEndianBytes(value, bytesCount, bytes8, 0);
            _writer.Write(bytes8, 0, bytesCount);
            return this;
        }

        public Pack putLong(long value)
        {
            if (_isBigEndian)
            {
                putBigEndianBytes(value, 8);
            }
            else
            {
                _writer.Write(value);
            }
            return this;
        }

        /// <summary>
        /// Reads in the endian setting, as putLong writes.
        /// </summary>
        public Int64 getLong()
        {
            if (!_isBigEndian)
            {
                return _reader.ReadInt64();
            }
            return ReadBigEndianBytes(8);
        }

		public String toBytesString(String delimiter) {
            return string.Empty;
		}
		
		public String toString() {
			return _byteBuffer.ToString();
		}
		
		/// <summary>
		/// SetLength(0) also moves the position back to 0, so the pack starts empty for writing.
		/// </summary>
		public void clear() {
			this._byteBuffer.SetLength(0);
		}

        /// <summary>
        /// Builds the value most significant byte first: 0x01 0x02 gives 258. At most eight bytes
        /// fit in an Int64.
        /// </summary>
        protected Int64 ConvertEndianessFromBytes(byte[] buffer, Int64 startIndex, int bytesToConvert)
        {
            Int64 content = 0;

            for (int k = 0; k < bytesToConvert; k++)
            {
                content = (content << 8) | buffer[startIndex + k];
            }
            return content;
        }

        protected Int64 ReadBigEndianBytes(int bytesCount)
        {
            // Reads straight from the backing array, so the length is checked first.
            if (bytesCount > bytesAvailable)
            {
                throw new EndOfStreamException();
            }
            Int64 result = ConvertEndianessFromBytes(_byteBuffer.GetBuffer(), _byteBuffer.Position, bytesCount);
            _byteBuffer.Position += bytesCount;
            return result;
        }

        /// <summary>
        /// Writes the low bytes of value from the last index back to index, so 258 in two bytes
        /// becomes 0x01 0x02.
        /// </summary>
        protected void CopyToBigEndianBytes(Int64 value, int bytes, byte[] buffer, int index)
        {
            int n = index + bytes - 1;
            for (int b = 0; b < bytes; b++)
            {
                buffer[n - b] = (byte)(value & 0xFF);
                value >>= 8;
            }
        }
    }
}
