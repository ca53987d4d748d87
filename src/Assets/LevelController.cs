/*
 * Counts elapsed level time into a text label each frame until LevelComplete stops it, and reloads
 * the scene at build index 1 when R is pressed.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{
    public TextMeshProUGUI timerText;
    public float timer;
    private bool timerOn;

    void Start()
    {
        timerOn = true;
    }

    void Update()
    {
        if (timerOn)
        {
            timer += Time.deltaTime;
            timerText.text = timer.ToString("F");
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene(1);
        }
        
    }

    public void LevelComplete()
    {
        timerOn = false;
    }
}
