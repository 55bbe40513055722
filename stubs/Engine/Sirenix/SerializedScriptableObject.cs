// Stand-in for Sirenix.OdinInspector.SerializedScriptableObject (Odin Inspector and Serializer): a
// ScriptableObject whose [OdinSerialize] fields are serialized by Odin. Here they are read from the
// same JSON the asset is loaded from (JsonUtility.FromJsonOverwrite): a JSON member named like an
// [OdinSerialize] field is read into that field, by Unity's field rules for what it holds.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sirenix.Serialization;
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public abstract class SerializedScriptableObject : ScriptableObject
    {
        /// <summary>The JSON members that are not Unity-serialized fields, kept for the Odin fields.</summary>
        [JsonExtensionData] private IDictionary<string, JToken> odinSerializationData;

        [OnDeserialized]
        private void ReadOdinFields(StreamingContext context)
        {
            if (odinSerializationData == null) return;
            for (var t = GetType(); t != null && t != typeof(SerializedScriptableObject); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsDefined(typeof(OdinSerializeAttribute), true) && odinSerializationData.TryGetValue(f.Name, out var token))
                        f.SetValue(this, JsonUtility.FromJson(token.ToString(Formatting.None), f.FieldType));
            odinSerializationData = null;
        }
    }
}
