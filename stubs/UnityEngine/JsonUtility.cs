// Stands in for Unity's engine: JsonUtility over System.Text.Json (public instance fields only).
// Only the members that the game and its host call.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>Writes the public instance fields.</summary>
        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            JsonObject json = new JsonObject();
            foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                json[f.Name] = JsonSerializer.SerializeToNode(f.GetValue(obj), f.FieldType, options);
            return json.ToJsonString();
        }

        /// <summary>Makes a T without its constructor and fills the public fields that the JSON has; null for an empty text.</summary>
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return default(T);
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    object result = RuntimeHelpers.GetUninitializedObject(typeof(T));
                    foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                        if (doc.RootElement.TryGetProperty(f.Name, out JsonElement value))
                            f.SetValue(result, value.Deserialize(f.FieldType, options));
                    return (T)result;
                }
            }
            catch (Exception e) when (e is JsonException || e is InvalidOperationException)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }
}
