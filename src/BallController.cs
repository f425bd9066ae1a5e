/*
 * Drives the player ball through its Rigidbody: each physics step sets the forward speed, tilts
 * the parent by the horizontal input from BallInputHandler, and clamps the sideways position.
 * Update eases speed up toward speedMilestone when allowed, and trigger volumes either ask
 * GameController for a new track or destroy a passed one.
 */
using UnityEngine;

using UnityEngine.Purchasing;
using UnityEngine.UI;
using Facebook.Unity;



[RequireComponent(typeof(Rigidbody))]
public class BallController : MonoBehaviour {

    #region PRIVATE_VARS
    private const float JUMP_IMPULSE = 50f;
    private const float SPEED_INCR = 5f;

    private Rigidbody myRigidBody;
    private bool isJumper;
    private bool allowSpeedIncrease;
    private BallInputHandler ballInputHandler;
    #endregion
    #region
    public float speed;

    float speedMilestone;

    float jumpCounter;

    [SerializeField]
    bool isGrounded;

    public float ballHorzRange;
    public float ballStartSpeed;
    public float smoothnessX;
    public GameObject BallParent;
    public BallController()
    {
         
    }
    #endregion

    void Awake()
    {
        DoOnAwake();
    }

    void DoOnAwake()
    {
        ballInputHandler = GetComponent<BallInputHandler>();
        myRigidBody = GetComponent<Rigidbody>();

        speed = ballStartSpeed;
        speedMilestone = ballStartSpeed;
    }

    public void Start ()
    {
        DoOnStart ();
    }

    void DoOnStart()
    {
    }

    void Update()
    {
        // Speed climbs by one unit per second toward speedMilestone, is then pinned to it, and the
        // increase ends.
        if (allowSpeedIncrease)
        {
            speed += Time.deltaTime;
            
            if (speed >= speedMilestone)
            {
                allowSpeedIncrease = false;
                
                speed = speedMilestone;
            }
        }
    }

    void FixedUpdate()
    {
        // The input is a viewport delta that drops to zero when no drag is in progress, so the
        // parent is tilted only while dragging.
        float horzMovement = ballInputHandler.horizontalInput * ( smoothnessX );

        Vector3 myVelocity = myRigidBody.velocity;
         myVelocity.z = speed;

        BallParent.transform.Rotate(0, 0, horzMovement);

        

         if (isGrounded)
         {         
             myVelocity.y = 0;
         }
         else if( !isJumper )
         {
             myVelocity.y -=  speed * 0.1f;
            
         }

        
        
        
        
        // Normalizing keeps the magnitude at exactly speed: with speed 10, an airborne velocity of
        // (0, 0, 10) gets y = -1 and becomes about (0, -0.995, 9.95).
        myRigidBody.velocity = myVelocity.normalized * speed;

        ClampingBallMovement();
    }

    void ClampingBallMovement()
    {
        Vector3 myPosition = myRigidBody.position;
        if (myPosition.x <= -ballHorzRange || myPosition.x >= ballHorzRange)
        {
            myPosition.x = Mathf.Clamp(myPosition.x, -ballHorzRange, ballHorzRange);
            myRigidBody.position = myPosition;
        }

        
        // After clamping, myPosition.x sits on the edge, so outward x velocity is dropped to stop
        // the ball pushing past it on the next step.
        if ((myPosition.x <= -ballHorzRange && myRigidBody.velocity.x < 0) ||
           (myPosition.x >= ballHorzRange && myRigidBody.velocity.x > 0))
        {
             
            myRigidBody.velocity = new Vector3(0, myRigidBody.velocity.y, myRigidBody.velocity.z);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("TrackSpawner"))
        {
            GameController.Instance.SpawnPlateform();
        }
        else if(other.CompareTag("TrackDestroyer"))
        {
            // The trigger is a child of the track object, so its parent is what gets removed.
            Destroy(other.transform.parent.gameObject);
        }
    }
}
