/*
 * Game event asset carrying a TutorialPassStepCondition, created from the Configs/Tutorial menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TutorialPassStepConditionGameEventSO", menuName = "Configs/Tutorial/TutorialPassStepConditionGameEventSO")]
public class TutorialPassStepConditionGameEventSO : GameEventSO<TutorialPassStepCondition>
{

}
