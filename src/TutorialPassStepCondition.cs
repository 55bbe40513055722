/*
 * Field-less asset type, so conditions are told apart only by instance.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TutorialPassStepCondition", menuName = "Configs/Tutorial/TutorialPassStepCondition")]
public class TutorialPassStepCondition : ScriptableObject
{
    
}
