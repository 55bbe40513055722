// Stand-in for Cinemachine's core (Unity's Cinemachine package, 2.x): CinemachineCore (pipeline
// stages, the input-axis hook, the registry of enabled virtual cameras), CameraState, and the
// attributes its components carry.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cinemachine
{
    public static class CinemachineCore
    {
        /// <summary>The pipeline stages, run in this order; extensions are called after each.</summary>
        public enum Stage { Body, Aim, Noise, Finalize }

        public delegate float AxisInputDelegate(string axisName);

        /// <summary>Where the input axes of the cameras (POV) are read; replaceable, as in Cinemachine.</summary>
        public static AxisInputDelegate GetInputAxis = Input.GetAxis;

        /// <summary>Enabled virtual cameras, the most recently enabled last.</summary>
        static readonly List<CinemachineVirtualCameraBase> enabledCameras = new List<CinemachineVirtualCameraBase>();

        internal static void Enabled(CinemachineVirtualCameraBase vcam) { enabledCameras.Remove(vcam); enabledCameras.Add(vcam); }
        internal static void Disabled(CinemachineVirtualCameraBase vcam) => enabledCameras.Remove(vcam);

        /// <summary>The live camera: highest Priority among the enabled ones; of equals, the most recently enabled.</summary>
        internal static CinemachineVirtualCameraBase Live()
        {
            enabledCameras.RemoveAll(v => v == null);
            CinemachineVirtualCameraBase best = null;
            foreach (var v in enabledCameras)
                if (v.isActiveAndEnabled && (best == null || v.Priority >= best.Priority)) best = v;
            return best;
        }
    }

    /// <summary>A camera's pose as the pipeline computes it; corrections are applied on top of the raw pose.</summary>
    public struct CameraState
    {
        public Vector3 RawPosition;
        public Quaternion RawOrientation;
        public Vector3 PositionCorrection;
        public Quaternion OrientationCorrection;
        public Vector3 ReferenceUp;
        public Vector3 ReferenceLookAt;
        public bool HasLookAt;

        public Vector3 FinalPosition => RawPosition + PositionCorrection;
        public Quaternion FinalOrientation => RawOrientation * OrientationCorrection;

        public static CameraState Default => new CameraState
        {
            RawOrientation = Quaternion.identity, OrientationCorrection = Quaternion.identity, ReferenceUp = Vector3.up
        };
    }

    /// <summary>Editor-only in Cinemachine (keeps play-mode changes); nothing to do here.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SaveDuringPlayAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum)]
    public sealed class DocumentationSortingAttribute : Attribute
    {
        public enum Level { Undoc, API, UserRef }
        public DocumentationSortingAttribute(Level category) { }
    }

    /// <summary>Marks an int field as a mask of impulse channels.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CinemachineImpulseChannelPropertyAttribute : PropertyAttribute { }
}
