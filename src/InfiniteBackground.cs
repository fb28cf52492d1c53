/*
 * Moves a background tile by the player's per-frame movement. When the player is half a tile or
 * more from the tile's centre on an axis, it shifts the tile by one whole tile in that axis's
 * movement direction.
 */
using UnityEngine;

public class InfiniteBackground : MonoBehaviour
{
    public Transform player; 
    public float tileSizeX;  
    public float tileSizeY;  

    private Vector3 lastPlayerPosition;

    void Start()
    {
        lastPlayerPosition = player.position;
    }

    void Update()
    {
        Vector3 movement = player.position - lastPlayerPosition;
        transform.position += movement; 
        lastPlayerPosition = player.position;

        if (Mathf.Abs(player.position.x - transform.position.x) >= tileSizeX / 2)
        {
            // Mathf.Sign returns 1 for zero, so a jump with no movement on this axis goes toward
            // +x.
            transform.position += new Vector3(tileSizeX * Mathf.Sign(movement.x), 0, 0);
        }
        if (Mathf.Abs(player.position.y - transform.position.y) >= tileSizeY / 2)
        {
            transform.position += new Vector3(0, tileSizeY * Mathf.Sign(movement.y), 0);
        }
    }
}
