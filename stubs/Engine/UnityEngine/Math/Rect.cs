// Stand-in for UnityEngine.Rect (Unity engine): the members the game's scripts use.
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace UnityEngine
{
    // A rectangle given by its minimum corner (x, y) and its size.
    // [DataContract] keeps Newtonsoft.Json to the four fields, leaving out the size property.
    [Serializable, DataContract]
    public struct Rect
    {
        [DataMember] public float x;
        [DataMember] public float y;
        [DataMember] public float width;
        [DataMember] public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public Vector2 size
        {
            get => new Vector2(width, height);
            set { width = value.x; height = value.y; }
        }

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
    }
}
