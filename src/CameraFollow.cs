/*
 * Keeps the camera behind and above a target with damped yaw and height each LateUpdate. On top of
 * that it applies two player inputs. A one-finger drag that is not over UI turns the target
 * itself. When keyHorizonTilt is set, the device's sideways tilt rolls m_camera. ChangeTarget
 * swaps which transform is followed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraFollow : MonoBehaviour {

	[SerializeField]
	private Transform targetTractor;
	[SerializeField]
	private Transform targerharvestTruck;
	public Transform target;


	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	private Vector2?[] oldTouchPosition = {
		null, 
		null
	};
	[Range(40f,60f)]
	public float farzoom= 60f;
	public Camera m_camera;

	public bool keyHorizonTilt;

	Quaternion quaFrom = new Quaternion ();
	Quaternion quaTo = new Quaternion ();

	public Vector2 startPos;
	public Vector2 startPos2;
	public Vector2 direction;
	public bool directionChosen;
	private float startytarget;

	private bool switchTarget;

	public void Start(){
		farzoom= 60f;
	}

	void LateUpdate () {
		
		if(!target)
			return;
		
	// The camera chases the target's yaw and its height plus the offset. Only the yaw is copied,
	// so the view never pitches or rolls with the target.
	float wantRotation = target.eulerAngles.y;
		float wantHeight = target.position.y + height;

		float currentRotation = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// The fraction is damping times frame time: 3 × 0.02 = 0.06, so the camera closes 6% of
		// the remaining angle each frame. LerpAngle takes the short way across 0/360.
		currentRotation = Mathf.LerpAngle (currentRotation, wantRotation, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRot = Quaternion.Euler(0, currentRotation, 0);
		transform.position = target.position;
		// Rotating Vector3.forward by the damped yaw and subtracting it puts the camera exactly
		// distance units behind the target on the horizontal plane.
		transform.position -= currentRot * Vector3.forward * distance;


		// The height comes from the damped value rather than from the offset, so vertical movement
		// lags separately.
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (target);

		TouchTurnCamera ();

		if (keyHorizonTilt) {
			TurnCamera ();
		}



		
	}

	void TouchTurnCamera()
	{
		int touchCount = Input.touchCount;
		if (touchCount != 1) {
			return;
		}
		// Touches that start over a UI element are ignored, so pressing buttons does not spin the
		// target.
		if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)){

	
				Touch touch=Input.GetTouch(0);
				switch (touch.phase)
				{
				case TouchPhase.Began:
					startPos = touch.position;
					directionChosen = false;
					startytarget=target.transform.localEulerAngles.y;
				Debug.Log (startytarget);
					break;
				case TouchPhase.Moved:
					direction = touch.position - startPos;

				Quaternion quax = new Quaternion ();
				// The yaw at touch start is stored on Began so the drag is absolute rather than
				// cumulative. At 0.2 degrees per pixel, a 100-pixel drag gives 20 degrees.
				quax.eulerAngles=new Vector3(0,startytarget+(direction.x*0.2f),0);
				target.transform.localRotation=quax;
					break;
				}

		} 

	}

	void TurnCamera () {

		quaFrom = m_camera.transform.localRotation;



		float h = Input.acceleration.x;
		// Readings within ±0.08 count as level. Readings beyond ±0.58 snap to ±0.6, so the roll h
		// × -25 never exceeds 15 degrees.
		if (h < 0.08f && h > -0.08f) {
			h = 0;
		} else if (h > 0.58f) {
			h = 0.6f;
		} else if (h < -0.58f) {
			h = -0.6f;
		}
		quaTo = Quaternion.Euler (0, 0, h * -25f);

		m_camera.transform.localRotation = Quaternion.Lerp (quaFrom, quaTo, Time.deltaTime * 5);

	}

	void TestTouch()
	{
		for( int i = 0; i<Input.touchCount;i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began) 
			{
				if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId) )
				{
					Debug.Log("Touch Screen");
				}
			}
		}
	}

	public void ChangeTarget(Transform _target)
	{
		target = _target;
	}
}
