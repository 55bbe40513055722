/*
 * Shows an in-game tooltip after showUpDelay seconds, then closes it by key press or timeout.
 * ApplyText starts the timer once the base has displayed the text. FixedUpdate advances the timer
 * and accepts any key after skippableDelay. Closing hides the container, resets the state and
 * raises OnCloseToolTip.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

public class TooltipMessageControl : IngameMessageDisplayControllerBase
{
    [SerializeField] private float showUpDelay;
    [SerializeField] private float skippableDelay;
    [SerializeField] private float autoSkipDelay;

    public UnityEvent OnCloseToolTip;
    
    private bool startTimer;
    private float timer;
    private bool skippable;

    public override async void ApplyText(IngameMessageConfig ingameMessage)
    {
        await UniTask.Delay((int)(showUpDelay * 1000));
        base.ApplyText(ingameMessage);
        StartTimer();
    }

    private void OnEnable()
    {
        Reset();
        // If the text is still visible when re-enabled, timing restarts from zero because Reset
        // has just cleared the timer.
        if (textContainer.activeInHierarchy)
        {
            StartTimer();   
        }
    }

    private void Reset()
    {
        startTimer = false;
        timer = 0;
        skippable = false;
    }

    public void StartTimer()
    {
        startTimer = true;
    }

    private void Close()
    {
        textContainer.SetActive(false);
        Reset();
        OnCloseToolTip?.Invoke();
    }
    
    private void FixedUpdate()
    {
        if (startTimer)
        {
            timer += Time.fixedDeltaTime;
            if (timer >= skippableDelay && !skippable)
            {
                skippable = true;
            }
            
            // The && binds tighter than ||, so the tooltip closes on a key once skippable, or at
            // autoSkipDelay regardless of input.
            if (skippable && Input.anyKey || timer >= autoSkipDelay)
            {
                Close();
            }
        }
    }
}
