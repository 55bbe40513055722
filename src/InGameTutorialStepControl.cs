/*
 * Runs a list of tutorial steps in order once OnGameSceneStarted has been called. Entering a step
 * invokes its stepActions. The step is passed when the pass-condition event raises that step's
 * condition, and the next step starts after the step's passDelay. Each entry also checks with a
 * null condition, so a step whose condition is null passes without waiting. After the last step,
 * the listener is unregistered.
 */
using System.Collections;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class InGameTutorialStepControl : MonoBehaviour
{
    [SerializeField] int                                         curStep;
    [SerializeField] TutorialPassStepConditionGameEventSO CheckPassStepEvent;
    [SerializeField] List<IngameTutorialStep>                    tutorialSteps;
    bool onGameSceneStarted;
    bool movingStep;
    public void OnGameSceneStarted()
    {
        onGameSceneStarted = true;
    }
    async void Start()
    {
        await UniTask.WaitUntil(() => onGameSceneStarted);
        curStep = 0;
        tutorialSteps[curStep].stepActions?.Invoke();
        this.CheckPassStepEvent.RegisterEvent(CheckMoveNextStep);
        // Passes the first step straight away if its condition is null.
        CheckMoveNextStep(null);
    }


    void CheckMoveNextStep(TutorialPassStepCondition inPassStepCondition = null)
    {
        // The raised condition must be the same object as the step's condition. movingStep keeps
        // only one advancing coroutine at a time.
        if (!movingStep && inPassStepCondition == tutorialSteps[curStep].passStepCondition)
        {
            movingStep = true;
            StartCoroutine(MoveNextStep());
        }
    }

    IEnumerator MoveNextStep()
    {
        // A second matching condition during this wait is ignored while the step is moving.
        yield return new WaitForSeconds(tutorialSteps[curStep].passDelay);
        curStep++;
        movingStep = false;
        // After the last step, curStep equals the count, so the listener is removed before any
        // event can index past the list.
        if (curStep >= tutorialSteps.Count)
        {
            this.CheckPassStepEvent.UnRegisterEvent(CheckMoveNextStep);
            yield break;
        }

        tutorialSteps[curStep].stepActions?.Invoke();
        CommonLog.Log("Done action Step: " + (tutorialSteps[curStep].stepName != null ? tutorialSteps[curStep].stepName : "null"));
        CheckMoveNextStep(null);
    }

    private void OnDestroy()
    {
        this.CheckPassStepEvent.UnRegisterEvent(CheckMoveNextStep);
    }
}
