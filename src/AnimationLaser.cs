/*
 * Draws a laser for one entity from simulation events, using two endpoint objects created once in
 * Awake and a line renderer between them. Each handler acts only when the event's id matches this
 * view's entity, so each laser ignores events meant for other entities. The display event places
 * both ends at the event positions. The swipe event draws from this object to a serialized swipe
 * point, and the undisplay event hides everything.
 */
using UnityEngine;
using Quantum;

public class AnimationLaser : QuantumCallbacks
{
    [SerializeField] GameObject rightLaser;
    [SerializeField] GameObject leftLaser;
    [SerializeField] LineRenderer centerLaser;

    [SerializeField] Transform lastSwipePoint;
    Transform rLaser;
    Transform lLaser;

    [SerializeField] EntityView view;

    void Awake()
    {
        QuantumEvent.Subscribe<EventdisplayLaser>(listener: this, HandleEventDisplayLaser);
        QuantumEvent.Subscribe<EventunDisplayLaser>(listener: this, HandleEventUnDisplayLaser);
        QuantumEvent.Subscribe<EventdisplaySwipeLaser>(listener: this, HandleEventDisplaySwipeLaser);

        // Endpoints are cloned once here and reused by every later event; they start hidden at
        // quarter scale, so only a display event reveals them.
        rLaser = Instantiate(rightLaser).transform;
        lLaser = Instantiate(leftLaser).transform;
        rLaser.localScale = new Vector3(0.25f, 0.25f, 0.25f);
        lLaser.localScale = new Vector3(0.25f, 0.25f, 0.25f);

        rLaser.gameObject.SetActive(false);
        lLaser.gameObject.SetActive(false);
        centerLaser.enabled = false;

    }

    void HandleEventDisplaySwipeLaser(EventdisplaySwipeLaser callback)
    {
        if (callback.id == view.EntityRef)
        {

            rLaser.gameObject.SetActive(true);
            // In the swipe case only the right endpoint is shown, at this object's position, and
            // the line ends at the swipe point instead of the left endpoint.
            rLaser.position = base.gameObject.transform.position;
            centerLaser.enabled = true;
            centerLaser.SetPosition(0, rLaser.position );
            centerLaser.SetPosition(1, lastSwipePoint.position );

        }
    }

    void HandleEventUnDisplayLaser(EventunDisplayLaser callback)
    {
        if (callback.id == view.EntityRef)
        {

            rLaser.gameObject.SetActive(false);
            lLaser.gameObject.SetActive(false);
            centerLaser.enabled = false;

        }
    }

    void HandleEventDisplayLaser(EventdisplayLaser callback)
    {
        if (callback.id == view.EntityRef)
        {
            rLaser.gameObject.SetActive(true);
            lLaser.gameObject.SetActive(true);
            centerLaser.enabled = true;

            // Each fixed-point component is cast to float separately to build the Unity position.
            rLaser.position = new Vector3((float)callback.posLeft.X, (float)callback.posLeft.Y, (float)callback.posLeft.Z);
            lLaser.position = new Vector3((float)callback.posRight.X, (float)callback.posRight.Y, (float)callback.posRight.Z);

            // The line points are copied after the endpoints move, so the line spans their new
            // positions.
            centerLaser.SetPosition(0, rLaser.position );
            centerLaser.SetPosition(1, lLaser.position );

        }
    }
}
