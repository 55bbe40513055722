// Stand-in for UnityScreenNavigator (the fork the game uses, Unity UI package): windows (Screen, Modal,
// Sheet) with the lifecycle callbacks the game overrides, the window option of a push, the transition
// animation types, and the container layers the back key walks.
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Shared.Views;

namespace UnityScreenNavigator.Runtime.Core.Shared.Views
{
    public interface IUIViewGroup { }

    /// <summary>A window of a container; the container calls these around its pushes and pops.</summary>
    public abstract class Window : MonoBehaviour, IUIViewGroup
    {
        protected virtual void Awake() { }
        protected virtual void Start() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }

        public virtual UniTask Initialize() => UniTask.CompletedTask;
        public virtual UniTask WillPushEnter() => UniTask.CompletedTask;
        public virtual UniTask WillPushExit() => UniTask.CompletedTask;
        public virtual UniTask WillPopEnter() => UniTask.CompletedTask;
        public virtual UniTask WillPopExit() => UniTask.CompletedTask;
        public virtual void DidPushEnter() { }
        public virtual void DidPushExit() { }
        public virtual void DidPopEnter() { }
        public virtual void DidPopExit() { }
    }
}

namespace UnityScreenNavigator.Runtime.Core.Shared
{
    /// <summary>What to push: the window's key, whether to animate, its priority in the container, and whether it stays in the stack under later windows.</summary>
    public class WindowOption
    {
        public string ResourcePath { get; }
        public bool PlayAnimation { get; }
        public int Priority { get; }
        public bool Stack { get; }

        /// <summary>Set to the window once the container has created it.</summary>
        public AsyncReactiveProperty<Window> WindowCreated { get; } = new AsyncReactiveProperty<Window>(null);

        public WindowOption(string resourcePath, bool playAnimation, int priority = 0, bool stack = true)
        {
            ResourcePath = resourcePath;
            PlayAnimation = playAnimation;
            Priority = priority;
            Stack = stack;
        }
    }

    public abstract class TransitionAnimationBehaviour : MonoBehaviour
    {
        public abstract UniTask Play();
        public abstract void Setup();
    }

    public abstract class TransitionAnimationObject : ScriptableObject
    {
        public abstract UniTask Play();
        public abstract void Setup();
    }
}

namespace UnityScreenNavigator.Runtime.Core.Shared.Layers
{
    public interface IContainerLayer
    {
        string LayerName { get; }
        int SortOrder { get; }
        int VisibleElementInLayer { get; }
        void OnBackButtonPressed();
    }

    /// <summary>A layer of windows; the layers alive are listed for the manager.</summary>
    public abstract class ContainerLayer : MonoBehaviour, IContainerLayer
    {
        internal static readonly List<ContainerLayer> All = new List<ContainerLayer>();

        [SerializeField] int sortOrder;
        public string LayerName => name;
        public int SortOrder { get => sortOrder; set => sortOrder = value; }
        public abstract int VisibleElementInLayer { get; }
        public abstract void OnBackButtonPressed();

        protected virtual void Awake() => All.Add(this);
        protected virtual void OnDestroy() => All.Remove(this);
    }

    public class ContainerLayerManager : MonoBehaviour
    {
        /// <summary>The active layer of highest sort order that shows a window.</summary>
        public IContainerLayer GetTopVisibilityLayer() =>
            ContainerLayer.All.Where(l => l != null && l.isActiveAndEnabled && l.VisibleElementInLayer > 0)
                .OrderByDescending(l => l.SortOrder).FirstOrDefault();
    }
}

namespace UnityScreenNavigator.Runtime.Core.Screen
{
    public class Screen : Window { }
}

namespace UnityScreenNavigator.Runtime.Core.Modal
{
    public class Modal : Window { }
}

namespace UnityScreenNavigator.Runtime.Core.Sheet
{
    public class Sheet : Window { }
}
