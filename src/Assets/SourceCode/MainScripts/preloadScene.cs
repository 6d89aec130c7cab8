/*
 * Waits three seconds after start, then loads the main scene; Preload is called by name through
 * Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class preloadScene : MonoBehaviour
{
    private void Start()
    {
        Invoke("Preload",3);
    }

    void Preload()
    {
        SceneManager.LoadScene("main");
    }




}
