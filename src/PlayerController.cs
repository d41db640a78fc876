using UnityEngine;

/// <summary>
/// Moves on x and z, faces the mouse and fires a projectile on click.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Not read by any shown code.
    /// </summary>
    public float horizontalSpeed = 2.0f;
    public float speed = 10f; // Velocidad de movimiento del jugador
    public float xRange = 10.0f;
    public float zRange = 10.0f;
    public GameObject projectilePrefab;
    private float sideInput;
    private float forwardInput;

    private Vector3 mousePosScreen;
    private Vector3 mousePosWorld;
    private Vector3 playerDirection;
    private Quaternion playerRotation;

    // Update is called once per frame
    void Update()
    {
        // Keep player in bounds
        if (transform.position.x < -xRange)
        {
            // Clamping happens before this frame's movement, so the player can sit past the limit
            // for one frame.
            transform.position = new Vector3(-xRange, transform.position.y, transform.position.z);
        }
        if (transform.position.x > xRange)
        {
            transform.position = new Vector3(xRange, transform.position.y, transform.position.z);
        }
        if (transform.position.z < -zRange)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -zRange);
        }
        if (transform.position.z > zRange)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, zRange);
        }

        // Read input for moving the player along the x and z axis
        sideInput = Input.GetAxis("Horizontal");
        forwardInput = Input.GetAxis("Vertical");

        // Get mouse position on screen
        mousePosScreen = Input.mousePosition;
        // Converts mouse position into World space
        mousePosWorld = Camera.main.ScreenToWorldPoint(new Vector3(mousePosScreen.x, mousePosScreen.y, transform.position.y - Camera.main.transform.position.y));
        // Calculates a vector on the horizontal plane pointing from the player in the direction of the mouse
        playerDirection = mousePosWorld - transform.position;
        // Flattens the vector onto the horizontal plane
        playerDirection.y = 0;
        // Creates a rotation pointing towards where the mouse is
        playerRotation = Quaternion.LookRotation(playerDirection);
        // Performs the rotation on the spaceship
        transform.rotation = playerRotation;


        // Translate is in local space, so after turning toward the mouse, "forward" input moves
        // toward the cursor and "side" input strafes around it.
        transform.Translate(Vector3.right * sideInput * Time.deltaTime * speed);
        transform.Translate(Vector3.forward * forwardInput * Time.deltaTime * speed);

        // Disparar proyectil con el clic izquierdo del ratón
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            // The shot spawns at the player's position and faces the mouse direction; MoveForward
            // on the prefab carries it forward.
            Instantiate(projectilePrefab, transform.position, transform.rotation);
        }
    }
}
