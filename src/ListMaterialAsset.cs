/*
 * Asset type, creatable from the menu, holding a duplicate-free list of materials.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ListMaterialAsset", menuName = "RuntimeConfigs/ListMaterialAsset")]
public class ListMaterialAsset : ListElementAssetBase<Material>
{

}
