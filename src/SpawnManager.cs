using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    public GameObject[] animalPrefabs;
    private float spawnRangeX = 20f;
    private float spawnPosZ = 20f;
    private float startDelay = 2f;
    private float spawnInterval = 0.5f;

    void Start()
    {
        // The first spawn comes after 2 seconds, then one every 0.5 seconds.
        InvokeRepeating("SpawnRandomAnimal", startDelay, spawnInterval);
    }

    void SpawnRandomAnimal()
    {
        Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;

        // Generar una posición aleatoria solo en el eje XZ
        Vector3 occurrenceVector = new Vector3(Random.Range(-spawnRangeX, spawnRangeX), 0, Random.Range(-spawnPosZ, spawnPosZ));

        // Calcular la posición final de aparición tomando en cuenta la posición del jugador
        Vector3 spawnPos = playerPosition + occurrenceVector;

        // Seleccionar un tipo aleatorio de animal desde el array
        int animalIndex = Random.Range(0, animalPrefabs.Length);

        // Calculamos la dirección desde el jugador hacia la posición de aparición
        Vector3 directionFromPlayer = -(playerPosition - spawnPos);

        // Creamos la rotación para mirar en esa dirección
        Quaternion lookRotation = Quaternion.LookRotation(directionFromPlayer);

        // Instanciar el prefab con la rotación calculada
        Instantiate(animalPrefabs[animalIndex], spawnPos, lookRotation);
    }
}
