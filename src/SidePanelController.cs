/*
 * Controls the side panel's texture offset for the light state. OnUpdateView detects a light
 * change and calls ChangeLight, which sets the vertical offset to the green or red row and keeps
 * the horizontal offset. While the light is green, Update advances curTime, wraps it every
 * timeScrollOneLap, and lerps the horizontal offset between startX and endX. In the editor,
 * OnValidate records the shared material's offset, and OnEnable restores it.
 */
using Quantum;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class SidePanelController : QuantumCallbacks
{
    [SerializeField] private MeshRenderer sidePanel;

    [Header("Color light")]
    [SerializeField] private   float      greenColorOffset = 0.275f;
    [SerializeField] private   Vector2    defaultOffset;
    [SerializeField] private   float      redColorOffset;

    [Header("Horizontal scroll")]
    [SerializeField] private float startX;
    [SerializeField] private float endX = 1;
    [SerializeField] private float timeScrollOneLap = 2f;

    private float curTime;
    /// <summary>
    /// Starts at the enum default until the first view update that finds the singleton.
    /// </summary>
    private Quantum.LightType currentLight;

    protected override void OnEnable()
    {
        base.OnEnable();
        sidePanel.material.mainTextureOffset = defaultOffset;
        curTime = 0;
    }

    private void Update()
    {
        if (currentLight != Quantum.LightType.Green)
        {
            return;
        }
        curTime += Time.deltaTime;
        // Wraps by subtracting, which keeps any overshoot. Example: with a 2 s lap, 2.1 becomes
        // 0.1, giving a fraction of 0.05.
        if (curTime > timeScrollOneLap)
        {
            curTime -= timeScrollOneLap;
        }

        // Mathf.Lerp clamps its fraction to 0..1, so x stays between startX and endX.
        var newXOffset = Mathf.Lerp(startX, endX, curTime / timeScrollOneLap);
        var tempOffset = sidePanel.material.mainTextureOffset;
        sidePanel.material.mainTextureOffset = new Vector2(newXOffset, tempOffset.y);
    }

    private void ChangeLight()
    {
        var tempOffset = sidePanel.material.mainTextureOffset;
        if (currentLight == Quantum.LightType.Green)
            sidePanel.material.mainTextureOffset = new Vector2(tempOffset.x, greenColorOffset);
        else
            sidePanel.material.mainTextureOffset = new Vector2(tempOffset.x, redColorOffset);
    }
    
    public override void OnUpdateView(QuantumGame game)
    {
        var frame = game.Frames.Predicted;
        if (!frame.TryGetSingleton<GreenLightRedLightManagerComp>(out GreenLightRedLightManagerComp greenLightComp))
        {
            return;
        }

        if (currentLight == greenLightComp.CurrentLightType)
        {
            return;
        }

        currentLight = greenLightComp.CurrentLightType;
        ChangeLight();
    }

    /// <summary>
    /// Runs in the editor. It fills a missing panel from this object and records the material's
    /// current offset as the value OnEnable restores.
    /// </summary>
    private void OnValidate()
    {
        if (sidePanel == null)
        {
            sidePanel = GetComponent<MeshRenderer>();
        }

        if (sidePanel != null)
        {
            defaultOffset = sidePanel.sharedMaterial.mainTextureOffset;
        }
    }
}
