/*
 * Drives a loading bar, percent text and title toward a target progress value, smoothing what is
 * shown each frame. ResetProgress must run first, since it picks the title text in use and sets
 * both values low. UpdateCurrentProgress or ForceDone then raise the target, and Update moves the
 * shown value toward it at a capped rate until IsAnimProgressDone sees it near one.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LoadingProgressObject : MonoBehaviour
{
    private const string LOADING_PROGRESS_TEXT = "{0}%";
    private const string LOADING_TEXT = "Loading";
    /// <summary>
    /// Sits just under 1 so the done check passes once the animated float reaches the target of 1
    /// that ForceDone sets.
    /// </summary>
    private const float COMPLETE_PROGRESS = 0.9999f;

    [Header("Loading progress")]
    [SerializeField]
    private TextMeshProUGUI txtProgress;
    [Space(10)]
    [SerializeField]
    private Slider imgProgress;
    [SerializeField]
    private TextMeshProUGUI txtLoadingTitleWithProgress;
    [Space(10)]
    [SerializeField]
    private TextMeshProUGUI txtLoadingTitleWithoutProgress;


    [Header("Progress Anim")]
    [Space(16)]
    [SerializeField]
    private float maxSpeedIncreasing = 2f;


    private float animProgress;
    private float currentProgress;
    /// <summary>
    /// Chosen by ResetProgress and written by SetTitle, so it stays null until ResetProgress has
    /// run.
    /// </summary>
    private TextMeshProUGUI txtCurUsing;

    public void ResetProgress(bool isShowProgress)
    {
        // prevent zero progress
        currentProgress = 0.01f;
        animProgress = 0.01f;
        imgProgress.value = 0.01f;
        // Shows 1%, which matches the 0.01 starting value.
        txtProgress.text = string.Format(LOADING_PROGRESS_TEXT, 1);

        if (isShowProgress)
        {
            txtLoadingTitleWithProgress.gameObject.SetActive(true);
            txtProgress.gameObject.SetActive(true);
            imgProgress.gameObject.SetActive(true);

            txtLoadingTitleWithoutProgress.gameObject.SetActive(false);
            txtCurUsing = txtLoadingTitleWithProgress;
        }
        else
        {
            txtLoadingTitleWithProgress.gameObject.SetActive(false);
            txtProgress.gameObject.SetActive(false);
            imgProgress.gameObject.SetActive(false);

            txtLoadingTitleWithoutProgress.gameObject.SetActive(true);
            txtCurUsing = txtLoadingTitleWithoutProgress;
        }
        txtCurUsing.text = LOADING_TEXT;
    }

    public void UpdateCurrentProgress(float amount)
    {
        currentProgress = amount;
    }

    public void SetTitle(string title)
    {
        txtCurUsing.text = title;
    }

    public bool IsAnimProgressDone()
    {
        return animProgress >= COMPLETE_PROGRESS;
    }

    public void ForceDone()
    {
        currentProgress = 1;
    }

    private void Update()
    {
        // The bar only moves forward: if the target is lowered below the shown value, it holds
        // still instead of going back.
        if (animProgress < currentProgress)
        {
            // The step is capped both by speed times frame time and by the remaining gap, so it
            // never overshoots. With speed 2 and a 0.016 s frame the cap is 0.032, and a gap of
            // 0.02 lands exactly on the target.
            animProgress += Mathf.Min(maxSpeedIncreasing * Time.deltaTime, (currentProgress - animProgress));
            imgProgress.value = animProgress;
            txtProgress.text = string.Format(LOADING_PROGRESS_TEXT, Quarito.Utils.FormatUnitFloatWithSpecificDigits(animProgress * 100, 0));
        }
    }
}
