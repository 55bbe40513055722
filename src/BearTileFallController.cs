/*
 * Moves a decorative bear through a Walk, Idle and Wave state loop, walking it along x between two
 * markers and turning it about y between moves. Each Update first uses up any pending delay, then
 * applies a queued switch (nextState becomes curState and picks its successor), then runs the
 * current state's action. That action sets the next delay and raises switchStateFlag when it
 * finishes. Idle always sits between the other states and spends its time on a curve-timed turn.
 * Near the wave marker, a Walk can roll wavePercent to stop, face the marker, wave for waveTime
 * and then resume toward the same destination.
 */
using System;
using System.Collections.Generic;
using Photon.Deterministic;
using UnityEngine;
using Random = UnityEngine.Random;

public class BearTileFallController : MonoBehaviour
{
    [SerializeField] Animator  animator;
    [SerializeField] float     exceptionDelay                   = 0.5f;
    /// <summary>
    /// GetChangeStateDelay uses the first entry matching both states, or exceptionDelay if none
    /// does.
    /// </summary>
    [SerializeField] List<BearTFChangeStateDelay> changeStateDelay;
    [SerializeField] float     startingWaveDelay;
    [SerializeField] float     waveTime;
    [SerializeField] float     wavePercent;
    [SerializeField] float     moveSpeed;
    [SerializeField] Transform desOne;
    [SerializeField] Transform desTwo;
    [SerializeField] Transform desWave;
    [SerializeField] Transform targetWave;
    [SerializeField] AnimationCurve rotateAnimCurve;
    [SerializeField] float           timeRotateToWalk;
    [SerializeField] float           timeRotateToWave;
    [Header("CloseParam")]
    [SerializeField] float reachDesDistance                   = 0.01f;
    Vector3 destinationWalkOne;
    Vector3 destinationWalkTwo;
    Vector3 destinationWave;
    Vector3 targetWaveAt;
    float   timer;
    Vector3 curDes;
    bool    waveFlag;
    // Wave -> Walk -> Idle -> walk -> idle lap -> idle tranh happen 2 idle in a row
    BearTFState curState;
    BearTFState nextState;
    bool        switchStateFlag;
    /// <summary>
    /// While this is true, IsNearWaveDes reports false. It is cleared only when a new walk
    /// destination is chosen, so the first leg and any leg that has already waved skip the wave
    /// check.
    /// </summary>
    bool        gotChanceToWave;

    #region RotateRot_Var
    private float rotateTimer;
    private float curYaxisRotation;
    private float targetYaxisRotation;
    #endregion
    
    private const string WAVE_ANIMPARAM = "Wave";
    private const string WALK_ANIMPARAM = "Walk";
    private const string IDLE_ANIMPARAM = "Idle";

    void Start()
    {
        destinationWalkOne = desOne.position;
        destinationWalkTwo = desTwo.position;
        destinationWave    = desWave.position;
        targetWaveAt       = targetWave.position;
        waveFlag           = false;
        // The bear starts in Wave with Idle queued, so after startingWaveDelay the first switch
        // goes to Idle and turns toward destinationWalkOne.
        timer              = startingWaveDelay;
        
        rotateTimer        = 0;
        
        curState        = BearTFState.Wave;
        nextState       = BearTFState.Idle;
        switchStateFlag = true;
        curDes          = destinationWalkOne;
        gotChanceToWave = true;
        UpdateRotateParam(wavingTimeRotate: true);
    }

    private void Update()
    {
        #region waitDelayNextAction
        // State actions run only after the delay set by the previous action has run out; while
        // waiting, the bear neither moves nor turns.
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            return;
        }

        #endregion

        #region SwitchState

        if (switchStateFlag)
        {
            switch (nextState)
            {
                case BearTFState.Idle:
                    curState   = BearTFState.Idle;
                    SwitchAnimState(WALK_ANIMPARAM);
                    // Wave only follows an Idle that was entered from a successful wave roll.
                    if (waveFlag)
                    {
                        nextState = BearTFState.Wave;
                    }
                    else
                    {
                        nextState = BearTFState.Walk;
                    }

                    break;
                case BearTFState.Walk:
                    curState   = BearTFState.Walk;
                    nextState = BearTFState.Idle;
                    break;
                case BearTFState.Wave:
                    curState   = BearTFState.Wave;
                    SwitchAnimState(WAVE_ANIMPARAM);
                    nextState = BearTFState.Idle;
                    break;
            }

            switchStateFlag = false;
        }

        #endregion

        #region DoAction

        switch (curState)
        {
            case BearTFState.Idle:
                // waveFlag picks the turn target and is cleared once the bear faces the marker, so
                // the Idle after the wave turns back toward curDes and then walks.
                if (waveFlag)
                {
                    if (IsRotatedToTarget())
                    {
                        timer           = GetChangeStateDelay(curState, nextState);
                        waveFlag        = false;
                        switchStateFlag = true;
                        break;
                    }

                    RotateToTarget(rotateToWave: true);
                }
                else
                {
                    if (IsRotatedToTarget())
                    {
                        timer           = GetChangeStateDelay(curState, nextState);
                        switchStateFlag = true;
                        break;
                    }

                    RotateToTarget();
                }

                break;
            case BearTFState.Walk:
                if (IsNearWaveDes())
                {
                    // A failed roll leaves gotChanceToWave false, so each frame spent within
                    // reachDesDistance of the marker rolls again; wavePercent 0.3 gives a 30%
                    // chance per frame.
                    if (Random.Range(0f, 1f) <= wavePercent)
                    {
                        UpdateRotateParam(rotateToWave: true,wavingTimeRotate:true);
                        gotChanceToWave = true;
                        waveFlag        = true;
                        timer           = GetChangeStateDelay(curState, nextState);
                        switchStateFlag = true;
                       
                        break;
                    }
                    else
                    {
                        waveFlag = false;
                    }
                }

                if (IsNearWalkDes())
                {
                    timer = GetChangeStateDelay(curState, nextState);
                    UpdateNewDestination(false);
                    UpdateRotateParam();
                    switchStateFlag = true;
                    break;
                }

                WalkToDestination();
                break;
            case BearTFState.Wave:
                // Wave's action runs once. It holds the bear for waveTime, then aims the next turn
                // back at curDes with timeRotateToWave as its length.
                timer           = waveTime;
                UpdateRotateParam(wavingTimeRotate: true);
                switchStateFlag = true;
                break;
        }

        #endregion
    }

    private bool IsNearWaveDes()
    {
        if (gotChanceToWave) return false;
        float dist = System.Math.Abs(transform.position.x - targetWaveAt.x);
        if (dist <= reachDesDistance) return true;
        return false;
    }

    private bool IsNearWalkDes()
    {
        float dist = System.Math.Abs(transform.position.x - curDes.x);
        if (dist <= reachDesDistance) return true;
        return false;
    }

    private void WalkToDestination()
    {
        float distDir  = transform.position.x - curDes.x;
        // Steps moveSpeed * deltaTime along x toward curDes.x only; y and z stay unchanged.
        float calPoint = transform.position.x + (distDir > 0 ? -1 : 1) * moveSpeed * Time.deltaTime;
        transform.position = new Vector3(calPoint, transform.position.y, transform.position.z);
    }

    private void UpdateRotateParam(bool rotateToWave = false,bool wavingTimeRotate = false)
    {

        rotateTimer = wavingTimeRotate ? timeRotateToWave : timeRotateToWalk;
        curYaxisRotation = transform.rotation.eulerAngles.y;
        
        Vector3 destination = rotateToWave ? targetWaveAt : curDes;
        Vector3 dirToTarget =  destination-transform.position;

        // In Unity's left-handed axes, a negative y in the cross product means the target lies to
        // the left, so the angle is subtracted from the current yaw.
        Vector3 walkingThrough = Vector3.Cross(transform.forward, dirToTarget);
        bool counterClockWiseRot = false;
        if (walkingThrough.y < 0)
        {
           
            counterClockWiseRot = true;
        }
        else
        {
            counterClockWiseRot = false;
        }
        dirToTarget = new Vector3(dirToTarget.x,0,dirToTarget.z);
        // The angle is at most 180, so the yaw lerp takes the short way round. For example, yaw 90
        // with the target 30 degrees to the left gives 60.
        float angleToTarget = Vector3.Angle(transform.forward,dirToTarget);
        float targetYAngle  = curYaxisRotation + (counterClockWiseRot ?  -angleToTarget : angleToTarget);
        targetYaxisRotation =  targetYAngle ;
    }

    private void UpdateNewDestination(bool wavePos = false)
    {
        gotChanceToWave = false;
        if(wavePos)
        {
            curDes = destinationWave;
            return;
        }
        // A zero vector falls back to the first marker. Otherwise the markers alternate, and any
        // other value also goes to the first.
        if (curDes == default(Vector3))
        {
            curDes = destinationWalkOne;
            return;
        }

        curDes = curDes == destinationWalkOne ? destinationWalkTwo : destinationWalkOne;
    }

    private void SwitchAnimState(string animParam) => animator.SetTrigger(animParam);

    private float GetChangeStateDelay(BearTFState curState, BearTFState nextState)
    {
        for (int i = 0; i < changeStateDelay.Count; i++)
        {
            if (curState != changeStateDelay[i].curState) continue;
            if (nextState != changeStateDelay[i].nextState) continue;
            return changeStateDelay[i].delay;
        }

        return exceptionDelay;
    }

    private bool IsRotatedToTarget() => rotateTimer <= 0;
   

    private void RotateToTarget(bool rotateToWave = false)
    {
      
            // rotateT is the fraction of the turn still left, so the curve is read at progress 1 -
            // rotateT. For example, rotateTimer 0.25 of 1 second gives progress 0.75, which on a
            // linear curve puts the yaw three quarters of the way to the target.
            float rotateT = rotateTimer/                            (rotateToWave ? timeRotateToWave : timeRotateToWalk);
            rotateTimer -= Time.deltaTime;
            float evalPer = rotateAnimCurve.Evaluate(1 - rotateT);
            float eulerPo = curYaxisRotation + evalPer * (targetYaxisRotation - curYaxisRotation);
            transform.rotation = Quaternion.Euler(0, eulerPo, 0);
        }
    
}
