/*
 * Main menu actions for starting Map1 or quitting; the object removes itself in Awake if it is in
 * Map1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
   private void Awake()
    {
        if (gameObject.scene.name == "Map1")
        {
            Destroy(gameObject);
        }
    }
    public void LoadGame()
    {
         SceneManager.LoadScene("Map1");

    }
    public void QuitGame()
    {
        Application.Quit();
    }




}
