/*
 * Moves its object along its local forward axis at speed units per second.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{
    public float speed = 40f;
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * speed);
    }
}
