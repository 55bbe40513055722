/*
 * Queues tutorial actions for the home screen and plays them once that screen is visible. Start
 * returns at once unless the player is in the second tutorial section. Otherwise it adds actions
 * for each unpassed step, waits for the home screen with no scene loading, and runs the queue.
 * OnDestroy cancels that run.
 */
using System;
using Cysharp.Threading.Tasks;
using MidaTra.Runtime.Features.HomeMenu;
using Quarito.TutorialAction.CustomActions;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Screen;
using TutorialStep = TutorialDataModel.TutorialStep;

namespace Quarito.TutorialAction
{
    /// <summary>
    /// The home screen's guided steps, for a player still in the tutorial's battles: once the home
    /// menu shows, the actions of every step not yet passed run in the order of TutorialStep.
    /// </summary>
    public class TutorialActionRunner : MonoBehaviour
    {
        [SerializeField] private TutorialDataAsset _tutorialDataAsset;
        [SerializeField] private RarelyUsedDataAsset _rarelyUsedDataAsset;

        private readonly TutorialActionSequence<TutorialActionResult> _sequence = new TutorialActionSequence<TutorialActionResult>();

        private async void Start()
        {
            if (!_tutorialDataAsset.IsInSecondSectionTutorial())
            {
                return;
            }

            // Enum.GetValues returns the steps sorted by their values, so the actions are queued
            // in the numeric order of TutorialStep.
            foreach (TutorialStep step in Enum.GetValues(typeof(TutorialStep)))
            {
                if (!_tutorialDataAsset.IsPassStep(step))
                {
                    AddActions(step);
                }
            }

            var home = GetComponentInParent<HomeMenuScreen>();
            // This yields true only when the wait was cancelled, which happens when this object is
            // destroyed first. The wait itself ends when Main_Container's current screen is this
            // component's parent HomeMenuScreen.
            if (await UniTask.WaitUntil(() => ScreenContainer.Find("Main_Container").Current == home && !LoadingScene.Instance.IsLoading,
                    cancellationToken: this.GetCancellationTokenOnDestroy()).SuppressCancellationThrow())
            {
                return;
            }

            // A cancellation thrown by the run is suppressed, so it does not escape this async
            // void method.
            await _sequence.Run().SuppressCancellationThrow();
        }

        private void AddActions(TutorialStep step)
        {
            switch (step)
            {
                case TutorialStep.IntroduceLobby:
                    // The beta notice is queued ahead of the lobby introduction, and only while it
                    // has not yet been shown.
                    if (!_rarelyUsedDataAsset.IsShownBetaNoticePU)
                    {
                        _sequence.AddAction(new ShowBetaNoticeAction());
                    }
                    _sequence.AddAction(new IntroduceLobbyAction(_tutorialDataAsset));
                    break;
                case TutorialStep.ChangeName:
                    _sequence.AddAction(new ChangeNameAction(_tutorialDataAsset));
                    break;
                case TutorialStep.Lobby:
                    // Play is forced after the first battle, then only pointed at.
                    _sequence.AddAction(_tutorialDataAsset.IsInFirstSectionTutorial()
                        ? new ClickPlayAction()
                        : new GuildClickAction(GuildClickAction.TutorialHightLight.SoftGuidePlay));
                    break;
            }
        }

        private void OnDestroy()
        {
            // Cancels the queued sequence. The wait in Start is cancelled separately, through the
            // destroy token.
            _sequence.Cancel();
        }
    }
}
