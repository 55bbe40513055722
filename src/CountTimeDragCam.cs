/*
 * Counts fixed-time steps in which the camera rotate input is nonzero, starting each time
 * startCountingEvent delivers a duration. Each counted step raises the remaining fraction on
 * onCamDraggingEvent, and countedDoneEvent fires once when the total reaches countTime.
 */
using UnityEngine;
using UnityEngine.Events;

public class CountTimeDragCam : MonoBehaviour
{
    [SerializeField] GameEventFloatSO startCountingEvent;
    [SerializeField] UnityEvent                      onCamStartMovingEvent;
    [SerializeField] GameEventFloatSO                onCamDraggingEvent;
    [SerializeField] UnityEvent                      countedDoneEvent;
    [SerializeField] Vector2Comp cameraRotateComp;
    
    bool isCounting;
    float timer;
    [SerializeField] float countTime;

    private void OnEnable()
    {
        startCountingEvent.RegisterEvent(SetupStartCount);
    }

    private void OnDisable()
    {
        startCountingEvent.UnRegisterEvent(SetupStartCount);
    }

    void SetupStartCount(float _countTime)
    {
        // The incoming duration replaces the inspector value and restarts the count from zero.
        countTime = _countTime;
        isCounting = true;
        timer = 0;
    }

    void Count()
    {
        if(cameraRotateComp.Value != Vector2.zero)
        {
            timer += Time.fixedDeltaTime;
            // For example, countTime 2 and timer 0.5 raise 0.75.
            onCamDraggingEvent.Raise(1 - timer / countTime);
            if (timer >= countTime)
            {
                isCounting = false;
                countedDoneEvent.Invoke();
            }
        }
    }

    void FixedUpdate()
    {
        if(isCounting) Count();
    }
}
