/*
 * Swaps the robot skin to the angry material while the light is red and back to the default
 * material otherwise. The material is assigned on every view update that finds the
 * GreenLightRedLightManagerComp singleton.
 */
using Quantum;
using UnityEngine;

public class RaidonScript : QuantumCallbacks
{
    [SerializeField] private SkinnedMeshRenderer Skin;
    [SerializeField] private Material DefaultMaterial;
    [SerializeField] private Material AngryMaterial;

    public override void OnUpdateView(QuantumGame game)
    {
        var  frame = game.Frames.Predicted;
        if (!frame.TryGetSingleton<GreenLightRedLightManagerComp>(out GreenLightRedLightManagerComp greenLightComp))
        {
            return;
        }

        if (greenLightComp.CurrentLightType != Quantum.LightType.Red)
        {
            Skin.material = DefaultMaterial;
        }
        else
        {
            Skin.material = AngryMaterial;
        }
    }
}
