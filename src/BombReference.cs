using UnityEngine;

/// <summary>
/// Registers this bomb and its material in the shared lists that BombCountDownDisplay pulses.
/// </summary>
public class BombReference : MonoBehaviour
{
    public GameObject StunEffect
    {
        get
        {
            if (!stunEffect)
            {
                return null;
            }

            return stunEffect;
        }
    }
    
    [SerializeField] private GameObject stunEffect;
    [SerializeField] private MeshRenderer bombMeshRender;
    [SerializeField] private ListGameObjectAsset listBombAsset;
    [SerializeField] private ListMaterialAsset   listBombMatAsset;

    private Material bombMat
    {
        get
        {
            if (!bombMeshRender)
            {
                return null;
            }

            // Reading material gives a per-renderer instance, so pulses affect only this bomb.
            return bombMeshRender.material;
        }
    }

    private void OnEnable()
    {
        // Adds on every enable (the lists keep each entry once) but removes only on destroy, so a
        // disabled bomb stays listed for BombCountDownDisplay's reset.
        listBombAsset.Add(gameObject);
        listBombMatAsset.Add(bombMat);
    }

    private void OnDestroy()
    {
        listBombAsset.Remove(gameObject);
        listBombMatAsset.Remove(bombMat);
    }
}
