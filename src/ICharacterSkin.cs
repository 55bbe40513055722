using System;
using UnityEngine;

/// <summary>
/// A character's skin holder that tells its listeners each new skin object and its animator.
/// </summary>
public interface ICharacterSkin
{
    void AssignChangeSkinCallBack(Action<GameObject, Animator> calback);
}
