// Stand-in for Sirenix.OdinInspector.BoxGroupAttribute (Odin Inspector): groups fields in a box in the
// inspector. Editor-only, so it only keeps its arguments.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true)]
    public sealed class BoxGroupAttribute : Attribute
    {
        public readonly string GroupId;
        public readonly bool ShowLabel;
        public BoxGroupAttribute(string group = "_DefaultBoxGroup", bool showLabel = true)
        {
            GroupId = group; ShowLabel = showLabel;
        }
    }
}
