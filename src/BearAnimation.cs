/*
 * Switches the bear Animator's doesSmash bool: Throw sets it true, Reset sets it false.
 */
using UnityEngine;

public class BearAnimation : MonoBehaviour
{
    [SerializeField]
    Animator animator;
    public void Reset()
    {
        animator.SetBool("doesSmash", false);
    }

    public void Throw()
    {
        animator.SetBool("doesSmash", true);
    }

    public void Disappear()
    {
    }
    
}
