// Stand-in for Firebase Analytics (Firebase.Analytics): prints each event with its parameters.
using System;
using System.Globalization;

namespace Firebase.Analytics
{
    public class Parameter
    {
        private readonly string _name;
        private readonly string _value;

        public Parameter(string parameterName, string parameterValue)
        {
            _name = parameterName;
            _value = parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
            : this(parameterName, parameterValue.ToString(CultureInfo.InvariantCulture))
        {
        }

        public Parameter(string parameterName, double parameterValue)
            : this(parameterName, parameterValue.ToString(CultureInfo.InvariantCulture))
        {
        }

        public override string ToString()
        {
            return _name + "=" + _value;
        }
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            // This stub only writes the event name and its name=value parameters to the console,
            // whereas Firebase Analytics records the event for upload instead of printing it.
            Console.WriteLine("[analytics] " + name + (parameters.Length > 0 ? " " + string.Join(", ", (object[])parameters) : ""));
        }
    }
}
