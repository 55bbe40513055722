// Stand-in for DOTween (DG.Tweening package): Tween, Tweener and Sequence, stepped once a frame on the
// host's frame loop (StandIn.Player.Schedule) in simulated time, with eases, delays, loops and callbacks.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using StandIn;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum LoopType { Restart, Yoyo, Incremental }
    public enum UpdateType { Normal, Late, Fixed, Manual }
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }

    /// <summary>How a move along a tween's timeline treats callbacks.</summary>
    internal enum UpdateMode { Update, Goto, GotoWithCallbacks }

    /// <summary>A tween: a value (Tweener) or a timeline of tweens and callbacks (Sequence).</summary>
    public abstract class Tween
    {
        const float Epsilon = 1e-4f;

        public object target;
        public object id;
        public float timeScale = 1f;
        public TweenCallback onUpdate;
        public TweenCallback onComplete;
        public TweenCallback onKill;
        internal TweenCallback onStart;

        internal float duration;
        internal float delay, elapsedDelay;
        internal bool delayComplete = true;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType;
        internal bool isIndependentUpdate;
        internal bool autoKill = true;
        internal bool active = true, isPlaying = true, isComplete, startupDone, playedOnce;
        internal float fullPosition;
        internal Sequence sequenceParent;
        /// <summary>Set by the shortcuts: the target is a Unity object whose destruction stops the tween.</summary>
        internal bool needsTarget;
        internal int lastFrame;
        bool scheduled;
        TaskCompletionSource<bool> completion;

        internal Tween() { }

        /// <summary>duration × loops; zero for a zero-length tween, infinite for endless loops.</summary>
        internal float FullDuration => duration <= 0f ? 0f : loops < 0 ? float.PositiveInfinity : duration * loops;

        internal bool TargetGone => needsTarget && (target == null || (target is UnityEngine.Object o && o == null));

        // ---- the frame loop -------------------------------------------------------------------------

        internal void Schedule()
        {
            if (scheduled || !active || sequenceParent != null) return;
            scheduled = true;
            Player.Schedule(Step);
        }

        bool Step()
        {
            bool keep = StepOnce();
            if (!keep) scheduled = false;
            return keep;
        }

        bool StepOnce()
        {
            if (!active || sequenceParent != null) return false;
            lastFrame = Time.frameCount;
            if (TargetGone) { Despawn(); return false; }
            if (!isPlaying) return false;
            float dt = (isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime) * timeScale;
            if (!delayComplete)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay - Epsilon) return true;
                dt = Math.Max(0f, elapsedDelay - delay);
                delayComplete = true;
            }
            float to = fullPosition + dt, full = FullDuration;
            if (full - to < Epsilon) to = full;
            try { Goto(to, UpdateMode.Update); }
            catch (Exception e) { Debug.LogException(e); Despawn(); return false; }
            if (!active) return false;
            if (isComplete)
            {
                isPlaying = false;
                if (autoKill) Despawn();
                return false;
            }
            return isPlaying;
        }

        // ---- the timeline ---------------------------------------------------------------------------

        /// <summary>Moves to a position on the full timeline (all loops): start-up, OnStart, the values, OnUpdate, OnComplete.</summary>
        internal void Goto(float to, UpdateMode mode)
        {
            if (!active) return;
            float full = FullDuration;
            if (to > full) to = full;
            if (to < 0f) to = 0f;
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            if (!playedOnce && mode == UpdateMode.Update)
            {
                playedOnce = true;
                Fire(onStart);
                if (!active) return;
            }
            float from = fullPosition;
            bool wasComplete = isComplete;
            fullPosition = to;
            isComplete = !float.IsPositiveInfinity(full) && to >= full;
            Apply(from, to, mode);
            if (!active) return;
            Fire(onUpdate);
            if (!active) return;
            if (isComplete && !wasComplete)
            {
                Fire(onComplete);
                SignalFinished();
            }
        }

        /// <summary>The loop a full-timeline position falls in and the position inside that loop.</summary>
        internal void LoopPosition(float full, out int loop, out float local)
        {
            float total = FullDuration;
            if (duration <= 0f) { loop = 0; local = 0f; return; }
            if (!float.IsPositiveInfinity(total) && full >= total)
            {
                loop = loops - 1;
                local = duration;
                return;
            }
            loop = (int)Math.Floor(full / duration);
            local = full - loop * duration;
        }

        internal virtual void Startup() { }
        internal abstract void Apply(float from, float to, UpdateMode mode);

        /// <summary>Back to the start of the timeline without callbacks; started values return to their start.</summary>
        internal virtual void RewindSilently()
        {
            fullPosition = 0f;
            isComplete = false;
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // ---- control (called by the extension methods) -----------------------------------------------

        internal void DoPlay()
        {
            if (!active || sequenceParent != null || isComplete) return;
            isPlaying = true;
            Schedule();
        }

        internal void DoPause()
        {
            if (!active || sequenceParent != null) return;
            isPlaying = false;
        }

        internal void DoRestart(bool includeDelay)
        {
            if (!active || sequenceParent != null) return;
            RewindSilently();
            if (includeDelay)
            {
                elapsedDelay = 0f;
                delayComplete = delay <= 0f;
            }
            isPlaying = true;
            Schedule();
        }

        internal void DoComplete(bool withCallbacks)
        {
            if (!active || sequenceParent != null || loops < 0 && duration > 0f || isComplete) return;
            delayComplete = true;
            Goto(FullDuration, withCallbacks ? UpdateMode.GotoWithCallbacks : UpdateMode.Goto);
            if (!active) return;
            isPlaying = false;
            if (autoKill) Despawn();
        }

        internal void DoKill(bool complete)
        {
            if (!active || sequenceParent != null) return;
            if (complete) DoComplete(false);
            Despawn();
        }

        /// <summary>Ends the tween: inactive from now on, OnKill, and its awaiters released.</summary>
        internal virtual void Despawn()
        {
            if (!active) return;
            active = false;
            isPlaying = false;
            TweenManager.Remove(this);
            Fire(onKill);
            SignalFinished();
        }

        /// <summary>A task that completes (its awaiters resuming through the loop) when the tween completes or is killed.</summary>
        internal Task WaitForCompletion()
        {
            if (!active || isComplete) return Task.CompletedTask;
            completion ??= new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            return completion.Task;
        }

        /// <summary>Calls back on the loop's thread, at once, when the tween completes or is killed (now if it already has).</summary>
        internal void WhenFinished(Action action)
        {
            if (!active || isComplete) { action(); return; }
            finished += action;
        }

        Action finished;

        void SignalFinished()
        {
            completion?.TrySetResult(true);
            var f = finished;
            finished = null;
            if (f == null) return;
            try { f(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    /// <summary>A tween of one value from a start to an end.</summary>
    public abstract class Tweener : Tween
    {
        internal Tweener() => easeType = DOTween.defaultEaseType;

        internal abstract void ApplyValue(float easedPosition);
        internal abstract void SetFrom();

        internal override void Apply(float from, float to, UpdateMode mode)
        {
            if (TargetGone) return;
            LoopPosition(to, out int loop, out float local);
            float u = duration > 0f ? local / duration : 1f;
            // LoopType.Incremental takes the Restart path in this stub, so each loop replays the
            // same start-to-end values. DOTween's Incremental loops instead add the
            // end-minus-start change on every loop, so each loop carries on from where the last
            // one ended.
            if (loopType == LoopType.Yoyo && (loop & 1) == 1) u = 1f - u;
            ApplyValue(EaseManager.Evaluate(easeType, u));
        }

        internal override void RewindSilently()
        {
            base.RewindSilently();
            if (startupDone && !TargetGone) ApplyValue(EaseManager.Evaluate(easeType, 0f));
        }
    }

    /// <summary>A tweener over a getter and a setter; the start value is read when the tween starts.</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T> endAtStartup;
        T startValue, endValue;

        internal ValueTweener(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T> endAtStartup = null)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = Math.Max(0f, duration);
            this.lerp = lerp;
            this.endAtStartup = endAtStartup;
        }

        internal override void Startup()
        {
            if (TargetGone) return;
            startValue = getter();
            if (endAtStartup != null) endValue = endAtStartup();
        }

        internal override void ApplyValue(float easedPosition) => setter(lerp(startValue, endValue, easedPosition));

        /// <summary>From(): plays from the end value back to the current one, jumping to the end value now.</summary>
        internal override void SetFrom()
        {
            if (startupDone || TargetGone) return;
            if (endAtStartup != null) endValue = endAtStartup();
            T current = getter();
            startValue = endValue;
            endValue = current;
            startupDone = true;
            setter(startValue);
        }
    }

    /// <summary>A timeline of tweens, intervals and callbacks, played as one tween.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float position;
            public Tween tween;
            public TweenCallback callback;
        }

        readonly List<Item> items = new List<Item>();
        float lastInsertPosition;
        /// <summary>False until the timeline is first entered (or after a rewind), so callbacks at 0 fire.</summary>
        bool entered;

        internal Sequence() => easeType = Ease.Linear;

        bool Locked => startupDone || !active || sequenceParent != null && sequenceParent.startupDone;

        internal void DoInsert(float position, Tween t)
        {
            if (t == null || Locked || !t.active || t.sequenceParent != null || t == this) return;
            position += t.delay;
            lastInsertPosition = position;
            t.sequenceParent = this;
            t.autoKill = false;
            t.delay = t.elapsedDelay = 0f;
            t.delayComplete = true;
            t.isPlaying = true;
            if (t.loops < 0) t.loops = 1;
            TweenManager.Remove(t);
            Add(new Item { position = position, tween = t });
            duration = Math.Max(duration, position + t.FullDuration);
        }

        internal void DoAppend(Tween t) => DoInsert(duration, t);
        internal void DoJoin(Tween t) => DoInsert(lastInsertPosition, t);

        internal void DoInsertCallback(float position, TweenCallback callback)
        {
            if (callback == null || Locked) return;
            Add(new Item { position = position, callback = callback });
            duration = Math.Max(duration, position);
        }

        internal void DoAppendInterval(float interval)
        {
            if (Locked) return;
            duration += Math.Max(0f, interval);
        }

        /// <summary>Keeps the items ordered by position, equal positions in the order added.</summary>
        void Add(Item item)
        {
            int i = items.Count;
            while (i > 0 && items[i - 1].position > item.position) i--;
            items.Insert(i, item);
        }

        internal override void Apply(float from, float to, UpdateMode mode)
        {
            if (duration <= 0f)
            {
                if (!entered) { entered = true; Forward(-1f, 0f, mode); }
                return;
            }
            LoopPosition(from, out int k0, out float l0);
            LoopPosition(to, out int k1, out float l1);
            if (!entered) { entered = true; k0 = 0; l0 = -1f; }
            bool yoyo = loopType == LoopType.Yoyo;
            for (int k = k0; k <= k1 && active; k++)
            {
                float a = k == k0 ? l0 : yoyo ? 0f : -1f;
                float b = k == k1 ? l1 : duration;
                if (k > k0 && !yoyo) RewindItems();
                if (yoyo && (k & 1) == 1) Backward(Map(duration - a), Map(duration - b), mode);
                else Forward(a < 0f ? -1f : Map(a), Map(b), mode);
                entered = true;
            }
        }

        /// <summary>A loop position through the sequence's own ease (Linear by default).</summary>
        float Map(float local)
        {
            if (easeType == Ease.Linear || duration <= 0f) return local;
            return Math.Clamp(EaseManager.Evaluate(easeType, local / duration) * duration, 0f, duration);
        }

        void Forward(float prev, float now, UpdateMode mode)
        {
            foreach (var item in items.ToArray())
            {
                if (!active) return;
                if (item.callback != null)
                {
                    if (item.position > prev && item.position <= now && mode != UpdateMode.Goto) Fire(item.callback);
                    continue;
                }
                float end = item.position + item.tween.FullDuration;
                if (item.position <= now && end > prev) item.tween.Goto(now - item.position, mode);
            }
        }

        void Backward(float prev, float now, UpdateMode mode)
        {
            var all = items.ToArray();
            for (int i = all.Length - 1; i >= 0; i--)
            {
                if (!active) return;
                var item = all[i];
                if (item.callback != null)
                {
                    if (item.position >= now && item.position < prev && mode != UpdateMode.Goto) Fire(item.callback);
                    continue;
                }
                float end = item.position + item.tween.FullDuration;
                if (item.position < prev && end >= now) item.tween.Goto(Math.Max(0f, now - item.position), mode);
            }
        }

        void RewindItems()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].tween?.RewindSilently();
            entered = false;
        }

        internal override void RewindSilently()
        {
            base.RewindSilently();
            RewindItems();
        }

        internal override void Despawn()
        {
            if (!active) return;
            base.Despawn();
            foreach (var item in items)
                if (item.tween != null && item.tween.active)
                {
                    item.tween.sequenceParent = null;
                    item.tween.Despawn();
                }
        }
    }

    /// <summary>The live root tweens, for kills by target or id.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> live = new List<Tween>();

        internal static T Spawn<T>(T t) where T : Tween
        {
            Prune();
            t.lastFrame = Time.frameCount;
            live.Add(t);
            t.Schedule();
            return t;
        }

        internal static void Remove(Tween t) => live.Remove(t);

        internal static Tween[] Live()
        {
            Prune();
            return live.ToArray();
        }

        /// <summary>Drops dead tweens and those of a world the host has reset (their frame is ahead of the clock).</summary>
        static void Prune() => live.RemoveAll(t => !t.active || t.sequenceParent != null || t.lastFrame > Time.frameCount);
    }
}
