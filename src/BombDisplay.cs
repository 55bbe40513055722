/*
 * Shows a bomb-mark label while the predicted frame gives this view's entity a BombMarkComp. It
 * switches the label only when that state changes. Disabling the component spawns an explosion
 * effect, which is destroyed after effectDelay.
 */
using Quantum;
using UnityEngine;
using UnityEngine.UI;

public class BombDisplay : QuantumCallbacks
{
    [SerializeField]
    Text bombMarkText;
    [SerializeField]
    private EntityView entityView;
    [SerializeField]
    private GameObject bombExplodeEffect;
    [SerializeField]
    private float effectDelay;

    private bool bombMarkFlag;

    private void Start()
    {
        bombMarkFlag = false;
        bombMarkText.gameObject.SetActive(false);
    }

    public override void OnUpdateView(QuantumGame game)
    {
        base.OnUpdateView(game);

        // The cached flag avoids calling SetActive on every view update; the label changes only on
        // a transition.
        bool bombFlag = game.Frames.Predicted.Has<BombMarkComp>(entityView.EntityRef);
        if (bombMarkFlag == bombFlag) {
            return;
        }
        bombMarkText.gameObject.SetActive(bombFlag);
        bombMarkFlag = bombFlag;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // The spawned effect is not parented, so it outlives this object and is removed only by
        // the timed Destroy.
        Destroy(Object.Instantiate(bombExplodeEffect, transform.position, Quaternion.identity), effectDelay);
    }
}
