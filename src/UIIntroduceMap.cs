/*
 * Plays the map-name animation each time the scene-start event is raised. The handler is
 * registered in Start and removed in OnDestroy, so the event never calls into a destroyed object.
 */
using BrunoMikoski.AnimationSequencer;
using UnityEngine;

public class UIIntroduceMap : MonoBehaviour
{
    [SerializeField]
    private GameEventVoidSO gameSceneStartEvent;

    [SerializeField]
    public AnimationSequencerController mapName;

    void Start()
    {
        gameSceneStartEvent.RegisterEvent(PlayMapNameAnimation);
    }

    private void OnDestroy()
    {
        gameSceneStartEvent.UnRegisterEvent(PlayMapNameAnimation);
    }

    private void PlayMapNameAnimation()
    {
        mapName.Play();
    }
}
