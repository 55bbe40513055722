/*
 * A marker component that holds which cosmetic type a preview model is showing.
 */
using UnityEngine;

class PreviewCosmeticAddInType : MonoBehaviour
{
    public CosmeticAddInType cosmeticAddinType;
}
