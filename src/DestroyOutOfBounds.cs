/*
 * Removes its object in the first frame its x or z lies outside -30 to 30; height is ignored.
 */
using UnityEngine;

public class DestroyOutOfBounds : MonoBehaviour
{
    private float border = 30;

    // Update is called once per frame
    void Update()
    {
        // Comparisons are strict, so exactly 30 or -30 stays.
        if(transform.position.z > border)
        {
            Destroy(gameObject);
        }
        else if(transform.position.z < -border)
        {
            Destroy(gameObject);
        }
        else if(transform.position.x > border)
        {
            Destroy(gameObject);
        }
        else if (transform.position.x < -border)
        {
            Destroy(gameObject);
        }
    }
}
