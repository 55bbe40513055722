/*
 * An asset that holds one addressable sprite reference for a box icon and returns it unchanged.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

[CreateAssetMenu(fileName = "BoxSprIconConfig", menuName = "Configs/Box/BoxSprIconConfig")]
public class BoxSprIconConfig : ScriptableObject
{
    [SerializeField]
    private AssetReferenceSprite boxIconRef;
    public AssetReferenceSprite GetBoxIconKey()
    {
        return boxIconRef;
    }
}
