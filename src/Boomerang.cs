/*
 * Moves a thrown boomerang out along a sine-shaped arc, then back to the player, spinning it every
 * frame. Start records the spawn point and Throw sets the direction. FlyInArc derives the position
 * from elapsed time until the PlayerClass maximum distance is reached. After that, ReturnToPlayer
 * homes on the object tagged Player each frame and destroys the boomerang within 0.1 units of it.
 */
using UnityEngine;

public class Boomerang : MonoBehaviour
{
    public PlayerClass player;
    private Vector2 throwDirection;
    private bool isReturning = false;
    private Vector2 startPosition;
    private float throwTime;
    
    void Start()
    {
        player = FindAnyObjectByType<PlayerClass>();
        startPosition = transform.position;
    }

    void Update()
    {
        if (isReturning)
        {
            ReturnToPlayer();
        }
        else
        {
            FlyInArc();
        }
        SpinBoomerang();
    }
    public void Throw(Vector2 direction)
    {
        throwDirection = direction.normalized;
        throwTime = 0f;
    }
    
    void FlyInArc()
    {
        throwTime += Time.deltaTime;

        // Horizontal distance travelled
        float distance = player.BoomerangThrowSpeed * throwTime;

        // Check if it should return
        if (distance >= player.BoomerangMaxDistance)
        {
            isReturning = true;
            distance = player.BoomerangMaxDistance;
        }

        // Calculate Y (parabolic arc)
        float arc = Mathf.Sin(distance / player.BoomerangMaxDistance * Mathf.PI) * player.BoomerangArcHeight;

        // Final position
        Vector2 newPos = startPosition + throwDirection * distance;
        // The arc offset is added to world y whatever the throw direction. With a maximum distance
        // of 10, a distance of 5 gives sin(π/2) = 1, the full BoomerangArcHeight, and a distance
        // of 10 gives 0.
        newPos.y += arc;
        transform.position = newPos;
    }
    
    void ReturnToPlayer()
    {
        Vector2 playerPos = GameObject.FindWithTag("Player").transform.position;
        transform.position = Vector2.MoveTowards(transform.position, playerPos, player.BoomerangReturnSpeed * Time.deltaTime);

        if (Vector2.Distance(transform.position, playerPos) <= 0.1f)
        {
            Destroy(gameObject);
        }
    }
    void SpinBoomerang()
    {
        transform.Rotate(0f, 0, player.BoomerangSpinSpeed * Time.deltaTime);
    }

    
}
