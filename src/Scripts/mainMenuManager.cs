/*
 * Loops the menu music from Start and loads scenes by build index: StartGame loads 1 and Credits
 * loads 2, while Quit calls Application.Quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainMenuManager : MonoBehaviour
{
    public AudioClip mainMenuMusic;
    AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        // Requires an AudioSource on the same GameObject.
        audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.clip = mainMenuMusic;
        audioSource.loop = true;
        audioSource.Play();
    }

    public void StartGame()
    {
        SceneManager.LoadScene(1);
    }

    public void Credits()
    {
        SceneManager.LoadScene(2);
    }

    public void Quit()
    {
        Application.Quit();
    }
}
