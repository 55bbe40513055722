/*
 * Adds a lift effect to the camera follower during a fatality. While the followed character's
 * fatality component reports an animation playing, the look target is raised to a height and then
 * lowered again on a fixed timeline. OnUpdateView advances that timeline into targetYAdd, and
 * ApplyCurrentRotationToCamera adds it to the target position when placing the camera.
 */
using Quantum;
using UnityEngine;

public class CameraFollowerGreenRed : CameraFollower
{
    private bool isPlayAnim = false;

    [Header("Fatality Camera")]
    [SerializeField] private float maxHeight;
    [SerializeField] private float timeUp;
    [SerializeField] private float timeMidSky;
    [SerializeField] private float timeFall;
    private float curTimeAnim;

    private float targetYAdd;

    protected override void OnEnable()
    {
        base.OnEnable();
        DoReset();
    }

    void DoReset()
    {
        isPlayAnim = false;
        curTimeAnim = 0;
        targetYAdd = 0;
    }
    
    public override void OnUpdateView(QuantumGame game)
    {
       base.OnUpdateView(game);
       PlayerEntityView curTarget = CameraTargetLocator.GetCurrentTargetForCamera();
       
       
       if (curTarget == null)
           return;
       
       // Characters without the fatality component leave the lift as it is.
       if(!game.Frames.Predicted.TryGet(curTarget.EntityView.EntityRef, out CharacterFatalityComp fatalityComp))
           return;
       
       if (fatalityComp.IsActive == false)
       {
           isPlayAnim = false;
           DoReset();
           return;
       }

       // A switch to not playing restarts the timeline from zero; a switch to playing continues
       // from the current time, which is zero after any reset.
       if (fatalityComp.IsPlayAnim != isPlayAnim)
       {
           isPlayAnim = fatalityComp.IsPlayAnim;
           if (isPlayAnim == false)
           {
               DoReset();
           }
       }

       if (isPlayAnim)
       {
           // The lift rises over timeUp, holds for timeMidSky and falls over timeFall; with timeUp
           // 1, timeMidSky 2, timeFall 1 and maxHeight 10, it is 5 at 0.5 s, 10 at 2 s, 5 at 3.5 s
           // and 0 after 4 s.
           curTimeAnim += Time.deltaTime;
           
           if (curTimeAnim < timeUp)
           {
               targetYAdd = Mathf.Lerp(0, maxHeight, curTimeAnim / timeUp);
           }
           
           else if (curTimeAnim < timeUp + timeMidSky)
           {
               targetYAdd = maxHeight;
           }
           else if (curTimeAnim < timeUp + timeMidSky + timeFall)
           {
               targetYAdd = Mathf.Lerp(maxHeight, 0, (curTimeAnim - (timeUp + timeMidSky)) / (timeFall));
           }
           else
           {
               targetYAdd = 0;
           }
       }
    }
    
    protected override void ApplyCurrentRotationToCamera(PlayerEntityView target)
    {
        var invertAxis = reverseYAxis ? -1 : 1;
        var curMaxZoomFactor = 1f;
        // Past angleStartCameraZoom the camera moves closer: with a start of 30, maxYRotation 60,
        // a zoom factor of 2 and a pitch of 45, the factor is 1.5, so the camera sits at offset.z
        // / 1.5.
        if (currentRotation.y > angleStartCameraZoom)
        {
            float angleFactor = Mathf.InverseLerp(angleStartCameraZoom, maxYRotation, currentRotation.y);
            curMaxZoomFactor = Mathf.Lerp(1, maxCameraZoomFactor, angleFactor);
        }
        
        var camTargetPosition = (target.transform.position + new Vector3(0, targetYAdd,0));
        var targetRotation = Quaternion.Euler(invertAxis * currentRotation.y, currentRotation.x, 0) * new Vector3(0, 0, offset.z / curMaxZoomFactor);
        var tarPos = camTargetPosition + targetRotation;
        
        transform.position = tarPos;
        
        // offset.x and offset.y shift the look point along world axes, not relative to the
        // camera's yaw.
        transform.LookAt(camTargetPosition + new Vector3(offset.x, offset.y, 0));
    }
}
