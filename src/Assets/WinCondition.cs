/*
 * When the player enters this trigger, removes this object and stops the level timer.
 */
using UnityEngine;

public class WinCondition : MonoBehaviour
{
    public LevelController levelController;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Destroy(gameObject);

            levelController.SendMessage("LevelComplete");
        }
    }
}
