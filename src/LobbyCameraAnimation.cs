/*
 * Drives the lobby camera Animator through Join and Leave boolean parameters. OnLocalInstance
 * turns Join on for three seconds and then off. OnMatchFound sets Leave by its string name.
 */
using Cysharp.Threading.Tasks;
using System;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class LobbyCameraAnimation : MonoBehaviour
{
    [SerializeField]
    Animator animator;

    static class LobbyAnimParam
    {
        public const string S_JOIN = "Join";
        public const string S_LEAVE = "Leave";
        /// <summary>
        /// The hashes are computed once, when the nested class is first used.
        /// </summary>
        public static int I_JOIN = Animator.StringToHash(S_JOIN);
        public static int I_LEAVE = Animator.StringToHash(S_LEAVE);
    }
    public void EnableAnimator()
    {
        animator.enabled = true;
    }

    public void DisableAnimator()
    {
        animator.enabled = false;
    }

    public async void OnLocalInstance()
    {
        try
        {
            animator?.SetBool(LobbyAnimParam.I_JOIN, true);
        // The null-conditional operator does not detect a destroyed Animator. An exception from
        // the SetBool after the delay is therefore caught and dropped below.
        await UniTask.Delay(3000);
        animator?.SetBool(LobbyAnimParam.I_JOIN, false);
        }
        catch
        {

        }
    }

    public void OnMatchFound()
    {
        animator?.SetBool(LobbyAnimParam.S_LEAVE, true);
    }


    void OnValidate()
    {
        if (!animator)
        {
            // Fills the reference in the editor from the Animator that RequireComponent
            // guarantees.
            animator = GetComponent<Animator>();
        }
    }
}
