/*
 * Streams obstacles around the player on a square grid of chunks. Each frame, Update converts the
 * player position to chunk coordinates and fills every missing chunk in the load box through
 * SpawnObstaclesInChunk. That method places each object with IsValidSpawn, which probes for free
 * space through a physics overlap test. The spawnedChunks dictionary records which chunks have
 * been filled and which objects they own, so chunks are not filled twice and their objects can be
 * destroyed when they fall outside unloadRadius.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleSpawner : MonoBehaviour
{
    public Transform player;
    /// <summary>
    /// Half-width of the load box in chunks, so 1 gives a 3x3 block of 9 chunks.
    /// </summary>
    public int loadRadius = 1;
    /// <summary>
    /// Unload uses Euclidean distance in chunk units, not the square box, so chunks between the box
    /// and this radius are kept.
    /// </summary>
    public int unloadRadius = 30;

    public GameObject[] obstaclePrefabs;
    public float chunkSize;
    public int obstaclesPerChunk;
    public float obstacleSpacing;
    public LayerMask obstacleLayer;

    [Header("Objective spawn")]
    public GameObject objectivePrefab;
    /// <summary>
    /// Compared against Random.value, so it acts as a 0 to 1 fraction; 0.05 gives about one
    /// objective in twenty spawns.
    /// </summary>
    public float precentageToSpanwObjective;

    /// <summary>
    /// Key is chunk grid coordinates; value is every object spawned in that chunk, kept so they can
    /// be destroyed together.
    /// </summary>
    private Dictionary<Vector2Int, List<GameObject>> spawnedChunks = new Dictionary<Vector2Int, List<GameObject>>();

    void Update()
    {
        Vector2Int playerChunk = GetChunkCoords(player.position);


        // Ladda i alla chunks i boxen
        for (int x = -loadRadius; x <= loadRadius; x++)
        {
            for (int y = -loadRadius; y <= loadRadius; y++)
            {
                Vector2Int chunkCoords = playerChunk + new Vector2Int(x, y);
                if (!spawnedChunks.ContainsKey(chunkCoords))
                {
                    // Skapa objekt på chunk i boxen
                    List<GameObject> spawnedObstacles = SpawnObstaclesInChunk(chunkCoords);
                    spawnedChunks.Add(chunkCoords, spawnedObstacles);
                }
            }
        }

        // Ta bort chunks som är utanför unload radien
        List<Vector2Int> chunksToUnload = new List<Vector2Int>();
        // Keys are only collected here and removed afterwards, because removing from a Dictionary
        // while enumerating it throws.
        foreach (KeyValuePair<Vector2Int, List<GameObject>> entry in spawnedChunks)
        {
            Vector2Int chunkCoords = entry.Key;
            float distance = Vector2.Distance(new Vector2(chunkCoords.x, chunkCoords.y), new Vector2(playerChunk.x, playerChunk.y));
            if (distance > unloadRadius)
            {
                foreach (GameObject obj in entry.Value)
                {
                    // Objects already destroyed elsewhere compare equal to null in Unity and are
                    // skipped.
                    if (obj != null) 
                        Destroy(obj);
                }
                chunksToUnload.Add(chunkCoords);
            }
        }

        // Ta bort kunk ur dictionaryn
        foreach (Vector2Int chunkCoords in chunksToUnload)
        {
            spawnedChunks.Remove(chunkCoords);
        }
    }

    /// <summary>
    /// Floor rather than truncation keeps negative positions in the right chunk: with chunkSize 10,
    /// x = -3 gives -0.3, which floors to -1, not 0.
    /// </summary>
    Vector2Int GetChunkCoords(Vector2 position)
    {
        int x = Mathf.FloorToInt(position.x / chunkSize);
        int y = Mathf.FloorToInt(position.y / chunkSize);
        return new Vector2Int(x, y);
    }

    List<GameObject> SpawnObstaclesInChunk(Vector2Int chunkCoords)
    {
        List<GameObject> obstacles = new List<GameObject>();
        Vector2 chunkStart = new Vector2(chunkCoords.x * chunkSize, chunkCoords.y * chunkSize);

        for (int i = 0; i < obstaclesPerChunk; i++)
        {
            Vector2 position = chunkStart + new Vector2(Random.Range(0, chunkSize), Random.Range(0, chunkSize));

            // Försök att hitta giltig plats (inte träff något kolideringszon id)
            bool validSpawn = false;
            int attempts = 10;
            // Up to 10 random positions are tried; if none is free, this obstacle is skipped, so a
            // chunk can end up with fewer than obstaclesPerChunk objects.
            for (int attempt = 0; !validSpawn && attempt < attempts; attempt++)
            {
                position = chunkStart + new Vector2(Random.Range(0, chunkSize), Random.Range(0, chunkSize));
                if (IsValidSpawn(position))
                {
                    validSpawn = true;
                }
            }

            if (validSpawn)
            {
                GameObject prefabToSpawn;
                // The objective is only chosen when its prefab is set; otherwise every spawn picks
                // an obstacle prefab.
                if (objectivePrefab != null && Random.value < precentageToSpanwObjective)
                {
                    prefabToSpawn = objectivePrefab;
                }
                else
                {
                    // The int Range excludes its upper bound, so the index stays within the array.
                    prefabToSpawn = obstaclePrefabs[Random.Range(0, obstaclePrefabs.Length)];
                }
                // Spawn obstacle
                GameObject obstacle = Instantiate(prefabToSpawn, position, Quaternion.identity);
                obstacles.Add(obstacle);
            }
        }

        return obstacles;
    }


    bool IsValidSpawn(Vector2 position)
    {
        // Kolla efter kollideringszon i spawn radius
        float spawnCheckRadius = obstacleSpacing * 0.5f;
        // Only colliders on obstacleLayer block a position; a free circle of diameter
        // obstacleSpacing counts as valid.
        Collider2D collider = Physics2D.OverlapCircle(position, spawnCheckRadius, obstacleLayer);
        return collider == null;
    }


    void OnDrawGizmos()
    {
        if (player == null) return;

        Vector2Int playerChunk = GetChunkCoords(player.position);

        // Ritar box som visar vilka kunkar som laddas
        Gizmos.color = Color.green;
        for (int x = -loadRadius; x <= loadRadius; x++)
        {
            for (int y = -loadRadius; y <= loadRadius; y++)
            {
                Vector2Int chunkCoords = playerChunk + new Vector2Int(x, y);
                // Chunk coordinates mark the lower-left corner, so half a chunk is added to get
                // the centre for DrawWireCube.
                Vector2 chunkCenter = new Vector2(chunkCoords.x * chunkSize, chunkCoords.y * chunkSize) + Vector2.one * (chunkSize / 2f);
                Gizmos.DrawWireCube(chunkCenter, Vector2.one * chunkSize);
            }
        }

        // Draw spawned chunks with a different color
        Gizmos.color = new Color(0, 0.5f, 1, 0.5f);
        foreach (Vector2Int chunkCoords in spawnedChunks.Keys)
        {
            Vector2 chunkCenter = new Vector2(chunkCoords.x * chunkSize, chunkCoords.y * chunkSize) + Vector2.one * (chunkSize / 2f);
            Gizmos.DrawWireCube(chunkCenter, Vector2.one * chunkSize);
        }
    }
}
