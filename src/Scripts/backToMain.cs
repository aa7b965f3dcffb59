/*
 * Loads the scene at build index 0 when BackToMenu is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backToMain : MonoBehaviour
{
	public void BackToMenu(){
        SceneManager.LoadScene(0);
    }
}
