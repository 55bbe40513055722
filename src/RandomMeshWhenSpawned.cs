/*
 * On every enable, assigns a uniformly random mesh from listMesh to the filter, and skips this
 * when either is missing.
 */
using Quantum;
using UnityEngine;

public class RandomMeshWhenSpawned : MonoBehaviour
{
    [SerializeField] private EntityView entityView;
    [SerializeField] private MeshFilter meshFilter;
    [SerializeField] private Mesh[] listMesh;

    private void OnEnable()
    {
        if (!meshFilter || listMesh.Length == 0)
            return;
        // The integer overload of Range excludes the upper bound, so the index stays below Length.
        var randomMesh = Random.Range(0, listMesh.Length);
        meshFilter.mesh = listMesh[randomMesh];
    }

    public void RandomMesh(QuantumGame quantumGame)
    {
    }
}
