/*
 * Hides or shows a skin model to match the isShowModel flag of the entity's BotMovePathComp in the
 * verified frame. The skin control's callback hands over the model object whenever the skin
 * changes. The cached isShow flag means SetActive runs only when the flag flips, and entities
 * without the component are left alone.
 */
using BrunoMikoski.AnimationSequencer;
using Quantum;
using UnityEngine;
using UnityEngine.UI;

public class GhostModelController : QuantumCallbacks
{
    [SerializeField] EntityView entityView;
    
    [SerializeField] protected IngameSkinControl characterSkinControl;
    [SerializeField] private GameObject model;

    void Start()
    {
        characterSkinControl.AssignChangeSkinCallBack(FindMesh);
    }

    public void FindMesh(GameObject skinTransform, Animator skinAnimator)
    {
        model = skinTransform;
    }

    bool isShow = true;
    public override void OnUpdateView(QuantumGame game)
    {
        base.OnUpdateView(game);
        if (game.Frames.Verified.TryGet<BotMovePathComp>(entityView.EntityRef, out var botData))
        {
            var value = botData.isShowModel;
            if (isShow != (bool)value)
            {
                isShow = (bool)value;
                 model.SetActive(isShow);
            }
        }
    }
}
