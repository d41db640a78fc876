using UnityEngine;

/// <summary>
/// Turns to face the player once on start and gives its points to the score when destroyed.
/// </summary>
public class AnimalsManager : MonoBehaviour
{
    private Transform playerTransform; // Referencia al transform del jugador
    private Vector3 facingPlayer; // Direccion hacia el jugador
    private ScoreManager scoreManager;
    public int points = 10;

    void Start()
    {
        // Looked up once here; if no ScoreManager exists, destruction adds nothing.
        scoreManager = FindObjectOfType<ScoreManager>();
        // Obtenemos el transform del jugador
        playerTransform = GameObject.FindGameObjectWithTag("Player")?.transform;

        // Verificamos si encontramos el jugador
        if (playerTransform != null)
        {
            // Calculamos la dirección hacia el jugador
            facingPlayer = playerTransform.position - transform.position;
            // Aseguramos que el animal solo rote en el eje Y
            facingPlayer.y = 0;
            // Giramos el objeto hacia el jugador
            transform.rotation = Quaternion.LookRotation(facingPlayer);
        }
    }

    private void LookAtPlayer()
    {
        // Calculamos la dirección hacia el jugador
        facingPlayer = playerTransform.position - transform.position;
        // Aseguramos que el animal solo rote en el eje Y
        facingPlayer.y = 0;
        // Giramos el objeto hacia el jugador
        transform.rotation = Quaternion.LookRotation(facingPlayer);
    }

    /// <summary>
    /// Runs on every destruction, including hits, leaving bounds and scene unload, so each of these
    /// adds points.
    /// </summary>
    void OnDestroy()
    {
        // Guards against a missing ScoreManager.
        if (scoreManager != null)
        {
            scoreManager.IncreaseScore(points); // Sumar los puntos cuando el animal es destruido
        }
    }
}
