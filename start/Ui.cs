// The start's screen and touch (DESIGN.md, The screen and the touch): the active UI printed as text,
// one line an element, and taps on elements found by path. Tests use the same calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Shared;
using UnityScreenNavigator.Runtime.Core.Shared.Views;

namespace Start
{
    public static class Ui
    {
        // ---- the screen -----------------------------------------------------------------------

        /// <summary>The active scene, then every element that shows, indented under the elements and windows that hold it.</summary>
        public static string Screen()
        {
            var text = new StringWriter();
            text.Write($"scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}");
            // Scenes loaded beside the active one (additively), after it.
            for (int i = 0; i < UnityEngine.SceneManagement.SceneManager.sceneCount; i++)
            {
                var scene = UnityEngine.SceneManagement.SceneManager.GetSceneAt(i);
                if (scene != UnityEngine.SceneManagement.SceneManager.GetActiveScene()) text.Write($" + {scene.name}");
            }
            text.WriteLine();
            foreach (var root in Roots()) Print(root.transform, 0, text);
            return text.ToString();
        }

        static IEnumerable<GameObject> Roots() =>
            UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null);

        static void Print(Transform t, int depth, TextWriter text)
        {
            var go = t.gameObject;
            if (!Shows(go)) return;
            var line = Describe(go);
            if (line != null) text.WriteLine(new string(' ', depth * 2) + line);
            foreach (Transform child in t) Print(child, line != null ? depth + 1 : depth, text);
        }

        /// <summary>The element's line, or null for an object that is neither a window nor an element.</summary>
        static string Describe(GameObject go)
        {
            string n = go.name;
            if (go.GetComponent<Window>() != null || go.GetComponent<WindowContainer>() != null) return n + ":";
            // A lobby character, or the local player's entity in a round.
            var entity = go.GetComponent<PlayerEntityView>();
            if (go.transform.parent == null && (go.TryGetComponent<FishNet.Object.NetworkObject>(out var nob) && nob.Owner.IsValid
                    || entity != null && IsLocal(entity.EntityView.EntityRef)))
            {
                var at = go.transform.position;
                // An entity's skin model spawns on its root, beside the model's own animator.
                var skin = entity != null ? go.transform.Cast<Transform>().Select(t => t.GetComponent<Animator>()).FirstOrDefault(a => a != null)
                    : go.GetComponentsInChildren<Animator>().FirstOrDefault();
                return string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.##}, {2:0.##}, {3:0.##})", n, at.x, at.y, at.z) + (skin != null ? $", skin {skin.name}" : "");
            }
            if (go.TryGetComponent<Button>(out var button) && button.enabled) return $"[{n}]" + (Takes(go, button) ? "" : " (off)");
            if (go.TryGetComponent<Toggle>(out var toggle) && toggle.enabled) return $"[{(toggle.isOn ? "x" : " ")}] {n}" + (Takes(go, toggle) ? "" : " (off)");
            if (go.TryGetComponent<Slider>(out var slider) && slider.enabled)
                return string.Format(CultureInfo.InvariantCulture, "{0}: <{1:0.##} in {2:0.##}..{3:0.##}>", n, slider.value, slider.minValue, slider.maxValue);
            if (go.TryGetComponent<TMP_InputField>(out var tmpInput) && tmpInput.enabled) return $"{n}: [{tmpInput.text}]";
            if (go.TryGetComponent<InputField>(out var input) && input.enabled) return $"{n}: [{input.text}]";
            if (go.TryGetComponent<TMP_Dropdown>(out var dropdown) && dropdown.enabled)
                return $"{n}: <{(dropdown.options.Count > 0 ? dropdown.options[dropdown.value].text : "")} of {string.Join("|", dropdown.options.Select(o => o.text))}>";
            if (go.TryGetComponent<TMP_Text>(out var tmp) && tmp.enabled && tmp.text.Length > 0) return $"{n}: \"{tmp.text}\"";
            if (go.TryGetComponent<Text>(out var legacy) && legacy.enabled && legacy.text.Length > 0) return $"{n}: \"{legacy.text}\"";
            if (go.TryGetComponent<Image>(out var image) && image.enabled && image.sprite != null) return $"{n} ({image.sprite.name})";
            return null;
        }

        /// <summary>Whether the entity is a local player's in the running round.</summary>
        static bool IsLocal(Quantum.EntityRef entity) =>
            QuantumRunner.Default is { } runner && runner.Game.Frames.Verified.TryGet<Quantum.PlayerComp>(entity, out var player)
            && runner.Session.IsLocalPlayer((int)player.playerRef);

        /// <summary>Active, and no CanvasGroup over it faded out.</summary>
        public static bool Shows(GameObject go) => go.activeInHierarchy && Groups(go).All(g => g.alpha > 0f);

        static bool Takes(GameObject go, Selectable control) => control.IsInteractable() && Groups(go).All(g => g.blocksRaycasts);

        static IEnumerable<CanvasGroup> Groups(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>().Where(g => g.enabled))
                {
                    yield return g;
                    if (g.ignoreParentGroups) yield break;
                }
        }

        // ---- the touch ------------------------------------------------------------------------

        /// <summary>The element at PATH: names joined with '/', each later name below the one before; the topmost one that shows.</summary>
        public static GameObject Find(string path)
        {
            var names = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            var matches = Roots().SelectMany(r => Below(r.transform)).Where(t => t.name == names[^1] && Fits(t, names)).ToList();
            if (matches.Count == 0) throw new ArgumentException($"no element {path}");
            var shown = matches.LastOrDefault(t => Shows(t.gameObject));
            if (shown == null) throw new ArgumentException($"{path} is not on screen");
            return shown.gameObject;
        }

        static IEnumerable<Transform> Below(Transform t) => new[] { t }.Concat(t.Cast<Transform>().SelectMany(Below));

        static bool Fits(Transform t, string[] names)
        {
            int i = names.Length - 2;
            for (var p = t.parent; p != null && i >= 0; p = p.parent)
                if (p.name == names[i]) i--;
            return i < 0;
        }

        /// <summary>A tap: pointer down, up and click reach the nearest object up the hierarchy that handles each.</summary>
        public static void Click(GameObject go)
        {
            if (Groups(go).Any(g => !g.blocksRaycasts)) throw new ArgumentException($"{go.name} does not take taps");
            var data = new PointerEventData(EventSystem.current) { pointerPress = go };
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            if (!Send<IPointerClickHandler>(go, h => h.OnPointerClick(data))) throw new ArgumentException($"{go.name} takes no tap");
        }

        static bool Send<T>(GameObject go, Action<T> call) where T : class
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToList();
                if (handlers.Count == 0) continue;
                foreach (var h in handlers) call(h);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A touch that drags the element by delta: pointer down and begin drag, ten steps of drag a frame
        /// each with the mouse held (one for a press that does not move), held there for holdSeconds of game
        /// time, then end drag and pointer up.
        /// </summary>
        public static void Drag(GameObject go, Vector2 delta, float holdSeconds)
        {
            if (Groups(go).Any(g => !g.blocksRaycasts)) throw new ArgumentException($"{go.name} does not take touches");
            int steps = delta == Vector2.zero ? 1 : 10;
            var at = (Vector2)go.transform.position;
            var step = delta / steps;
            var data = new PointerEventData(EventSystem.current) { pointerPress = go, position = at, pressPosition = at };
            StandIn.Keys.Mouse(0, true, at);
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Send<IBeginDragHandler>(go, h => h.OnBeginDrag(data));
            StandIn.Player.Frame();
            for (int i = 0; i < steps; i++)
            {
                data.position = at += step;
                data.delta = step;
                StandIn.Keys.Mouse(0, true, at);
                Send<IDragHandler>(go, h => h.OnDrag(data));
                StandIn.Player.Frame();
            }
            if (holdSeconds > 0f) StandIn.Player.Wait(holdSeconds);
            data.delta = Vector2.zero;
            Send<IEndDragHandler>(go, h => h.OnEndDrag(data));
            StandIn.Keys.Mouse(0, false, at);
            Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
        }

        /// <summary>Types into an input field: select, the text, then deselect (end of edit).</summary>
        public static void Type(GameObject go, string text)
        {
            var data = new BaseEventData(EventSystem.current);
            if (go.TryGetComponent<TMP_InputField>(out var tmp))
            {
                tmp.OnSelect(data);
                tmp.text = text;
                tmp.OnDeselect(data);
            }
            else if (go.TryGetComponent<InputField>(out var input))
            {
                input.OnSelect(data);
                input.text = text;
                input.OnDeselect(data);
            }
            else throw new ArgumentException($"{go.name} is not an input field");
        }

        public static void Toggle(GameObject go)
        {
            if (!go.TryGetComponent<Toggle>(out _)) throw new ArgumentException($"{go.name} is not a toggle");
            Click(go);
        }

        /// <summary>Chooses a dropdown's option by its text.</summary>
        public static void Pick(GameObject go, string option)
        {
            if (!go.TryGetComponent<TMP_Dropdown>(out var dropdown)) throw new ArgumentException($"{go.name} is not a dropdown");
            int index = dropdown.options.FindIndex(o => o.text == option);
            if (index < 0) throw new ArgumentException($"{go.name} has no option {option}");
            dropdown.value = index;
        }

        public static void Slide(GameObject go, float value)
        {
            if (!go.TryGetComponent<Slider>(out var slider)) throw new ArgumentException($"{go.name} is not a slider");
            if (!slider.IsInteractable()) throw new ArgumentException($"{go.name} is off");
            // A drag: press, move to the value, release.
            var data = new PointerEventData(EventSystem.current) { pointerPress = go };
            slider.OnPointerDown(data);
            slider.value = value;
            slider.OnPointerUp(data);
        }

        /// <summary>Scrolls the list (an OSA adapter) at PATH so the item at index comes into view at its start.</summary>
        public static void Scroll(GameObject go, int index)
        {
            if (!go.TryGetComponent<Com.TheFallenGames.OSA.Core.IOSA>(out var list)) throw new ArgumentException($"{go.name} is not a list");
            list.ScrollTo(index);
        }
    }
}
