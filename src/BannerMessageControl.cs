/*
 * Shows an in-game message as a banner that leaves on its own. After the base class fills the
 * text, a cancellable wait of bannerExitDelay seconds plays the Animation's exit clip, waits two
 * more seconds and hides the container. A new message arriving during that wait cancels it,
 * restarts the entry clip and starts a fresh wait.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class BannerMessageControl : IngameMessageDisplayControllerBase
{
    [SerializeField] Animation  anim;
    [SerializeField] float      bannerExitDelay;
    CancellationTokenSource cancelToken;
    public override void ApplyText(IngameMessageConfig ingameMessage)
    {
        base.ApplyText(ingameMessage);
        // A non-null token means an earlier banner is still waiting, so its exit is cancelled
        // before the new delay begins.
        if (cancelToken != null)
        {
            cancelToken.Cancel();
            cancelToken = null;
            anim.Play(anim.clip.name);
        }
        ExitDelay();
    }

    async void ExitDelay()
    {
        try
        {
            cancelToken = new CancellationTokenSource();
            await UniTask.Delay((int)(bannerExitDelay * 1000), cancellationToken: cancelToken.Token);
            // The exit clip is the first clip in the Animation that is not its default clip.
            foreach (AnimationState state in anim)
            {
                if (anim.clip == state.clip) continue;

                anim.Play(state.name);
                break;
            }
            await UniTask.Delay((int)(2 * 1000), cancellationToken: cancelToken.Token);
            textContainer.SetActive(false);
            cancelToken = null;
        }
        catch (Exception e)
        {
            //nothing happen
        }
    }
}
