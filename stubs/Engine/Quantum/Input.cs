// Stand-in for the game's generated Quantum input (Quantum.Input), the input polling that fills it,
// and the plain use the stand-in session makes of it: a local player's input sets its entity's
// movement direction and velocity (at MoveSpeed), and its view moves by that velocity. No game rules.
// A src file that imports both Quantum and UnityEngine and calls Input.GetKey… names UnityEngine.Input
// with a one-line using alias.
using System.Collections.Generic;
using Photon.Deterministic;
using UnityEngine;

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

    public sealed unsafe partial class QuantumGame
    {
        readonly Dictionary<int, Input> inputs = new Dictionary<int, Input>();

        /// <summary>Units a second an entity moves at full stick.</summary>
        public float MoveSpeed = 5f;

        /// <summary>The input the player's last poll set (stand-in host API).</summary>
        public Input GetPlayerInput(int player) => inputs.TryGetValue(player, out var i) ? i : default;

        partial void PollInputFor(CallbackPollInput callback)
        {
            if (!callback.IsInputSet) return;
            inputs[callback.Player] = callback.input;
            var f = Frames.Verified;
            var entity = GetPlayerEntity(callback.Player);
            if (f.Unsafe.TryGetPointer<CharacterMovementComp>(entity, out var movement))
                movement->movementDirection = callback.input.Direction;
            if (f.Unsafe.TryGetPointer<PhysicsBody3D>(entity, out var body))
                body->Velocity = new FPVector3(callback.input.Direction.X * FP.FromFloat_UNSAFE(MoveSpeed), body->Velocity.Y,
                    callback.input.Direction.Y * FP.FromFloat_UNSAFE(MoveSpeed));
        }

        partial void MoveViews(float deltaSeconds)
        {
            foreach (var pair in views)
                if (pair.Value != null && Frames.Verified.TryGet(pair.Key, out PhysicsBody3D body))
                    pair.Value.transform.position += body.Velocity.ToUnityVector3() * deltaSeconds;
        }
    }
}
