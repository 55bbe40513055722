/*
 * Shows the remaining game time as mm:ss from the GreenLightRedLightManagerComp singleton on every
 * view update and plays the end-game sequencer once at 00:05. The object starts hidden, appears on
 * EventGameStartPlaying and hides again on EventGameOver.
 */
using Quantum;
using TMPro;
using BrunoMikoski.AnimationSequencer;
using UnityEngine;
using UnityEngine.Scripting;

public class TimeController : QuantumCallbacks
{
    [SerializeField] protected TextMeshProUGUI textTime;
    [SerializeField] private AnimationSequencerController endGameCountDown;

    private bool endGameAnnouce;
    
    private void Awake()
    {
        gameObject.SetActive(false);
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe(this,
           (EventGameStartPlaying callback) => StartGame(callback));
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe(this,
           (EventGameOver callback) => OverGame(callback));
        endGameAnnouce = false;
    }
    
    private void OverGame(EventGameOver callback)
    {
        gameObject.SetActive(false);
    }
    
    private void StartGame(EventGameStartPlaying callback)
    {
        gameObject.SetActive(true);
    }

    public override void OnUpdateView(QuantumGame game)
    {
        UpdateGameTime(game);
    }

    private void ChangeTime(float Time)
    {
        // The cast applies before the division, so both parts are whole numbers. Example: 125.7
        // gives 125, so min is 2, sec is 5 and the text is 02:05.
        var min = (int)Time / 60;
        var sec = (int)Time - min * 60;
        // endGameAnnouce is set only in Awake and here, so the countdown plays at most once per
        // object lifetime.
        if (min == 0 && sec == 5 && endGameAnnouce == false)
        {
            endGameCountDown.Play();
            endGameAnnouce = true;
        }
        textTime.text = string.Format("{0:00}:{1:00}", min, sec);
    }

    private void UpdateGameTime(QuantumGame game)
    {
        var  frame = game.Frames.Predicted;
        if (!frame.TryGetSingleton<GreenLightRedLightManagerComp>(out GreenLightRedLightManagerComp greenLightComp))
        {
            return;
        }
        ChangeTime(greenLightComp.GameTime.AsFloat);
    }
}
