/*
 * Drives the player car with physics forces. A forward push pulls velocity toward speed × turbo.
 * Two lateral spring-dampers at front and rear anchors pull the car toward lane positions (x =
 * 2.5·track − 3.75). A torque keeps the car upright and a downward force acts above the ground.
 * Setting track moves the front target at once and the rear target after a short delay, so the car
 * yaws into the lane change. The Turbo coroutine raises the multiplier while nitro burns and
 * EndTurbo cuts it short. Update recomputes the spring gains from speed, and FixedUpdate uses
 * them.
 */
using UnityEngine;
using System.Collections;

public class CarMovement : MonoBehaviour {

	/// <summary>
	/// Distance of the spring anchors from the centre of mass along the car's forward axis.
	/// </summary>
	public float	massCenterOffset 		= 1f;
    public float verticalMassCenterOffset;

	/// <summary>
	/// Inspector values that Start overwrites from agility.
	/// </summary>
	public float	frontSpringFactor		= 1f;
	public float	rearSpringFactor 		= 0.9f;


	public float speed		=  15.0f;
	public float frontDamping 	= 1f;
	public float rearDamping	= 0.9f;

	public float turboDuration	= 0.5f;
	public float turboBurning	= 2;
	public float turboStrength	= 2.25f;

	public float frontSmooth =  100f;
	public float rearSmooth	 =  90f;

	public float flightStabilization = 1f;

	/// <summary>
	/// Target lane of the front anchor. _track2 is the rear anchor's target. Both start at 2, which
	/// is x = 1.25.
	/// </summary>
	int _track1 = 2;
    /// <summary>
    /// Impulse applied in FixedUpdate, fading linearly while currentTime counts down to 0. Callers
    /// set all three fields.
    /// </summary>
    public EF extraforce;
	int _track2 = 2;

	public int track{
		get{return _track1;}
		// The setter starts ChangeTrack, which ignores the value while steering is blocked or when
		// it lies outside -1..4. The getter returns the front target.
		set{ StopCoroutine("ChangeTrack");
			StartCoroutine(ChangeTrack(value));}
	}

	/// <summary>
	/// Turbo multiplier: 1 when idle, turboStrength while active. Code checks for exactly 1 to tell
	/// whether turbo is on.
	/// </summary>
	float 	_turbo 	= 1;

	public bool death = false;

	public void setDeath(){
		death = true;
	}
	public void setLive(){
		death = false;
	}
    public float turbo{
        get {
            return _turbo;
        }
    }

    public bool steerBlock{
        get {
            return _steerBlock;
        }
        set {
            _steerBlock = value;
        }
    }

    /// <summary>
    /// Lane of the actual position. It can differ from track during a lane change.
    /// </summary>
    public int currentTrack{
        get {
            return XToTrack(transform.position.x);
        }
    }

	float _lastTurbo		=  0;
	/// <summary>
	/// Seconds after _lastTurbo before the next turbo may start.
	/// </summary>
	float _turboCooldown;

    /// <summary>
    /// While at 0.01 or above, FixedUpdate skips the push force and counts this down.
    /// </summary>
    public float pushBlockTime = 0;
	/// <summary>
	/// Snapshot of the turbo settings taken in Start, restored by ResetTurboSettings.
	/// </summary>
	public float[] turboValues;

	bool _steerBlock = false;



	void Start () {

		_turbo 		= 1f;
		// Linear in agility. Agility 4 gives front 0.6 + 0.4·6/12 = 0.8 and rear 0.3 + 0.6·6/12 =
		// 0.6. Agility 10 gives 1.0 and 0.9.
		float spring = (1f - 0.6f) * (PlayerManager.instance._parametrs.agility + 2f)/12f;
		frontSpringFactor = 0.6f + spring;
		spring = (0.9f  - 0.3f) * (PlayerManager.instance._parametrs.agility + 2f)/12f;
		rearSpringFactor  = 0.3f + spring;

		// Seeding the previous anchors keeps the first lateral velocity estimate in
		// ApplySpringForces from being measured against the origin.
		_prevAnchor1Pos = GetComponent<Rigidbody> ().worldCenterOfMass + transform.forward * massCenterOffset;
		_prevAnchor2Pos = GetComponent<Rigidbody> ().worldCenterOfMass - transform.forward * massCenterOffset;
		bujanieforce.force = Vector3.up;
		bujanieforce.currentTime = 0;
		// Captures the values as they stand after the inspector has set them.
		turboValues = new float[3];
		turboValues [0] = turboDuration;
		turboValues [1] = turboBurning;
		turboValues [2] = turboStrength;

	} 

    public float currentSpeed(){
		return speed * _turbo;

    }
	/// <summary>
	/// Base speed without the turbo multiplier.
	/// </summary>
	public float getScoreMultiply(){
		return speed;
	}

	/// <summary>
	/// 0 without turbo, 1.25 at turboStrength 2.25.
	/// </summary>
	public float getTurboBonusMultiply(){
		return (_turbo - 1);
	}

	IEnumerator  ChangeTrack(int n){
		if (!_steerBlock)
        {

            // Rear delay = offset / (0.5·vz + 20). With offset 1 and vz 20 that is 1/30 ≈ 0.033 s.
            float time = Mathf.Abs(massCenterOffset / ((GetComponent<Rigidbody>().velocity.z * 0.5f + 20f) ));
			// Lanes -1 and 4 are one step outside the 0..3 range that CarCollisions treats as
			// road. Values beyond those are dropped.
			if (n <= 4 && n >= -1) {
				_track1 = n;
				yield return new WaitForSeconds (time);
				_track2 = n;
			}
		}
	}
    /// <summary>
    /// Moves both targets with no delay.
    /// </summary>
    public void SetBothTracksSimultaneously(int n){
        _track1 = n;
        _track2 = n;
    }

    public void BlockSteeringFor(float time){
		// An active block is not extended by a second call.
		if (!_steerBlock) {
			StartCoroutine("BlockSteeringForCoroutine", time);
		}
	}

	IEnumerator BlockSteeringForCoroutine(float time){
		_steerBlock = true;
		yield return new WaitForSeconds (time);
		_steerBlock = false;
	}

	public bool turboLocked = false;


	IEnumerator Turbo(){
		turboLocked = true;
		// Starts only when the cooldown has passed since the last start, turbo is idle and
		// steering is free.
		if (_turboCooldown < Time.time - _lastTurbo && _turbo == 1 && !_steerBlock) {
			_lastTurbo = Time.time;
			_turboCooldown = turboDuration;
			_turbo = turboStrength;
			// The start adds 3×turboFovChange to FOV. The natural end removes 2× and EndTurbo
			// removes 1×. The z offset is restored on both end paths.
			GameplayCameraManager.instance.fov += 3 * GameplayCameraManager.instance.turboFovChange;
			GameplayCameraManager.instance.fovZOffsetModifed -= GameplayCameraManager.instance.fovZOffset;
			// Burns 0.1 nitro every 0.1 s, so the turbo lasts as long as the nitro.
			while (!PlayerManager.instance.Nitro.isEmpty) {
				yield return new WaitForSeconds (0.1f);
				PlayerManager.instance.Nitro.burn (0.1f);
			}
			if(GetComponent<Parametrs>()){
				GetComponent<Parametrs> ().nitroGFX.SetActive (false);
			}
			GameplayCameraManager.instance.fov -= 2* GameplayCameraManager.instance.turboFovChange;
			GameplayCameraManager.instance.fovZOffsetModifed += GameplayCameraManager.instance.fovZOffset;
			_turbo = 1;

		} else {
			if(GetComponent<Parametrs>()){
				GetComponent<Parametrs> ().nitroGFX.SetActive (false);
			}
			yield return new WaitForFixedUpdate ();
		}
		// Clearing turboLocked lets StartTurbo start a new coroutine.
		turboLocked = false;
	}

	public void StartTurbo(){
		if (PlayerManager.instance.Nitro.isEmpty || turboLocked)
			return;
        
		if(GetComponent<Parametrs>()){
			GetComponent<Parametrs> ().nitroGFX.SetActive (true);		
		}
		// Started by name so that EndTurbo can stop it with StopCoroutine("Turbo").
		StartCoroutine ("Turbo");
	}

	public void EndTurbo(){
		if (_turbo != 1) {
			StopCoroutine ("Turbo");
			turboLocked = false;
			GameplayCameraManager.instance.fov -= GameplayCameraManager.instance.turboFovChange;
			GameplayCameraManager.instance.fovZOffsetModifed += GameplayCameraManager.instance.fovZOffset;
			_turbo = 1;
			// The cooldown is measured from the turbo's start, so Turbo's condition is met as soon
			// as the time passes the moment the turbo was ended.
			_turboCooldown = Time.time - _lastTurbo;
			if(GetComponent<Parametrs>()){
				GetComponent<Parametrs> ().nitroGFX.SetActive (false);		
			}
		} else {
			if(GetComponent<Parametrs>()){
				GetComponent<Parametrs> ().nitroGFX.SetActive (false);		
			}
		}
	}

	public Vector3 pushForce(){
		if (!death) {
			// Push is proportional to the speed shortfall. Target 15 at velocity 12 gives 3·5 = 15
			// forward acceleration. Going faster than the target gives a braking push. When dead,
			// the factor 0 makes it zero.
			return (currentSpeed () - GetComponent<Rigidbody> ().velocity.magnitude) * Vector3.forward * 5f;
		} else {
			return (currentSpeed () + GetComponent<Rigidbody> ().velocity.magnitude) * Vector3.forward * 0;
		}
	}

    public struct EF
    {
        public float forceTime;
        public float currentTime;
        public Vector3 force;
    }

    EF bujanieforce;

	void FixedUpdate () {
        if(extraforce.currentTime > 0)
        {
            // Example: with forceTime 1 and currentTime 0.5, half the force is applied each step.
            extraforce.currentTime -= Time.smoothDeltaTime;
            GetComponent<Rigidbody>().AddForce(extraforce.force * (extraforce.currentTime/extraforce.forceTime), ForceMode.Impulse);
        }
		ApplySpringForces ();
        if (pushBlockTime < 0.01f)
        {
            GetComponent<Rigidbody>().AddForce(pushForce(), ForceMode.Acceleration);
        }
        else
        {
            pushBlockTime -= Time.fixedDeltaTime;
        }
		// The torque axis turns up toward world up. Its size is tan(tilt) × mass, e.g. 1 at 45°,
		// and it grows steeply near 90°.
		Vector3 AlignUp = Vector3.Cross (transform.up, Vector3.up);
		GetComponent<Rigidbody> ().AddTorque (AlignUp.normalized *  Mathf.Tan(Vector3.Angle(transform.up, Vector3.up) *Mathf.Deg2Rad) * flightStabilization * GetComponent<Rigidbody>().mass);
		// Downward force of 1000·(y + 0.02), which is 0 once y ≤ -0.02. At y = 0 it is 20, at y =
		// 1 it is 1020.
		GetComponent<Rigidbody> ().AddForce (-Vector3.up * Mathf.Max (transform.position.y + 0.02f, 0f) * 1000);

	}

	Vector3 _prevAnchor1Pos;
	Vector3 _prevAnchor2Pos;

	void ApplySpringForces()
	{
        Vector3 anchor1 = GetComponent<Rigidbody>().worldCenterOfMass + transform.forward * massCenterOffset + transform.up * verticalMassCenterOffset;
        Vector3 anchor2 = GetComponent<Rigidbody>().worldCenterOfMass - transform.forward * massCenterOffset + transform.up * verticalMassCenterOffset;

		// Lateral velocity of each anchor, from its x in the previous physics step.
		float f1 = (anchor1.x - _prevAnchor1Pos.x) / Time.fixedDeltaTime;
		_prevAnchor1Pos = anchor1;
		float f2 = (anchor2.x - _prevAnchor2Pos.x) / Time.fixedDeltaTime;
		_prevAnchor2Pos = anchor2;

        // Mathf.Lerp clamps t. With frontSmooth 100 and a 0.02 step, t = 2, so the target is
        // exactly the lane x.
        float lerp1 = Mathf.Lerp(anchor1.x, -3.75f + 2.5f * _track1, frontSmooth * Time.fixedDeltaTime);
        float lerp2 = Mathf.Lerp(anchor2.x, -3.75f + 2.5f * _track2, rearSmooth * Time.fixedDeltaTime);

        // Acceleration = −displacement × sensitivity − damping × velocity, applied at each anchor.
        // A difference between front and rear produces yaw.
        GetComponent<Rigidbody> ().AddForceAtPosition (Vector3.right * ( - (anchor1.x - lerp1) * _frontSensitivity  - _frontDamping * f1), anchor1, ForceMode.Acceleration);
		GetComponent<Rigidbody> ().AddForceAtPosition (Vector3.right * ( - (anchor2.x - lerp2) * _rearSensitivity   - _rearDamping  * f2), anchor2, ForceMode.Acceleration);

	}

	float _frontSensitivity;
	float _rearSensitivity;
	float _frontDamping;
	float _rearDamping;

	public float factor;

	/// <summary>
	/// Example: x = 0 gives 1.5, which Mathf.RoundToInt rounds to 2. x = -1.25 gives 1.
	/// </summary>
	public static int XToTrack(float x){
            return Mathf.RoundToInt((x + 3.75f) / 2.5f);
	}

	public static float TrackToX(int i){
            return i * 2.5f - 3.75f;
	}

    /// <summary>
    /// Needs Start to have filled turboValues.
    /// </summary>
    public void ResetTurboSettings()
    {
        turboDuration = turboValues[0];
        turboBurning = turboValues[1];
        turboStrength = turboValues[2];
    }

	void Update()
	{
		// factor = (5·√speed − 10)·1.5 + 25. Speed 16 gives 40, so front sensitivity at 0.8 is 32.
		factor = Mathf.Pow (speed, 0.5f) * 5 - 10f;
		factor *= 1.5f;
		factor += 25f;

		_frontSensitivity	= factor * frontSpringFactor;
		_rearSensitivity	= factor *  rearSpringFactor ;

		_frontDamping	= frontSpringFactor * frontDamping * Mathf.Pow (factor, 0.6f);
		_rearDamping	= rearSpringFactor * rearDamping * Mathf.Pow (factor, 0.6f);
	}
}
