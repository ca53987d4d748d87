/*
 * Moves a 2D rigidbody player with horizontal forces, jumps, wall jumps and changing gravity, and
 * makes the main camera follow it. Each frame Update counts down the wall-jump timers, moves the
 * camera, runs Inputs then WallLogic, and only then samples the ground and wall circles, so both
 * methods act on the previous frame's contacts. Inputs stores a direction in velocity that
 * FixedUpdate applies as a force.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{
    public float speed;
    public float jumpForce;
    public float wallJumpForce;

    public float maxSpeed;
    public float dragSpeed;
    public float maxVertSpeed;

    public float x;

    private Vector2 velocity;

    private Rigidbody2D rb;

    [Header("GroundCheck")]
    public Transform groundCheckPos;
    public LayerMask ground;
    public bool grounded;

    [Header("WallLogic")]
    public Transform wallCheckLeft;
    public Transform wallCheckRight;

    public bool onWallLeft;
    public bool onWallRight;
    /// <summary>
    /// Seconds during which input toward the left wall stays blocked after jumping off it; set to
    /// wallJumpMoveDelay.
    /// </summary>
    private float justLeftWall;
    private float justRightWall;
    public float wallJumpMoveDelay;
    
    [Header("CameraControls")]

    public Camera cam;
    public float camSpeed;
    

    [Header("Animations")]

    private SpriteRenderer characterSprite;


    PhysicsMaterial2D frictionless;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        cam = Camera.main;
        characterSprite = GetComponent<SpriteRenderer>();

        // Zero friction and bounciness, so surface contact does not resist the script's forces.
        frictionless = new PhysicsMaterial2D();
        frictionless.friction = 0;
        frictionless.bounciness = 0;

        GetComponent<CircleCollider2D>().sharedMaterial = frictionless;
    }

    // Update is called once per frame
    void Update()
    {
        if(justLeftWall > 0)
        {
            justLeftWall -= Time.deltaTime;
        }

        if (justRightWall > 0)
        {
            justRightWall -= Time.deltaTime;
        }
        CameraControls();
        Inputs();
        WallLogic();

        grounded = Physics2D.OverlapCircle(groundCheckPos.position, 0.3f, ground);
        onWallLeft = Physics2D.OverlapCircle(wallCheckLeft.position, 0.3f, ground);
        onWallRight = Physics2D.OverlapCircle(wallCheckRight.position, 0.3f, ground);
    }

    private void FixedUpdate()
    {
        rb.AddForce(velocity * speed);
    }

    void CameraControls()
    {
        // The blend factor is camSpeed times deltaTime, e.g. 5 at 60 fps closes about 8% of the
        // gap per frame; z stays 10 units behind.
        cam.transform.position = Vector3.Lerp(cam.transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z - 10), camSpeed*Time.deltaTime);
    }

    void Inputs()
    {
        if (x > 0)
        {
            characterSprite.flipX = false;
        }

        if (x < 0)
        {
            characterSprite.flipX = true;
        }
        x = Input.GetAxisRaw("Horizontal");
        // While touching or just after leaving the left wall, only rightward input remains, so -1
        // becomes 0.
        if (onWallLeft || justLeftWall > 0)
        {
            x = Mathf.Clamp(x, 0, 1);
        }
        else {
            if (onWallRight || justRightWall > 0)
            {
                x = Mathf.Clamp(x, -1, 0);
            }
        }
        velocity = transform.right * x;

        if (Mathf.Abs(rb.velocity.x) > maxSpeed)
        {
            float xVel = rb.velocity.x;
            xVel = Mathf.Clamp(xVel, -maxSpeed, maxSpeed);
            rb.velocity = new Vector2(xVel, rb.velocity.y);
        }

        if(Mathf.Abs(rb.velocity.y) > maxVertSpeed)
        {
            float yVel = rb.velocity.y;
            yVel = Mathf.Clamp(yVel, -maxVertSpeed, maxVertSpeed);
            rb.velocity = new Vector2(rb.velocity.x, yVel);
        }
        
       

        // With no input on the ground, a force opposite horizontal velocity brakes the player;
        // below 0.2 it snaps to zero in any state.
        if (x == 0 && Mathf.Abs(rb.velocity.x) > 0.2 && grounded)
        {
            rb.AddForce(transform.right * -rb.velocity.x * dragSpeed);
        }
        else if (Mathf.Abs(rb.velocity.x) < 0.2)
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
        }

        if (grounded)
        {
            rb.gravityScale = 0.5f;


            // GetKey fires while held, so holding Space jumps again on landing; zeroing vertical
            // velocity first gives each jump the same height.
            if (Input.GetKey(KeyCode.Space))
            {
                rb.velocity = new Vector2(rb.velocity.x, 0);
                rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
            }
        }
        else
        {
            // Gravity scale is 4 rising and 8 falling; WallLogic runs afterwards and may lower it
            // to 2.
            if (rb.velocity.y >= 0)
            {
                rb.gravityScale = 4;
            }

            if (rb.velocity.y < 0)
            {
                rb.gravityScale = 8;
            }
        }
    }
    void WallLogic()
    {
        if (onWallLeft)
        {
            if(rb.velocity.y < 0)
            {
                rb.gravityScale = 2;
            }
            if (Input.GetKeyDown(KeyCode.Space) && !grounded)
            {
                justLeftWall = wallJumpMoveDelay;
                // With an unrotated transform this is (1,1), so the impulse is about 1.41 times
                // wallJumpForce, up and away from the left wall.
                Vector2 force = transform.right + transform.up;
                rb.AddForce(force * wallJumpForce, ForceMode2D.Impulse);
            }
        }

        if (onWallRight)
        {
            if (rb.velocity.y < 0)
            {
                rb.gravityScale = 2;
            }

            if (Input.GetKeyDown(KeyCode.Space)&& !grounded)
            {
                justRightWall = wallJumpMoveDelay;
                Vector2 force = (transform.right*-1f)+transform.up;
                rb.AddForce(force * wallJumpForce, ForceMode2D.Impulse);
            }

            
        }
    }
}
