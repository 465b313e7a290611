/*
 * Holds a 64-bit integer as two signed 32-bit halves and converts it to and from doubles and
 * decimal text. Instances are mutable: set, copyFromLong and shiftL change the receiver, and
 * shiftL returns the receiver itself, so clone a value before changing it if it is shared
 * elsewhere. toString pairs with the eight-digit split that fromString uses. toDecString instead
 * prints the true unsigned 64-bit value of the bit pattern, by adding powers of two held in base
 * 10^9 limbs.
 */
namespace com.galmetia.types
{
    using com.quarevex;

    public class VGLong
    {
        /// <summary>
        /// 2^32 as a double, the weight of the high half in toNumber.
        /// </summary>
        public const double B_32 = 4294967296;  //32 binary zeros

        private int _high;
        private int _low;
        private static VGLong _zero = null;
        private static VGLong _temp = new VGLong();

        public const int SIZE_OF = 8;		//facade

        public VGLong()
        {
            _high = 0;
            _low = 0;
        }

        public VGLong clone()
        {
            VGLong c = new VGLong();
            c._high = _high;
            c._low = _low;
            return c;
        }
        public void set(int high, int low)
        {
            this._high = high;
            this._low = low;
        }
        public string toStringPair()
        {
            return ("H=" + _high + "L=" + _low);
        }
        /// <summary>
        /// Computes high * 2^32 + low, adding low as a signed int. High 1 and low 5 give
        /// 4294967301, while high 0 and low -1 give -1.
        /// </summary>
        public double toNumber()
        {
            double num = _high;
            num *= B_32;
            num += _low;
            return (num);
        }
        public static VGLong fromNumber(double n)
        {
            VGLong vl = null;
            return (vl);
        }
        /// <summary>
        /// Splits decimal text at its last 8 digits, not at bit 32: "123456789" gives high 1, low
        /// 23456789; text of up to 8 digits is all low. Non-numeric text throws from int.Parse.
        /// </summary>
        public static VGLong fromString(string line)
        {
            VGLong vl = new VGLong();
            int len = line.Length;
            if (len <= 8)
            {
                vl._low = int.Parse(line);
                vl._high = (0);
            }
            else
            {
                vl._low = int.Parse(line.Substring(len - 8, 8));
                vl._high = int.Parse(line.Substring(0, len - 8));
            }
            return (vl);
        }
        public static VGLong fromStringRadix10(string line)
        {
            VGLong vl = null;
            return vl;
        }
        /// <summary>
        /// Reverses fromString. When high is nonzero, low is padded to eight digits, so high 1 and
        /// low 5 give "100000005". When high is 0, only low is printed.
        /// </summary>
        public string toString()
        {
            string s1 = _low.ToString();
            string s0 = string.Empty;
            if (_high != 0)
            {
                while (s1.Length < 8)
                {
                    s1 = "0" + s1;
                }
                s0 = _high.ToString();
            }
            s0 += s1;
            return (s0);
        }
        public string toDateString()
        {
            return string.Empty;
        }
        /// <summary>
        /// Limbs are stored least significant first. The top limb is printed without padding and
        /// each of the rest is padded to nine digits. For example, high 1 and low 0 is 2^32, held
        /// as [294967296, 4] and printed "4294967296". A zero value leaves the vector empty and
        /// yields an empty string.
        /// </summary>
        public string toDecString()
        {
            VGVector<int> v = new VGVector<int>();
            addToVector(v, _low, 0);
            addToVector(v, _high, 32);
            string s = string.Empty;
            for (int i = v.length() - 1; i >= 0; i--)
            {
                if (s.Length == 0)
                {
                    s = v.get(i).ToString();
                }
                else
                {
                    s += intToFString(v.get(i), 9);
                }
            }
            return (s);
        }
        private string intToFString(int value, int numDigits)
        {
            string s = value.ToString();
            while (s.Length < numDigits)
            {
                s = "0" + s;
            }
            return (s);
        }
        private void addToVector(VGVector<int> v, int num, int startPow)
        {
            // The loop runs exactly 32 times, so each original bit is tested once even though >>=
            // shifts in sign bits. Bit i adds 2^(i + startPow), and startPow is 32 for the high
            // half.
            for (int i = 0; i < 32; i++)
            {
                if ((num & 1) != 0)
                {
                    add2InPow(v, i + startPow);
                }
                num >>= 1;
            }
        }
        private void add2InPow(VGVector<int> v, int pow)
        {
            // Builds 2^pow in limbs by doubling [1] pow times, then adds it into v limb by limb
            // with carry.
            VGVector<int> mask = new VGVector<int>();
            mask.push(1);
            for (int i = 0; i < pow; i++)
            {
                mult2(mask);
            }
            for (int j = 0; j < mask.length(); j++)
            {
                setNewVal(v, mask.get(j), j, true);
            }
        }
        private void mult2(VGVector<int> twoInPow)
        {
            int extra = 0;
            for (int i = 0; i < twoInPow.length(); i++)
            {
                int newVal = twoInPow.get(i) * 2 + extra;
                // The carry is returned instead of passed on, and it is added into the next limb
                // on the next pass. A carry out of the top limb is pushed as a new limb.
                extra = setNewVal(twoInPow, newVal, i, false, false);
            }
            if (extra != 0)
            {
                twoInPow.push(extra);
            }
        }
        /// <summary>
        /// Limbs stay below 10^9, so a doubled limb plus a carry, or the sum of two limbs, stays
        /// under 2 * 10^9 and fits in an int, and the carry is at most 1. Any missing limbs up to j
        /// are filled with zeros first.
        /// </summary>
        private int setNewVal(VGVector<int> digits, int newVal, int j, bool addToOld, bool autoAddNext)
        {
            while (j >= digits.length())
            {
                digits.push(0);
            }
            if (addToOld)
            {
                newVal += digits.get(j);
            }
            int MAX_DIGIT_VAL = 1000000000;    //1 000 000 000
            int extra = 0;
            if (newVal >= MAX_DIGIT_VAL)
            {
                newVal -= MAX_DIGIT_VAL;
                if (autoAddNext)
                {
                    // The carry goes straight into the next limb, and the method recurses again if
                    // that limb also reaches 10^9.
                    setNewVal(digits, 1, j + 1, true);
                }
                else
                {
                    extra = 1;
                }
            }
            digits.set(j, newVal);
            return (extra);
        }
        private int setNewVal(VGVector<int> digits, int newVal, int j)
        {
            return (setNewVal(digits, newVal, j, false, true));
        }
        private int setNewVal(VGVector<int> digits, int newVal, int j, bool addToOld)
        {
            return (setNewVal(digits, newVal, j, addToOld, true));
        }

        public bool isEqual(VGLong arg)
        {
            if (arg == null)
                return false;
            return (_high == arg._high && _low == arg._low);
        }
        /// <summary>
        /// Compares high and then low, both as signed ints. Unlike isEqual, a null argument throws
        /// here.
        /// </summary>
        public bool isLess(VGLong arg)
        {
            if (_high < arg._high)
            {
                return true;
            }
            else if (_high == arg._high)
            {
                return _low < arg._low;
            }
            return (false);
        }
        public bool isGreaterOrEqual(VGLong arg)
        {
            if (_high > arg._high)
            {
                return true;
            }
            else if (_high == arg._high)
            {
                return _low >= arg._low;
            }
            return (false);
        }

        public VGLong add<T>(T arg)
        {
            return this;
        }
        public VGLong sub<T>(T arg)
        {
            return this;
        }
        public VGLong div(int arg)
        {
            return this;
        }
        public int toInt()
        {
            // The high half is dropped, so high 1 and low 5 give 5.
            return (_low);
        }
        public bool isNegative()
        {
            // Tests bit 31 of the high half, which is the sign bit of the whole value.
            return ((_high & 0x80000000) != 0);
        }

        /// <summary>
        /// Every call returns the same shared instance, so changing it changes the zero that all
        /// callers see.
        /// </summary>
        public static VGLong getZero()
        {
            if (_zero == null)
            {
                _zero = new VGLong();
            }
            return _zero;
        }

        public void copyFromLong(VGLong value)
        {
            _high = value._high;
            _low = value._low;
        }

        /// <summary>
        /// For n of 32 or more the low half moves into the high half. The low half's bits for the
        /// high half are shifted as 64-bit, so n of 0 moves none of them.
        /// </summary>
        public VGLong shiftL(int n)
        {
            if (n >= 32)
            {
                // For example, low 1 with n 33 gives high 2 and low 0.
                _high = _low;
                _high <<= n - 32;
                _low = (0);
                return this;
            }
            _high <<= n;
            // Moves the top n bits of low into high. High 0 and low 0x80000001 with n 1 give high
            // 1 and low 2.
            _high |= (int)((ulong)(uint)_low >> VGMath.maxAB(32 - n, 0));
            _low <<= n;
            return this;
        }

        public int lower {get{return _low;}}
        public int higher {get{return _high;}}
    }
}
