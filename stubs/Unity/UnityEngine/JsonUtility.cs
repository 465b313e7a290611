// Stand-in for UnityEngine.JsonUtility: reads JSON into an object's fields with System.Text.Json.
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, _options);
        }
    }
}
