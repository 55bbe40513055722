// Stand-in for the Quantum SDK's fixed-point math (Photon.Deterministic: FP, FPVector2, FPVector3,
// FPQuaternion): 16.16 fixed point on a long. Plain arithmetic, no determinism guarantees; rotations
// go through UnityEngine's Quaternion so they match the engine's conventions.
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Photon.Deterministic
{
    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct FP : IEquatable<FP>, IComparable<FP>
    {
        public const int Precision = 16;
        const long One = 1L << Precision;

        /// <summary>The fixed-point value: the number times 65536.</summary>
        public long RawValue;

        public static FP FromRaw(long raw) => new FP { RawValue = raw };
        public static FP FromFloat_UNSAFE(float value) => new FP { RawValue = (long)Math.Round(value * (double)One) };
        public static FP FromDouble_UNSAFE(double value) => new FP { RawValue = (long)Math.Round(value * One) };

        public static FP _0 => FromRaw(0);
        public static FP _1 => FromRaw(One);
        public static FP _2 => FromRaw(2 * One);
        public static FP _0_50 => FromRaw(One / 2);
        public static FP MaxValue => FromRaw(long.MaxValue);
        public static FP MinValue => FromRaw(long.MinValue);

        public float AsFloat => RawValue / (float)One;
        public double AsDouble => RawValue / (double)One;
        /// <summary>The integer part, rounded down.</summary>
        public int AsInt => (int)(RawValue >> Precision);
        public long AsLong => RawValue >> Precision;

        public static implicit operator FP(int value) => FromRaw((long)value << Precision);
        public static explicit operator float(FP value) => value.AsFloat;
        public static explicit operator double(FP value) => value.AsDouble;
        public static explicit operator int(FP value) => value.AsInt;
        public static explicit operator long(FP value) => value.AsLong;

        public static FP operator +(FP a, FP b) => FromRaw(a.RawValue + b.RawValue);
        public static FP operator -(FP a, FP b) => FromRaw(a.RawValue - b.RawValue);
        public static FP operator -(FP a) => FromRaw(-a.RawValue);
        public static FP operator *(FP a, FP b) => FromRaw((long)(((Int128)a.RawValue * b.RawValue) >> Precision));
        public static FP operator /(FP a, FP b) =>
            b.RawValue == 0 ? (a.RawValue >= 0 ? MaxValue : MinValue) : FromRaw((long)(((Int128)a.RawValue << Precision) / b.RawValue));
        public static FP operator %(FP a, FP b) => FromRaw(a.RawValue % b.RawValue);

        public static bool operator ==(FP a, FP b) => a.RawValue == b.RawValue;
        public static bool operator !=(FP a, FP b) => a.RawValue != b.RawValue;
        public static bool operator <(FP a, FP b) => a.RawValue < b.RawValue;
        public static bool operator >(FP a, FP b) => a.RawValue > b.RawValue;
        public static bool operator <=(FP a, FP b) => a.RawValue <= b.RawValue;
        public static bool operator >=(FP a, FP b) => a.RawValue >= b.RawValue;

        public bool Equals(FP other) => RawValue == other.RawValue;
        public override bool Equals(object obj) => obj is FP other && Equals(other);
        public override int GetHashCode() => RawValue.GetHashCode();
        public int CompareTo(FP other) => RawValue.CompareTo(other.RawValue);
        public override string ToString() => AsFloat.ToString(CultureInfo.InvariantCulture);
    }

    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct FPVector2 : IEquatable<FPVector2>
    {
        public FP X;
        public FP Y;

        public FPVector2(FP x, FP y) { X = x; Y = y; }

        public static FPVector2 Zero => default;

        public FP SqrMagnitude => X * X + Y * Y;
        /// <summary>
        /// The root is taken in double and rounded back to raw, unlike Quantum's fixed-point square
        /// root, so the last raw bits can differ from Quantum's result.
        /// </summary>
        public FP Magnitude => FP.FromDouble_UNSAFE(Math.Sqrt(SqrMagnitude.AsDouble));

        public static FPVector2 operator +(FPVector2 a, FPVector2 b) => new FPVector2(a.X + b.X, a.Y + b.Y);
        public static FPVector2 operator -(FPVector2 a, FPVector2 b) => new FPVector2(a.X - b.X, a.Y - b.Y);
        public static FPVector2 operator -(FPVector2 a) => new FPVector2(-a.X, -a.Y);
        public static FPVector2 operator *(FPVector2 a, FP s) => new FPVector2(a.X * s, a.Y * s);
        public static FPVector2 operator *(FP s, FPVector2 a) => new FPVector2(a.X * s, a.Y * s);
        public static FPVector2 operator /(FPVector2 a, FP s) => new FPVector2(a.X / s, a.Y / s);
        public static bool operator ==(FPVector2 a, FPVector2 b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(FPVector2 a, FPVector2 b) => !(a == b);

        public bool Equals(FPVector2 other) => this == other;
        public override bool Equals(object obj) => obj is FPVector2 other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(X, Y);
        public override string ToString() => $"({X}, {Y})";
    }

    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct FPVector3 : IEquatable<FPVector3>
    {
        public FP X;
        public FP Y;
        public FP Z;

        public FPVector3(FP dx, FP dy, FP dz) { X = dx; Y = dy; Z = dz; }

        public static FPVector3 Zero => default;
        public static FPVector3 Up => new FPVector3(0, 1, 0);
        public static FPVector3 Forward => new FPVector3(0, 0, 1);

        public FPVector2 XZ => new FPVector2(X, Z);
        public FPVector2 XY => new FPVector2(X, Y);
        public FP SqrMagnitude => X * X + Y * Y + Z * Z;
        public FP Magnitude => FP.FromDouble_UNSAFE(Math.Sqrt(SqrMagnitude.AsDouble));

        public static FPVector3 operator +(FPVector3 a, FPVector3 b) => new FPVector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static FPVector3 operator -(FPVector3 a, FPVector3 b) => new FPVector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static FPVector3 operator -(FPVector3 a) => new FPVector3(-a.X, -a.Y, -a.Z);
        public static FPVector3 operator *(FPVector3 a, FP s) => new FPVector3(a.X * s, a.Y * s, a.Z * s);
        public static FPVector3 operator *(FP s, FPVector3 a) => new FPVector3(a.X * s, a.Y * s, a.Z * s);
        public static FPVector3 operator /(FPVector3 a, FP s) => new FPVector3(a.X / s, a.Y / s, a.Z / s);
        public static bool operator ==(FPVector3 a, FPVector3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(FPVector3 a, FPVector3 b) => !(a == b);

        public bool Equals(FPVector3 other) => this == other;
        public override bool Equals(object obj) => obj is FPVector3 other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(X, Y, Z);
        public override string ToString() => $"({X}, {Y}, {Z})";
    }

    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct FPQuaternion
    {
        public FP X;
        public FP Y;
        public FP Z;
        public FP W;

        public FPQuaternion(FP x, FP y, FP z, FP w) { X = x; Y = y; Z = z; W = w; }

        public static FPQuaternion Identity => new FPQuaternion(0, 0, 0, 1);

        /// <summary>A rotation from Euler angles in degrees, in Unity's order.</summary>
        public static FPQuaternion Euler(FP x, FP y, FP z) => From(UnityEngine.Quaternion.Euler(x.AsFloat, y.AsFloat, z.AsFloat));
        public static FPQuaternion Euler(FPVector3 euler) => Euler(euler.X, euler.Y, euler.Z);

        /// <summary>The Euler angles in degrees.</summary>
        public FPVector3 AsEuler
        {
            get
            {
                var e = ToUnity().eulerAngles;
                return new FPVector3(FP.FromFloat_UNSAFE(e.x), FP.FromFloat_UNSAFE(e.y), FP.FromFloat_UNSAFE(e.z));
            }
        }

        public static FPQuaternion operator *(FPQuaternion a, FPQuaternion b) => From(a.ToUnity() * b.ToUnity());

        public static FPVector3 operator *(FPQuaternion q, FPVector3 v)
        {
            var r = q.ToUnity() * new UnityEngine.Vector3(v.X.AsFloat, v.Y.AsFloat, v.Z.AsFloat);
            return new FPVector3(FP.FromFloat_UNSAFE(r.x), FP.FromFloat_UNSAFE(r.y), FP.FromFloat_UNSAFE(r.z));
        }

        internal UnityEngine.Quaternion ToUnity() => new UnityEngine.Quaternion(X.AsFloat, Y.AsFloat, Z.AsFloat, W.AsFloat);

        internal static FPQuaternion From(UnityEngine.Quaternion q) =>
            new FPQuaternion(FP.FromFloat_UNSAFE(q.x), FP.FromFloat_UNSAFE(q.y), FP.FromFloat_UNSAFE(q.z), FP.FromFloat_UNSAFE(q.w));

        public override string ToString() => $"({X}, {Y}, {Z}, {W})";
    }
}
