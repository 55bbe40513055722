/*
 * Each frame, centres the Quantum prediction area on the camera's current target, or on this
 * object when there is no target. The radius is distanceCulling.
 */
using Quantum;
using UnityEngine;

public class PredictionCullingFollowCharacter : MonoBehaviour
{
    [SerializeField] float distanceCulling = 0;

    void Update()
    {
        if(QuantumRunner.Default == null || QuantumRunner.Default.Game == null || QuantumGameUpdater.verifyFrame == null)
            return;

        // Calling this every frame can also trigger CameraTargetLocator's fallback switch once its
        // countdown has run out.
        PlayerEntityView currTarget = CameraTargetLocator.GetCurrentTargetForCamera();
        if (currTarget != null)
        {
            QuantumRunner.Default.Game.SetPredictionArea(currTarget.transform.position.ToFPVector3(), distanceCulling.ToFP());
        }
        else
        {
            QuantumRunner.Default.Game.SetPredictionArea(transform.position.ToFPVector3(), distanceCulling.ToFP());
        }
    }
}
