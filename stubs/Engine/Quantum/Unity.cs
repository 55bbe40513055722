// Stand-in for the Quantum SDK's Unity layer (global namespace, as src names it without a using):
// QuantumCallbacks (the view-side callback behaviour), EntityView, QuantumMapLoader, the config holders
// RuntimeConfigContainer and PhotonServerSettings, the map baking hooks (MapDataBakerCallback,
// MapData) and the entity component wrappers with their prototypes (EntityComponentDollyPathComp …).
using System.Collections.Generic;
using Quantum;
using Quantum.Prototypes;
using UnityEngine;
using UnityEngine.Events;

/// <summary>A behaviour that receives the running game's callbacks while it is enabled.</summary>
public abstract class QuantumCallbacks : MonoBehaviour
{
    static readonly List<QuantumCallbacks> enabledCallbacks = new List<QuantumCallbacks>();

    /// <summary>The enabled, live instances.</summary>
    internal static QuantumCallbacks[] Active()
    {
        enabledCallbacks.RemoveAll(c => c == null);
        return enabledCallbacks.ToArray();
    }

    protected virtual void OnEnable()
    {
        if (!enabledCallbacks.Contains(this)) enabledCallbacks.Add(this);
    }

    protected virtual void OnDisable() => enabledCallbacks.Remove(this);

    /// <summary>Once, when the game starts (before its first tick).</summary>
    public virtual void OnGameStart(QuantumGame game) { }

    /// <summary>After a game started from a snapshot.</summary>
    public virtual void OnGameResync(QuantumGame game) { }

    /// <summary>Every engine frame while the game runs, after its ticks.</summary>
    public virtual void OnUpdateView(QuantumGame game) { }
}

/// <summary>The Unity object of a simulation entity.</summary>
public class EntityView : MonoBehaviour
{
    /// <summary>The entity this object shows; default until the game binds it.</summary>
    public EntityRef EntityRef;
    public UnityEvent<QuantumGame> OnEntityInstantiated = new UnityEvent<QuantumGame>();
    public UnityEvent<QuantumGame> OnEntityDestroyed = new UnityEvent<QuantumGame>();
}

/// <summary>The object that runs the map scene loading coroutines.</summary>
public class QuantumMapLoader : MonoBehaviour
{
    static QuantumMapLoader instance;

    public static QuantumMapLoader Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject(nameof(QuantumMapLoader));
                DontDestroyOnLoad(go);
                instance = go.AddComponent<QuantumMapLoader>();
            }
            return instance;
        }
    }
}

/// <summary>A runtime config kept as an asset.</summary>
public class RuntimeConfigContainer : ScriptableObject
{
    public RuntimeConfig Config = new RuntimeConfig();
}

/// <summary>The Photon settings asset: the shared data asset (assets/PhotonServerSettings.json when present).</summary>
public class PhotonServerSettings : ScriptableObject
{
    public int PlayerTtlInSeconds;
    public int EmptyRoomTtlInSeconds;

    public static PhotonServerSettings Instance => StandIn.Wiring.Asset<PhotonServerSettings>();
}

/// <summary>The baked data of a map scene.</summary>
public class MapData : MonoBehaviour
{
}

/// <summary>A hook called when a map is baked (an editor step; the stand-in never bakes).</summary>
public abstract class MapDataBakerCallback
{
    public virtual void OnBeforeBake(MapData data) { }
    public virtual void OnBake(MapData data) { }
    public virtual void OnUnityBake(MapData data) { }
}

/// <summary>A Unity component that adds a simulation component to its entity's prototype.</summary>
public abstract class EntityComponentBase : MonoBehaviour
{
}

public class EntityComponentDollyPathComp : EntityComponentBase
{
    public DollyPathComp_Prototype Prototype = new DollyPathComp_Prototype();
}

public class EntityComponentStaticColliderId : EntityComponentBase
{
}

public class EntityComponentStaticColliderIdContainer : EntityComponentBase
{
}
