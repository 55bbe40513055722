// Stand-in for DOTween (DG.Tweening package): the DOTween and DOVirtual entry points, the settings and
// control extension methods of tweens and sequences, and the shortcuts the game's scripts call.
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>The ease of new tweeners (DOTween's default, OutQuad); sequences start Linear.</summary>
        public static Ease defaultEaseType = Ease.OutQuad;

        public static Sequence Sequence() => TweenManager.Spawn(new Sequence());

        /// <summary>Kills the tweens whose target or id is the given object; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return 0;
            int killed = 0;
            foreach (var t in TweenManager.Live())
            {
                if (!t.active || !(ReferenceEquals(t.target, targetOrId) || t.id != null && t.id.Equals(targetOrId))) continue;
                t.DoKill(complete);
                killed++;
            }
            return killed;
        }

        /// <summary>A tween of a value with no target (DOVirtual).</summary>
        internal static Tweener To<T>(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp) =>
            TweenManager.Spawn(new ValueTweener<T>(getter, setter, endValue, duration, lerp));

        /// <summary>A shortcut's tween: its target is a Unity object, and the tween stops quietly once that is destroyed (or was null).</summary>
        internal static Tweener Shortcut<T>(UnityEngine.Object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T> endAtStartup = null) =>
            TweenManager.Spawn(new ValueTweener<T>(getter, setter, endValue, duration, lerp, endAtStartup) { target = target, needsTarget = true });

        internal static float Lerp(float a, float b, float t) => a + (b - a) * t;
        internal static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
    }

    public static class DOVirtual
    {
        /// <summary>Tweens a virtual float from → to and passes each value to onVirtualUpdate (as OnUpdate).</summary>
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float value = from;
            var t = DOTween.To(() => value, x => value = x, to, duration, DOTween.Lerp);
            t.onUpdate = () => onVirtualUpdate?.Invoke(value);
            return t;
        }
    }

    // ---- settings -------------------------------------------------------------------------------------

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null && t.active) t.easeType = ease; return t; }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t == null || !t.active || t.sequenceParent != null || t.startupDone) return t;
            t.delay = Math.Max(0f, delay);
            t.elapsedDelay = 0f;
            t.delayComplete = t.delay <= 0f;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween => SetLoops(t, loops, t == null ? LoopType.Restart : t.loopType);

        /// <summary>Loops (-1 for endless); Incremental plays like Restart here.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null || !t.active || t.sequenceParent != null || t.startupDone) return t;
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>Unscaled time when isIndependentUpdate; the update type itself is the frame loop's.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null && t.active) t.isIndependentUpdate = isIndependentUpdate; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween => SetUpdate(t, isIndependentUpdate);

        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null && t.active) t.target = target; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { if (t != null && t.active) t.autoKill = autoKillOnCompletion; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null && t.active) t.onKill = action; return t; }

        /// <summary>Plays from the end value back to the current one, jumping to the end value now (isRelative is not modelled).</summary>
        public static T From<T>(this T t, bool isRelative = false) where T : Tweener { if (t != null && t.active) t.SetFrom(); return t; }

        public static Sequence Append(this Sequence s, Tween t) { s?.DoAppend(t); return s; }
        public static Sequence Join(this Sequence s, Tween t) { s?.DoJoin(t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s?.DoInsert(atPosition, t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s?.DoAppendInterval(interval); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s?.DoInsertCallback(s.duration, callback); return s; }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { s?.DoInsertCallback(atPosition, callback); return s; }
    }

    // ---- control --------------------------------------------------------------------------------------

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { t?.DoPlay(); return t; }
        public static T Pause<T>(this T t) where T : Tween { t?.DoPause(); return t; }
        public static void Restart(this Tween t, bool includeDelay = true) => t?.DoRestart(includeDelay);

        /// <summary>Jumps to the end and fires OnComplete (no effect on endless loops); withCallbacks also fires a sequence's inner callbacks.</summary>
        public static void Complete(this Tween t) => t?.DoComplete(false);
        public static void Complete(this Tween t, bool withCallbacks) => t?.DoComplete(withCallbacks);

        /// <summary>Stops the tween for good; complete first jumps to its end.</summary>
        public static void Kill(this Tween t, bool complete = false) => t?.DoKill(complete);

        public static bool IsActive(this Tween t) => t != null && t.active;
        public static bool IsPlaying(this Tween t) => t != null && t.active && t.isPlaying;
        public static bool IsComplete(this Tween t) => t != null && t.active && t.isComplete;

        /// <summary>Completes when the tween completes or is killed.</summary>
        public static Task AsyncWaitForCompletion(this Tween t) => t.WaitForCompletion();
    }

    // ---- shortcuts ------------------------------------------------------------------------------------

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Shortcut(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.LerpUnclamped);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Shortcut(target, () => target.position.x, x => { var p = target.position; p.x = Snap(x, snapping); target.position = p; }, endValue, duration, DOTween.Lerp);

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Shortcut(target, () => target.position.z, z => { var p = target.position; p.z = Snap(z, snapping); target.position = p; }, endValue, duration, DOTween.Lerp);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Shortcut(target, () => target.localPosition.y, y => { var p = target.localPosition; p.y = Snap(y, snapping); target.localPosition = p; }, endValue, duration, DOTween.Lerp);

        /// <summary>Rotates to look at a point; the end rotation is taken when the tween starts. A constraint turns only that axis.</summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null) =>
            DOTween.Shortcut(target, () => target.rotation, r => target.rotation = r, Quaternion.identity, duration, Quaternion.SlerpUnclamped,
                () => LookRotation(target, towards, axisConstraint, up ?? Vector3.up));

        static Quaternion LookRotation(Transform target, Vector3 towards, AxisConstraint constraint, Vector3 up)
        {
            var dir = towards - target.position;
            if (dir == Vector3.zero) return target.rotation;
            var look = Quaternion.LookRotation(dir, up);
            if (constraint == AxisConstraint.None) return look;
            Vector3 now = target.eulerAngles, end = look.eulerAngles;
            return Quaternion.Euler(constraint == AxisConstraint.X ? end.x : now.x, constraint == AxisConstraint.Y ? end.y : now.y, constraint == AxisConstraint.Z ? end.z : now.z);
        }

        /// <summary>Kills the tweens of this target; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        internal static float Snap(float v, bool snapping) => snapping ? MathF.Round(v) : v;
    }

    public static class DOTweenModuleAudio
    {
        public static Tweener DOFade(this AudioSource target, float endValue, float duration) =>
            DOTween.Shortcut(target, () => target.volume, v => target.volume = v, Mathf.Clamp01(endValue), duration, DOTween.Lerp);
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.Shortcut(target, () => target.alpha, a => target.alpha = a, endValue, duration, DOTween.Lerp);

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            DOTween.Shortcut(target, () => target.fillAmount, f => target.fillAmount = f, Mathf.Clamp01(endValue), duration, DOTween.Lerp);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            DOTween.Shortcut(target, () => target.sizeDelta, v => target.sizeDelta = snapping ? new Vector2(MathF.Round(v.x), MathF.Round(v.y)) : v, endValue, duration, DOTween.Lerp);
    }
}
