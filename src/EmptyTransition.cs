/*
 * A transition asset with no animation: Play returns the default UniTask, which is already
 * complete, and Setup does nothing.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Shared;

[CreateAssetMenu(fileName = "EmptyTransition", menuName = "Screen Navigator/EmptyTransition")]
public class EmptyTransition : TransitionAnimationObject
{
    public override UniTask Play()
    {
        return default;
    }

    public override void Setup() {}
}
