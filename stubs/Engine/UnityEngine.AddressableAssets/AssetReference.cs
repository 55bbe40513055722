// Stand-in for Unity Addressables' asset references (com.unity.addressables package): serializable
// references that hold an addressable key (m_AssetGUID, as Unity serializes it) and load through Addressables.
using System;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    [Serializable]
    public class AssetReference
    {
        [SerializeField] protected internal string m_AssetGUID = "";
        AsyncOperationHandle m_Operation;

        public AssetReference() { }
        public AssetReference(string guid) => m_AssetGUID = guid ?? "";

        /// <summary>The key Addressables loads by.</summary>
        public virtual object RuntimeKey => m_AssetGUID ?? "";

        /// <summary>True when a key is set.</summary>
        public virtual bool RuntimeKeyIsValid() => !string.IsNullOrEmpty(m_AssetGUID);

        /// <summary>The handle of the current load; default (invalid) when none is held.</summary>
        public AsyncOperationHandle OperationHandle
        {
            get => m_Operation;
            internal set => m_Operation = value;
        }

        public bool IsValid() => m_Operation.IsValid();
        public bool IsDone => m_Operation.IsDone;

        /// <summary>The loaded asset, or null when nothing is loaded (yet).</summary>
        public virtual Object Asset => m_Operation.IsValid() ? m_Operation.Result as Object : null;

        /// <summary>Loads the asset; a reference already holding a load logs an error and returns an invalid handle, as in Unity.</summary>
        public virtual AsyncOperationHandle<TObject> LoadAssetAsync<TObject>()
        {
            if (m_Operation.IsValid())
            {
                Debug.LogError("Attempting to load AssetReference that has already been loaded. Handle is exposed through getter OperationHandle");
                return default;
            }
            var handle = Addressables.LoadAssetAsync<TObject>(RuntimeKey);
            m_Operation = handle;
            return handle;
        }

        public virtual AsyncOperationHandle<GameObject> InstantiateAsync(Transform parent = null, bool instantiateInWorldSpace = false) =>
            Addressables.InstantiateAsync(RuntimeKey, parent, instantiateInWorldSpace);

        /// <summary>Releases the load this reference holds.</summary>
        public virtual void ReleaseAsset()
        {
            if (!m_Operation.IsValid())
            {
                Debug.LogWarning("Cannot release a null or unloaded asset.");
                return;
            }
            Addressables.Release(m_Operation);
            m_Operation = default;
        }

        public override string ToString() => "[" + m_AssetGUID + "]";
    }

    [Serializable]
    public class AssetReferenceT<TObject> : AssetReference where TObject : Object
    {
        public AssetReferenceT() { }
        public AssetReferenceT(string guid) : base(guid) { }
    }

    [Serializable]
    public class AssetReferenceSprite : AssetReferenceT<Sprite>
    {
        public AssetReferenceSprite() { }
        public AssetReferenceSprite(string guid) : base(guid) { }
    }

    [Serializable]
    public class AssetReferenceGameObject : AssetReferenceT<GameObject>
    {
        public AssetReferenceGameObject() { }
        public AssetReferenceGameObject(string guid) : base(guid) { }
    }
}
