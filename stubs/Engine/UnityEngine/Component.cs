// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity engine): the parts of a game
// object, their enabled state, coroutines and the destroy token.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using StandIn;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner?.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public bool CompareTag(string tag) => owner.CompareTag(tag);

        internal override string GetName() => owner?.name ?? base.GetName();
        internal override void SetName(string value) { if (owner != null) owner.name = value; else base.SetName(value); }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public void GetComponents<T>(List<T> results) => owner.GetComponents(results);
        public bool TryGetComponent<T>(out T component) => owner.TryGetComponent(out component);
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => owner.GetComponentsInChildren(includeInactive, results);
        public T GetComponentInParent<T>(bool includeInactive = false) => owner.GetComponentInParent<T>(includeInactive);
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => owner.GetComponentsInParent<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        internal bool awoken, started, isLive;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is not MonoBehaviour behaviour || owner == null || !owner.activeInHierarchy) return;
                if (value) Loop.Enable(behaviour); else Loop.Disable(behaviour);
            }
        }

        public bool isActiveAndEnabled => enabledFlag && owner != null && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        CancellationTokenSource destroySource;

        /// <summary>Cancelled when the behaviour is destroyed.</summary>
        public CancellationToken destroyCancellationToken
        {
            get
            {
                destroySource ??= new CancellationTokenSource();
                // Read after destruction, this returns a token that is already cancelled. Unity
                // throws MissingReferenceException instead.
                if (IsDestroyed) destroySource.Cancel();
                return destroySource.Token;
            }
        }

        internal override void MarkDestroyed()
        {
            base.MarkDestroyed();
            destroySource?.Cancel();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            return Loop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine) => Loop.StopCoroutine(routine);
        public void StopCoroutine(IEnumerator routine) => Loop.StopCoroutine(this, routine);
        public void StopAllCoroutines() => Loop.StopCoroutines(this);

        public static void print(object message) => Debug.Log(message);
    }
}
