using UnityEngine;

namespace Cinemachine
{
  [AddComponentMenu("")] // hide
  [SaveDuringPlay]
  [ExecuteAlways]
  [DocumentationSorting(DocumentationSortingAttribute.Level.UserRef)]
  public class ImpulseListenerAtTarget : CinemachineExtension
  {
    /// <summary> Enable this to perform distance calculation in 2D (ignore Z)</summary>
    [Tooltip("Enable this to perform distance calculation in 2D (ignore Z)")]
    public bool m_Use2DDistance;

    /// <summary> Impulse events on channels not included in the mask will be ignored</summary>
    [Tooltip("Impulse events on channels not included in the mask will be ignored.")]
    [CinemachineImpulseChannelProperty]
    public int m_ChannelMask = 1;

    /// <summary>Gain to apply to the Impulse signal.  1 is normal strength.
    /// Setting this to 0 completely mutes the signal.</summary>
    [Tooltip("Gain to apply to the Impulse signal.  1 is normal strength.  Setting this to 0 completely mutes the signal.")]
    public float m_Gain = 1f;

    /// <summary>
    /// Apply impulse
    /// </summary>
    protected override void PostPipelineStageCallback(
        CinemachineVirtualCameraBase vcam,
        CinemachineCore.Stage stage, ref CameraState state, float deltaTime)
    {
      // Impulse is applied once per pipeline pass, after the Aim stage, so both position and
      // orientation corrections land on the final aimed state.
      if (stage == CinemachineCore.Stage.Aim)
      {
        Vector3 distance = Vector3.zero;
        Quaternion rotation = Quaternion.identity;

        // Sampling at the followed target keeps shake strength tied to the target's distance from
        // the impulse source rather than the camera's; with no target it falls back to the
        // camera's own position below.
        var currentTarget = CameraTargetLocator.GetCurrentTargetForCamera();
        if (currentTarget != null)
        {
          var result = CinemachineImpulseManager.Instance.GetImpulseAt(currentTarget.transform.position, m_Use2DDistance,
              m_ChannelMask, out distance, out rotation);

          if (result)
          {
            // The signal is negated and scaled by gain, so a gain of 2 pushes the camera twice as
            // far in the opposite direction; 0 leaves position unchanged.
            state.PositionCorrection += distance * -m_Gain;
            // SlerpUnclamped with a negative factor extrapolates past identity, giving the inverse
            // rotation scaled by gain, e.g. -1 yields the exact inverse.
            rotation = Quaternion.SlerpUnclamped(Quaternion.identity, rotation, -m_Gain);
            state.OrientationCorrection *= rotation;
          }

          // Returning here keeps the fallback sample from adding a second correction when a target
          // exists.
          return;
        }

        var result2 = CinemachineImpulseManager.Instance.GetImpulseAt(
            state.FinalPosition, m_Use2DDistance, m_ChannelMask, out distance, out rotation);

        if (result2)
        {
          state.PositionCorrection += distance * -m_Gain;
          rotation = Quaternion.SlerpUnclamped(Quaternion.identity, rotation, -m_Gain);
          state.OrientationCorrection *= rotation;
        }
      }
    }
  }
}
