/*
 * Attaches a bomb model to a character and mirrors its bomb, star and stun state from the
 * predicted frame. A bomb instance is created under the holder either in Start or later through
 * GetDisplayTransform, and its BombReference supplies the stun effect. OnUpdateView switches the
 * lightning to yellow when the entity carries both bomb mark and star. When the bomb flag changes,
 * it shows or hides the bomb, updates the stun effect and can switch the lightning back to blue.
 * LateUpdate shrinks the head while the bomb flag is set. Disabling spawns an explosion unless
 * EventOnPlayerWin arrived first.
 */
using Quantum;
using UnityEngine;
using UnityEngine.UI;
using Quarito;

public class BombDisplayController : QuantumCallbacks
{
    [SerializeField] private EntityView entityView;
    [SerializeField] private GameObject bombPrefab;
    [SerializeField] private Vector3    miniHeadSize;
    [SerializeField] private Transform  bombHolder;
    [SerializeField] private Transform  head;
    [SerializeField] private GameObject explodeEffect;
    [SerializeField] private float      explodeEffectDelay;
    
    [SerializeField] private GameObject blueLighning;
    [SerializeField] private GameObject yellowLighning;
    [SerializeField] private Text       countLightText;
    
    [Header("ObjName To Find")]
    [SerializeField] private string headObjName;
    [SerializeField] private string bombHolderObjName;

    /// <summary>
    /// Set by EventOnPlayerWin and never cleared, so once a win is seen no later disable spawns an
    /// explosion.
    /// </summary>
    private           bool       matchOver;
    private           bool       bombMarkFlag;
    private           GameObject bomb;
    private           GameObject stunEffect;

    protected override void OnEnable()
    {
        base.OnEnable();
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe(this,
            (EventOnPlayerWin callback) => SetMatchOver(callback));
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.UnsubscribeListener<EventOnPlayerWin>(this);
        
        if (matchOver)
        {
            return;
        }
        
        // Spawned at the parent's position, so this object needs a parent. The effect is
        // unparented and destroyed after explodeEffectDelay.
        Destroy(Object.Instantiate(explodeEffect, transform.parent.position, Quaternion.identity), explodeEffectDelay);
    }

    /// <summary>
    /// Editor-time lookup of the holder and head by name within this object's hierarchy; Start and
    /// GetDisplayTransform depend on these being found.
    /// </summary>
    void OnValidate()
    {
        bombHolder = transform.FindDeepChild(bombHolderObjName);
        head = transform.FindDeepChild(headObjName);
    }

    private void SetMatchOver(EventOnPlayerWin e)
    {
        matchOver = true;
    }
    
    /// <summary>
    /// Without a holder no bomb is created. OnUpdateView then returns before toggling the bomb or
    /// stun effect, though the lightning swap still runs.
    /// </summary>
    private void Start()
    {
        bombMarkFlag = false;
        
        if (!bombHolder)
        {
            return;
        }

        // Each run of this setup, here or in GetDisplayTransform, creates another instance, and
        // the field keeps only the latest.
        bomb = Instantiate(bombPrefab, bombHolder);
        bomb.SetActive(false);
        var bombReference = bomb.GetComponent<BombReference>();
        if (bombReference)
        {
            stunEffect = bombReference.StunEffect;
        }
        
        CommonLog.Log("Setup at start");
    }

    private void LateUpdate()
    {
        if (head)
        {
            // Applied in LateUpdate every frame, so it runs after that frame's animation update
            // and overrides any animated head scale.
            head.localScale = bombMarkFlag ? miniHeadSize : Vector3.one;
        }
    }

    public override void OnUpdateView(QuantumGame game)
    {
        base.OnUpdateView(game);
        var frame = game.Frames.Predicted;
        
        var bombFlag = frame.Has<BombMarkComp>(entityView.EntityRef);
        var hasStar = frame.Has<StarComp>(entityView.EntityRef);
        
        // The blueLighning.activeInHierarchy check makes this swap happen once, not on every
        // update while both components are present.
        if (bombFlag && hasStar && blueLighning.activeInHierarchy)
        {
            countLightText.color = Color.yellow;
            blueLighning.SetActive(false);
            yellowLighning.SetActive(true);
        }
        
        // Stun and lightning-reset changes happen only on a bomb-flag transition. With no bomb,
        // the cached flag is left unchanged, so the transition is seen again on later updates.
        if (bombMarkFlag == bombFlag)
        {
            return;
        }
        if (!bomb)
        {
            return;
        }
        
        var stunFlag =  frame.Has<StunComp>(entityView.EntityRef);
        if (stunEffect)
        {
            stunEffect.SetActive(stunFlag);
        }

        // Reverts to blue lightning and white text when the bomb mark goes away, but only if the
        // yellow state was actually shown.
        if (bombFlag == false && yellowLighning.activeInHierarchy)
        {
            countLightText.color = Color.white;
            blueLighning.SetActive(true);
            yellowLighning.SetActive(false);
        }
        
        bomb.SetActive(bombFlag);
        bombMarkFlag = bombFlag;
    }

    /// <summary>
    /// Same setup as Start, but it searches the given skin instead of this object's own hierarchy,
    /// for a skin attached after Start.
    /// </summary>
    public void GetDisplayTransform(Transform skin)
    {
        bombHolder = skin.FindDeepChild(bombHolderObjName);
        head = skin.FindDeepChild(headObjName);

        if (!bombHolder)
        {
            return;
        }
        
        bomb = Instantiate(bombPrefab, bombHolder);
        bomb.SetActive(false);
        var bombReference = bomb.GetComponent<BombReference>();
        if (bombReference)
        {
            stunEffect = bombReference.StunEffect;
        }
        
        CommonLog.Log("Set up bombDisplay complete");
    }
}
