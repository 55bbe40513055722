/*
 * Plays flip-book sprite animations on several Images in step with one shared frame index,
 * advanced every frameDelay seconds of fixed time. frameCount is the longest sprite list, so
 * images with shorter lists keep their last shown sprite until the index wraps. At each wrap,
 * every referenced Animation is rewound and replayed from its default clip so it restarts together
 * with the frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;


public class FrameAnimControl : MonoBehaviour
{
    [SerializeField] float              frameDelay;
    [SerializeField] int                frameCount;
    [Header("RuntimeParam")]
    [SerializeField] int                curFrame;
    [SerializeField] float              frameTimer;
    [Header("Ref Anim")]
    [SerializeField] List<Animation>    refAnimations;
    [Header("FramAnimParam")]
    [SerializeField] List<EntityAnimFrame> entityAnimFrames;

    [System.Serializable]
    public struct EntityAnimFrame
    {
        public Image              EntityImage;
        public List<Sprite> animFrames;
    }

    private void Awake()
    {
        curFrame = 0;
        frameTimer = frameDelay;
        
        int temp = 0;
        for (int i = 0; i < entityAnimFrames.Count; i++)
        {
            if(entityAnimFrames[i].animFrames.Count > temp)
                temp = entityAnimFrames[i].animFrames.Count;
        }

        // With no lists, or only empty ones, frameCount is 0. The index then resets on every
        // advance and no sprite is assigned.
        frameCount = temp;
    }

    private void FixedUpdate()
    {
        // The next frame only advances on the step after the timer has dropped to zero or below,
        // so each frame lasts about frameDelay plus one fixed step.
        if (frameTimer > 0)
        {
            frameTimer -= Time.fixedDeltaTime;
            return;
        }

        frameTimer = frameDelay;

        curFrame++;
        if (curFrame >= frameCount)
        {
            // Finish one lap for full frame anim
            if (refAnimations.Count > 0)
            {
                for (int i = 0; i < refAnimations.Count; i++)
                {
                    refAnimations[i].Rewind();
                    refAnimations[i].Play(refAnimations[i].clip.name);
                }
            }
            curFrame = 0;
        }

        for (int i = 0; i < entityAnimFrames.Count; i++)
        {
            // Missing or inactive images are skipped but still keep the shared frame index.
            if (entityAnimFrames[i].EntityImage && entityAnimFrames[i].EntityImage.gameObject.activeInHierarchy)
            {
                //check overflow
                if (curFrame < entityAnimFrames[i].animFrames.Count && entityAnimFrames[i].animFrames[curFrame])
                    entityAnimFrames[i].EntityImage.sprite = entityAnimFrames[i].animFrames[curFrame];
            }
        }
    }
}
