using UnityEngine;

/// <summary>
/// Removes the linked door when a Player-tagged collider enters this trigger.
/// </summary>
public class DoorButton : MonoBehaviour
{
    public GameObject door;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Destroy(door);
        }
    }
}
