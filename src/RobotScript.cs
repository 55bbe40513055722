/*
 * Drives the robot's animator and audio events from the GreenLightRedLightManagerComp singleton.
 * Start waits until QuantumGameUpdater.verifyFrame exists, then records the current light and
 * clears IsOut. Each view update keeps the random idle index in sync and, on a light change, fires
 * pause music and the red voice for red, or play music and the green voice otherwise. During
 * green, once the remaining time falls within WarningTime it sets the rotation speed and IsOut a
 * single time. Before that, while TimeToRotateGreenLight is positive, it applies the turn-on speed
 * and clears IsOut.
 */
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using Quantum;
using Quantum.Core;
using UnityEngine;
using UnityEngine.Events;

public static class BearAnimConstants
{
    public const string S_SPEED  = "SpeedRotate";
    public const string S_OUT    = "IsOut";
    public const string S_RANDOM = "RandomAnim";

    public static int I_SPEED  = Animator.StringToHash(S_SPEED);
    public static int I_OUT    = Animator.StringToHash(S_OUT);
    public static int I_RANDOM = Animator.StringToHash(S_RANDOM);
}

public class RobotScript : QuantumCallbacks
{
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private AnimationCurve rotateCurve;
    [SerializeField]
    private UnityEvent<bool> eventPlayMusic;
    [SerializeField]
    private UnityEvent<bool> eventPauseMusic;
    [SerializeField]
    private UnityEvent playVoGreen;
    [SerializeField]
    private UnityEvent playVoRed;
    [SerializeField]
    private Transform transformRobot;
    /// <summary>
    /// The last light type seen. It is compared each update so the audio events fire once per
    /// change.
    /// </summary>
    Quantum.LightType      CurrentLight;
    [SerializeField]
    private Material material;

    [SerializeField] private float smoothRotateSpeed = 20f;

    private bool isPause;

    public async void Start()
    {
        // UniTask checks the condition on each player-loop update; until verifyFrame exists,
        // CurrentLight stays at its default.
        await UniTask.WaitUntil(() => QuantumGameUpdater.verifyFrame != null);
        isPause = false;
        if (QuantumGameUpdater.verifyFrame.TryGetSingleton<GreenLightRedLightManagerComp>(out GreenLightRedLightManagerComp greenLightComp))
        {
            CurrentLight = greenLightComp.CurrentLightType;
            anim.SetBool(BearAnimConstants.I_OUT, false);
        }
    }

    public override void OnUpdateView(QuantumGame game)
    {
        var frame = game.Frames.Predicted;
        if (!frame.TryGetSingleton<GreenLightRedLightManagerComp>(out GreenLightRedLightManagerComp greenLightComp))
        {
            return;
        }

        // Reads the parameter by name but writes it by hash; both refer to RandomAnim, so it is
        // only set when the value differs.
        if (anim.GetInteger("RandomAnim") != greenLightComp.RandomIdleAnim)
        {
            anim.SetInteger(BearAnimConstants.I_RANDOM, (int)greenLightComp.RandomIdleAnim);
        }
        if (CurrentLight != greenLightComp.CurrentLightType)
        {
            CurrentLight = greenLightComp.CurrentLightType;
            if (CurrentLight == Quantum.LightType.Red)
            {
                eventPauseMusic?.Invoke(false);
                playVoRed?.Invoke();
            }
            else
            {
                // Clearing isPause re-arms the one-shot warning for the next green phase.
                isPause = false;
                eventPlayMusic?.Invoke(false);
                playVoGreen?.Invoke();
            }
        }
        
        // Hard cut when red light is about to turn on
        if (CurrentLight == Quantum.LightType.Green && greenLightComp.TimeToChangeLight.AsFloat > 0)
        {
            if (greenLightComp.WarningTime.AsFloat >= greenLightComp.TimeToChangeLight.AsFloat)
            {
                if (!isPause)
                {
                    isPause = true;
                    var duration = greenLightComp.WarningTime.AsFloat;
                    // The speed is inverse to twice the warning time. Example: WarningTime 1.5
                    // gives 1/3.
                    anim.SetFloat(BearAnimConstants.I_SPEED, 1/(duration*2));
                    anim.SetBool(BearAnimConstants.I_OUT, true);
                }
            }
            else if (greenLightComp.TimeToRotateGreenLight > 0)
            {
                // Keeps the robot facing in during the early part of green, using the simulation's
                // rotate-time value as the animator speed.
                anim.SetFloat(BearAnimConstants.I_SPEED, greenLightComp.RotateTimeOnGreenLightTurnOn.AsFloat);
                anim.SetBool(BearAnimConstants.I_OUT, false);
            }
        }
    }
}
