/*
 * A data-only asset with three positions and six float settings, which can be created from the
 * asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "UIResultConfig")]
public class UIResultConfig : ScriptableObject
{
    public Vector3 posBg;
    public Vector3 posComponent1;
    public Vector3 posComponent2;
    public float scaleText;
    public float moveBg;
    public float moveComponent;
    public float fadeText;
    public float fadeBg;
    public float fadeComponent;
}
