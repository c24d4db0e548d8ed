/*
 * Runs an AI police car that moves forward at _velocity times speedMultipler and strafes between
 * tracks 0 to 3. Update picks a speed action from pState that nudges speedMultipler in small steps
 * to hold a spot relative to the player. When a side sensor sees the player, it also runs an
 * attack chosen by Aggression that swerves toward that side. Track changes go through ChangeTrack,
 * which checks the side sensors and the canChangeTrack lock; DelayChangeTrack sets the new track
 * at once and releases the lock after a wait that depends on aggression. FixedUpdate turns the
 * track and speed into MovePosition and MoveRotation. Update and FixedUpdate do nothing while the
 * player's car is dead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PoliceMovement : MonoBehaviour
{
	public enum LevelsOfAggression
	{
		PEACEFUL,
		EASY,
		MEDIUM,
		HARD
	}

	public enum PoliceState
	{
		NONE,
		CHASE,
		ALIGN,
		OVERTAKE,
		BE_OVERTAKEN,
		PURSUIT
	}

	public int currentTrack = 2;

	public float strafeSpeed = 8.5f;

	public float yRotationFactor = 2.75f;

	public float zRotationFactor = 3.5f;

	/// <summary>
	/// Scales _velocity in CalculateDesiredPosition; SpeedUp and SpeedDown add to it, a blocked
	/// main sensor multiplies it by 0.98 per frame, and a car collision multiplies it by 0.65.
	/// </summary>
	public float speedMultipler = 1f;

	private Rigidbody _rigidbody;

	private float _velocity = 50f;

	private float currentStrafeVelocity;

	private float previousStrafeVelocity;

	private float strafeVelocityChange;

	private float smoothedStrafeVelocityChange;

	private float smoothedStrafeVelocityChangeVelocity;

	private float xRotationVelocity;

	public bool freezeVelocity;

	public LevelsOfAggression Aggression = LevelsOfAggression.EASY;

	public bool doAttack = true;

	public Sensor sensorRight;

	public Sensor sensorLeft;

	public Sensor sensorMain;

	/// <summary>
	/// Lock held from an accepted ChangeTrack until DelayChangeTrack finishes its wait.
	/// </summary>
	private bool canChangeTrack = true;

	private float _lazyStep = 1f;

	public PoliceState pState;

	/// <summary>
	/// Counts Update frames in PURSUIT where the main sensor sees the player while a track change
	/// is allowed; ActionPursuit acts on it above 5.
	/// </summary>
	private int pursuitTurnCount;

	private float extraDistance;

	private float _lazinessCounter;

	private int lastDir;

	private Transform player
	{
		get
		{
			return PlayerManager.instance.player.transform;
		}
	}

	public float SpeedRatio
	{
		get
		{
			// Own z speed divided by the player's, e.g. 55 over 50 gives 1.1; it returns 0 when
			// this car has no z speed.
			if (_rigidbody.velocity.z == 0f)
			{
				return 0f;
			}
			return Mathf.Abs(_rigidbody.velocity.z / PlayerManager.instance.carMovement.GetComponent<Rigidbody>().velocity.z);
		}
	}

	public float velocity
	{
		get
		{
			return _velocity;
		}
		set
		{
			if (!freezeVelocity)
			{
				_velocity = value;
			}
		}
	}

	private void Awake()
	{
		_rigidbody = GetComponent<Rigidbody>();
	}

	private void Update()
	{
		if (PlayerManager.instance.carMovement.death)
		{
			return;
		}
		_lazinessCounter += Time.deltaTime;
		if (sensorMain.isSmth)
		{
			// Something ahead picks left or right with equal chance; the slowdown applies only
			// when what is ahead is not the player.
			ChangeTrack((Random.Range(0, 2) != 0) ? 1 : (-1));
			if (!sensorMain.isPlayer)
			{
				speedMultipler *= 0.98f;
			}
		}
		if (sensorMain.isPlayer && canChangeTrack && pState == PoliceState.PURSUIT)
		{
			pursuitTurnCount++;
		}
		switch (pState)
		{
		case PoliceState.CHASE:
			ActionChase();
			break;
		case PoliceState.OVERTAKE:
			ActionOvertake();
			break;
		case PoliceState.ALIGN:
			ActionAlign();
			break;
		case PoliceState.BE_OVERTAKEN:
			ActionBeOvertaken();
			break;
		case PoliceState.PURSUIT:
			ActionPursuit();
			break;
		}
		// Attacks run only while doAttack is set and a side sensor sees the player.
		if (!doAttack || !IsPlayerLR())
		{
			return;
		}
		switch (Aggression)
		{
		case LevelsOfAggression.EASY:
			ActionLazyAttack();
			break;
		case LevelsOfAggression.MEDIUM:
			// SimpleAttack clears doAttack after trying to swerve, even if ChangeTrack refused the
			// move; later attacks wait until OnEnable or SecondAggresiveAttack sets it again.
			StartCoroutine(SimpleAttack());
			break;
		case LevelsOfAggression.HARD:
			StartCoroutine(SimpleAttack());
			// HARD also drops into BE_OVERTAKEN for two seconds via SecondAggresiveAttack, which
			// restores the state given here.
			StartCoroutine(SecondAggresiveAttack(pState));
			break;
		case LevelsOfAggression.PEACEFUL:
			doAttack = false;
			break;
		}
	}

	private void FixedUpdate()
	{
		if (PlayerManager.instance.carMovement.death)
		{
			return;
		}
		_rigidbody.MovePosition(CalculateDesiredPosition());
		_rigidbody.MoveRotation(CalculateDesiredRotation());
	}

	private void OnEnable()
	{
		doAttack = true;
	}

	public void ChangeTrack(int direction)
	{
		// A move is refused when the target side sees something other than the player, or while
		// locked; the player beside the car does not block a move toward them. A direction of 0
		// counts as right.
		if ((direction < 0 && sensorLeft.isSmth && !sensorLeft.isPlayer) || (direction >= 0 && sensorRight.isSmth && !sensorRight.isPlayer) || !canChangeTrack)
		{
			return;
		}
		_lazinessCounter = 0f;
		canChangeTrack = false;
		StartCoroutine(DelayChangeTrack(direction));
	}

	private IEnumerator DelayChangeTrack(int dir)
	{
		lastDir = dir;
		// Mathf.Sign turns any direction into one track step. The clamp keeps the track in 0 to 3,
		// so a move past the edge still takes the lock without moving.
		currentTrack = Mathf.Clamp(currentTrack + (int)Mathf.Sign(dir), 0, 3);
		// The lock stays held for 3, 2.7, 1.7 or 0.5 seconds from PEACEFUL to HARD; EASY also
		// tries a lazy attack when the wait ends.
		switch (Aggression)
		{
		case LevelsOfAggression.PEACEFUL:
			yield return new WaitForSeconds(3f);
			break;
		case LevelsOfAggression.EASY:
			yield return new WaitForSeconds(2.7f);
			ActionLazyAttack();
			break;
		case LevelsOfAggression.MEDIUM:
			yield return new WaitForSeconds(1.7f);
			break;
		case LevelsOfAggression.HARD:
			yield return new WaitForSeconds(0.5f);
			break;
		}
		canChangeTrack = true;
	}

	private float HowFarIsPlayer()
	{
		// Positive when the player is ahead of this car along z.
		return PlayerManager.instance.carMovement.transform.position.z - base.transform.position.z;
	}

	public bool IsRightEmpty()
	{
		return !sensorRight.isSmth;
	}

	public bool IsLeftEmpty()
	{
		return !sensorLeft.isSmth;
	}

	public bool IsPlayerLR()
	{
		return sensorLeft.isPlayer || sensorRight.isPlayer;
	}

	public void SpeedUp(float val = 0.1f)
	{
		// Speed changes are dropped while Time.timeScale is 0.5 or below.
		if (Time.timeScale > 0.5f)
		{
			speedMultipler += val;
		}
	}

	public void SpeedDown(float val = 0.1f)
	{
		SpeedUp(0f - val);
	}

	public void ActionPursuit()
	{
		if (pursuitTurnCount > 5)
		{
			StartCoroutine(SecondAggresiveAttack(PoliceState.PURSUIT));
			pursuitTurnCount = 0;
		}
		// The offset makes the chase hold the car about 2 units behind the player, or about 15
		// behind while the player's turbo is locked.
		if (!PlayerManager.instance.carMovement.turboLocked)
		{
			ActionChase(-2f);
		}
		else
		{
			ActionChase(-15f);
		}
	}

	public void ActionAlign(float extraValue = 0f)
	{
		// Each matching case changes speedMultipler by 0.01, depending on whether the ratio is
		// below or above 1 and on the sign of the offset distance.
		if (SpeedRatio < 1f && HowFarIsPlayer() + extraValue < 0f)
		{
			SpeedUp(0.01f);
		}
		if (SpeedRatio > 1f && HowFarIsPlayer() + extraValue > 0f)
		{
			SpeedDown(0.01f);
		}
	}

	public void ActionChase(float extraValue = 0f)
	{
		if (PlayerManager.instance.carMovement == null)
		{
			return;
		}
		float distance = HowFarIsPlayer() + extraValue;
		// Beyond 4 units either way the car speeds up or slows down; within 0.3 it aligns; between
		// 0.3 and 4 (e.g. 2) nothing changes this frame.
		if (distance < -4f)
		{
			ActionBeOvertaken();
		}
		else if (distance > 4f)
		{
			ActionOvertake();
		}
		else if (distance < 0.3f && distance > -0.3f)
		{
			ActionAlign(extraValue);
		}
	}

	public void ActionOvertake()
	{
		// Accelerates until about 10% faster than the player, and trims back above that.
		if (SpeedRatio < 1.1f && HowFarIsPlayer() > -10f)
		{
			SpeedUp(0.01f);
		}
		if (SpeedRatio > 1.1f)
		{
			SpeedDown(0.01f);
		}
	}

	public void ActionBeOvertaken()
	{
		// Slows to about 90% of the player's speed, and speeds back up below that.
		if (SpeedRatio > 0.9f && HowFarIsPlayer() < 10f)
		{
			SpeedDown(0.01f);
		}
		if (SpeedRatio < 0.9f)
		{
			SpeedUp(0.01f);
		}
	}

	public IEnumerator SecondAggresiveAttack(PoliceState entryState)
	{
		// Callers from CHASE return to CHASE with MEDIUM aggression, and callers from PURSUIT
		// return to PURSUIT. Any other entry state stays in BE_OVERTAKEN. doAttack is set again in
		// every case.
		pState = PoliceState.BE_OVERTAKEN;
		yield return new WaitForSeconds(2f);
		if (entryState == PoliceState.CHASE)
		{
			pState = PoliceState.CHASE;
			Aggression = LevelsOfAggression.MEDIUM;
		}
		if (entryState == PoliceState.PURSUIT)
		{
			pState = entryState;
		}
		doAttack = true;
	}

	/// <summary>
	/// Contains no wait, so the whole body runs inside the StartCoroutine call.
	/// </summary>
	private IEnumerator SimpleAttack()
	{
		if (sensorLeft.isPlayer)
		{
			ChangeTrack(-1);
			doAttack = false;
		}
		if (sensorRight.isPlayer)
		{
			ChangeTrack(1);
			doAttack = false;
		}
		yield break;
	}

	private void FindOpponent()
	{
		// Stops when already one track from the player. Otherwise it unlocks and steps one track
		// toward the player; on the same track it only unlocks.
		if (Mathf.Abs(PlayerManager.instance.carMovement.currentTrack - currentTrack) == 1)
		{
			return;
		}
		canChangeTrack = true;
		if (PlayerManager.instance.carMovement.currentTrack > currentTrack)
		{
			ChangeTrack(1);
		}
		else if (PlayerManager.instance.carMovement.currentTrack < currentTrack)
		{
			ChangeTrack(-1);
		}
	}

	public void ActionLazyAttack()
	{
		// Half of the calls do nothing. The other half try to swerve toward a detected player and
		// always set pState to NONE.
		if (Random.value >= 0.5f)
		{
			return;
		}
		if (sensorLeft.isPlayer)
		{
			ChangeTrack(-1);
			doAttack = false;
		}
		if (sensorRight.isPlayer)
		{
			ChangeTrack(1);
			doAttack = false;
		}
		pState = PoliceState.NONE;
	}

	private Vector3 CalculateDesiredPosition()
	{
		Vector3 position = _rigidbody.position;
		// SmoothDamp eases x toward the track's x plus 0.4. The smooth time is 1/strafeSpeed
		// (about 0.118 s at 8.5), and the speed is capped at 5.5.
		position.x = Mathf.SmoothDamp(_rigidbody.position.x, CarMovement.TrackToX(currentTrack) + 0.4f, ref currentStrafeVelocity, 1f / strafeSpeed, 5.5f, Time.fixedDeltaTime);
		position.z = _rigidbody.position.z + _velocity * speedMultipler * Time.fixedDeltaTime;
		// The change in strafe velocity is reduced to -1, 0 or 1 with a 0.1 dead band;
		// CalculateDesiredRotation smooths it into roll.
		strafeVelocityChange = previousStrafeVelocity - currentStrafeVelocity;
		if (strafeVelocityChange > 0.1f)
		{
			strafeVelocityChange = -1f;
		}
		else if (strafeVelocityChange < -0.1f)
		{
			strafeVelocityChange = 1f;
		}
		else
		{
			strafeVelocityChange = 0f;
		}
		previousStrafeVelocity = currentStrafeVelocity;
		return position;
	}

	private void CalculateDesiredPositionNonKinematic()
	{
		GetComponent<Rigidbody>().AddForce(PlayerManager.instance.carMovement.pushForce(), ForceMode.Acceleration);
	}

	private Quaternion CalculateDesiredRotation()
	{
		Vector3 eulerAngles = _rigidbody.rotation.eulerAngles;
		eulerAngles.x = 0f;
		// Pitch eases toward zero by 2*fixedDeltaTime of the gap each step.
		eulerAngles = Quaternion.Slerp(_rigidbody.rotation, Quaternion.Euler(eulerAngles), Time.fixedDeltaTime * 2f).eulerAngles;
		// Yaw follows strafe speed, e.g. 3 units per second times 2.75 over 3 gives 2.75 degrees.
		eulerAngles.y = currentStrafeVelocity * yRotationFactor / 3f;
		smoothedStrafeVelocityChange = Mathf.SmoothDamp(smoothedStrafeVelocityChange, strafeVelocityChange, ref smoothedStrafeVelocityChangeVelocity, 0.5f / strafeSpeed);
		// Roll reaches at most plus or minus zRotationFactor degrees, because the smoothed value
		// lies between -1 and 1.
		eulerAngles.z = smoothedStrafeVelocityChange * zRotationFactor;
		return Quaternion.Euler(eulerAngles);
	}

	private void OnCollisionEnter(Collision c)
	{
		// Only Car-layer hits whose first contact normal has z below 0.5 cut the speed.
		if (c.gameObject.layer == LayerMask.NameToLayer("Car") && c.contacts[0].normal.z < 0.5f)
		{
			speedMultipler *= 0.65f;
		}
	}

	public IEnumerator TurnOffPolice(bool destroy, float time)
	{
		// The camera returns to normal one second before the car is removed or hidden.
		yield return new WaitForSeconds(time - 1f);
		GameplayCameraManager.instance.SetNormalCamera();
		yield return new WaitForSeconds(1f);
		if (destroy)
		{
			Destroy(base.gameObject);
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}
}
