/*
 * LoadGame loads scene build index 1, the same scene LevelController reloads on R.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {

        }
    }

    public void LoadGame()
    {
        SceneManager.LoadScene(1);
    }
}
