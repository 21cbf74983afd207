/*
 * Drives an endless-runner player. Each frame it reads keyboard and swipe input, moves the body
 * forward at movementSpeed, and counts down the invincibility, shooting and sliding timers that
 * the action methods start. Lane changes shift x by 3 and clamp it to the range -3 to 3. A jump
 * sets the Rigidbody's vertical velocity and ends only after a collision with a "Platform Floor"
 * object. Trigger contacts decide death, coin pickup, enemy kills and platform spawning, and
 * report them to the ER_GameManager in levelManager, which also supplies the animation controller
 * and plays audio clips by index.
 */
using UnityEngine;
using System.Collections;

public class ER_PlayerController : MonoBehaviour
{
    [HideInInspector]
    public bool mobileController;
    [HideInInspector]
    public float movementSpeed;
    [HideInInspector]
    public float jumpSpeed;
    [HideInInspector]
    public Transform projectileSpawnPoint;
    [HideInInspector]
    public Rigidbody projectilePrefab;
    /// <summary>
    /// Seconds after a shot before canShoot returns; Shoot copies it into shootingTimer.
    /// </summary>
    [HideInInspector]
    public float shootDuration;
    [HideInInspector]
    public bool canShoot;
    [HideInInspector]
    public bool shooting;
    [HideInInspector]
    public float shootingTimer;
    /// <summary>
    /// Seconds between starting the shoot animation and creating the projectile.
    /// </summary>
    [HideInInspector]
    public float projectileSpawnDelay;
    [HideInInspector]
    public float projectileSpeed;
    [HideInInspector]
    public float invincibleDuration;
    [HideInInspector]
    public bool invincible;
    [HideInInspector]
    public float invincibleTimer;
    /// <summary>
    /// Its color is changed directly, so every renderer sharing this Material object changes with
    /// it.
    /// </summary>
    [HideInInspector]
    public Material playerMaterial;
    [HideInInspector]
    public Color invincibleColor;
    [HideInInspector]
    public Color normalColor;
    [HideInInspector]
    public float slideDuration;
    [HideInInspector]
    public bool sliding;
    [HideInInspector]
    public float slidingTimer;
    /// <summary>
    /// Collider height during a slide; when the slide ends, Update restores a fixed height of 3
    /// rather than a saved value.
    /// </summary>
    [HideInInspector]
    public float slidingColliderHeight;
    [HideInInspector]
    public CapsuleCollider playerCollider;
    /// <summary>
    /// Moved to the position of slideTarget when a slide starts and back to runTarget when it ends.
    /// </summary>
    [HideInInspector]
    public Transform playerModelFollowTarget;
    [HideInInspector]
    public Transform runTarget;
    [HideInInspector]
    public Transform slideTarget;

    [HideInInspector]
    public ER_AnimationController animationController;
    public ER_GameManager levelManager;
    private bool isGrounded;
    private bool jumping;
    private Vector2 startTouchPos;
    /// <summary>
    /// Seconds after a recognised swipe during which MobileControls ignores further swipe movement.
    /// </summary>
    public float swipeCoolDown = 0.4f;
    private Rigidbody rb;
    /// <summary>
    /// Scratch value shared by MoveLeft and MoveRight; the slide-end block in Update declares a
    /// local of the same name that hides it.
    /// </summary>
    private Vector3 newPosition;
    private float swipeTimer;

    void Start()
    {
        playerCollider = GetComponent<CapsuleCollider>();
        // levelManager must be assigned in the inspector, because it is read here before any other
        // setup.
        animationController = levelManager.sceneReference.animationController;
        // GameObject.Find matches these exact names, and the objects must be active at Start, or
        // reading .transform throws.
        playerModelFollowTarget = GameObject.Find("Player Model Follow Target").transform;
        runTarget = GameObject.Find("Run Target").transform;
        slideTarget = GameObject.Find("Slide Target").transform;
        rb = GetComponent<Rigidbody>();
        playerMaterial.color = normalColor;
        // Starts true so the first shot is allowed without waiting for a cooldown.
        canShoot = true;
    }

    void Update()
    {
        // Input runs first so that actions taken this frame are seen by the timer checks below.
        GetPlayerInput();
        MobileControls();
        MoveUpdate();

        // isGrounded is set by a floor collision, which ends the jump here. While sliding, the run
        // animation is not restored, so the slide animation keeps playing.
        if (isGrounded && jumping && !sliding)
        {
            animationController.Run();
            jumping = false;
        }

        if (invincible)
        {
            if (invincibleTimer > 0)
            {
                // The timer can drop slightly below zero on the last frame; the state clears on
                // the next frame. With a duration of 5, it clears about 5 seconds after
                // Invincible.
                invincibleTimer -= 1 * Time.deltaTime;
            }
            else
            {
                invincible = false;
                //Reset Player Material Color
                playerMaterial.color = normalColor;
            }
        }
        if (shooting)
        {
            //Shooting Timer
            if(shootingTimer > 0)
            {
                shootingTimer -= 1 * Time.deltaTime;
            }
            else
            {
                // Clearing shooting and restoring canShoot together ends the cooldown that
                // PlayerShoot and the "1" key both check.
                shooting = false;
                canShoot = true;
            }
        }
        if (sliding)
        {
            //Sliding Timer
            if (slidingTimer > 0)
            {
                slidingTimer -= 1 * Time.deltaTime;
            }
            else
            {
                // Undoes PlayerSlide: restores the follow target and a collider height of 3, lifts
                // the body 2 units, and switches the animation back to running.
                playerModelFollowTarget.position = runTarget.position;
                sliding = false;
                playerCollider.height = 3;
                Vector3 newPosition = transform.position;
                newPosition.y += 2;
                transform.position = newPosition;
                animationController.RunFromSlide();
            }
        }
    }

    /// <summary>
    /// EnemyDrop calls this through SendMessage by its name, so renaming it breaks that pickup.
    /// Calling it while already invincible restarts the full duration.
    /// </summary>
    public void Invincible()
    {
        invincibleTimer = invincibleDuration;
        invincible = true;
        playerMaterial.color = invincibleColor;
    }

    /// <summary>
    /// Disabling the component stops Update, so no input, movement or timers run after death.
    /// </summary>
    void Dead()
    {
        movementSpeed = 0;
        animationController.Dead();
        levelManager.PlayerDead();
        this.enabled = false;
    }

    void MoveUpdate()
    {
        // Translate moves along the object's own forward axis in local space, independent of the
        // Rigidbody velocity.
        transform.Translate(Vector3.forward * Time.deltaTime * movementSpeed);
    }

    void OnCollisionEnter(Collision other)
    {
        // Only sets grounded; PlayerJump is the only place that clears it.
        if(other.gameObject.tag == "Platform Floor")
        {
            isGrounded = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Triggers still reach a disabled script, so a dead player ignores them.
        if (!enabled) return;

        // Enemies and obstacles kill only when not invincible, but an "Enemy Pit" kills in every
        // case. An invincible player instead destroys any enemy it touches.
        if (!invincible)
        {
            if (other.tag == "Enemy" || other.tag == "Obstacle")
            {
                levelManager.PlayAudioClip(5);
                Dead();
            }
        }

        if (other.tag == "Enemy Pit")
        {
            levelManager.PlayAudioClip(5);
            Dead();
        }

        if (other.tag == "Enemy" && invincible)
        {
            Destroy(other.gameObject);
        }

        if (other.tag == "Platform Trigger")
        {
            // Spawning is requested by message name, and the trigger's parent object is destroyed,
            // so a platform trigger must have a parent.
            levelManager.SendMessage("SpawnPlatform");
            Destroy(other.gameObject.transform.parent.gameObject);
        }
        if (other.tag == "Coin")
        {
            levelManager.CollectCoin();
            Destroy(other.gameObject);
        }
    }

    public void MoveLeft()
    {
        // For example, x = 0 becomes -3; x = -1 would become -4 and is clamped to -3; at x = -3
        // nothing happens.
        if(transform.position.x > -3)
        {
            newPosition = transform.position;
            newPosition.x -= 3;

            if (newPosition.x < -3)
            {
                newPosition.x = -3;
            }
            transform.position = newPosition;
        }
    }

    public void MoveRight()
    {
        // Mirror of MoveLeft: x = 0 becomes 3, and any result above 3 is clamped to 3.
        if(transform.position.x < 3)
        {
            newPosition = transform.position;
            newPosition.x += 3;

            if(newPosition.x > 3)
            {
                newPosition.x = 3;
            }
            transform.position = newPosition;
        }
    }

    public void PlayerJump()
    {
        // Blocks a second jump in the air and any jump during a slide; audio clip index 3 is the
        // jump sound.
        if (isGrounded && !jumping && !sliding)
        {
                isGrounded = false;
                jumping = true;
                levelManager.PlayAudioClip(3);
                // Replaces the whole velocity, so x and z are zeroed, while forward motion
                // continues through Translate in MoveUpdate.
                rb.velocity = new Vector3(0, jumpSpeed, 0);
                animationController.Jump();
        }
    }

    public void PlayerSlide()
    {
        // Only requires being grounded, so sliding again during a slide restarts slidingTimer.
        if(isGrounded)
        {
            playerCollider.height = slidingColliderHeight;
            playerModelFollowTarget.position = slideTarget.position;
            slidingTimer = slideDuration;
            sliding = true;
            animationController.Slide();
        }
    }

    /// <summary>
    /// Shooting is blocked while sliding, on the keyboard path in GetPlayerInput too.
    /// </summary>
    public void PlayerShoot()
    {
        if (canShoot)
        {
            if (!sliding)
            {
                canShoot = false;
                shooting = true;
                StartCoroutine(Shoot());
            }
        }
    }

    /// <summary>
    /// Coroutine that starts the cooldown at once and spawns the projectile only after
    /// projectileSpawnDelay. The force is applied a single time, along the player's current forward
    /// direction.
    /// </summary>
    public IEnumerator Shoot()
    {
        shootingTimer = shootDuration;
        animationController.Shoot();
        levelManager.PlayAudioClip(4);
        yield return new WaitForSeconds(projectileSpawnDelay);
        Rigidbody bullet = Instantiate(projectilePrefab, projectileSpawnPoint.position, projectileSpawnPoint.rotation);
        bullet.AddForce(transform.forward * projectileSpeed);
    }

    void StandardControls()
    {
    }

    private void GetPlayerInput()
    {
        if (Input.GetKeyDown("up"))
        {
            PlayerJump();
        }
        if (Input.GetKeyDown("down"))
        {
            PlayerSlide();
        }
        if (Input.GetKeyDown("left"))
        {
            MoveLeft();
        }
        if (Input.GetKeyDown("right"))
        {
            MoveRight();
        }
        // Uses the same checks and state changes as PlayerShoot.
        if(Input.GetKeyDown("1") && canShoot == true && !sliding)
        {
            canShoot = false;
            shooting = true;
            StartCoroutine(Shoot());
        }
    }

    /// <summary>
    /// A swipe counts once a moving touch is more than 75 pixels from where it began. For example,
    /// a start at (100, 100) and a move to (100, 180) jumps, because 180 &gt; 175. Several
    /// directions can fire in one frame on a diagonal drag. The start point is not reset, so
    /// continued dragging can fire again after the cooldown.
    /// </summary>
    void MobileControls()
    {
        if(swipeTimer > 0)
        {
            swipeTimer -= 1 * Time.deltaTime;
        }

        // startTouchPos is shared by all touches, so the most recent touch to begin sets the
        // reference point.
        foreach(Touch touch in Input.touches)
        {
            if(touch.phase == TouchPhase.Began)
            {
                startTouchPos = touch.position;
            }
            if(touch.phase == TouchPhase.Moved && swipeTimer <= 0)
            {
                if(touch.position.y > startTouchPos.y + 75)
                {
                    PlayerJump();
                    swipeTimer = swipeCoolDown;
                }
                if(touch.position.y < startTouchPos.y - 75)
                {
                    PlayerSlide();
                    swipeTimer = swipeCoolDown;
                }
                if (touch.position.x < startTouchPos.x - 75)
                {
                    MoveLeft();
                    swipeTimer = swipeCoolDown;
                }
                if (touch.position.x > startTouchPos.x + 75)
                {
                    MoveRight();
                    swipeTimer = swipeCoolDown;
                }
            }
        }
    }

}
