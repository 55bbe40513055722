using System;
using Cinemachine;

/// <summary>
/// A camera shake: the signal's shape and how hard it shakes.
/// </summary>
[Serializable]
public struct CameraImpulseConfig
{
    public SignalSourceAsset signalAsset;
    public float force;
}
