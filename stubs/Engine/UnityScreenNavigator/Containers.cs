// Stand-in for UnityScreenNavigator's containers (the fork the game uses): a container found by its
// object's name pushes the window prefab registered for a key (StandIn.Wiring), runs the windows'
// lifecycle, and pops. Screens hide the screen below; modals and sheets stack.
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using StandIn;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Shared.Layers;
using UnityScreenNavigator.Runtime.Core.Shared.Views;

namespace UnityScreenNavigator.Runtime.Core.Shared
{
    public abstract class WindowContainer : ContainerLayer
    {
        static readonly Dictionary<string, WindowContainer> byName = new Dictionary<string, WindowContainer>();
        readonly List<(Window window, WindowOption option)> windows = new List<(Window, WindowOption)>();

        /// <summary>Whether a window covers the ones below it, which are then deactivated.</summary>
        protected abstract bool CoversBelow { get; }

        public Window Current => Live.Count == 0 ? null : windows[^1].window;
        public IReadOnlyList<Window> Windows => Live.Select(w => w.window).ToList();
        public bool IsInTransition { get; private set; }
        public override int VisibleElementInLayer => Live.Count;

        /// <summary>The windows, less those destroyed (with the scene that owned them), which leave the container.</summary>
        List<(Window window, WindowOption option)> Live
        {
            get
            {
                windows.RemoveAll(w => w.window == null);
                return windows;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            byName[name] = this;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (byName.TryGetValue(name, out var c) && c == this) byName.Remove(name);
        }

        protected static WindowContainer Lookup(string containerName) =>
            byName.TryGetValue(containerName, out var c) && c != null ? c : null;

        public override void OnBackButtonPressed() => Pop(true).Forget();

        /// <summary>Loads the window for the option's key on a later frame, creates it in this container, then runs its enter; gives the window.</summary>
        public async UniTask<Window> Push(WindowOption option)
        {
            IsInTransition = true;
            try
            {
                await UniTask.Yield();
                var prefab = Wiring.Prefab(option.ResourcePath);
                if (prefab == null) throw new System.ArgumentException($"No window is registered for the key '{option.ResourcePath}'.");
                var instance = Instantiate(prefab, transform, false);
                instance.name = option.ResourcePath;
                var window = instance.GetComponent<Window>();

                int index = Live.Count;
                while (index > 0 && windows[index - 1].option.Priority > option.Priority) index--;
                var below = index == windows.Count ? Current : null;
                windows.Insert(index, (window, option));
                instance.transform.SetSiblingIndex(index);
                option.WindowCreated.Value = window;

                await window.Initialize();
                if (index != windows.Count - 1) return window;
                if (below != null) await below.WillPushExit();
                // Push does not read option.PlayAnimation either, so a push in this stub also
                // plays no transition animation, whatever the option asks.
                await window.WillPushEnter();
                if (below != null)
                {
                    if (CoversBelow) below.gameObject.SetActive(false);
                    below.DidPushExit();
                    var belowEntry = windows.Find(w => w.window == below);
                    if (!belowEntry.option.Stack)
                    {
                        windows.Remove(belowEntry);
                        Destroy(below.gameObject);
                    }
                }
                window.DidPushEnter();
                return window;
            }
            finally { IsInTransition = false; }
        }

        /// <summary>Pops the top window: its exit, the enter of the one below, then it is destroyed.</summary>
        public async UniTask Pop(bool playAnimation = true)
        {
            if (Live.Count == 0) return;
            IsInTransition = true;
            try
            {
                var exit = windows[^1].window;
                windows.RemoveAt(windows.Count - 1);
                var enter = Current;
                // Pop never reads playAnimation, so the exit and enter run with no transition
                // animation in this stub; in the library, true plays the windows' transition
                // animations.
                await exit.WillPopExit();
                if (enter != null)
                {
                    enter.gameObject.SetActive(true);
                    await enter.WillPopEnter();
                }
                exit.DidPopExit();
                enter?.DidPopEnter();
                Destroy(exit.gameObject);
            }
            finally { IsInTransition = false; }
        }

        public async UniTask PopToRoot(bool playAnimation = true)
        {
            while (windows.Count > 1) await Pop(playAnimation);
        }
    }
}

namespace UnityScreenNavigator.Runtime.Core.Screen
{
    public class ScreenContainer : Shared.WindowContainer
    {
        protected override bool CoversBelow => true;
        public static ScreenContainer Find(string containerName) => Lookup(containerName) as ScreenContainer;
    }
}

namespace UnityScreenNavigator.Runtime.Core.Modal
{
    public class ModalContainer : Shared.WindowContainer
    {
        protected override bool CoversBelow => false;
        public static ModalContainer Find(string containerName) => Lookup(containerName) as ModalContainer;
    }
}

namespace UnityScreenNavigator.Runtime.Core.Sheet
{
    public class SheetContainer : Shared.WindowContainer
    {
        protected override bool CoversBelow => true;
        public static SheetContainer Find(string containerName) => Lookup(containerName) as SheetContainer;
    }
}
