// Stand-in for the Quantum SDK's asset layer and the game's generated assets: simulation assets
// (Quantum: AssetObject, Map, SimulationConfig, PhysicsMaterial, SkinDataConfig, GameParameter,
// SystemConfig), their Unity-side wrappers (global namespace: AssetBase, MapAsset, SkinDataConfigAsset,
// GameParameterAsset, SystemConfigAsset), the asset database UnityDB, and the FP/Unity conversions
// (Quantum.FPMathUtils). Every simulation asset gets a unique guid when made (a loaded JSON may set
// another); UnityDB finds an asset by guid among the live wrappers and what the host registered.
using System;
using System.Collections.Generic;
using System.Threading;
using Photon.Deterministic;
using Quantum;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Localization;

namespace Quantum
{
    [Serializable]
    public abstract class AssetObject
    {
        static long nextGuid = 1_000_000;

        public AssetGuid Guid = new AssetGuid(Interlocked.Increment(ref nextGuid));
        public string Path;
    }

    [Serializable]
    public class Map : AssetObject
    {
        /// <summary>The name of the map's Unity scene.</summary>
        public string Scene;

        public MapAsset GetUnityAsset() => UnityDB.FindAssetBase(this) as MapAsset;
    }

    [Serializable]
    public class SimulationConfig : AssetObject
    {
        public enum AutoLoadSceneFromMapMode { Disabled, LoadThenUnloadPreviousScene, UnloadPreviousSceneThenLoad }

        public AutoLoadSceneFromMapMode AutoLoadSceneFromMap = AutoLoadSceneFromMapMode.LoadThenUnloadPreviousScene;
    }

    [Serializable]
    public class PhysicsMaterial : AssetObject
    {
        public FP FrictionDynamic;
    }

    [Serializable]
    public class SkinDataConfig : AssetObject
    {
        public SkinDataConfigAsset GetUnityAsset() => UnityDB.FindAssetBase(this) as SkinDataConfigAsset;
    }

    [Serializable]
    public class GameParameter : AssetObject
    {
        public FP bombExplodeTime;
        public FP restTimeBetweenEachRound;
    }

    [Serializable]
    public class SystemConfig : AssetObject
    {
    }

    /// <summary>Conversions between the simulation's fixed-point types and Unity's.</summary>
    public static class FPMathUtils
    {
        public static FP ToFP(this float value) => FP.FromFloat_UNSAFE(value);
        public static FPVector2 ToFPVector2(this Vector2 v) => new FPVector2(v.x.ToFP(), v.y.ToFP());
        public static FPVector3 ToFPVector3(this Vector3 v) => new FPVector3(v.x.ToFP(), v.y.ToFP(), v.z.ToFP());
        public static FPQuaternion ToFPQuaternion(this Quaternion q) => FPQuaternion.From(q);
        public static Vector2 ToUnityVector2(this FPVector2 v) => new Vector2(v.X.AsFloat, v.Y.AsFloat);
        /// <summary>A vector of the XZ plane: (X, 0, Y).</summary>
        public static Vector3 ToUnityVector3(this FPVector2 v) => new Vector3(v.X.AsFloat, 0f, v.Y.AsFloat);
        public static Vector3 ToUnityVector3(this FPVector3 v) => new Vector3(v.X.AsFloat, v.Y.AsFloat, v.Z.AsFloat);
        public static Quaternion ToUnityQuaternion(this FPQuaternion q) => q.ToUnity();
    }
}

/// <summary>The Unity-side holder of a simulation asset.</summary>
public class AssetBase : ScriptableObject
{
    public AssetBase() { UnityDB.Track(this); }

    /// <summary>The simulation asset this wraps.</summary>
    public virtual AssetObject AssetObject => null;
}

public class MapAsset : AssetBase
{
    public Map Settings = new Map();
    public AssetRef characterConfig;
    /// <summary>A project addition: the map's goal text.</summary>
    public LocalizedString MapDescription = new LocalizedString();
    [SerializeField] SystemConfigAsset _systemConfig;

    public SystemConfigAsset systemConfig
    {
        get
        {
            if (_systemConfig == null) _systemConfig = CreateInstance<SystemConfigAsset>();
            return _systemConfig;
        }
        set => _systemConfig = value;
    }

    public override AssetObject AssetObject => Settings;
}

public class SkinDataConfigAsset : AssetBase
{
    public SkinDataConfig Settings = new SkinDataConfig();
    /// <summary>Project additions: the in-game skin prefab and its id.</summary>
    public AssetReference SkinAssetReference;
    public int skinId;

    public override AssetObject AssetObject => Settings;
}

public class GameParameterAsset : AssetBase
{
    public GameParameter Settings = new GameParameter();

    public override AssetObject AssetObject => Settings;
}

public class SystemConfigAsset : AssetBase
{
    public SystemConfig Settings = new SystemConfig();

    public override AssetObject AssetObject => Settings;
}

/// <summary>
/// The asset database. Stand-in: it finds a simulation asset by guid among the live Unity-side
/// wrappers and the assets the host registered.
/// </summary>
public static class UnityDB
{
    static readonly List<WeakReference<AssetBase>> wrappers = new List<WeakReference<AssetBase>>();
    static readonly Dictionary<AssetGuid, AssetObject> registered = new Dictionary<AssetGuid, AssetObject>();
    static readonly List<QTuple<AssetRef, string>> addressables = new List<QTuple<AssetRef, string>>();

    internal static void Track(AssetBase asset)
    {
        lock (wrappers)
        {
            wrappers.RemoveAll(w => !w.TryGetTarget(out _));
            wrappers.Add(new WeakReference<AssetBase>(asset));
        }
    }

    static List<AssetBase> Wrappers()
    {
        var live = new List<AssetBase>();
        lock (wrappers)
            foreach (var w in wrappers)
                if (w.TryGetTarget(out var a) && a != null) live.Add(a);
        return live;
    }

    /// <summary>Stand-in host API: makes a simulation asset findable by its guid.</summary>
    public static void Register(AssetObject asset) => registered[asset.Guid] = asset;

    /// <summary>Stand-in host API: lists a wrapper as an addressable asset at the address.</summary>
    public static void Register(AssetBase asset, string address)
    {
        if (asset.AssetObject == null) return;
        addressables.RemoveAll(t => t.Item0.Id == asset.AssetObject.Guid);
        addressables.Add(new QTuple<AssetRef, string>(new AssetRef(asset.AssetObject.Guid), address));
    }

    /// <summary>The addressable simulation assets: guid and address.</summary>
    public static List<QTuple<AssetRef, string>> CollectAddressableAssets() => new List<QTuple<AssetRef, string>>(addressables);

    public static T FindAsset<T>(AssetGuid id) where T : AssetObject
    {
        if (!id.IsValid) return null;
        if (registered.TryGetValue(id, out var asset) && asset is T found) return found;
        foreach (var w in Wrappers())
            if (w.AssetObject is T t && t.Guid == id) return t;
        return null;
    }

    /// <summary>The live wrapper of a simulation asset.</summary>
    public static AssetBase FindAssetBase(AssetObject asset)
    {
        if (asset == null) return null;
        var wrappers = Wrappers();
        foreach (var w in wrappers) if (ReferenceEquals(w.AssetObject, asset)) return w;
        foreach (var w in wrappers) if (w.AssetObject != null && w.AssetObject.GetType() == asset.GetType() && w.AssetObject.Guid == asset.Guid) return w;
        return null;
    }
}
