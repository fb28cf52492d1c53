/*
 * Moves a blade in a circle around the player, with a radius that pulses between the player's
 * close and far distances. It also spins the blade in place and damages zombies it touches.
 * Speeds, distances and damage are read from PlayerClass every frame.
 */
using UnityEngine;

public class SpinningBlade : MonoBehaviour
{
    private PlayerClass playerC;
    public float startingAngle;
    private float angle;
    void Start()
    {
        if (playerC == null)
        {
            playerC = FindAnyObjectByType<PlayerClass>();
        }
        angle = startingAngle;
    }

    public void Update()
    {
        // PingPong gives a triangle wave from 0 to 1 and back; at a pulse speed of 0.5, one full
        // round trip takes 4 seconds.
        float pulseValue = Mathf.PingPong(Time.time * playerC.SpinningBladesPulseSpeed, 1f);
        float targetDist = Mathf.Lerp(playerC.SpinningBladesCloseDist, playerC.SpinningBladesFarDist, pulseValue);

        angle += playerC.SpinningBladesRotationSpeed * Time.deltaTime;

        float rad = angle * Mathf.Deg2Rad;
        Vector3 offset = new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0f) * targetDist;
        transform.position = playerC.transform.position + offset;

        // Spins the blade 720 degrees per second, separately from the orbit.
        transform.Rotate(0f, 0f, (-720) * Time.deltaTime);
    }

    public void SetStartingAngle(float newAngle)
    {
        startingAngle = newAngle;
        angle = startingAngle;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("ZOMBIE1"))
        {
            zombieProperties zombie = collision.GetComponent<zombieProperties>();
            if (zombie != null)
            {
                zombie.TakeDamage(playerC.SpinningBladesDmg);
            }
        }  
    }


}
