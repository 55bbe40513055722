/*
 * Asset type, creatable from the menu, holding a duplicate-free list of GameObjects.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ListGameObjectAsset", menuName = "RuntimeConfigs/ListGameObjectAsset")]
public class ListGameObjectAsset : ListElementAssetBase<GameObject>
{

}
