// Stand-in for Sirenix.Serialization.OdinSerializeAttribute (Odin Inspector and Serializer): marks a
// field that Odin serializes where Unity would not (a dictionary, for one); SerializedScriptableObject
// loads such fields.
using System;

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class OdinSerializeAttribute : Attribute
    {
    }
}
