/*
 * Turns mouse or touch input into taps and drags on 3D objects. A press raycasts from the main
 * camera to pick an object, and holding past a pixel threshold drags it across the y = 0 plane.
 * Releasing before the threshold sends the object a "TouchHit" message. The picked object is kept
 * in current between frames.
 */
using UnityEngine;

public class TouchTest : MonoBehaviour {

	private GameObject current;
	private float mouseMoveDistance;
	private Vector3 mousePosOld;
	public int MouseMoveThreshold = 10;

	void Start () {
	}

	public static bool CheckTouchDown()
	{
		// Accepts a press only inside a central strip. With a width of 1080 and a dpi of 400 the
		// margin is 434.4, so x must lie between 434.4 and 645.6.
		return (Mathf.Abs(Input.mousePosition.x-Screen.width/2) < Screen.width/2-Screen.dpi*1.086 && Input.GetMouseButtonDown(0));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			if(!CheckTouchDown()) return;
			RaycastHit _hit = new RaycastHit();
			Ray testRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			if( Physics.Raycast( testRay, out _hit ) )
			{
				current = _hit.transform.gameObject;
				mouseMoveDistance = 0;
				mousePosOld = Input.mousePosition;
			}
		}
		else if (Input.GetMouseButton(0) && current != null)
		{
			if(mouseMoveDistance > MouseMoveThreshold)
			{
				Ray testRay = Camera.main.ScreenPointToRay(Input.mousePosition);
				BoxCollider col = current.GetComponent<BoxCollider>();
				if(col==null){
					Vector3 ipos = current.transform.position;
					// Intersects the ray with the plane y = 0, so the object follows the pointer
					// on that plane.
					ipos.x = testRay.origin.x - testRay.direction.x * (testRay.origin.y / testRay.direction.y);
					ipos.z = testRay.origin.z - testRay.direction.z * (testRay.origin.y / testRay.direction.y);
					current.transform.position = ipos;
				}else{
					Vector3 ipos = current.transform.position;
					ipos.x = testRay.origin.x - testRay.direction.x * (testRay.origin.y / testRay.direction.y) - col.center.x;
					ipos.z = testRay.origin.z - testRay.direction.z * (testRay.origin.y / testRay.direction.y) - col.center.z;
					current.transform.position = ipos;
				}
			}
			// Distance is added after the threshold test, so dragging starts one frame after the
			// total passes MouseMoveThreshold.
			mouseMoveDistance += (mousePosOld-Input.mousePosition).magnitude;
			mousePosOld = Input.mousePosition;
		}
		else
		{
			if (current != null) {
				if(mouseMoveDistance < MouseMoveThreshold){
					Util.SendMessage(this.gameObject,current.transform.gameObject,"TouchHit");
					Debug.Log("Hit!!!");
				}
			}
			current = null;
		}
	}

	public static Vector3 GetTouchPoint(){
		return GameObject.Find ("FaceCamera").camera.ScreenToWorldPoint (Input.mousePosition);
	}

	public bool IsTouchObject(GameObject obj){
		return Input.GetMouseButton(0)&&obj==current;
	}
}
