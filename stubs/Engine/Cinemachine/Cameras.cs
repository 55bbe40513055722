// Stand-in for Cinemachine's cameras (Unity's Cinemachine package, 2.x): CinemachineVirtualCameraBase,
// CinemachineVirtualCamera, CinemachineComponentBase, CinemachinePOV with AxisState,
// CinemachineExtension and CinemachineBrain. The brain, at the end of each frame, runs the live
// camera's pipeline (Body, Aim, Noise, Finalize; the extensions after each stage) and puts its own
// transform at the result. Without a Body component the camera keeps its place, or its offset from
// Follow; without an Aim component it keeps its rotation, or looks at LookAt. No blends: cuts.
using System;
using System.Collections;
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public int m_Priority = 10;
        public int Priority { get => m_Priority; set => m_Priority = value; }
        public abstract Transform LookAt { get; set; }
        public abstract Transform Follow { get; set; }

        /// <summary>The result of the last pipeline run.</summary>
        public CameraState State { get; protected set; } = CameraState.Default;

        protected virtual void OnEnable() => CinemachineCore.Enabled(this);
        protected virtual void OnDisable() => CinemachineCore.Disabled(this);

        public abstract void InternalUpdateCameraState(Vector3 worldUp, float deltaTime);

        protected void InvokePostPipelineStageCallback(CinemachineVirtualCameraBase vcam, CinemachineCore.Stage stage, ref CameraState state, float deltaTime)
        {
            foreach (var extension in GetComponents<CinemachineExtension>())
                if (extension.enabled) extension.Invoke(vcam, stage, ref state, deltaTime);
        }
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public Transform m_LookAt;
        public Transform m_Follow;
        public override Transform LookAt { get => m_LookAt; set => m_LookAt = value; }
        public override Transform Follow { get => m_Follow; set => m_Follow = value; }

        Transform offsetFrom;
        Vector3 followOffset;

        /// <summary>The pipeline component of that type on this camera's object or below it, else null.</summary>
        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase => GetComponentInChildren<T>(true);

        public override void InternalUpdateCameraState(Vector3 worldUp, float deltaTime)
        {
            var state = CameraState.Default;
            state.ReferenceUp = worldUp;
            state.RawPosition = transform.position;
            state.RawOrientation = transform.rotation;
            if (m_LookAt != null) { state.HasLookAt = true; state.ReferenceLookAt = m_LookAt.position; }
            var components = GetComponentsInChildren<CinemachineComponentBase>();
            for (var stage = CinemachineCore.Stage.Body; stage <= CinemachineCore.Stage.Finalize; stage++)
            {
                var done = false;
                foreach (var c in components)
                    if (c.enabled && c.Stage == stage) { c.MutateCameraState(ref state, deltaTime); done = true; }
                if (!done && stage == CinemachineCore.Stage.Body && m_Follow != null)
                {
                    if (offsetFrom != m_Follow) { offsetFrom = m_Follow; followOffset = state.RawPosition - m_Follow.position; }
                    state.RawPosition = m_Follow.position + followOffset;
                }
                if (!done && stage == CinemachineCore.Stage.Aim && state.HasLookAt)
                {
                    var dir = state.ReferenceLookAt - state.RawPosition;
                    if (dir.sqrMagnitude > 1e-8f) state.RawOrientation = Quaternion.LookRotation(dir, worldUp);
                }
                InvokePostPipelineStageCallback(this, stage, ref state, deltaTime);
            }
            transform.position = state.RawPosition;
            transform.rotation = state.RawOrientation;
            State = state;
        }
    }

    /// <summary>A stage of a virtual camera's pipeline; it sits on the camera's object or a child.</summary>
    public abstract class CinemachineComponentBase : MonoBehaviour
    {
        public abstract CinemachineCore.Stage Stage { get; }
        public abstract void MutateCameraState(ref CameraState curState, float deltaTime);
    }

    /// <summary>An input-driven value: each update adds the axis input times m_MaxSpeed per second, then wraps or clamps.</summary>
    [Serializable]
    public struct AxisState
    {
        public float Value;
        public float m_MaxSpeed;
        public float m_MinValue, m_MaxValue;
        public bool m_Wrap;
        public string m_InputAxisName;
        public float m_InputAxisValue;
        public bool m_InvertInput;

        public AxisState(float minValue, float maxValue, bool wrap, float maxSpeed, string name, bool invert)
        {
            Value = 0; m_MinValue = minValue; m_MaxValue = maxValue; m_Wrap = wrap; m_MaxSpeed = maxSpeed;
            m_InputAxisName = name; m_InputAxisValue = 0; m_InvertInput = invert;
        }

        public bool Update(float deltaTime)
        {
            if (!string.IsNullOrEmpty(m_InputAxisName)) m_InputAxisValue = CinemachineCore.GetInputAxis(m_InputAxisName);
            var delta = (m_InvertInput ? -m_InputAxisValue : m_InputAxisValue) * m_MaxSpeed * deltaTime;
            if (delta == 0) return false;
            var range = m_MaxValue - m_MinValue;
            Value += delta;
            if (m_Wrap && range > 0)
            {
                while (Value > m_MaxValue) Value -= range;
                while (Value < m_MinValue) Value += range;
            }
            else Value = Mathf.Clamp(Value, m_MinValue, m_MaxValue);
            return true;
        }
    }

    /// <summary>Aim stage: the camera turns by the two input axes (pitch, yaw in degrees).</summary>
    public class CinemachinePOV : CinemachineComponentBase
    {
        public AxisState m_VerticalAxis = new AxisState(-70, 70, false, 300f, "Mouse Y", true);
        public AxisState m_HorizontalAxis = new AxisState(-180, 180, true, 300f, "Mouse X", false);

        public override CinemachineCore.Stage Stage => CinemachineCore.Stage.Aim;

        public override void MutateCameraState(ref CameraState curState, float deltaTime)
        {
            m_HorizontalAxis.Update(deltaTime);
            m_VerticalAxis.Update(deltaTime);
            curState.RawOrientation = Quaternion.Euler(m_VerticalAxis.Value, m_HorizontalAxis.Value, 0f);
        }
    }

    /// <summary>Adds a step after the stages of the virtual camera on the same object.</summary>
    public abstract class CinemachineExtension : MonoBehaviour
    {
        protected abstract void PostPipelineStageCallback(CinemachineVirtualCameraBase vcam, CinemachineCore.Stage stage, ref CameraState state, float deltaTime);

        internal void Invoke(CinemachineVirtualCameraBase vcam, CinemachineCore.Stage stage, ref CameraState state, float deltaTime) =>
            PostPipelineStageCallback(vcam, stage, ref state, deltaTime);
    }

    /// <summary>On the Unity camera: at the end of each frame it takes the live virtual camera's pose.</summary>
    public class CinemachineBrain : MonoBehaviour
    {
        Coroutine loop;

        void OnEnable() => loop ??= StartCoroutine(EndOfFrames());
        void OnDisable() { if (loop != null) StopCoroutine(loop); loop = null; }

        IEnumerator EndOfFrames()
        {
            var end = new WaitForEndOfFrame();
            while (true)
            {
                yield return end;
                var vcam = CinemachineCore.Live();
                if (vcam == null) continue;
                vcam.InternalUpdateCameraState(Vector3.up, Time.deltaTime);
                transform.position = vcam.State.FinalPosition;
                transform.rotation = vcam.State.FinalOrientation;
            }
        }
    }
}
