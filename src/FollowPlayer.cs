using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public GameObject player;
    /// <summary>
    /// Keeps the camera 15 units straight above the player.
    /// </summary>
    Vector3 cameraOffset = new Vector3(0, 15, 0);
    // Update is called once per frame
    void LateUpdate()
    {
        // LateUpdate runs after the player has moved this frame, so the camera never lags a frame.
        transform.position = player.transform.position + cameraOffset;
    }
}
