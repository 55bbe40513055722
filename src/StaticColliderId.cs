/*
 * Holds the static collider id that StaticColliderObserver matches against simulation events.
 */
using UnityEngine;

public class StaticColliderId : MonoBehaviour
{
    public int staticColliderId;
}
