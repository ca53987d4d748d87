// The Unity player's part: the scenes in code, the frame loop on typed keys, the printed state.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
    static LevelManager menu;
    static GameObject player, door, goal;
    static TextMeshProUGUI timerText;

    /// <summary>
    /// Reads one command per line until input ends. "play" asks the menu to start the game, and any
    /// other line is a key set plus a frame count; after each line the current state is printed.
    /// </summary>
    public static void Main()
    {
        // Scene 0 builds only the menu object and scene 1 runs Level; LoadScene(0) has to come
        // before the loop because menu stays null until then.
        SceneManager.scenes = [() => menu = new GameObject().AddComponent<LevelManager>(), Level];
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            if (line == "play")
            {
                menu.LoadGame();
            }
            else
            {
                // "Space+LeftArrow" parses to both keys and "-" to none, so "Space+LeftArrow 1"
                // holds both keys for one frame; an unknown key name makes Enum.Parse throw.
                KeyCode[] keys = words[0] == "-" ? [] : words[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
                for (int frame = 0; frame < int.Parse(words[1]); frame++)
                {
                    // The previous frame's keys are saved before the new set is held, so
                    // GetKeyDown is true only on the first frame a key appears. This holds across
                    // lines too: "- 1" followed by "Space 1" counts as a press.
                    Input.last = Input.held;
                    Input.held = keys;
                    // Each frame runs FixedUpdate, one physics step, then Update, all with the
                    // fixed Time.deltaTime of 0.02, so 50 frames make one second.
                    Send("FixedUpdate");
                    Physics2D.Simulate(Time.deltaTime);
                    Send("Update");
                }
            }
            // player stays null until Level runs, so before "play" only "menu" is printed; door
            // and goal print False once they have been destroyed.
            Console.WriteLine(player ? $"timer {timerText.text} player {Show(player.transform)} camera {Show(Camera.main.transform)} flipX {player.GetComponent<SpriteRenderer>().flipX} door {(bool)door} goal {(bool)goal}" : "menu");
        }
    }

    static string Show(Transform thing) => $"{thing.position.x:F2},{thing.position.y:F2}";

    static void Send(string message)
    {
        // The list is copied so handlers can create or destroy objects mid-pass, and the lazy
        // filter skips any object an earlier handler destroyed in the same pass.
        foreach (GameObject thing in GameObject.all.ToList().Where(o => o))
        {
            thing.SendMessage(message);
        }
    }

    static void Level()
    {
        Box(10, -0.5f, 40, 1, false);
        Box(-5, 3, 1, 6, false);
        // door and goal are kept in fields so Main can report whether they still exist.
        door = Box(8, 2, 1, 3, false);
        Box(4, 0.25f, 1, 0.5f, true).AddComponent<DoorButton>().door = door;
        goal = Box(14, 0.5f, 1, 1, true);
        new GameObject().AddComponent<Camera>();
        LevelController level = new GameObject().AddComponent<LevelController>();
        // The same text object is shared with Main, which prints it as the timer.
        level.timerText = timerText = new TextMeshProUGUI { text = "0.00" };
        goal.AddComponent<WinCondition>().levelController = level;
        player = new GameObject { tag = "Player" };
        player.transform.localPosition = new Vector3(0, 0.5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>();
        player.AddComponent<SpriteRenderer>();
        PlayerControls controls = player.AddComponent<PlayerControls>();
        controls.speed = 40;
        controls.maxSpeed = 6;
        controls.dragSpeed = 10;
        controls.maxVertSpeed = 20;
        controls.jumpForce = 8;
        controls.wallJumpForce = 8;
        controls.wallJumpMoveDelay = 0.3f;
        controls.camSpeed = 5;
        // Bit 3 matches the layer that Box gives solid boxes, so only those count as ground.
        controls.ground = 1 << 3;
        controls.groundCheckPos = Child(0, -0.5f);
        controls.wallCheckLeft = Child(-0.5f, 0);
        controls.wallCheckRight = Child(0.5f, 0);
    }

    // Triggers stay off layer 3, the ground, or the wall checks take them for walls.
    static GameObject Box(float x, float y, float width, float height, bool trigger)
    {
        GameObject box = new GameObject { layer = trigger ? 0 : 3 };
        box.transform.localPosition = new Vector3(x, y);
        Collider2D collider = box.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Child reads player, so it may only run after player is set. The new transform belongs to no
    /// GameObject and follows the player through parent.
    /// </summary>
    static Transform Child(float x, float y) => new Transform { parent = player.transform, localPosition = new Vector3(x, y) };
}
