/*
 * Plays a green or red light animation on a light object that is shown only between the game start
 * and game over events. Awake hides the object and subscribes to those events. Start, which Unity
 * runs once the object is first active, plays the green clip. After that, each change of the
 * manager's light type seen in OnUpdateView flips to the other clip.
 */
using System;
using Cinemachine;
using Quantum;
using UnityEngine;
using LightType = Quantum.LightType;

public class GreenLightRedLight_LightController : QuantumCallbacks
{
    [SerializeField] private Animation lightAnimation;
    [SerializeField] private AnimationClip greenAnimation;
    [SerializeField] private AnimationClip redAnimation;
    
    
    private bool state;
    protected LightType CurrentLight;
    
    private void Awake()
    {
        //ban đầu set cái Light thành unvisible
        this.gameObject.SetActive(false);
        //Subcribe các event để quản lý cụ thể
        QuantumEvent.Subscribe<EventGameStartPlaying>(this, StartGame);
        QuantumEvent.Subscribe<EventGameOver>(this, OverGame);
    }

    private void OverGame(EventGameOver callback)
    {
        //kết thúc tắt 
        this.gameObject.SetActive(false);
    }

    private void StartGame(EventGameStartPlaying callback)
    {
        //Bắt đầu visible
        this.gameObject.SetActive(true);
    }

    private void Start()
    {
        state = false;
        ChangeLight();
    }

    //Hàm đổi đèn 
    private void ChangeLight()
    {
        // The clip follows this toggle, not the light type itself, so it alternates on every
        // detected change: green first, then red, then green again.
        if (state)
        {
            state = false;
            // Every animation state whose clip matches is played by its name.
            foreach (AnimationState s in lightAnimation)
            {
                if (s.clip == redAnimation)
                {
                    lightAnimation.Play(s.name);
                }
            }
        }
        else
        {
            state = true;
            foreach (AnimationState s in lightAnimation)
            {
                if (s.clip == greenAnimation)
                {
                    lightAnimation.Play(s.name);
                }
            }
        }
        
    }

    public override void OnUpdateView(QuantumGame game)
    {
        if (!game.Frames.Predicted.TryGetSingleton<GreenLightRedLightManagerComp>(out var greenLightRedLightManagerComp))
            return;
        if (CurrentLight == greenLightRedLightManagerComp.CurrentLightType)
            return;

        CurrentLight = greenLightRedLightManagerComp.CurrentLightType;

        ChangeLight();
    }
}
