// Stand-in for FishNet.Managing.Timing.TimeManager (FishNet networking): ticks at TickRate on the frame
// loop's simulated time while the server or the client runs, raising OnTick then OnPostTick each tick.
using System;
using UnityEngine;

namespace FishNet.Managing.Timing
{
    public enum TickType : byte { Tick, LocalTick, LastPacketTick }

    public sealed class TimeManager : MonoBehaviour
    {
        double pending;
        internal uint lastPacketTick;

        /// <summary>Ticks a second; 50 by default, one a frame of the stand-in loop.</summary>
        public ushort TickRate { get; set; } = 50;

        /// <summary>Seconds a tick.</summary>
        public double TickDelta => 1d / TickRate;

        public uint Tick { get; private set; }

        public event Action OnTick;
        public event Action OnPostTick;

        /// <summary>Seconds of the given tick: the current one, or the last in which the client heard the server.</summary>
        public double TicksToTime(TickType tickType) => (tickType == TickType.LastPacketTick ? lastPacketTick : Tick) * TickDelta;

        /// <summary>Seconds from the given tick to now (not below zero unless allowNegative).</summary>
        public double TimePassed(uint previousTick, bool allowNegative = false)
        {
            double seconds = ((double)Tick - previousTick) * TickDelta;
            return allowNegative || seconds > 0 ? seconds : 0;
        }

        internal void Advance(double seconds, bool heard)
        {
            pending += seconds;
            while (pending + 1e-6 >= TickDelta)
            {
                pending -= TickDelta;
                Tick++;
                if (heard) lastPacketTick = Tick;
                NetworkManager.Raise(OnTick);
                NetworkManager.Raise(OnPostTick);
            }
        }
    }
}
