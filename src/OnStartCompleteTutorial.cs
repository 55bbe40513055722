/*
 * On Start, records the Battle1Done tutorial step if a data asset is assigned; calling
 * CompleteTutorial directly skips that check.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using static TutorialDataModel;

public class OnStartCompleteTutorial : MonoBehaviour
{
    [SerializeField] private TutorialDataAsset tutorialDataAsset;

    private void Start()
    {
        if(tutorialDataAsset) CompleteTutorial();
    }

    public void CompleteTutorial()
    {
        tutorialDataAsset.OnCompleteStep(TutorialStep.Battle1Done);
    }
}
