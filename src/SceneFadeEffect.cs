/*
 * Fades a full-screen black image by tweening its fill amount with DOTween, keeping one tween at a
 * time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SceneFadeEffect : MonoSingleton<SceneFadeEffect>
{
    [SerializeField] private Image imageBlackScene;
    private Tweener currentTweener;

    public void DoBlackSceneFadeIn(float duration = 1)
    {
        DoFadeBlackScene(0,1, duration);
    }

    public void DoBlackSceneFadeOut(float duration = 1)
    {
        DoFadeBlackScene(1, 0, duration);
    }

    private void DoFadeBlackScene(float startValue, float endValue, float duration = 1)
    {
        // A running tween is killed first so two fades never drive fillAmount at once. The image
        // then snaps to startValue before the new tween begins.
        if(currentTweener != null
            && !currentTweener.IsComplete())
        {
            currentTweener.Kill();
        }

        imageBlackScene.fillAmount = startValue;
        currentTweener = imageBlackScene.DOFillAmount(endValue, duration);
    }
}
