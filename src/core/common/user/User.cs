/*
 * User profile data plus UserStats, both plain holders filled by reading a Pack in sequence.
 * User.deserialize reads the username, then the id, then the nested stats block. UserStats reads
 * the payment count, revenue, three country strings, the session count and a long value. The reads
 * carry no field names, so their order must match the order the data was written. Email, key,
 * joining date, score, level, xp and termsAccepted are never read there and keep their defaults
 * until set.
 */
using com.galmetia.types;
using com.galmetia.utils.serialization;

namespace core.common.user
{
    public class User
    {
        protected int _id;
        /// <summary>
        /// Starts null, unlike _timeInGame in UserStats, which is created up front.
        /// </summary>
        protected VGLong _joiningDate;
        protected string _username = string.Empty;
        protected string _email = string.Empty;
        /// <summary>
        /// Defaults to "0", not empty, until a key is assigned.
        /// </summary>
        protected string _key = "0";
        private bool _termsAccepted = false;
        protected int _score;
        protected int _level;
        protected int _xp;
        protected UserStats _userStats = new UserStats();

        public User() { }

        public virtual void deserialize(Pack pack)
        {
            username = pack.getUTF();
            id = pack.getInt();
            // Stats are parsed into the existing instance, so a reference taken from userStats
            // earlier stays current.
            _userStats.deserialize(pack);
        }

        public string username { get { return _username; } set { _username = value; } }

        public string email { get { return _email; } set { _email = value; } }

        public string key { get { return _key; } set { _key = value; } }

        public VGLong joiningDate { get { return _joiningDate; } set { _joiningDate = value; } }

        public int score { get { return _score; } set { _score = value; } }

        public int id { get { return _id; } set { _id = value; } }

        public int level { get { return _level; } set { _level = value; } }

        public int xp { get { return _xp; } set { _xp = value; } }

        public bool termsAccepted { get { return _termsAccepted; } set { _termsAccepted = value; } }

        public UserStats userStats { get { return _userStats; } }
    }

    public class UserStats
    {
        private int _numPayments;
        private float _totalRevenue;
        private string _registrationCountry = string.Empty;
        private string _residenceCountry = string.Empty;
        private string _lastLoginCountry = string.Empty;
        private int _sessionsCount;
        private VGLong _timeInGame = new VGLong();

        public UserStats() { }

        public void deserialize(Pack pack)
        {
            _numPayments = pack.getInt();
            _totalRevenue = pack.getFloat();
            _registrationCountry = pack.getUTF();
            _residenceCountry = pack.getUTF();
            _lastLoginCountry = pack.getUTF();
            _sessionsCount = pack.getInt();
            // getLong fills the existing VGLong rather than returning a new one.
            pack.getLong(_timeInGame);
        }

        public int numPayments { get { return _numPayments; } set { _numPayments = value; } }

        public float totalRevenue { get { return _totalRevenue; } set { _totalRevenue = value; } }

        /// <summary>
        /// The country, session and time values have no setters, so only deserialize changes them.
        /// </summary>
        public string lastLoginCountry { get { return _lastLoginCountry; } }

        public int sessionsCount { get { return _sessionsCount; } }

        public VGLong timeInGame { get { return _timeInGame; } }
    }
}
