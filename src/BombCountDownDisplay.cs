/*
 * Drives the bomb countdown visuals once the simulation raises EventBombAboutToExplode. The
 * handler resets the beat state and loads the countdown time. FixedUpdate then runs that timer
 * down, pulses the scale and shader Fresnel value of every active bomb, shows the text box, and
 * plays the sequencer once when the rounded-up timer reads 5. Each half-beat gets shorter by
 * shrinkTimeScaleDownSpeed until it reaches minShrinkTime, and the peak size and peak red value
 * grow by their speed factors up to their caps. At zero, two delayed coroutines stop the countdown
 * and put the bombs back at rest. Bombs and materials come from shared list assets.
 */
using System.Collections;
using BrunoMikoski.AnimationSequencer;
using UnityEngine;
using Quantum;
using Quarito;

public class BombCountDownDisplay : MonoBehaviour
{
    [SerializeField] private GameObject textBox;
    [SerializeField] private float      countingDownEndDelay;
    [SerializeField] private string     bombMatFresnelPropID = "_Fresnelscale";
    [SerializeField] private AnimationSequencerController bombCountDown;

    
    [Header("VFX CountDown")]
    [SerializeField] private ListGameObjectAsset listBombAsset;
    [SerializeField] private ListMaterialAsset   listBombMatAsset;

    /// <summary>
    /// x is the current peak scale of a pulse and grows during the countdown; y is the rest scale
    /// used at both ends of each pulse and on reset.
    /// </summary>
    [SerializeField] private Vector2 bombSizeUpDown;
    [SerializeField] private float   minBombSizeUp;
    [SerializeField] private float   maxBombSizeUp;
    [SerializeField] private float   bombSizeUpSpeed;
    
    /// <summary>
    /// Same layout as bombSizeUpDown: x is the growing peak Fresnel value and y is the rest value.
    /// </summary>
    [SerializeField] private Vector2 bombMatRedScaleUpDown;
    [SerializeField] private float   minMatRedScaleUp;
    [SerializeField] private float   maxMatRedScaleUp;
    [SerializeField] private float   matRedScaleUpSpeed;

    [SerializeField] private float   startingShrinkTime;
    [SerializeField] private float   minShrinkTime;
    [SerializeField] private float   shrinkTimeScaleDownSpeed;

    [SerializeField] private float   resetBombBeatAfterExplodeDelay;

    /// <summary>
    /// Gates all FixedUpdate work. It is set by the event handler and cleared only by
    /// DisableTextBox.
    /// </summary>
    private           bool  isCountingDown;
    private           float timer;

    private bool playCountDownAnimation;
    private    float bombBeatTimer;
    private    float curBeatTime;
    private    bool  beatUp;

    private int bombMatFresnelPropHashID;

    private void Awake()
    {
        bombMatFresnelPropHashID = Shader.PropertyToID(bombMatFresnelPropID);
        isCountingDown = false;
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe(this,
            (EventBombAboutToExplode callback) => BombAboutToExplodeDisplay(callback));
        textBox.SetActive(false);
    }

    private void OnDestroy()
    {
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.UnsubscribeListener<EventBombAboutToExplode>(this);
        ResetBombBeat();
    }

    private void FixedUpdate()
    {
        // Because timer must be above zero, pulsing and the animation check stop as soon as the
        // timer hits zero, even while DisableTextBox is still waiting.
        if (isCountingDown && timer > 0)
        {
            timer -= Time.fixedDeltaTime;
            // Overshoot below zero is clamped so this branch runs only once per countdown,
            // starting both end-of-countdown coroutines a single time.
            if (timer < 0)
            {
                timer = 0;
                StartCoroutine(DisableTextBox());
                StartCoroutine(ResetBombBeatDelay());
            }
            
            bombBeatTimer -= Time.fixedDeltaTime;
            if (bombBeatTimer <= 0)
            {
                // The next half-beat is the previous one scaled, with minShrinkTime as the floor.
                // Example: curBeatTime 0.5, speed 0.9, min 0.2 gives 0.45, and after enough beats
                // it stays at 0.2.
                bombBeatTimer = (curBeatTime * shrinkTimeScaleDownSpeed) < minShrinkTime ? minShrinkTime : (curBeatTime * shrinkTimeScaleDownSpeed); 
                curBeatTime = bombBeatTimer;
                
                // beatUp is toggled right after this, so the peak grows at the start of each
                // rising half-beat. Example: peak 1.1 times speed 1.05 gives 1.155, unless that
                // exceeds maxBombSizeUp.
                if (!beatUp)
                {
                    bombSizeUpDown.x = (bombSizeUpDown.x * bombSizeUpSpeed) > maxBombSizeUp ? maxBombSizeUp
                        : bombSizeUpDown.x * bombSizeUpSpeed;

                    bombMatRedScaleUpDown.x = (bombMatRedScaleUpDown.x * matRedScaleUpSpeed) > maxMatRedScaleUp ? maxMatRedScaleUp 
                        : bombMatRedScaleUpDown.x * matRedScaleUpSpeed;
                }

                beatUp = !beatUp;
            }

            // bombBeatTimer counts down from curBeatTime, so this runs from 1 to near 0 across a
            // half-beat. Example: 0.3 left of 0.45 gives 0.667.
            var percentage = bombBeatTimer / curBeatTime;
            // On a rising half the scale moves from rest (y) toward peak (x); on a falling half it
            // moves back. Example: y 1, x 1.2, percentage 0.5 gives 1.1.
            var curBombSizeUp = beatUp ? Lerp(percentage, bombSizeUpDown.x, bombSizeUpDown.y) 
                        : Lerp(percentage, bombSizeUpDown.y, bombSizeUpDown.x);
                
            ScaleBombSize(curBombSizeUp, true);

            var curMatScale = beatUp ? Lerp(percentage, bombMatRedScaleUpDown.x, bombMatRedScaleUpDown.y) 
                            : Lerp(percentage, bombMatRedScaleUpDown.y, bombMatRedScaleUpDown.x);
                
            ScaleBombMatRed(curMatScale, true);

            textBox.SetActive(true);
            if (timer.RoundToUpperInt() == 5 && !playCountDownAnimation)
            {
                bombCountDown.Play();
                playCountDownAnimation = true;
            }
        }
    }

    /// <summary>
    /// Unclamped linear interpolation: scale 1 returns startValue and 0 returns finishValue, given
    /// how the callers pass their arguments.
    /// </summary>
    private float Lerp(float scale, float startValue, float finishValue)
    {
        return startValue + (finishValue - startValue) * scale;
    }

    /// <summary>
    /// activeOnOnly limits the change to bombs active in the hierarchy; passing false also reaches
    /// inactive bombs. A null list returns at once.
    /// </summary>
    private void ScaleBombSize(float scale, bool activeOnOnly)
    {
        if (listBombAsset.List == null)
        {
            return;
        }
        
        for (var i = 0; i < listBombAsset.List.Count; i++)
        {
            if(!activeOnOnly || listBombAsset.List[i].activeInHierarchy)
                listBombAsset.List[i].transform.localScale = Vector3.one * scale;
        }
    }

    /// <summary>
    /// The material at index i is paired with the bomb at index i. Indices past the material list
    /// are skipped, and null materials are skipped by the conditional call.
    /// </summary>
    private void ScaleBombMatRed(float scale, bool activeOnOnly)
    {
        if (listBombAsset.List == null)
        {
            return;
        }
        
        for (var i = 0; i < listBombAsset.List.Count; i++)
        {
            if (!activeOnOnly || listBombAsset.List[i].activeInHierarchy)
            {
                if (i < listBombMatAsset.List.Count)
                {
                    listBombMatAsset.List[i]?.SetFloat(bombMatFresnelPropHashID, scale);
                }
            }
        }
    }

    /// <summary>
    /// Puts every listed bomb back to its rest scale and Fresnel value, including inactive ones.
    /// </summary>
    private void ResetBombBeat()
    {
        ScaleBombSize(bombSizeUpDown.y, false);
        ScaleBombMatRed(bombMatRedScaleUpDown.y, false);
    }
    
    private IEnumerator ResetBombBeatDelay()
    {
        yield return new WaitForSeconds(resetBombBeatAfterExplodeDelay);
        ResetBombBeat();
    }

    /// <summary>
    /// StopAllCoroutines cancels any pending hide or reset left from a previous countdown, so they
    /// cannot cut into this one. The later fields restart the beat at startingShrinkTime, on a
    /// rising half, from the minimum peaks.
    /// </summary>
    private void BombAboutToExplodeDisplay(EventBombAboutToExplode e)
    {
        StopAllCoroutines();
        ResetBombBeat();
        timer = e.cdTime.AsFloat;
        textBox.SetActive(false);
        isCountingDown = true;
        
        bombBeatTimer = startingShrinkTime;
        curBeatTime = bombBeatTimer;
        beatUp = true;
        bombSizeUpDown.x = minBombSizeUp;
        bombMatRedScaleUpDown.x = minMatRedScaleUp;

        playCountDownAnimation = false;
    }

    /// <summary>
    /// The only place isCountingDown is cleared, after the configured delay.
    /// </summary>
    private IEnumerator DisableTextBox()
    {
        yield return new WaitForSeconds(countingDownEndDelay);
        textBox.SetActive(false);
        isCountingDown = false;
    }
}
