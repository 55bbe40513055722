/*
 * Plays one-time laser dance announcements and toggles the local player's death text. The first
 * bomb spawn plays the bomb falling sequence. Update polls the verified frame until a platform has
 * a nonzero rotate speed, then plays the rotation sequence. A flag guards each announcement, so
 * polling stops once the rotation one has fired. Death text appears on the local player's death
 * and hides at game over.
 */
using UnityEngine;
using Quantum;
using BrunoMikoski.AnimationSequencer;
using UnityEngine.UI;

public class LaserDanceGameStateOb : MonoBehaviour
{
    [Header("UI")]
    [SerializeField] AnimationSequencerController bombFalling;
    [SerializeField] AnimationSequencerController platformRotating;
    bool isPlatformRotateAnnouce;
    bool isBombFallingAnnouce;
    [SerializeField] Text txtDeath;

    void Awake()
    {
        QuantumEvent.Subscribe<EventBombSpawn>(listener: this, HandleEventBombSpawn);
        QuantumEvent.Subscribe<EventDeath>(listener: this, HandleEventEventDeath);
        QuantumEvent.Subscribe<EventGameOver>(listener: this, HandleEventEventGameOver);

        isPlatformRotateAnnouce = false;
        isBombFallingAnnouce = false;
    }

    void HandleEventEventGameOver(EventGameOver callback)
    {
        txtDeath.enabled = false;
    }

    public void HandleEventEventDeath(EventDeath callback)
    {
        // Deaths of other players are ignored; the player ref is cast to int for the session's
        // local-player check.
        if (!QuantumRunner.Default.Game.Session.IsLocalPlayer((int)callback.playerRef))
        { return; }

        txtDeath.enabled = true;
    }

    public void HandleEventBombSpawn(EventBombSpawn callback)
    {
        if (!isBombFallingAnnouce)
        {
            bombFalling.Play();
            isBombFallingAnnouce = true;
        }
    }

    void Update()
    {
        if (!isPlatformRotateAnnouce)
        {
            var f = QuantumGameUpdater.verifyFrame;
            // With no verified frame yet there is nothing to check, and polling resumes on the
            // next frame.
            if (f == null) { return; }
            var platformIterator = f.Filter<LaserDancePlatform>();
            while (platformIterator.Next(out var _, out var platform))
            {
                if (platform.curRotateSpeed != 0)
                {
                    isPlatformRotateAnnouce = true;
                    platformRotating.Play();
                }
            }
        }
    }
}
