/*
 * Reloads the active scene by its build index whenever the configured key, R by default, is
 * pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ReloadSceneOnKeyDown : MonoBehaviour
{
    public KeyCode reloadKey = KeyCode.R;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(reloadKey))
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
