// Stand-in for the Quantum SDK's frame (Quantum.Core.FrameBase, Quantum.Frame, component filters,
// Quantum.Physics3D): entities, unmanaged components each in its own native block (so pointers from
// Unsafe.TryGetPointer stay valid while the component exists), frame-held lists, the globals, asset
// look-ups, and a byte snapshot (Serialize, read back when a session starts from frame data).
// No prediction: a session has one frame, which is both its predicted and its verified frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Photon.Deterministic;
using Quantum.Collections;

namespace Quantum.Core
{
    public abstract unsafe class FrameBase : DeterministicFrame, IDisposable
    {
        internal interface IStore
        {
            Type Type { get; }
            int Size { get; }
            IReadOnlyList<int> Order { get; }
            byte* Ptr(int index);
            byte* Add(int index);
            bool Remove(int index);
            void Clear();
        }

        internal sealed class Store<T> : IStore where T : unmanaged
        {
            readonly Dictionary<int, IntPtr> blocks = new Dictionary<int, IntPtr>();
            readonly List<int> order = new List<int>();

            public Type Type => typeof(T);
            public int Size => sizeof(T);
            public IReadOnlyList<int> Order => order;

            public byte* Ptr(int index) => blocks.TryGetValue(index, out var p) ? (byte*)p : null;

            public byte* Add(int index)
            {
                if (blocks.TryGetValue(index, out var p)) return (byte*)p;
                var block = (byte*)NativeMemory.AllocZeroed((nuint)sizeof(T));
                blocks[index] = (IntPtr)block;
                order.Add(index);
                return block;
            }

            public bool Remove(int index)
            {
                if (!blocks.Remove(index, out var p)) return false;
                order.Remove(index);
                NativeMemory.Free((void*)p);
                return true;
            }

            public void Clear()
            {
                foreach (var p in blocks.Values) NativeMemory.Free((void*)p);
                blocks.Clear();
                order.Clear();
            }
        }

        internal interface IFrameList
        {
            Type ElementType { get; }
            object Items { get; }
            void Write(BinaryWriter w);
            void Read(BinaryReader r);
        }

        internal sealed class FrameList<T> : IFrameList where T : unmanaged
        {
            public readonly List<T> Items = new List<T>();
            public Type ElementType => typeof(T);
            object IFrameList.Items => Items;

            public void Write(BinaryWriter w)
            {
                w.Write(Items.Count);
                foreach (var item in Items)
                {
                    var copy = item;
                    w.Write(new ReadOnlySpan<byte>(&copy, sizeof(T)));
                }
            }

            public void Read(BinaryReader r)
            {
                Items.Clear();
                int n = r.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    T item;
                    r.Read(new Span<byte>(&item, sizeof(T)));
                    Items.Add(item);
                }
            }
        }

        readonly Dictionary<int, int> versions = new Dictionary<int, int>();
        internal readonly Dictionary<Type, IStore> stores = new Dictionary<Type, IStore>();
        internal readonly Dictionary<int, IFrameList> lists = new Dictionary<int, IFrameList>();
        int nextIndex = 1, nextList = 1;
        bool disposed;

        protected FrameBase() { Unsafe = new FrameBaseUnsafe(this); }

        public FrameBaseUnsafe Unsafe { get; }

        // ---- entities ---------------------------------------------------------------------------

        public bool Exists(EntityRef entity) =>
            entity.Version > 0 && versions.TryGetValue(entity.Index, out var v) && v == entity.Version;

        /// <summary>Creates an entity with no components.</summary>
        public EntityRef Create()
        {
            // Indices only count up and every entity gets version 1, so a destroyed entity's index
            // is never used again. Quantum instead recycles freed entity slots and raises their
            // version, so there an old EntityRef may share its index with a newer entity of
            // another version.
            var e = new EntityRef(nextIndex++, 1);
            versions[e.Index] = e.Version;
            return e;
        }

        /// <summary>Destroys the entity and its components.</summary>
        public bool Destroy(EntityRef entity)
        {
            if (!Exists(entity)) return false;
            foreach (var store in stores.Values) store.Remove(entity.Index);
            versions.Remove(entity.Index);
            return true;
        }

        public IEnumerable<EntityRef> Entities => versions.Select(kv => new EntityRef(kv.Key, kv.Value)).ToList();

        // ---- components -------------------------------------------------------------------------

        Store<T> StoreOf<T>(bool create) where T : unmanaged
        {
            if (stores.TryGetValue(typeof(T), out var s)) return (Store<T>)s;
            if (!create) return null;
            var store = new Store<T>();
            stores[typeof(T)] = store;
            return store;
        }

        internal T* PointerOf<T>(EntityRef entity) where T : unmanaged =>
            Exists(entity) ? (T*)(StoreOf<T>(false)?.Ptr(entity.Index)) : null;

        public bool Has<T>(EntityRef entity) where T : unmanaged => PointerOf<T>(entity) != null;

        public bool TryGet<T>(EntityRef entity, out T value) where T : unmanaged
        {
            var p = PointerOf<T>(entity);
            value = p != null ? *p : default;
            return p != null;
        }

        public T Get<T>(EntityRef entity) where T : unmanaged
        {
            var p = PointerOf<T>(entity);
            if (p == null) throw new InvalidOperationException($"{entity} has no {typeof(T).Name}");
            return *p;
        }

        /// <summary>Adds or replaces the entity's component (stand-in host API too). False if the entity does not exist.</summary>
        public bool Set<T>(EntityRef entity, T value) where T : unmanaged
        {
            if (!Exists(entity)) return false;
            *(T*)StoreOf<T>(true).Add(entity.Index) = value;
            return true;
        }

        /// <summary>
        /// Add here overwrites a component the entity already has and returns true. Quantum's Add
        /// leaves the existing component as it is and reports that it already exists.
        /// </summary>
        public bool Add<T>(EntityRef entity, T value = default) where T : unmanaged => Set(entity, value);

        public bool Remove<T>(EntityRef entity) where T : unmanaged => Exists(entity) && (StoreOf<T>(false)?.Remove(entity.Index) ?? false);

        public int ComponentCount<T>() where T : unmanaged => StoreOf<T>(false)?.Order.Count ?? 0;

        /// <summary>Iterates the entities that have the component, in the order it was added.</summary>
        public ComponentFilter<T> Filter<T>() where T : unmanaged
        {
            var store = StoreOf<T>(false);
            var items = new List<(EntityRef, IntPtr)>();
            if (store != null)
                foreach (var index in store.Order)
                    items.Add((new EntityRef(index, versions[index]), (IntPtr)store.Ptr(index)));
            return new ComponentFilter<T>(items);
        }

        // ---- singletons -------------------------------------------------------------------------

        internal T* SingletonPointer<T>(out EntityRef entity) where T : unmanaged
        {
            entity = default;
            var store = StoreOf<T>(false);
            if (store == null || store.Order.Count == 0) return null;
            int index = store.Order[0];
            entity = new EntityRef(index, versions[index]);
            return (T*)store.Ptr(index);
        }

        public bool TryGetSingleton<T>(out T value) where T : unmanaged
        {
            var p = SingletonPointer<T>(out _);
            value = p != null ? *p : default;
            return p != null;
        }

        public T GetSingleton<T>() where T : unmanaged =>
            TryGetSingleton(out T value) ? value : throw new InvalidOperationException($"no {typeof(T).Name} singleton");

        public EntityRef GetSingletonEntityRef<T>() where T : unmanaged
        {
            SingletonPointer<T>(out var entity);
            return entity;
        }

        /// <summary>Sets the singleton component, on a new entity when none has it (stand-in host API).</summary>
        public EntityRef SetSingleton<T>(T value) where T : unmanaged
        {
            SingletonPointer<T>(out var entity);
            if (!Exists(entity)) entity = Create();
            Set(entity, value);
            return entity;
        }

        // ---- lists ------------------------------------------------------------------------------

        public QListPtr<T> AllocateList<T>() where T : unmanaged
        {
            int id = nextList++;
            lists[id] = new FrameList<T>();
            return new QListPtr<T> { Ptr = id };
        }

        public bool TryResolveList<T>(QListPtr<T> ptr, out QList<T> list)
        {
            if (ptr.Ptr != 0 && lists.TryGetValue(ptr.Ptr, out var l) && l.ElementType == typeof(T))
            {
                list = new QList<T>((List<T>)l.Items);
                return true;
            }
            list = default;
            return false;
        }

        public QList<T> ResolveList<T>(QListPtr<T> ptr) =>
            TryResolveList(ptr, out var list) ? list : throw new InvalidOperationException("no list " + ptr.Ptr);

        public bool FreeList<T>(QListPtr<T> ptr) => lists.Remove(ptr.Ptr);

        // ---- snapshot ---------------------------------------------------------------------------

        internal virtual void WriteExtra(BinaryWriter w) { }
        internal virtual void ReadExtra(BinaryReader r) { }

        /// <summary>A byte snapshot of the frame: entities, components, lists, globals.</summary>
        public byte[] Serialize(DeterministicFrameSerializeMode mode)
        {
            using var ms = new MemoryStream();
            using var w = new BinaryWriter(ms);
            // The mode argument is ignored, so every mode gives the same bytes. They are in this
            // stub's own layout, which only Deserialize below reads back; a snapshot written by
            // Quantum's own frame serializer has another format and fails the marker check.
            w.Write("QSF1");
            w.Write(Number); w.Write(nextIndex); w.Write(nextList);
            w.Write(versions.Count);
            foreach (var kv in versions) { w.Write(kv.Key); w.Write(kv.Value); }
            w.Write(stores.Count);
            foreach (var store in stores.Values)
            {
                w.Write(store.Type.FullName);
                w.Write(store.Order.Count);
                foreach (var index in store.Order)
                {
                    w.Write(index);
                    w.Write(new ReadOnlySpan<byte>(store.Ptr(index), store.Size));
                }
            }
            w.Write(lists.Count);
            foreach (var kv in lists)
            {
                w.Write(kv.Key);
                w.Write(kv.Value.ElementType.FullName);
                kv.Value.Write(w);
            }
            WriteExtra(w);
            w.Flush();
            return ms.ToArray();
        }

        /// <summary>Replaces this frame's state with a snapshot made by Serialize.</summary>
        public void Deserialize(byte[] data)
        {
            Clear();
            using var r = new BinaryReader(new MemoryStream(data));
            if (r.ReadString() != "QSF1") throw new InvalidDataException("not a stand-in frame snapshot");
            Number = r.ReadInt32(); nextIndex = r.ReadInt32(); nextList = r.ReadInt32();
            for (int i = r.ReadInt32(); i > 0; i--) versions[r.ReadInt32()] = r.ReadInt32();
            for (int s = r.ReadInt32(); s > 0; s--)
            {
                var type = FindType(r.ReadString());
                var store = (IStore)Activator.CreateInstance(typeof(Store<>).MakeGenericType(type));
                stores[type] = store;
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    var block = store.Add(r.ReadInt32());
                    r.Read(new Span<byte>(block, store.Size));
                }
            }
            for (int l = r.ReadInt32(); l > 0; l--)
            {
                int id = r.ReadInt32();
                var list = (IFrameList)Activator.CreateInstance(typeof(FrameList<>).MakeGenericType(FindType(r.ReadString())));
                list.Read(r);
                lists[id] = list;
            }
            ReadExtra(r);
        }

        static Type FindType(string name) =>
            typeof(FrameBase).Assembly.GetType(name) ?? throw new InvalidDataException("unknown type " + name);

        void Clear()
        {
            foreach (var store in stores.Values) store.Clear();
            stores.Clear();
            lists.Clear();
            versions.Clear();
        }

        public virtual void Dispose()
        {
            if (disposed) return;
            disposed = true;
            Clear();
        }

        /// <summary>Pointer access to components.</summary>
        public sealed class FrameBaseUnsafe
        {
            readonly FrameBase frame;
            internal FrameBaseUnsafe(FrameBase frame) { this.frame = frame; }

            public bool TryGetPointer<T>(EntityRef entity, out T* value) where T : unmanaged
            {
                value = frame.PointerOf<T>(entity);
                return value != null;
            }

            public T* GetPointer<T>(EntityRef entity) where T : unmanaged
            {
                var p = frame.PointerOf<T>(entity);
                if (p == null) throw new InvalidOperationException($"{entity} has no {typeof(T).Name}");
                return p;
            }

            public bool TryGetPointerSingleton<T>(out T* value) where T : unmanaged
            {
                value = frame.SingletonPointer<T>(out _);
                return value != null;
            }

            public T* GetPointerSingleton<T>() where T : unmanaged
            {
                var p = frame.SingletonPointer<T>(out _);
                if (p == null) throw new InvalidOperationException($"no {typeof(T).Name} singleton");
                return p;
            }
        }
    }
}

namespace Quantum.Physics3D
{
    /// <summary>The frame's 3D physics, as far as views ask it: which static colliders are enabled.</summary>
    public sealed class PhysicsEngine3D
    {
        readonly HashSet<int> disabled = new HashSet<int>();

        public bool IsStaticColliderEnabled(int staticColliderId) => !disabled.Contains(staticColliderId);

        /// <summary>Stand-in host API: enables or disables a static collider.</summary>
        public void SetStaticColliderEnabled(int staticColliderId, bool enabled)
        {
            if (enabled) disabled.Remove(staticColliderId); else disabled.Add(staticColliderId);
        }
    }
}

namespace Quantum
{
    /// <summary>Iterates a frame's entities that have component T.</summary>
    public sealed unsafe class ComponentFilter<T> where T : unmanaged
    {
        readonly List<(EntityRef entity, IntPtr ptr)> items;
        int next;

        internal ComponentFilter(List<(EntityRef, IntPtr)> items) { this.items = items; }

        public bool Next(out EntityRef entity, out T component)
        {
            if (NextUnsafe(out entity, out T* p)) { component = *p; return true; }
            component = default;
            return false;
        }

        public bool NextUnsafe(out EntityRef entity, out T* component)
        {
            if (next < items.Count)
            {
                (entity, var ptr) = items[next++];
                component = (T*)ptr;
                return true;
            }
            entity = default;
            component = null;
            return false;
        }
    }

    /// <summary>A simulation frame of the game: components, globals, map, configs and assets.</summary>
    public sealed unsafe class Frame : Core.FrameBase
    {
        readonly _globals_* globals;
        readonly PhysicsSceneSettings* physicsSettings;

        public Frame(RuntimeConfig runtimeConfig = null, SimulationConfig simulationConfig = null, DeterministicSessionConfig sessionConfig = null)
        {
            globals = (_globals_*)NativeMemory.AllocZeroed((nuint)sizeof(_globals_));
            physicsSettings = (PhysicsSceneSettings*)NativeMemory.AllocZeroed((nuint)sizeof(PhysicsSceneSettings));
            // Gravity is fixed at -9.81 on Y whatever the simulation config holds. In Quantum the
            // physics scene settings are taken from the configured physics settings, not set to a
            // constant.
            physicsSettings->Gravity = new FPVector3(0, FP.FromFloat_UNSAFE(-9.81f), 0);
            RuntimeConfig = runtimeConfig ?? new RuntimeConfig();
            SimulationConfig = simulationConfig ?? new SimulationConfig();
            SessionConfig = sessionConfig ?? new DeterministicSessionConfig();
        }

        public RuntimeConfig RuntimeConfig { get; }
        public SimulationConfig SimulationConfig { get; }
        public DeterministicSessionConfig SessionConfig { get; }

        /// <summary>Seconds per simulation tick.</summary>
        public FP DeltaTime => FP._1 / Math.Max(1, SessionConfig.UpdateFPS);

        public _globals_* Global => globals;
        public PhysicsSceneSettings* PhysicsSceneSettings => physicsSettings;
        public global::Quantum.Physics3D.PhysicsEngine3D Physics3D { get; } = new global::Quantum.Physics3D.PhysicsEngine3D();

        /// <summary>The map of the runtime config, or null while it is not in the asset database.</summary>
        public Map Map => TryFindAsset(RuntimeConfig.Map.Id, out Map map) ? map : null;

        public T FindAsset<T>(AssetGuid id) where T : AssetObject => UnityDB.FindAsset<T>(id);

        public bool TryFindAsset<T>(AssetGuid id, out T asset) where T : AssetObject
        {
            asset = UnityDB.FindAsset<T>(id);
            return asset != null;
        }

        internal override void WriteExtra(BinaryWriter w)
        {
            w.Write(new ReadOnlySpan<byte>(globals, sizeof(_globals_)));
            w.Write(new ReadOnlySpan<byte>(physicsSettings, sizeof(PhysicsSceneSettings)));
        }

        internal override void ReadExtra(BinaryReader r)
        {
            r.Read(new Span<byte>(globals, sizeof(_globals_)));
            r.Read(new Span<byte>(physicsSettings, sizeof(PhysicsSceneSettings)));
        }

        /// <summary>The globals stay readable after Dispose (a view may still hold the frame); they go with the frame.</summary>
        ~Frame()
        {
            NativeMemory.Free(globals);
            NativeMemory.Free(physicsSettings);
        }
    }
}
