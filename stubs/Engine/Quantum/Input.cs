// Stand-in for the game's generated Quantum input (Quantum.Input) and the input polling that fills it.
//
// OFF by default: a type named Input in namespace Quantum makes the bare name `Input` ambiguous
// (CS0104, with UnityEngine.Input) in every src file that has both `using Quantum;` and
// `using UnityEngine;` and calls `Input.GetKey…` — GreenLightRedLightPCInputTracker.cs and
// PCInputTrackerTutorial.cs, which build today, and QTCommandSkipTimeStart.cs, CameraTargetLocator.cs.
// Once those callers say `UnityEngine.Input` (or src/Game.csproj has a global alias
// `<Using Include="UnityEngine.Input" Alias="Input" />`), switch it on by uncommenting the next line;
// LocalInput.cs needs it.
// #define QUANTUM_INPUT
#if QUANTUM_INPUT
using System.Collections.Generic;
using Photon.Deterministic;

namespace Quantum
{
    /// <summary>A player's input for one tick.</summary>
    public struct Input
    {
        public InputButtonType ButtonType;
        public InputButtonType ShootButtonType;
        public FPVector2 Direction;
    }

    public sealed partial class CallbackPollInput
    {
        internal Input input;
        internal DeterministicInputFlags flags;

        public void SetInput(Input input, DeterministicInputFlags flags)
        {
            this.input = input;
            this.flags = flags;
            IsInputSet = true;
        }
    }

    public sealed partial class QuantumGame
    {
        readonly Dictionary<int, Input> inputs = new Dictionary<int, Input>();

        /// <summary>The input the player's last poll set (stand-in host API).</summary>
        public Input GetPlayerInput(int player) => inputs.TryGetValue(player, out var i) ? i : default;

        partial void PollInputFor(CallbackPollInput callback)
        {
            if (callback.IsInputSet) inputs[callback.Player] = callback.input;
        }
    }
}
#endif
