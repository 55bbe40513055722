/*
 * Turns off Unity's built-in gravity on the Rigidbody and instead adds a downward acceleration of
 * 10 times gravityScale per second on each physics step.
 */
using UnityEngine;

public class CustomGravity : MonoBehaviour
{
    [SerializeField]
    private float gravityScale;

    [SerializeField] private Rigidbody rigidBody;

    void Start()
    {
        rigidBody.useGravity = false;
    }

    private void FixedUpdate()
    {
        rigidBody.velocity += Vector3.down * (10f * gravityScale * Time.fixedDeltaTime);
    }

    private void Reset()
    {
        rigidBody = GetComponent<Rigidbody>();
        rigidBody.useGravity = false;
    }
}
