/*
 * Implements IJsonSerializer by handing objects and JSON text straight to Newtonsoft Json.NET's
 * JsonConvert, with no settings passed on either call.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace FishNet.Quarito.JWT
{
    // Default serializer
    public class DefaultJsonSerializer : IJsonSerializer
    {
        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
