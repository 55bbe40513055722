/*
 * Spawns one death effect at deathHeight each time the tracked transform drops to or below that
 * height. The spawn is re-armed only after the transform rises above it again.
 */
using UnityEngine;

public class DeathEffectByHeight : MonoBehaviour
{
    [SerializeField] PlayerEntityView playerEntityView;
    /// <summary>
    /// This serialized field hides the inherited transform property, so height is read from the
    /// Transform assigned here.
    /// </summary>
    [SerializeField] Transform transform;
    [SerializeField] GameObject contain;
    [SerializeField] float deathHeight;
    [SerializeField] GameObject deathEffect;
    bool hasRespwned;
    
    private void Start()
    {
        hasRespwned = true; 
    }
    void Update()
    {
        if(transform.position.y <= deathHeight)
        {
            if(!hasRespwned)return;
            GameObject de = Instantiate(deathEffect);
            de.transform.position = new Vector3(transform.position.x, deathHeight, transform.position.z);
            hasRespwned = false;
        }
        else
        {
            hasRespwned = true;
        }
    }
}
