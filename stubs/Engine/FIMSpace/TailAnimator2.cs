// Stand-in for FIMSpace.FTail.TailAnimator2 (FImpossible Creations' Tail Animator plug-in): the
// component that wobbles a chain of tail bones. Nothing is drawn here, so there are no bones to move;
// it keeps the blend amount the game sets (0 = bones as animated, 1 = full tail motion).
using UnityEngine;

namespace FIMSpace.FTail
{
    public class TailAnimator2 : MonoBehaviour
    {
        [Range(0f, 1f)] public float TailAnimatorAmount = 1f;
    }
}
