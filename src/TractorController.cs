/*
 * Drives a four-wheel vehicle through WheelColliders: indices 0 and 1 are the steered front
 * wheels, 2 and 3 the rear. Steer sets the front steer angle and syncs all wheel meshes and the
 * steering decorations. Thrust sets motor torque, a speed limit on the rear wheels, a front-brake
 * dead zone and the engine pitch input. FixedUpdate moves the follow camera and updates the pitch.
 * Update handles keys: Space cycles camera targets, R loads scene 0, Escape quits. Steer and
 * Thrust are called every frame by the slider scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TractorController : MonoBehaviour
{
    [SerializeField] private GameObject steeringWheelMesh;
    [SerializeField] private GameObject leftWheelHolderMesh;
    [SerializeField] private GameObject rightWheelHolderMesh;
    [SerializeField] private bool frontWheelDrive = true;
    [SerializeField] private bool rearWheelDrive = true;

    [SerializeField] private GameObject[] wheelMeshes = new GameObject[4];
    [SerializeField] private WheelCollider[] wheelColliders = new WheelCollider[4];

    [SerializeField] private float steeringWheelRatio = 1.0f;
    [SerializeField] private float frontWheelHolderRatio = 1.0f;
    [SerializeField] private float maxSteer = 40.0f;
    [SerializeField] public float maxTorque = 100.0f;
    [SerializeField] public float maxSpeed = 60.0f;
    [SerializeField] private Transform centerOfMass = null;

    [SerializeField] private Rigidbody m_Rigidbody;
    [SerializeField] private Camera followCamera = null;
    [SerializeField] private Transform[] cameraTargets = null;
    /// <summary>
    /// -1 means there are no camera targets; Space cycling is skipped in that case.
    /// </summary>
    private int currentCameraTarget = -1;
    [SerializeField] private AudioSource soundTractor;
    private float valueSound;
    // Start is called before the first frame update
    void Start()
    {
        soundTractor.Play();
        if(cameraTargets != null && cameraTargets.Length > 0)
        {
            currentCameraTarget = 0;
        }
        // Replaces any inspector value with the Rigidbody on this object; centerOfMass must be
        // assigned when one is present.
        m_Rigidbody = GetComponent<Rigidbody>();
        if(m_Rigidbody)
        {
            m_Rigidbody.centerOfMass = centerOfMass.localPosition;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            if(currentCameraTarget >= 0)
            {
                // With three targets the index goes 0, 1, 2, 0.
                currentCameraTarget++;
                if(currentCameraTarget == cameraTargets.Length)
                {
                    currentCameraTarget = 0;
                }
            }
        }

        if(Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene(0);
        }

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    private void FixedUpdate()
    {
        if(followCamera)
        {
            // Needs at least one camera target, since the index stays -1 otherwise. In FixedUpdate
            // deltaTime is the fixed step, so at 0.02 s the camera closes 5% of the remaining
            // distance each step.
            Vector3 _pos = cameraTargets[currentCameraTarget].transform.position;
            followCamera.transform.position = Vector3.Lerp(followCamera.transform.position, _pos, Time.deltaTime * 2.5f);
            followCamera.transform.LookAt(transform);
        }
        SoundTruck();
    }
    public void Steer(float value)
    {
        // Input 0.5 with maxSteer 40 gives 20 degrees on both front colliders.
        float _steer = value * maxSteer;
        wheelColliders[0].steerAngle = _steer;
        wheelColliders[1].steerAngle = _steer;

        // Wheel meshes only follow their colliders when Steer runs, which the slider scripts do
        // every frame.
        for(int i = 0; i < 4; ++i)
        {
            Quaternion rotation;
            Vector3 position;
            wheelColliders[i].GetWorldPose(out position, out rotation);
            wheelMeshes[i].transform.position = position;
            wheelMeshes[i].transform.rotation = rotation;
        }

        if(steeringWheelMesh)
        {
            steeringWheelMesh.transform.localEulerAngles = new Vector3(steeringWheelMesh.transform.localEulerAngles.x,
                 steeringWheelMesh.transform.localEulerAngles.y, _steer * steeringWheelRatio);
        }

        if(leftWheelHolderMesh)
        {
            leftWheelHolderMesh.transform.localEulerAngles = new Vector3(leftWheelHolderMesh.transform.localEulerAngles.x,
                _steer * frontWheelHolderRatio, leftWheelHolderMesh.transform.localEulerAngles.z);
        }

        if(rightWheelHolderMesh)
        {
            rightWheelHolderMesh.transform.localEulerAngles = new Vector3(rightWheelHolderMesh.transform.localEulerAngles.x,
                _steer * frontWheelHolderRatio, rightWheelHolderMesh.transform.localEulerAngles.z);
        }
    }

    public void Thrust(float value)
    {
        float _thrust = value * maxTorque;
        // This is squared speed compared against maxSpeed, so with maxSpeed 60 the rear torque is
        // cut above about 7.75 units per second.
        float velocity = m_Rigidbody.velocity.sqrMagnitude;
        valueSound = value;

        if(frontWheelDrive)
        {
            wheelColliders[0].motorTorque = _thrust;
            wheelColliders[1].motorTorque = _thrust;
        }

        // Above the limit the rear wheels get no torque.
        if(rearWheelDrive)
        {
            wheelColliders[2].motorTorque = velocity < this.maxSpeed ? _thrust : 0f;
            wheelColliders[3].motorTorque = velocity < this.maxSpeed ? _thrust : 0f;   
        }
        // Throttle between -0.1 and 0.2 counts as idle and holds the front wheels with 700
        // braking. For example, 0.15 gives 15 torque against that brake.
        if(value <= 0.2f && value >= -0.1f)
        {
            wheelColliders[0].brakeTorque = 700;
            wheelColliders[1].brakeTorque = 700;
        }
        else
        {
            wheelColliders[0].brakeTorque = 0;
            wheelColliders[1].brakeTorque = 0;
        }
    }

    /// <summary>
    /// The next Thrust call overwrites this with 700 or 0.
    /// </summary>
    public void BreakWheel()
    {
        wheelColliders[0].brakeTorque = 100;
        wheelColliders[1].brakeTorque = 100;
    }

    private void SoundTruck()
    {
        // Pitch is 1 at idle and 2.5 at full throttle in either direction.
        soundTractor.pitch = 1+ Mathf.Abs(valueSound) * 1.5f   ;
    }
}
