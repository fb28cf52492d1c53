/*
 * Loads a scene asynchronously, then removes the objects that sat in the DontDestroyOnLoad scene
 * before the load began, sparing any tagged DoNotDestroy. LoadSceneClean starts a coroutine that
 * takes a snapshot of those objects, waits for the load to finish, waits one more frame, then
 * destroys the objects in the snapshot and one old camera from it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransition : MonoBehaviour
{
    public void LoadSceneClean(string sceneName)
    {
        StartCoroutine(LoadSceneProperly(sceneName));
    }

    private IEnumerator LoadSceneProperly(string sceneName)
    {
        // Identify all current persistent objects
        List<GameObject> persistentObjects = new List<GameObject>();
        foreach (GameObject g in FindObjectsOfType<GameObject>())
        {
            // Objects kept with DontDestroyOnLoad report this scene name. Only the active objects
            // found here are captured, so anything made persistent by the new scene survives.
            if (g.scene.name == "DontDestroyOnLoad")
            {
                persistentObjects.Add(g);
            }
        }

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneName);
        // Activation is held back while loading runs. Loading pauses at 0.9 progress until
        // activation is allowed, and isDone turns true only after the switch.
        asyncLoad.allowSceneActivation = false;

        while (!asyncLoad.isDone)
        {
            if (asyncLoad.progress >= 0.9f)
            {
                asyncLoad.allowSceneActivation = true;
            }
            yield return null;
        }

        yield return null; // Frame to settle in the new scene.

        DestroyPersistentObjects(persistentObjects);
        DestroyOldCameras(persistentObjects);
    }

    private void DestroyPersistentObjects(List<GameObject> persistentObjects)
    {
        foreach (GameObject obj in persistentObjects)
        {
            // A destroyed object compares equal to null, so entries destroyed during the load are
            // skipped.
            if (obj != null && !obj.CompareTag("DoNotDestroy"))
            {
                Destroy(obj);
            }
        }
    }

    private void DestroyOldCameras(List<GameObject> persistentObjects)
    {
        foreach (Camera cam in FindObjectsOfType<Camera>())
        {
            if (persistentObjects.Contains(cam.gameObject) && !cam.CompareTag("DoNotDestroy"))
            {
                Destroy(cam.gameObject);
                // Only the first old camera not tagged DoNotDestroy is removed.
                break;
            }
        }
    }
}
