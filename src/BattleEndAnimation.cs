/*
 * Plays the between-round battle-end scene. PlayAnimation enables the camera, waits half a second
 * and turns physics simulation on. It then fills a character slot for each of last round's
 * players, splits them into winners and those to fall out, fades the screen and starts the main
 * sequencer. The other public Play and Set methods and the two BoolWrapper checks hold no data of
 * their own: they act on the lists and flag that PlayAnimation set, so they only work after it.
 * SignalDoneAnimation hands control back through the stored callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrunoMikoski.AnimationSequencer;
using UnityEngine;
using Quarito;
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine.Serialization;
using Cinemachine;

public class BattleEndAnimation : MonoBehaviour
{
    [SerializeField] private AnimationSequencerController animationBattleEnd;
    [SerializeField] private CharacterBattleEnd[] listCharacter;
    [SerializeField] private TextMeshPro txtNumberRemaining1;
    [SerializeField] private TextMeshPro txtNumberRemaining0;
    [SerializeField] private TextMeshProUGUI txtRemain;
    [SerializeField] private SFXSoundTrigger playerQualifiedSFX;
    [SerializeField] private ParticleSystem playerQualifiedProtectionFX;
    [SerializeField] private CinemachineVirtualCamera cameraBattleEnd;
    [SerializeField] private BearAnimation bearAnimation;
    [SerializeField] private AnimationSequencerController fadeScreen;

    [Header("Config")]
    [SerializeField] private Vector3 initialCameraOffset;
    [SerializeField] private float fallStateDuration;
    [SerializeField] private float barrierDuration;
    [SerializeField] private float protectStateDuration;
    [SerializeField] private float DelayCelebrate;
    [SerializeField] private float CelebrationDuration;
    [SerializeField] private float updateTextDelay;
    [SerializeField] private float maxCelebrateDelay;
    [SerializeField] private float turnOnSignEliminatedDelay;
    [SerializeField] private float turnOnSignEliminatedInterval;
    [SerializeField] private Vector3 nameOffset;

    private const string NUMBER_PLAYER_REMAIN_FORMAT = "{0} REMAIN !";
    private const string NUMBER_PLAYER_QUALIFY_FORMAT = "{0} QUALIFIED !";
    private const string TEXT_REMAIN_FORMAT = "<size=95><color=yellow>{0}</color></size> Remain!";
    /// <summary>
    /// Starts at the previous round's player count and drops by one for each character that falls
    /// out; for example, 12 players with 5 eliminated end at 7.
    /// </summary>
    private int currentRemainPlayerCount;
    private Action OnDoneAnimationCalback;
    /// <summary>
    /// Eliminated characters, in a random order built by SpawnMinionForPlayer; the fall-out methods
    /// walk it front to back.
    /// </summary>
    private List<CharacterBattleEnd> characterToFallOut = new List<CharacterBattleEnd>();
    /// <summary>
    /// Characters that stay in, kept in slot order; the protection and celebration methods read it.
    /// </summary>
    private List<CharacterBattleEnd> characterWin = new List<CharacterBattleEnd>();
    /// <summary>
    /// Set in PlayAnimation before the sequencer starts, so the bear and the BoolWrapper checks see
    /// this round's result.
    /// </summary>
    private bool existEliminatedPlayer;

    public async void PlayAnimation(List<RoomPlayerData> listPlayerPrevRound, List<RoomPlayerData> listEliminatedPlayer, string mainPlayerUserId, Action onDoneAnimation)
    {
        OnDoneAnimationCalback = onDoneAnimation;
        cameraBattleEnd.enabled = true;
        // Waits 500 ms of scaled time in the Update loop after enabling the camera, before
        // anything else runs.
        await UniTask.Delay(500 , ignoreTimeScale: false, delayTiming: PlayerLoopTiming.Update);
        Physics.autoSimulation = true;
        FallSFXBattleEnd.ResetBehaviour();
        // The count and text start at the full size of the previous round; the falls lower them
        // later.
        currentRemainPlayerCount = listPlayerPrevRound.Count;
        UpdateNumberPlayerText(currentRemainPlayerCount, 0);
        // Must run before the sequencer plays, because it fills characterToFallOut and
        // characterWin, which the sequencer-driven methods read.
        SpawnMinionForPlayer(listPlayerPrevRound, listEliminatedPlayer, mainPlayerUserId);
        existEliminatedPlayer = listEliminatedPlayer.Count != 0;
        // The main sequence starts only once the fade has finished.
        fadeScreen.Play(() =>
        {         
            animationBattleEnd.Play();
        });
    }

    /// <summary>
    /// The bear throws only when someone was eliminated this round; otherwise its smash flag is
    /// cleared.
    /// </summary>
    public void SetBearAnim()
    {
        if (existEliminatedPlayer)
        {
            bearAnimation.Throw();
        }
        else
        {
            bearAnimation.Reset();
        }
    }

    /// <summary>
    /// Reports through the wrapper's isPassCondition whether any player was eliminated;
    /// NotExistEliminatedPlayer reports the opposite.
    /// </summary>
    public void ExistEliminatedPlayer(BoolWrapper bw)
    {
        bw.isPassCondition = existEliminatedPlayer;
    }

    public void NotExistEliminatedPlayer(BoolWrapper bw)
    {
        bw.isPassCondition = !existEliminatedPlayer;
    }
    
    
    /// <summary>
    /// Shields the winners one by one, spaced evenly over barrierDuration with no wait after the
    /// last. For example, barrierDuration 2 with 4 winners gives 0.5 s gaps, so the last shield
    /// starts at 1.5 s. The method is async void, so the caller does not wait for it.
    /// </summary>
    public async void PlayCharacterProtection()
    {
        if (characterWin.Count > 0)
        {
            var barrierInterval = barrierDuration / (float) characterWin.Count;
            for (var i = 0; i < characterWin.Count; i++)
            {
                var character = characterWin[i];
                character.ProtectCharacter(playerQualifiedProtectionFX);
                if(i == characterWin.Count - 1) break;
                await UniTask.Delay((int) (barrierInterval * 1000));
            }
        }
    }

    /// <summary>
    /// Spreads the fall-outs evenly across fallStateDuration, with no wait after the last, and
    /// updates the count on every fall.
    /// </summary>
    public async void PlayCharacterFallOut()
    {
        var countTotalFallOut = 0;
        if (characterToFallOut.Count > 0)
        {
            var interval = fallStateDuration / (float) characterToFallOut.Count;
            for (var i = 0; i < characterToFallOut.Count; i++)
            {
                var character = characterToFallOut[i];
                character.FallOut(() => countTotalFallOut++);
                currentRemainPlayerCount--;
                // Each fall lowers the count and writes it after updateTextDelay, so the text lags
                // behind the animation.
                UpdateNumberPlayerText(currentRemainPlayerCount, updateTextDelay);
                if(i == characterToFallOut.Count - 1) break;
                await UniTask.Delay((int) (interval * 1000));
            }
        }
    }

    public void PlayCharacterLookAround()
    {
        listCharacter.ForEach(character =>
        {
            character.LookAround();
        });
    }

    public void PlayCharacterScared()
    {
        listCharacter.ForEach(character =>
        {
            character.Scared();
        });
    }

    /// <summary>
    /// Works like PlayCharacterFallOut but acts only on characters whose side matches the given
    /// int, cast to CharacterBattleEnd.Side. The spacing is still fallStateDuration divided by the
    /// whole list, and skipped characters add no wait.
    /// </summary>
    public async void PlayCharacterFallOutBySide(int side)
    {
        var countTotalFallOut = 0;
        if (characterToFallOut.Count > 0)
        {
            var interval = fallStateDuration / (float) characterToFallOut.Count;
            for (var i = 0; i < characterToFallOut.Count; i++)
            {
                var character = characterToFallOut[i];
                if(!character.isSide((CharacterBattleEnd.Side) side)) continue;
                
                character.FallOut(() => countTotalFallOut++);
                currentRemainPlayerCount--;
                UpdateNumberPlayerText(currentRemainPlayerCount, updateTextDelay);
                if(i == characterToFallOut.Count - 1) break;
                await UniTask.Delay((int) (interval * 1000));
            }
        }
    }

    /// <summary>
    /// Writes the final count at once, then plays every winner's win animation and the qualified
    /// sound; with no winners only the text is written.
    /// </summary>
    public void PlayCelebrationEffect()
    {
        UpdateNumberPlayerText(currentRemainPlayerCount, 0);
        if (characterWin.Count >= 1)
        {
            characterWin.ForEach(character =>
            {
                character.PlayWinAnimation();
            });
            
            playerQualifiedSFX.PlayAudio();
        }
    }

    /// <summary>
    /// Invokes the callback given to PlayAnimation; does nothing if PlayAnimation was never called.
    /// </summary>
    public void SignalDoneAnimation()
    {
        OnDoneAnimationCalback?.Invoke();
    }

    /// <summary>
    /// Slot i of listCharacter takes player i, so listCharacter needs at least as many entries as
    /// the previous round had players.
    /// </summary>
    private void SpawnMinionForPlayer(List<RoomPlayerData> listPlayerPrevRound,
        List<RoomPlayerData> listEliminatedPlayer, string mainPlayerUserId)
    {
        for (int i = 0; i < listPlayerPrevRound.Count; i++)
        {
            var roomPlayerData = listPlayerPrevRound[i];
            var character = listCharacter[i];

            character.gameObject.SetActive(true);
            // Sides alternate in blocks of four: slots 0–3 go left, 4–7 right, 8–11 left again,
            // and so on.
            var N = 8;
            character.SetPlayerData(roomPlayerData, i % N < N / 2 ? CharacterBattleEnd.Side.Left : CharacterBattleEnd.Side.Right);
            character.SetUI(roomPlayerData);

            if (roomPlayerData.playerData.userId == mainPlayerUserId)
            {
                // The camera starts at the local player's character, shifted by
                // initialCameraOffset.
                cameraBattleEnd.transform.position = character.transform.position + initialCameraOffset;

                character.SetMainPlayerUI();
            }

            if (listEliminatedPlayer.Contains(roomPlayerData))
            {
                // Inserts at a random index from 0 to Count inclusive, since the int Random.Range
                // excludes its maximum; on an empty list Range(0, 0) gives 0. The result is a
                // shuffled fall-out order.
                characterToFallOut.Insert(UnityEngine.Random.Range(0, characterToFallOut.Count > 0 ? characterToFallOut.Count + 1 : 0), character);
            }
            else
            {
                characterWin.Add(character);
            }
        }
    }

    private async void RandomTurnOnEliminatedSign(List<CharacterBattleEnd> listEliminated)
    {
        await UniTask.Delay((int)turnOnSignEliminatedDelay.FromSecondToMiliSecond(), ignoreTimeScale: false, delayTiming: PlayerLoopTiming.Update);
        foreach (var eliminated in listEliminated)
        {
            eliminated.TurnOnEliminatedSign();
            await UniTask.Delay((int)turnOnSignEliminatedInterval.FromSecondToMiliSecond(), ignoreTimeScale: false, delayTiming: PlayerLoopTiming.Update);
        }
    }

    /// <summary>
    /// Waits the delay, given in seconds, before writing.
    /// </summary>
    private async void UpdateNumberPlayerText(int remaining, float delay)
    {
        await UniTask.Delay(delay.FromSecondToMiliSecond(), ignoreTimeScale: false, delayTiming: PlayerLoopTiming.Update);

        // Each target passes Unity's object truth test only when assigned, so unassigned labels
        // are skipped.
        if (txtRemain)
        {
            txtRemain.text = string.Format(TEXT_REMAIN_FORMAT, remaining);
        }

        // Splits the count into tens and units for the two digit meshes: 17 shows 1 and 7, 5 shows
        // 0 and 5.
        if (txtNumberRemaining1)
        {
            txtNumberRemaining1.text = (remaining / 10).ToString();
        }

        if (txtNumberRemaining0)
        {
            txtNumberRemaining0.text = (remaining % 10).ToString();
        }
    }
}
