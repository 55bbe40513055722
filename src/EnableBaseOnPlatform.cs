/*
 * On Start, keeps the GameObject active only if isOnPC is ticked, and deactivates it otherwise.
 */
using UnityEngine;

public class EnableBaseOnPlatform : MonoBehaviour
{
    [SerializeField] bool isOnPC;

    void Start()
    {
        if (this.isOnPC)
        {
            gameObject.SetActive(true);
            return;
        }

        gameObject.SetActive(false);
    }
}
