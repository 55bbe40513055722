// Stand-in for UnityScreenNavigator's interactivity helpers (the fork the game uses): Toast, AlertDialog
// and Tooltip. Their views are built in code: a text and the buttons, which the screen shows and a tap
// reaches.
using System.Threading;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Shared;
using UnityScreenNavigator.Runtime.Core.Shared.Views;

namespace UnityScreenNavigator.Runtime.Interactivity
{
    public enum TipPosition { Center, Top, Bottom, Left, Right }

    /// <summary>A message shown over a window for some seconds, then removed.</summary>
    public sealed class Toast : MonoBehaviour
    {
        public static async UniTask Show(IUIViewGroup owner, string message, float duration)
        {
            var parent = (owner as Component)?.transform;
            var go = new GameObject("Toast", typeof(RectTransform));
            go.transform.SetParent(parent, false);
            go.AddComponent<Toast>();
            Views.AddText(go.transform, "message", message);
            await UniTask.Delay((int)(duration * 1000));
            if (go != null) Destroy(go);
        }
    }

    /// <summary>A modal with a title, a message and one or two buttons; UserClick yields -1 for the first button, -2 for the second.</summary>
    public class AlertDialog : Modal
    {
        public static string DialogKey = "AlertDialog";
        public static string DialogLayer = "Dialog_Container";

        readonly AsyncReactiveProperty<int> clicks = new AsyncReactiveProperty<int>(0);
        public IUniTaskAsyncEnumerable<int> UserClick => clicks.WithoutCurrent();

        public static async UniTask<AlertDialog> ShowMessage(string message, string title, string okText, string cancelText = null, int priority = 0)
        {
            var option = new WindowOption(DialogKey, true, priority);
            ModalContainer.Find(DialogLayer).Push(option).Forget();
            var dialog = (AlertDialog)await option.WindowCreated.WaitAsync();
            dialog.Show(title, message, okText, cancelText);
            return dialog;
        }

        void Show(string title, string message, string okText, string cancelText)
        {
            Views.AddText(transform, "title", title);
            Views.AddText(transform, "message", message);
            Views.AddButton(transform, "ok", okText, () => Click(-1));
            if (!string.IsNullOrEmpty(cancelText)) Views.AddButton(transform, "cancel", cancelText, () => Click(-2));
        }

        void Click(int button)
        {
            clicks.Value = button;
            ModalContainer.Find(DialogLayer)?.Pop(true).Forget();
        }
    }

    /// <summary>A tip with a message over a parent; a tap on it hides it unless closing is locked.</summary>
    public class Tooltip : MonoBehaviour
    {
        float lockedUntil;
        public AsyncReactiveProperty<bool> AfterHide { get; } = new AsyncReactiveProperty<bool>(false);

        public static async UniTask<Tooltip> Show(string key, string message, TipPosition position, RectTransform parent, float offset = 0f, bool closeOnTap = true)
        {
            await UniTask.Yield();
            var go = new GameObject(key, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            var tip = go.AddComponent<Tooltip>();
            Views.AddText(go.transform, "message", message);
            Views.AddButton(go.transform, "close", "", tip.Hide);
            return tip;
        }

        public void LockCloseForSeconds(float seconds) => lockedUntil = Time.unscaledTime + seconds;

        public void Hide()
        {
            if (Time.unscaledTime < lockedUntil) return;
            AfterHide.Value = true;
            Destroy(gameObject);
        }
    }

    static class Views
    {
        public static TextMeshProUGUI AddText(Transform parent, string name, string text)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            var label = go.AddComponent<TextMeshProUGUI>();
            label.text = text;
            return label;
        }

        public static Button AddButton(Transform parent, string name, string text, System.Action onClick)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            var button = go.AddComponent<Button>();
            button.targetGraphic = go.AddComponent<Image>();
            button.onClick.AddListener(() => onClick());
            if (!string.IsNullOrEmpty(text)) AddText(go.transform, "label", text);
            return button;
        }
    }
}

// Namespaces the game imports without using a member of them.
namespace UnityScreenNavigator.Runtime.Core.Loading { internal static class Namespace { } }
namespace UnityScreenNavigator.Runtime.Core.Page { internal static class Namespace { } }
namespace UnityScreenNavigator.Runtime.Core.Transition.Modifier { internal static class Namespace { } }
namespace UnityScreenNavigator.Runtime.Foundation { internal static class Namespace { } }
namespace UnityScreenNavigator.Runtime.Foundation.UI { internal static class Namespace { } }
