/*
 * Raises the check-pass-step game event with the condition asset set in the inspector each time
 * CheckPassStep is called.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static TutorialDataModel;

public class PassStepConditionSender : MonoBehaviour
{
    [SerializeField] private TutorialPassStepConditionGameEventSO CheckPassStepEvent;
    [SerializeField] private TutorialPassStepCondition passStepCondition;

    public void CheckPassStep()
    {
        CheckPassStepEvent.Raise(passStepCondition);
    }
}
