// Stand-in for the Quantum SDK's core value types (Quantum): entity and player references, the
// simulation's boolean and 64-byte string, asset guids and references, tuples and the frame-held
// list with its handle (Quantum.Collections.QListPtr), plus the game simulation's list helpers
// (TryGetListNotEmpty, Contain).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Quantum.Collections;

namespace Quantum
{
    /// <summary>An entity of a frame; the default value is no entity.</summary>
    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct EntityRef : IEquatable<EntityRef>
    {
        public int Index;
        public int Version;

        public EntityRef(int index, int version) { Index = index; Version = version; }

        public static EntityRef None => default;
        public bool IsValid => Version > 0;

        public static bool operator ==(EntityRef a, EntityRef b) => a.Index == b.Index && a.Version == b.Version;
        public static bool operator !=(EntityRef a, EntityRef b) => !(a == b);
        public bool Equals(EntityRef other) => this == other;
        public override bool Equals(object obj) => obj is EntityRef other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(Index, Version);
        public override string ToString() => $"Entity {Index}:{Version}";
    }

    /// <summary>A player slot of the session.</summary>
    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct PlayerRef : IEquatable<PlayerRef>
    {
        int index;

        public static implicit operator PlayerRef(int value) => new PlayerRef { index = value };
        public static implicit operator int(PlayerRef value) => value.index;

        public bool Equals(PlayerRef other) => index == other.index;
        public override bool Equals(object obj) => obj is PlayerRef other && Equals(other);
        public override int GetHashCode() => index;
        public override string ToString() => $"Player {index}";
    }

    /// <summary>The simulation's boolean; converts to and from bool.</summary>
    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct QBoolean
    {
        int value;

        public static implicit operator bool(QBoolean b) => b.value != 0;
        public static implicit operator QBoolean(bool b) => new QBoolean { value = b ? 1 : 0 };
        public override string ToString() => ((bool)this).ToString();
    }

    /// <summary>A string of at most 63 UTF-8 bytes stored in place, as components hold strings.</summary>
    public unsafe struct QString64 : IEquatable<QString64>
    {
        public const int SIZE = 64;
        fixed byte bytes[SIZE];

        public QString64(string value)
        {
            var data = Encoding.UTF8.GetBytes(value ?? "");
            int n = Math.Min(data.Length, SIZE - 1);
            for (int i = 0; i < n; i++) bytes[i] = data[i];
        }

        public int ByteCount
        {
            get
            {
                int n = 0;
                while (n < SIZE && bytes[n] != 0) n++;
                return n;
            }
        }

        public override string ToString()
        {
            fixed (byte* p = bytes) return Encoding.UTF8.GetString(p, ByteCount);
        }

        public static implicit operator string(QString64 value) => value.ToString();
        public static explicit operator QString64(string value) => new QString64(value);

        public static bool operator ==(QString64 a, QString64 b) => a.Equals(b);
        public static bool operator !=(QString64 a, QString64 b) => !a.Equals(b);
        public bool Equals(QString64 other)
        {
            for (int i = 0; i < SIZE; i++)
                if (bytes[i] != other.bytes[i]) return false;
            return true;
        }
        public override bool Equals(object obj) => obj is QString64 other && Equals(other);
        public override int GetHashCode() => ToString().GetHashCode();
    }

    /// <summary>The id of an asset in the asset database; the default value is no asset.</summary>
    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct AssetGuid : IEquatable<AssetGuid>
    {
        public long Value;

        public AssetGuid(long value) { Value = value; }

        public bool IsValid => Value != 0;

        public static bool operator ==(AssetGuid a, AssetGuid b) => a.Value == b.Value;
        public static bool operator !=(AssetGuid a, AssetGuid b) => a.Value != b.Value;
        public bool Equals(AssetGuid other) => Value == other.Value;
        public override bool Equals(object obj) => obj is AssetGuid other && Equals(other);
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => $"[{Value}]";
    }

    /// <summary>An untyped reference to an asset.</summary>
    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct AssetRef : IEquatable<AssetRef>
    {
        public AssetGuid Id;

        public AssetRef(AssetGuid id) { Id = id; }

        public static bool operator ==(AssetRef a, AssetRef b) => a.Id == b.Id;
        public static bool operator !=(AssetRef a, AssetRef b) => a.Id != b.Id;
        public bool Equals(AssetRef other) => Id == other.Id;
        public override bool Equals(object obj) => obj is AssetRef other && Equals(other);
        public override int GetHashCode() => Id.GetHashCode();
        public override string ToString() => Id.ToString();
    }

    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct AssetRefMap { public AssetGuid Id; }

    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct AssetRefSimulationConfig { public AssetGuid Id; }

    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct AssetRefPhysicsMaterial { public AssetGuid Id; }

    /// <summary>A pair, deconstructible in foreach.</summary>
    [Serializable]
    public struct QTuple<T1, T2>
    {
        public T1 Item0;
        public T2 Item1;

        public QTuple(T1 item0, T2 item1) { Item0 = item0; Item1 = item1; }

        public void Deconstruct(out T1 item0, out T2 item1) { item0 = Item0; item1 = Item1; }
    }

    /// <summary>A list held by a frame, resolved from a QListPtr; the default value is an empty list.</summary>
    public struct QList<T> : IEnumerable<T>
    {
        readonly List<T> items;

        internal QList(List<T> items) { this.items = items; }

        public int Count => items?.Count ?? 0;
        public bool IsValid => items != null;

        public T this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public void Add(T item) => items.Add(item);
        public bool Remove(T item) => items != null && items.Remove(item);
        public void RemoveAt(int index) => items.RemoveAt(index);
        public void Clear() => items?.Clear();
        public bool Contains(T item) => items != null && items.Contains(item);

        /// <summary>The game simulation's membership test.</summary>
        public bool Contain(T item) => Contains(item);

        public List<T>.Enumerator GetEnumerator() => (items ?? new List<T>()).GetEnumerator();
        IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The game simulation's helpers on frame lists.</summary>
    public static class QListExtensions
    {
        /// <summary>Resolves the list and tells whether it exists and holds an item.</summary>
        public static bool TryGetListNotEmpty<T>(this QListPtr<T> ptr, Frame f, out QList<T> list)
        {
            list = default;
            if (f == null || !f.TryResolveList(ptr, out var resolved)) return false;
            list = resolved;
            return list.Count > 0;
        }

        /// <summary>Whether a list of user ids holds the user id.</summary>
        public static bool Contain(this QList<QString64> list, string userId) => list.Contains(new QString64(userId));
    }
}

namespace Quantum.Collections
{
    /// <summary>The handle of a frame-held list, as stored in a component; zero is no list.</summary>
    [Serializable]
    public struct QListPtr<T>
    {
        public int Ptr;

        public bool IsNull => Ptr == 0;
    }
}
