/*
 * Declares concrete, non-generic UnityEvent subclasses, one per payload type, so Unity can
 * serialize fields of these types and they can be wired in the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Sirenix.OdinInspector;

[Serializable]
public class FloatEvent : UnityEvent<float> { }

[Serializable]
public class AudioSourceEvent : UnityEvent<AudioSource> { }

[Serializable]
public class SoundEvent : UnityEvent<SoundItemConfig> { }

[Serializable]
public class SoundWithSourceEvent : UnityEvent<SoundConfigWithSource> { }

[Serializable]
public class PositionEvent : UnityEvent<Vector3> { }

[Serializable]
public class TransformEvent : UnityEvent<Transform> { }

/// <summary>
/// These carry a character state flag and a character state transaction.
/// </summary>
[Serializable]
public class CharacterStateEvent: UnityEvent<CharacterStateFlag>{}

[Serializable]
public class CharacterStateDataEvent: UnityEvent<CharacterStateTransaction>{}
