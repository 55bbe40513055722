using System;
using UnityEngine.Events;

/// <summary>
/// One step of an in-game tutorial: what it does when it starts, the condition that passes it
/// (none passes it at once) and the wait before the next step.
/// </summary>
[Serializable]
public class IngameTutorialStep
{
    public string stepName;
    public UnityEvent stepActions;
    public TutorialPassStepCondition passStepCondition;
    public float passDelay;
}
