// Stand-in host of the Unity engine (the player loop): frames, simulated time, the loop's
// SynchronizationContext, and the host-only calls Unity has no name for.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace StandIn
{
    public static class Player
    {
        /// <summary>Simulated seconds per frame; one FixedUpdate a frame.</summary>
        public static float FrameSeconds = 0.02f;

        /// <summary>Work in flight outside the loop (HTTP, sockets); while above zero, frames keep real time.</summary>
        public static int Busy => busy;
        static int busy;

        /// <summary>Folder of the PlayerPrefs file and Application.persistentDataPath.</summary>
        public static string DataFolder { get; set; }

        /// <summary>Application.Quit and Application.OpenURL, as the host sees them.</summary>
        public static event Action QuitRequested;
        public static event Action<string> UrlOpened;

        /// <summary>A clip an AudioSource starts (Play or PlayOneShot), as the host hears it.</summary>
        public static event Action<AudioSource, AudioClip> SoundPlayed;

        /// <summary>Where Debug writes; the default is standard error.</summary>
        public static Action<LogType, string> LogSink = (type, text) => Console.Error.WriteLine($"[{type}] {text}");

        internal static readonly LoopContext Context = new LoopContext();
        static readonly List<Func<bool>> tickers = new List<Func<bool>>();
        static Thread loopThread;

        /// <summary>Resets the engine to an empty world on the calling thread, which becomes the loop's thread.</summary>
        public static void Reset(string dataFolder = null)
        {
            if (dataFolder != null) DataFolder = dataFolder;
            Loop.Reset();
            lock (tickers) tickers.Clear();
            Context.Clear();
            busy = 0;
            Time.Reset();
            Keys.Reset();
            PlayerPrefs.Reload();
            Enter();
        }

        /// <summary>Calls every [RuntimeInitializeOnLoadMethod] of the given assemblies, then loads the first scene.</summary>
        public static void Boot(string firstScene, params System.Reflection.Assembly[] assemblies)
        {
            Enter();
            RuntimeInitializer.Run(assemblies, RuntimeInitializeLoadType.BeforeSceneLoad);
            Scenes.LoadNow(firstScene, UnityEngine.SceneManagement.LoadSceneMode.Single);
            RuntimeInitializer.Run(assemblies, RuntimeInitializeLoadType.AfterSceneLoad);
        }

        /// <summary>Runs one frame: scene loads, Start, FixedUpdate, Update, tickers, coroutines, queued continuations, LateUpdate, end of frame, destroys.</summary>
        public static void Frame()
        {
            Enter();
            if (busy > 0 && Context.IsEmpty)
                Context.WaitForPost((int)(FrameSeconds * 1000));
            Time.Advance(FrameSeconds);
            Scenes.RunPending();
            Loop.RunStarts();
            Loop.Send(MessageKind.FixedUpdate);
            Loop.RunStarts();
            Loop.Send(MessageKind.Update);
            RunTickers();
            Loop.StepCoroutines(false);
            Context.Drain();
            Loop.Send(MessageKind.LateUpdate);
            Loop.StepCoroutines(true);
            Loop.DestroyPending();
        }

        /// <summary>Runs frames until the condition holds (true) or maxSeconds of simulated time pass (false).</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 30f)
        {
            Enter();
            float end = Time.unscaledTime + maxSeconds;
            while (!condition())
            {
                if (Time.unscaledTime >= end) return false;
                Frame();
            }
            return true;
        }

        /// <summary>Runs frames for the given simulated seconds.</summary>
        public static void Wait(float seconds)
        {
            float end = Time.unscaledTime + seconds;
            RunUntil(() => Time.unscaledTime >= end - 1e-5f, seconds + 1f);
        }

        /// <summary>Runs frames until nothing is pending: no work in flight, no queued continuation, no start or scene load left.</summary>
        public static bool Settle(float maxSeconds = 10f)
        {
            int quiet = 0;
            return RunUntil(() => (quiet = busy == 0 && Context.IsEmpty && Loop.Idle ? quiet + 1 : 0) >= 3, maxSeconds);
        }

        /// <summary>Calls step once a frame after Update until it returns false.</summary>
        public static void Schedule(Func<bool> step)
        {
            lock (tickers) tickers.Add(step);
        }

        /// <summary>Runs the action on the loop's thread at its next pump.</summary>
        public static void Post(Action action) => Context.Post(_ => action(), null);

        /// <summary>Marks the start and end of work the loop waits on in real time.</summary>
        public static void BeginBusy() => Interlocked.Increment(ref busy);
        public static void EndBusy() { Interlocked.Decrement(ref busy); Context.Signal(); }

        /// <summary>Sends OnApplicationPause to every live behaviour.</summary>
        public static void Pause(bool paused) => Loop.Send(MessageKind.OnApplicationPause, paused);

        /// <summary>Sends OnApplicationQuit to every live behaviour, then destroys every object, as Unity does when the app ends.</summary>
        public static void Quit()
        {
            Loop.Send(MessageKind.OnApplicationQuit);
            foreach (var root in Scenes.AllRoots()) root.DestroyTree();
        }

        internal static void RequestQuit() => QuitRequested?.Invoke();
        internal static void OpenUrl(string url) => UrlOpened?.Invoke(url);
        internal static void PlaySound(AudioSource source, AudioClip clip) => SoundPlayed?.Invoke(source, clip);
        internal static bool OnLoopThread => Thread.CurrentThread == loopThread;

        static void Enter()
        {
            loopThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(Context);
        }

        static void RunTickers()
        {
            Func<bool>[] now;
            lock (tickers) now = tickers.ToArray();
            foreach (var step in now)
            {
                bool keep;
                try { keep = step(); }
                catch (Exception e) { Debug.LogException(e); keep = false; }
                if (!keep) lock (tickers) tickers.Remove(step);
            }
        }

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    /// <summary>The loop's SynchronizationContext: posts from any thread run on the loop's thread when a frame pumps them.</summary>
    internal sealed class LoopContext : SynchronizationContext
    {
        readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
        readonly AutoResetEvent posted = new AutoResetEvent(false);

        public bool IsEmpty => queue.IsEmpty;
        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Enqueue((d, state));
            posted.Set();
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Player.OnLoopThread) { d(state); return; }
            using var done = new ManualResetEventSlim();
            Post(s => { try { d(s); } finally { done.Set(); } }, state);
            done.Wait();
        }

        public void Signal() => posted.Set();
        public void WaitForPost(int milliseconds) => posted.WaitOne(milliseconds);
        public void Clear() { while (queue.TryDequeue(out _)) { } }

        /// <summary>Runs what is queued, and what those post in turn, up to a cap.</summary>
        public void Drain()
        {
            for (int i = 0; i < 100000 && queue.TryDequeue(out var item); i++)
            {
                var (d, state) = item;
                Player.Guard(() => d(state));
            }
        }
    }
}
