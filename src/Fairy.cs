/*
 * Moves a character around the XZ plane in a timed loop: it waits one second, picks a random
 * heading, turns toward it while walking, pauses, then repeats. Every state times itself from
 * startTime, which changeState resets, so each timer starts when its state is entered. While the
 * touch object reports this object as touched, its position is held inside a square around the
 * world origin. Any received message puts it into a three-second surprise state.
 */
using UnityEngine;

public class Fairy : MonoBehaviour, IReceiver {

	enum FairyState {
		WAIT, WALK, STOP, JUMP
	};

	private FairyState state = FairyState.WAIT;
	private Animator anim;

	private float startTime;
	private float baseAngle;
	private float targetAngle;
	private Vector3 awakePos;

	public TouchTest Touch;
	public float Speed;
	public float MoveRadius;
	public float MoveTime;
	public float RotateTime;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		awakePos = transform.position;
		baseAngle = transform.localRotation.eulerAngles.y;
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		float elapsedTime = Time.time - startTime;
		Vector3 moveScale = new Vector3(MoveRadius, 0, MoveRadius);

		// While touched, x and z are kept one unit inside ±MoveRadius, measured from the world
		// origin rather than from awakePos; for example, MoveRadius 5 keeps x within -4..4.
		if (Touch.IsTouchObject(gameObject)) {
			Vector3 pos = transform.position;

			if (pos.x > moveScale.x - 1f) { pos.x = moveScale.x - 1f; }
			if (pos.x < -moveScale.x + 1f) { pos.x = -moveScale.x + 1f; }
			if (pos.z > moveScale.z - 1f) { pos.z = moveScale.z - 1f; }
			if (pos.z < -moveScale.z + 1f) { pos.z = -moveScale.z + 1f; }

			transform.position = pos;
		}

		switch(state) {
		case FairyState.WAIT:
			if (elapsedTime >= 1) {

				// Each axis gets a size between a quarter of MoveRadius and all of it. An even or
				// odd draw from 0..99 picks its sign.
				float x = Random.Range(moveScale.x / 4f, moveScale.x) * (Random.Range(0, 100) % 2 == 0 ? 1 : -1);
				float z = Random.Range(moveScale.z / 4f, moveScale.z) * (Random.Range(0, 100) % 2 == 0 ? 1 : -1);
				// Atan2(x, z) measures the heading from +z toward +x, as Unity's yaw does, and
				// negative results are moved into 0..360.
				targetAngle = Mathf.Atan2(x, z) * Mathf.Rad2Deg;
				if (targetAngle < 0) {
					targetAngle += 360;
				}

				// Shifting one angle by 360 makes the Lerp in WALK turn the short way. For
				// example, base 350 and target 10 make target 370, a 20-degree turn.
				if (targetAngle - baseAngle >= 180) {
					baseAngle += 360;
				} else if (baseAngle - targetAngle >= 180) {
					targetAngle += 360;
				}

				changeState(FairyState.WALK);
			}
			break;

		case FairyState.WALK:
			// Lerp clamps its fraction, so the angle reaches targetAngle after RotateTime seconds
			// and then stays there.
			float angle = Mathf.Lerp(baseAngle, targetAngle, elapsedTime / RotateTime);
			transform.localRotation = Quaternion.Euler(0, angle, 0);
			// The step runs along targetAngle minus 180, the heading opposite the one being turned
			// to.
			float rad = (targetAngle - 180) * Mathf.Deg2Rad;

			Vector3 pos = transform.position;
			pos.x += Mathf.Sin(rad) * Time.deltaTime * Speed;
			pos.z += Mathf.Cos(rad) * Time.deltaTime * Speed;

			// Once the fairy leaves the MoveRadius box around its start point, the heading turns a
			// further 90 to 179 degrees. Resetting startTime also restarts the turn Lerp and the
			// MoveTime countdown.
			if (Mathf.Abs(pos.x - awakePos.x) >= moveScale.x ||
			    Mathf.Abs(pos.z - awakePos.z) >= moveScale.z) {
				baseAngle = targetAngle;
				targetAngle += 90 + Random.Range(0, 90);
				startTime = Time.time;
			}

			transform.position = pos;

			if (elapsedTime >= MoveTime) {
				changeState(FairyState.STOP);
			}
			break;
		case FairyState.STOP:
			if (elapsedTime >= 2) {
				changeState(FairyState.WAIT);
			}
			break;
		case FairyState.JUMP:
			if (elapsedTime >= 3) {
				changeState(FairyState.WAIT);
			}
			break;

		}
	}

	void changeState(FairyState nextState) {
		startTime = Time.time;

		switch(nextState) {
		case FairyState.WAIT:
			// Recording the current yaw here makes the next turn start from the way the fairy now
			// faces.
			baseAngle = transform.localRotation.eulerAngles.y;
			playAnim("wait");
			break;
		case FairyState.WALK:
			playAnim("walk");
			break;
		case FairyState.STOP:
			playAnim("think");
			break;
		case FairyState.JUMP:
			playAnim("surprise");
			break;
		}

		state = nextState;
	}

	/// <summary>
	/// Any message text triggers JUMP, with the same effect as changeState(JUMP). A message that
	/// arrives while already jumping is ignored, so the three-second timer is not extended.
	/// </summary>
	public void OnReceiveMessage(GameObject sender, string message, float[] param) {
		if (state != FairyState.JUMP) {
			state = FairyState.JUMP;
			startTime = Time.time;
			anim.Play("Base Layer.surprise");
		}
	}

	private void playAnim(string animName) {
		anim.Play("Base Layer." + animName);
	}
}
