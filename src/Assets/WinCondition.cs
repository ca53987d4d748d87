using UnityEngine;

public class WinCondition : MonoBehaviour
{
    public LevelController levelController;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Destroy(this.gameObject);

            this.levelController.SendMessage("LevelComplete");
        }
    }
}
