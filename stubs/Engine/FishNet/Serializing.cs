// Stand-in for FishNet.Serializing (FishNet networking): Writer and Reader over a byte buffer, the
// built-in writers (WriterExtensions), GenericWriter<T> slots the generated writers fill, AutoPackType.
// Little-endian; packed whole numbers are 7-bit varints, packed signed ones zigzag first; a string or
// byte array is its packed length (-1 for null) then its bytes (UTF-8 for a string); an object
// reference is its network id (-1 for none).
using System;
using System.Text;
using FishNet.Connection;
using FishNet.Object;
using FishNet.Transporting;
using UnityEngine;

namespace FishNet.Serializing
{
    public enum AutoPackType : byte { Unpacked, PackedLess, Packed }

    /// <summary>The writer of each type, registered at start-up: Write, or WriteAutoPack for types written with packing.</summary>
    public static class GenericWriter<T>
    {
        public static Action<Writer, T> Write { get; set; }
        public static Action<Writer, T, AutoPackType> WriteAutoPack { get; set; }
    }

    public class Writer
    {
        byte[] buffer = new byte[64];

        public int Length { get; private set; }

        public ArraySegment<byte> GetArraySegment() => new ArraySegment<byte>(buffer, 0, Length);
        public byte[] ToArray() => GetArraySegment().ToArray();
        public void Reset() => Length = 0;

        /// <summary>Writes the value with the writer registered for its type.</summary>
        public void Write<T>(T value)
        {
            if (GenericWriter<T>.Write != null) GenericWriter<T>.Write(this, value);
            else if (GenericWriter<T>.WriteAutoPack != null) GenericWriter<T>.WriteAutoPack(this, value, AutoPackType.Packed);
            else throw new InvalidOperationException($"No writer is registered for {typeof(T)}.");
        }

        internal void Put(ReadOnlySpan<byte> bytes)
        {
            if (Length + bytes.Length > buffer.Length) Array.Resize(ref buffer, Math.Max(buffer.Length * 2, Length + bytes.Length));
            bytes.CopyTo(buffer.AsSpan(Length));
            Length += bytes.Length;
        }
    }

    public static class WriterExtensions
    {
        public static void WriteByte(this Writer w, byte value) => w.Put(stackalloc byte[] { value });
        public static void WriteSByte(this Writer w, sbyte value) => w.WriteByte((byte)value);
        public static void WriteBoolean(this Writer w, bool value) => w.WriteByte(value ? (byte)1 : (byte)0);
        public static void WriteChar(this Writer w, char value) => w.WriteUInt16(value);
        public static void WriteUInt16(this Writer w, ushort value) => w.Put(stackalloc byte[] { (byte)value, (byte)(value >> 8) });
        public static void WriteInt16(this Writer w, short value) => w.WriteUInt16((ushort)value);

        public static void WriteUInt32(this Writer w, uint value, AutoPackType packType = AutoPackType.Packed)
        {
            if (packType == AutoPackType.Unpacked) w.Put(BitConverter.GetBytes(value));
            else w.WritePackedWhole(value);
        }

        public static void WriteInt32(this Writer w, int value, AutoPackType packType = AutoPackType.Packed)
        {
            if (packType == AutoPackType.Unpacked) w.Put(BitConverter.GetBytes(value));
            else w.WritePackedWhole((uint)((value << 1) ^ (value >> 31)));
        }

        public static void WriteUInt64(this Writer w, ulong value, AutoPackType packType = AutoPackType.Packed)
        {
            if (packType == AutoPackType.Unpacked) w.Put(BitConverter.GetBytes(value));
            else w.WritePackedWhole(value);
        }

        public static void WriteInt64(this Writer w, long value, AutoPackType packType = AutoPackType.Packed)
        {
            if (packType == AutoPackType.Unpacked) w.Put(BitConverter.GetBytes(value));
            else w.WritePackedWhole((ulong)((value << 1) ^ (value >> 63)));
        }

        /// <summary>Seven bits a byte, low first; the high bit says another byte follows.</summary>
        public static void WritePackedWhole(this Writer w, ulong value)
        {
            do
            {
                byte b = (byte)(value & 0x7F);
                value >>= 7;
                w.WriteByte(value != 0 ? (byte)(b | 0x80) : b);
            } while (value != 0);
        }

        public static void WriteSingle(this Writer w, float value, AutoPackType packType = AutoPackType.Unpacked) => w.Put(BitConverter.GetBytes(value));
        public static void WriteDouble(this Writer w, double value) => w.Put(BitConverter.GetBytes(value));

        public static void WriteDecimal(this Writer w, decimal value)
        {
            foreach (var part in decimal.GetBits(value)) w.WriteInt32(part, AutoPackType.Unpacked);
        }

        public static void WriteString(this Writer w, string value)
        {
            if (value == null) { w.WriteInt32(-1); return; }
            var bytes = Encoding.UTF8.GetBytes(value);
            w.WriteInt32(bytes.Length);
            w.Put(bytes);
        }

        public static void WriteBytesAndSize(this Writer w, byte[] value) =>
            w.WriteArraySegmentAndSize(value == null ? default : new ArraySegment<byte>(value));

        public static void WriteArraySegmentAndSize(this Writer w, ArraySegment<byte> value)
        {
            if (value.Array == null) { w.WriteInt32(-1); return; }
            w.WriteInt32(value.Count);
            w.Put(value);
        }

        public static void WriteVector2(this Writer w, Vector2 v) { w.WriteSingle(v.x); w.WriteSingle(v.y); }
        public static void WriteVector3(this Writer w, Vector3 v) { w.WriteSingle(v.x); w.WriteSingle(v.y); w.WriteSingle(v.z); }
        public static void WriteVector4(this Writer w, Vector4 v) { w.WriteSingle(v.x); w.WriteSingle(v.y); w.WriteSingle(v.z); w.WriteSingle(v.w); }

        public static void WriteVector2Int(this Writer w, Vector2Int v, AutoPackType packType = AutoPackType.Packed)
        {
            w.WriteInt32(v.x, packType);
            w.WriteInt32(v.y, packType);
        }

        public static void WriteVector3Int(this Writer w, Vector3Int v, AutoPackType packType = AutoPackType.Packed)
        {
            w.WriteInt32(v.x, packType);
            w.WriteInt32(v.y, packType);
            w.WriteInt32(v.z, packType);
        }

        /// <summary>Packed: a byte a channel; else a float a channel.</summary>
        public static void WriteColor(this Writer w, Color c, AutoPackType packType = AutoPackType.Packed)
        {
            if (packType == AutoPackType.Unpacked) { w.WriteSingle(c.r); w.WriteSingle(c.g); w.WriteSingle(c.b); w.WriteSingle(c.a); return; }
            foreach (var f in new[] { c.r, c.g, c.b, c.a }) w.WriteByte((byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f));
        }

        public static void WriteColor32(this Writer w, Color32 c) => w.Put(stackalloc byte[] { c.r, c.g, c.b, c.a });

        /// <summary>
        /// This stub ignores the packType argument and always writes four unpacked floats (16
        /// bytes). FishNet instead compresses a quaternion into fewer bytes when it is written
        /// packed.
        /// </summary>
        public static void WriteQuaternion(this Writer w, Quaternion q, AutoPackType packType = AutoPackType.Packed)
        {
            w.WriteSingle(q.x); w.WriteSingle(q.y); w.WriteSingle(q.z); w.WriteSingle(q.w);
        }

        public static void WriteRect(this Writer w, Rect r) { w.WriteSingle(r.x); w.WriteSingle(r.y); w.WriteSingle(r.width); w.WriteSingle(r.height); }

        public static void WriteMatrix4x4(this Writer w, Matrix4x4 m)
        {
            foreach (var f in new[] { m.m00, m.m10, m.m20, m.m30, m.m01, m.m11, m.m21, m.m31, m.m02, m.m12, m.m22, m.m32, m.m03, m.m13, m.m23, m.m33 })
                w.WriteSingle(f);
        }

        public static void WritePlane(this Writer w, Plane plane) { w.WriteVector3(plane.normal); w.WriteSingle(plane.distance); }
        public static void WriteRay(this Writer w, Ray ray) { w.WriteVector3(ray.origin); w.WriteVector3(ray.direction); }
        public static void WriteRay2D(this Writer w, Ray2D ray) { w.WriteVector2(ray.origin); w.WriteVector2(ray.direction); }


        public static void WriteGuidAllocated(this Writer w, Guid value) => w.Put(value.ToByteArray());

        public static void WriteNetworkObject(this Writer w, NetworkObject nob) => w.WriteInt32(nob != null && nob.IsSpawned ? nob.ObjectId : -1);
        public static void WriteGameObject(this Writer w, GameObject go) => w.WriteNetworkObject(go != null ? go.GetComponent<NetworkObject>() : null);
        public static void WriteTransform(this Writer w, Transform t) => w.WriteNetworkObject(t != null ? t.GetComponent<NetworkObject>() : null);

        /// <summary>Its object's id, then its index among the object's behaviours.</summary>
        public static void WriteNetworkBehaviour(this Writer w, NetworkBehaviour nb)
        {
            var nob = nb != null ? nb.NetworkObject : null;
            w.WriteNetworkObject(nob);
            if (nob != null && nob.IsSpawned) w.WriteByte((byte)Array.IndexOf(nob.behaviours, nb));
        }

        public static void WriteChannel(this Writer w, Channel channel) => w.WriteByte((byte)channel);
        public static void WriteNetworkConnection(this Writer w, NetworkConnection conn) => w.WriteInt32(conn?.ClientId ?? -1);
    }

    /// <summary>Reads what a Writer wrote, the same way.</summary>
    public class Reader
    {
        readonly ArraySegment<byte> data;

        public Reader(byte[] bytes) : this(new ArraySegment<byte>(bytes)) { }
        public Reader(ArraySegment<byte> segment) => data = segment;

        public int Position { get; private set; }
        public int Remaining => data.Count - Position;

        ReadOnlySpan<byte> Take(int count)
        {
            if (count > Remaining) throw new ArgumentOutOfRangeException(nameof(count), "Read past the end of the data.");
            var span = data.AsSpan(Position, count);
            Position += count;
            return span;
        }

        public byte ReadByte() => Take(1)[0];
        public bool ReadBoolean() => ReadByte() != 0;
        public ushort ReadUInt16() => BitConverter.ToUInt16(Take(2));

        public ulong ReadPackedWhole()
        {
            ulong value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = ReadByte();
                value |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0) return value;
            }
        }

        public uint ReadUInt32(AutoPackType packType = AutoPackType.Packed) =>
            packType == AutoPackType.Unpacked ? BitConverter.ToUInt32(Take(4)) : (uint)ReadPackedWhole();

        public int ReadInt32(AutoPackType packType = AutoPackType.Packed)
        {
            if (packType == AutoPackType.Unpacked) return BitConverter.ToInt32(Take(4));
            uint z = (uint)ReadPackedWhole();
            return (int)(z >> 1) ^ -(int)(z & 1);
        }

        public float ReadSingle() => BitConverter.ToSingle(Take(4));

        public string ReadString()
        {
            int size = ReadInt32();
            return size < 0 ? null : Encoding.UTF8.GetString(Take(size));
        }
    }
}
