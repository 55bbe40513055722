/*
 * Public helpers that copy another transform's world or local position, set a uniform scale, or
 * log this object's positions from the context menu.
 */
using UnityEngine;

public class RectTransformForAnim : MonoBehaviour
{
    public void SetPosByGameObject(Transform inTransform)
    {
        this.transform.position = inTransform.position;
    }
    public void SetLocalPosByGameObject(Transform inTransform)
    {
        this.transform.localPosition = inTransform.localPosition;
    }
    /// <summary>
    /// Sets a uniform scale: a factor of 2 gives (2, 2, 2).
    /// </summary>
    public void SetScale(float scaleFactor)
    {
        this.transform.localScale = Vector3.one * scaleFactor;
    }

    [ContextMenu("ShowLog")]
    public void ShowLog()
    {
        CommonLog.Log("ShowLog: "+ this.gameObject.name + "__" + this.transform.position.ToString() + "__" + this.transform.localPosition.ToString());
    }    
}
