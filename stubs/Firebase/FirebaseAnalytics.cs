// Stand-in for Firebase Analytics: there is no analytics service here, so each event and its
// parameters are written to stdout.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Debug.Log("Analytics event " + name + ": " + string.Join<Parameter>(", ", parameters));
        }
    }

    public class Parameter
    {
        string name;
        long value;

        public Parameter(string parameterName, long parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }

        public override string ToString()
        {
            return name + " = " + value;
        }
    }
}
