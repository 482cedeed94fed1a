/*
 * Moves the player tank from two input axes. Update reads the vertical and horizontal axes each
 * frame and passes them to MoveAndFaceMovement. That method sets the Rigidbody velocity and turns
 * a separate body object to face the motion. Initialize runs on every enable: it looks up the
 * Rigidbody and the body and asks the camera to focus on the player. The other methods are
 * alternative movement schemes that share the input axes, the previous angle and the body object.
 */
using UnityEngine;

/// <summary>
/// Drives the tank from Control Freak 2 axes. Only MoveAndFaceMovement is called from Update.
/// </summary>
public class PlayerController : MonoBehaviour
{


    public Rigidbody rb;
    public float speed = 10;

    /// <summary>
    /// Object tagged PlayerBody that the facing code rotates, while the Rigidbody carries the
    /// position.
    /// </summary>
    private GameObject playerbody;

    private float gravity = 20.0f;
    private float yRotation = 5.0f;

    private Vector3 moveDirection = Vector3.zero;
    private Vector3 m_EulerAngleVelocity;


    public float m_Speed = 12f;                 // How fast the tank moves forward and back.
    public float m_TurnSpeed = 180f;            // How fast the tank turns in degrees per second.

    private float m_MovementInputValue;         // The current value of the movement input.
    private float m_TurnInputValue;             // The current value of the turn input.


    public GameObject[] pbs;
    /// <summary>
    /// Last facing angle in degrees. The four-way facing methods start from it, so a frame with no
    /// input keeps the old heading.
    /// </summary>
    private float previous;

    // Boundary defines the area in which player can move
    // This code restrain the player from going out of the plane
    // bounds var is used by clamp function to restrain the player from going out of boundary.


    [System.Serializable]
    public class Boundary
    {
        public float xMin, xMax, zMin, zMax;
    }

    public float tilt;
    public Boundary boundary;
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

        m_MovementInputValue = ControlFreak2.CF2Input.GetAxis("Vertical");
        m_TurnInputValue = ControlFreak2.CF2Input.GetAxis("Horizontal");


        // The turn axis becomes x and the movement axis becomes z, so pushing the stick right
        // drives along world +x and pushing it up drives along world +z.
        MoveAndFaceMovement(m_TurnInputValue, m_MovementInputValue);

    }

    private void OnEnable()
    {
        Initialize();
    }

    void FixedUpdate()
    {

    }

    void MoveWithCharacterController()
    {

        CharacterController controller = GetComponent<CharacterController>();


        // Input is read only while grounded. In the air the last horizontal velocity is kept and
        // gravity lowers y by 20 each second, so after 0.5 s of falling the y velocity is 10
        // lower.
        if (controller.isGrounded)
        {

            var x = ControlFreak2.CF2Input.GetAxis("Horizontal");
            var z = ControlFreak2.CF2Input.GetAxis("Vertical");


            moveDirection = new Vector3(x, 0, z);
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;

            yRotation = previous;

            // Horizontal input wins over vertical: any x gives 90 or 270 degrees, z counts only
            // when x is 0, and no input keeps the previous angle.
            if (x > 0)
            {
                yRotation = 90;
            }
            else if (x < 0)
            {
                yRotation = 270;
            }
            else if (z > 0)
            {
                yRotation = 0;
            }
            else if (z < 0)
            {
                yRotation = 180;
            }
            playerbody.transform.eulerAngles = new Vector3(0, yRotation, 0);
            previous = yRotation;


        }
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);

    }

    void TurnAndDriveWithArrowKeys()
    {
        var x = ControlFreak2.CF2Input.GetAxis("Horizontal");
        // The yaw rate is the current y angle plus 30 times the axis, in degrees per second. At
        // yaw 90 with full right input the tank turns 120 degrees per second.
        var turn = new Vector3(0, this.gameObject.transform.rotation.eulerAngles.y + x * 30, 0);
        transform.Rotate(turn * Time.deltaTime);

        if (ControlFreak2.CF2Input.GetKey(KeyCode.UpArrow))
        {
            transform.Translate(transform.forward * Time.deltaTime);
        }
        if (ControlFreak2.CF2Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate(transform.forward * -1 * Time.deltaTime);
        }
    }

    void SlideWithAxes()
    {
        float moveSpeed = 10;

        float movementX = ControlFreak2.CF2Input.GetAxis("Horizontal") * Time.deltaTime;
        float movementZ = ControlFreak2.CF2Input.GetAxis("Vertical") * Time.deltaTime;

        var absX = movementX;
        var absZ = movementZ;

        float pressed = 0;
        if (movementX < 0)
        {
            absX = movementX * -1;
        }

        if (movementZ < 0)
        {
            absZ = movementZ * -1;
        }

        if (absX == 0 && absZ == 0)
        {
            print("x,z ");
        }
        else
        {
            print("x,z " + absX * moveSpeed + " " + absZ * moveSpeed);
        }

        float z = 0;
        // The larger absolute input sets z: 90 when X dominates, and 0 when Z dominates or the two
        // are equal.
        if (absX > absZ)
        {
            z = 90; //z rotation
        }
        else if (absZ > absX)
        {
            z = 0; //z rotation
        }


        if (z != pressed)
        {
            playerbody.transform.Rotate(0, z, 0);
        }
        pressed = z;

        var calx = (movementX) * moveSpeed;
        var calz = (movementZ) * moveSpeed;

        transform.Translate(calx, 0, calz);
    }

    void SlideAndFaceFourWays()
    {

        var x = ControlFreak2.CF2Input.GetAxis("Horizontal");
        var z = ControlFreak2.CF2Input.GetAxis("Vertical");


        yRotation = previous;

        if (x > 0)
        {
            yRotation = 90;
        }
        else if (x < 0)
        {
            yRotation = 270;
        }
        else if (z > 0)
        {
            yRotation = 0;
        }
        else if (z < 0)
        {
            yRotation = 180;
        }
        playerbody.transform.eulerAngles = new Vector3(0, yRotation, 0);
        previous = yRotation;


        float speed = 10;
        transform.Translate(x * speed * Time.deltaTime, 0, z * speed * Time.deltaTime);

    }

    void PushWithForce()
    {
        var x = ControlFreak2.CF2Input.GetAxis("Horizontal");
        var z = ControlFreak2.CF2Input.GetAxis("Vertical");

        var speed = 100;
        // Speed is applied twice, so full input pushes with a force of 10000 along that axis.
        var movement = new Vector3(x * speed, 0, z * speed);

        rb.AddForce(movement * speed);
    }

    void MoveInsideBoundary()
    {

        var x = ControlFreak2.CF2Input.GetAxis("Horizontal");
        var z = ControlFreak2.CF2Input.GetAxis("Vertical");
        var movement = new Vector3(x, 0, z);


        rb.velocity = movement * speed;
        // Clamps the position to the Boundary rectangle and pins y to 0; an x of 12 with an xMax
        // of 10 becomes 10.
        rb.position = new Vector3
        (
            Mathf.Clamp(rb.position.x, boundary.xMin, boundary.xMax),
            0,
            Mathf.Clamp(rb.position.z, boundary.zMin, boundary.zMax)
        );

        // Banks around z by velocity x times -tilt; a velocity x of 10 with a tilt of 2 gives -20
        // degrees.
        rb.rotation = Quaternion.Euler(0, 0, rb.velocity.x * -tilt);
    }


    void MoveAndTurn(float xVal, float yVal)
    {
        Vector3 movement = new Vector3(xVal, 0, yVal) * speed;
        rb.velocity = movement;

        Turn();
    }

    void MoveAndFaceMovement(float xVal, float yVal)
    {

        Vector3 direction = new Vector3(xVal, 0, yVal);
        // LookRotation needs a non-zero direction, so with the stick released the body keeps its
        // last facing.
        if (xVal != 0f || yVal != 0f)
        {
            playerbody.transform.rotation = Quaternion.LookRotation(direction);
        }

        Vector3 movement = new Vector3(xVal, 0, yVal) * speed;
        // The whole velocity is replaced each frame, y included. Full up input at speed 10 gives
        // (0,0,10), and a full diagonal gives about 14.1 units per second.
        rb.velocity = movement;
    }



    void SetUpSpin()
    {
        // A fixed rate of 100 degrees per second around y, used by Spin.
        m_EulerAngleVelocity = new Vector3(0, 100, 0);
        rb = GetComponent<Rigidbody>();
    }

    void Spin()
    {
        var deltaRotation = Quaternion.Euler(m_EulerAngleVelocity * Time.deltaTime);
        rb.MoveRotation(rb.rotation * deltaRotation);
    }




    private void Rotation(float xVal, float yVal)
    {



        yRotation = previous;

        if (xVal > 0)
        {
            yRotation = 90;
        }
        else if (xVal < 0)
        {
            yRotation = 270;
        }
        else if (yVal > 0)
        {
            yRotation = 0;
        }
        else if (yVal < 0)
        {
            yRotation = 180;
        }
        playerbody.transform.eulerAngles = new Vector3(0, yRotation, 0);
        previous = yRotation;
    }

    private void Move()
    {
        // Full forward input with an m_Speed of 12 moves 12 units per second along the tank's own
        // forward axis.
        Vector3 movement = transform.forward * m_MovementInputValue * m_Speed * Time.deltaTime;
        rb.MovePosition(rb.position + movement);
    }
    private void Turn()
    {

        //Get the axis input and rotate the transform.
        float turn = m_TurnInputValue * m_TurnSpeed * Time.deltaTime;
        Quaternion turnRotation = Quaternion.Euler(0f, turn, 0f);
        // Half input at 180 degrees per second turns 90 degrees per second, added to the current
        // Rigidbody rotation.
        rb.MoveRotation(rb.rotation * turnRotation);
    }
    private void Initialize()
    {
        rb = GetComponent<Rigidbody>();
        playerbody = GameObject.FindGameObjectWithTag("PlayerBody");
        SetUpSpin();

        // The camera takes its offset from the tank's position at this moment, which ties the
        // camera to each newly enabled tank.
        if (FindObjectOfType<CameraController>())
        {
            FindObjectOfType<CameraController>().FocusOnPlayer();
        }

    }

}
