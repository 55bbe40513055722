/*
 * Runs an intro fly-through with a Cinemachine dolly cart over a list of timed path segments. It
 * runs from the countdown state until the start-timer event or the start of the game. Each
 * LateUpdate advances a clock and moves the cart to the last segment whose start time has passed.
 * Update then disables the cart and intro camera, aims at the current segment's direction and
 * turns itself off.
 */
using System.Collections.Generic;
using Cinemachine;
using Quantum;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Modal;

public class CameraIntroMap : MonoBehaviour
{
    [SerializeField]   private List<CameraPath> path;
    [SerializeField] private CinemachineDollyCart cameraDolly;
    [SerializeField] private CinemachineBrain brain;
    [SerializeField] private CinemachineVirtualCamera introVirtualCamera;
    [SerializeField] private float timeIntroMapName;
    [SerializeField] private float speedIntroMapName;
    private bool introduction;
    private float curTime;

    void Awake(){
        introVirtualCamera.enabled = true;
        cameraDolly.enabled = true;
        // The cart starts parked on the first segment's track at zero speed; indexing path[0]
        // needs at least one entry in the list.
        cameraDolly.m_Path = path[0].path;
        cameraDolly.m_Speed = 0;
        cameraDolly.m_Position = 0;
        introduction = true;
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe<EventBeginTimerStartGame>(this, HandleEventStart);

        curTime = 0;
    }

    private void HandleEventStart(EventBeginTimerStartGame callback) {
        this.introduction = false;
    }

    void Update()
    {
        if (!introduction || GameStateObserver.IsGameStarted()){
            if(cameraDolly) cameraDolly.enabled = false;
            if(introVirtualCamera) introVirtualCamera.enabled = false;
            for (int i = 0; i < path.Count; i++) {
                if (curTime >= path[i].time){
                    transform.LookAt(path[i].direction);
                }
            }
            enabled = false;
        }
    }

    private void LateUpdate() {
        if (QuantumRunner.Default == null) {
            return;
        }

        var frame = QuantumGameUpdater.verifyFrame;
        if (frame == null) {
            return;
        }

        if (frame.TryGetSingleton<GameStateComp>(out var gameStateComp)) {
            if (gameStateComp.gameState < GameState.Countdown) {
                return;
            }
        }
        
        if (introduction)
        {
            curTime += Time.deltaTime;
            CinemachinePathBase pathToSet = null;
            float speedToSet = 0f;
            // Keeps the last segment in list order whose time has passed; e.g. times 0, 3 and 6 at
            // curTime 4 pick the second. Until timeIntroMapName has passed, speedIntroMapName
            // replaces that segment's speed.
            for (int i = 0; i < path.Count; i++) {
                if (curTime >= path[i].time){
                    transform.LookAt(path[i].direction);
                    
                    pathToSet = path[i].path;
                    speedToSet = path[i].speed;
                    if (curTime <= timeIntroMapName){
                        speedToSet = speedIntroMapName;
                    }
                }
            }

            // The cart goes back to position 0 only when the track changes, while the speed is
            // applied every frame.
            if (cameraDolly.m_Path != pathToSet || cameraDolly.m_Path == null) {
                cameraDolly.m_Path = pathToSet;
                cameraDolly.m_Position = 0;
                cameraDolly.m_Speed = speedToSet;
            }

            cameraDolly.m_Speed = speedToSet;
        }
    }
}
