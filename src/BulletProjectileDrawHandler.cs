/*
 * Draws a predicted flight arc on a LineRenderer for one entity. Simulation events supply a start
 * position, a velocity and a time bound, and the handler samples a constant-gravity curve along
 * them. OnEnable waits for a verified frame so it can read the scene's gravity, and Start
 * subscribes the two draw handlers. OnUpdateView switches the line's start colour and width
 * between the projectile style and the water cannon style whenever the water cannon component
 * appears on or leaves the entity.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class BulletProjectileDrawHandler : QuantumCallbacks
{
    /// <summary>
    /// Used only by the projectile arc; it holds -10 until GetGravity replaces it with the physics
    /// scene's Y gravity.
    /// </summary>
    private float gravity = -10f;
    
    [Header("PredictLine Param")]
    [SerializeField] private EntityView entityView;
    [SerializeField] private LineRenderer lineRenderer;
    [SerializeField] private float bulletGravityScale;
    [SerializeField] private float predictLineWidth;
    [SerializeField] private Color predictColor;
    [SerializeField] private float predictPointDeltaTime;

    [Header("WaterCannon Param")]
    [SerializeField] private float gravityParam;
    [SerializeField] private float waterLineWidth;
    [SerializeField] private Color waterColor;
    [SerializeField] private float waterCannonPointDeltaTime;
    
    
    /// <summary>
    /// Last seen presence of the water cannon component; the line is restyled only when the current
    /// presence differs from this.
    /// </summary>
    private bool waterCannonFlag;

    protected override async void OnEnable()
    {
        base.OnEnable();
        waterCannonFlag = false;
        // The gravity read needs a verified frame, so the rest of OnEnable is deferred until one
        // exists.
        await UniTask.WaitUntil(() => QuantumGameUpdater.verifyFrame != null,PlayerLoopTiming.Update);
        Frame f = QuantumGameUpdater.verifyFrame;
        GetGravity(f);
        InitReference();
    }

    private void Start()
    {
        QuantumEvent.Subscribe<EventUpdatePredictedProjectile>(this, DrawProjectile);
        QuantumEvent.Subscribe<EventUpdateWaterCannonProjectile>(this, DrawWaterCannon);
    }

    public override void OnUpdateView(QuantumGame game)
    {
        base.OnUpdateView(game);
        //check flag
        bool flag = game.Frames.Predicted.Has<WaterCannonAttackFlagComp>(entityView.EntityRef);
        //check no change return
        if (waterCannonFlag == flag)
            return;
        // A style change also clears the line by setting positionCount to 0, so a curve drawn in
        // the old style is not left on screen.
        waterCannonFlag = flag;
        if (waterCannonFlag)
        {
            lineRenderer.startColor = waterColor;
            lineRenderer.startWidth = waterLineWidth;
        }
        else
        {
            lineRenderer.startColor = predictColor;
            lineRenderer.startWidth = predictLineWidth;
        }

        //hide linerender
        lineRenderer.positionCount = 0;
    }

    private void DrawWaterCannon(EventUpdateWaterCannonProjectile e)
    {
        // Events name an entity, and only the one this view shows is drawn.
        if (e.entity != entityView.EntityRef)
            return;
        if (e.numberOfPoints <= 0)
        {
            lineRenderer.positionCount = 0;
            return;
        }

        if (!lineRenderer)
        {
            if (!InitReference())
                return;
        }

        // The loop adds ceil(numberOfPoints / delta) points; positionCount is set to that
        // sample count before SetPositions.
        var firePos = e.firePos.ToUnityVector3();
        var fireVelocity = e.fireVelocity.ToUnityVector3();
        List<Vector3> points = new List<Vector3>();
      
        float time = 0;

        // numberOfPoints bounds the sample time, not the count, and the step must be positive for
        // the loop to end; with numberOfPoints 2 and a step of 0.5 the sampled times are 0, 0.5, 1
        // and 1.5.
        while (time < e.numberOfPoints)
        {
            
            Vector3 lineVertex = firePos + time * fireVelocity;
            // The horizontal parts move linearly with time, while Y is recomputed with half
            // gravity times t squared, using gravityParam directly rather than the scene gravity.
            lineVertex.y = firePos.y + fireVelocity.y * time + gravityParam * time * time * 0.5f;
            
            points.Add(lineVertex);
            time += waterCannonPointDeltaTime;
        }
        lineRenderer.positionCount = points.Count;
        lineRenderer.SetPositions(points.ToArray());
    }

    private void DrawProjectile(EventUpdatePredictedProjectile e)
    {
        if (e.entity != entityView.EntityRef)
            return;
        if (e.numberOfPoints <= 0)
        {
            lineRenderer.positionCount = 0;
            return;
        }

        if (!lineRenderer)
        {
            if (!InitReference())
                return;
        }

        var firePos = e.firePos.ToUnityVector3();
        var fireVelocity = e.fireVelocity.ToUnityVector3();
        List<Vector3> points = new List<Vector3>();
      
        float time = 0;


        while (time < e.numberOfPoints)
        {
            
            Vector3 lineVertex = firePos + time * fireVelocity;
            // Same curve with the scene gravity scaled by bulletGravityScale: a start Y of 1, an
            // upward speed of 5, gravity -10 and scale 1 give 1 + 2.5 - 1.25 = 2.25 at t = 0.5.
            lineVertex.y = firePos.y + fireVelocity.y * time + gravity * bulletGravityScale * time * time * 0.5f;
            
            points.Add(lineVertex);
            time += predictPointDeltaTime;
        }

        lineRenderer.positionCount = points.Count;
        lineRenderer.SetPositions(points.ToArray());
    }

    /// <summary>
    /// Fills missing references from components on the same GameObject and returns true only when
    /// both the view and the line are present.
    /// </summary>
    bool InitReference()
    {
        if(!entityView)
            entityView = GetComponent<EntityView>();
        
        if (!lineRenderer)
            lineRenderer = GetComponent<LineRenderer>();

        if (entityView && lineRenderer)
            return true;

        return false;
    }

    unsafe void GetGravity(Frame f)
    {
        // Only the Y axis of the physics gravity is taken, because the arc bends only vertically.
        gravity = f.PhysicsSceneSettings->Gravity.Y.AsFloat;
    }
}
