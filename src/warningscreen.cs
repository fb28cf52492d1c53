using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public class warningscreen : MonoBehaviour
{
    public TextMeshProUGUI myText;
    public TextMeshProUGUI myText2;
    public float fadeDuration = 1f;

    public GameObject spookSpawn;
    public Transform spookSpawnPoint;

    void Start()
    {
        // Both coroutines run side by side: the text fades in over fadeDuration while the menu
        // loads after 5 seconds.
        StartCoroutine(swichscreen());
        StartCoroutine(FadeIn());
        TrySpawn();
    }
    void TrySpawn()
    {
        // Roll a random number between 1 and 4
        int randomRoll = UnityEngine.Random.Range(1, 5);

        // If it's 1 (1-in-4 chance), spawn the object
        if (randomRoll == 1)
        {
            // Get the spawn position from your transform
            Vector2 pos = spookSpawnPoint.position;

            // Use the rotation of your transform (or Quaternion.identity if you want no rotation)
            Quaternion rot = spookSpawnPoint.rotation;

            // Instantiate the prefab
            Instantiate(spookSpawn, pos, rot);

            Debug.Log("Object spawned!");
        }
        else
        {
            Debug.Log("No spawn this time.");
        }
    }
    IEnumerator swichscreen()
    {
        yield return new WaitForSeconds(5);

        FindObjectOfType<SceneTransition>().LoadSceneClean("menu");
    }
    private IEnumerator FadeIn()
    {
        // Start fully transparent
        Color c = myText.color;
        // Both texts take myText's colour with zero alpha, so myText2's own colour is replaced.
        c.a = 0f;
        myText.color = c;
        myText2.color = c;

        float timer = 0f;

        while (timer < fadeDuration)
        {
            timer += Time.deltaTime;
            // Lerp alpha from 0 to 1
            c.a = Mathf.Lerp(0f, 1f, timer / fadeDuration);
            myText.color = c;
            myText2.color = c;

            yield return null;
        }
    }
}
