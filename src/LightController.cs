/*
 * Switches between green and red light UI groups. The object hides itself on Awake, appears on
 * EventGameStartPlaying and hides again on EventGameOver. Start disables all six groups and then
 * calls ChangeLight, which leaves green showing. OnUpdateView reads the light type from the
 * GreenLightRedLightManagerComp singleton and calls ChangeLight whenever it differs from
 * CurrentLight. ChangeLight flips the shown colour rather than reading the light type, so the
 * display stays in step only while each detected change is a flip between the two colours.
 */
using Quantum;
using Quantum.Core;
using UnityEngine;

public class LightController : QuantumCallbacks
{
    [SerializeField] private CanvasGroup     greenBear;
    [SerializeField] private CanvasGroup     greenBg;
    [SerializeField] private CanvasGroup     greenTxt;
    [SerializeField] private CanvasGroup     redBear;
    [SerializeField] private CanvasGroup     redBg;
    [SerializeField] private CanvasGroup     redTxt;
    /// <summary>
    /// true while the green groups are shown, false while the red ones are.
    /// </summary>
    private                  bool            state;
    protected                Quantum.LightType CurrentLight;

    private void Awake()
    {
        // The subscriptions are made while deactivating, so the start event can reactivate the
        // object later.
        gameObject.SetActive(false);
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe(this,
            (EventGameStartPlaying callback) => StartGame(callback));
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe(this,
            (EventGameOver callback) => OverGame(callback));
    }

    private void OverGame(EventGameOver callback)
    {
        gameObject.SetActive(false);
    }

    private void StartGame(EventGameStartPlaying callback)
    {
        gameObject.SetActive(true);
    }

    private void Start()
    {
        state = false;
        CanvasGroupUtils.Disable(greenBear);
        CanvasGroupUtils.Disable(greenBg);
        CanvasGroupUtils.Disable(greenTxt);
        CanvasGroupUtils.Disable(redBear);
        CanvasGroupUtils.Disable(redBg);
        CanvasGroupUtils.Disable(redTxt);
        // With state false, this shows green whatever light the simulation currently has.
        ChangeLight();
    }

    private void Update()
    {
    }

    private void ChangeLight()
    {
        if (state)
        {
            state = false;
            CanvasGroupUtils.Disable(greenBear);
            CanvasGroupUtils.Disable(greenBg);
            CanvasGroupUtils.Disable(greenTxt);
            CanvasGroupUtils.Enable(redBear);
            CanvasGroupUtils.Enable(redBg);
            CanvasGroupUtils.Enable(redTxt);
        }
        else
        {
            state = true;
            CanvasGroupUtils.Enable(greenBear);
            CanvasGroupUtils.Enable(greenBg);
            CanvasGroupUtils.Enable(greenTxt);
            CanvasGroupUtils.Disable(redBear);
            CanvasGroupUtils.Disable(redBg);
            CanvasGroupUtils.Disable(redTxt);
        }
    }

    public override void OnUpdateView(QuantumGame game)
    {
        var frame = game.Frames.Predicted;
        if (!frame.TryGetSingleton<GreenLightRedLightManagerComp>(out GreenLightRedLightManagerComp greenLightComp))
        {
            return;
        }

        // CurrentLight starts at the enum's default value, so the first update flips the display
        // only if the simulation's light differs from that default.
        if (CurrentLight == greenLightComp.CurrentLightType)
        {
            return;
        }

        CurrentLight = greenLightComp.CurrentLightType;
        ChangeLight();
    }
}
