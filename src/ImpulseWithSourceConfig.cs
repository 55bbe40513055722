using System;
using Cinemachine;

/// <summary>
/// A camera shake sent from its own impulse source, with the shake's force.
/// </summary>
[Serializable]
public struct ImpulseWithSourceConfig
{
    public CinemachineImpulseSource source;
    public CameraImpulseConfig impulseConfig;
}
