/*
 * Exposes a public Play that starts the referenced Animation's default clip.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour
{
    [SerializeField] Animation animation;
    
    public void Play()
    {
        animation.Play();
    }
}
