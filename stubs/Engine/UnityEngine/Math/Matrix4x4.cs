// Stand-in for UnityEngine.Matrix4x4 (Unity engine): the game's scripts only name the type.
using System;

namespace UnityEngine
{
    // Entries are named m<row><column>, as in Unity.
    [Serializable]
    public struct Matrix4x4
    {
        public float m00, m10, m20, m30;
        public float m01, m11, m21, m31;
        public float m02, m12, m22, m32;
        public float m03, m13, m23, m33;
    }
}
