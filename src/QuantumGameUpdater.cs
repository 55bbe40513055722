/*
 * Each view update caches the game's verified and predicted frames in static fields that other
 * scripts read. Destroying this object clears both fields, so readers see null instead of frames
 * from a finished game.
 */
using Quantum;
using UnityEngine;

public class QuantumGameUpdater : QuantumCallbacks
{
    internal static Frame verifyFrame;
    internal static Frame predictedFrame;

    public override void OnUpdateView(QuantumGame game)
    {
        base.OnUpdateView(game);
        
        var frames = game.Frames;
        verifyFrame = frames.Verified;
        predictedFrame = frames.Predicted;
    }

    private void OnDestroy()
    {
        verifyFrame       = null;
        predictedFrame    = null;
    }
}
