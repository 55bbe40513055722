/*
 * Fills a slider as the time until the next light change runs down. It reads the
 * GreenLightRedLightManagerComp singleton from QuantumGameUpdater.verifyFrame in each Update.
 */
using Quantum;
using UnityEngine;
using UnityEngine.UI;
using Photon.Deterministic;

public class TutorialLightAnnouce : MonoBehaviour
{
    [SerializeField] private Slider redPower;
    /// <summary>
    /// The previous reading, used to tell when a new phase has started.
    /// </summary>
    private FP lastTimeToChangeLight;
    private void Update()
    {
        var frame = QuantumGameUpdater.verifyFrame;
        if (frame == null)
        {
            return;
        }
        unsafe
        {
            if (frame.Unsafe.TryGetPointerSingleton<GreenLightRedLightManagerComp>(out GreenLightRedLightManagerComp* greenLight))
            {
                // A rise in the remaining time marks a new phase, so the slider maximum becomes
                // that phase's full duration.
                if (greenLight->TimeToChangeLight > lastTimeToChangeLight)
                {
                    redPower.maxValue = (float)greenLight->TimeToChangeLight;
                }
                
                lastTimeToChangeLight = greenLight->TimeToChangeLight;
                // Shows elapsed time. Example: maximum 10 and 4 remaining gives a value of 6.
                redPower.value = redPower.maxValue - (float)greenLight->TimeToChangeLight;
            }
        }
    }
}
