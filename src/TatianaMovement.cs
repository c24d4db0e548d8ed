/*
 * Drives a car that matches the player's z speed and holds about 2 units ahead of them, stepping
 * to another track when a car enters its trigger. Awake copies the player's speed and starts an
 * escape timer. Update adjusts speedMultipler through ActionChase until the escape begins.
 * FixedUpdate moves the Rigidbody toward the current track and forward at _velocity times
 * speedMultipler, and tilts it from strafe speed. Eight seconds after Awake, the car boosts away
 * and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class TatianaMovement : MonoBehaviour
{

    public int currentTrack = 2;

    private Rigidbody _rigidbody;

    private float _velocity = 50f;

    public float strafeSpeed = 8.5f;

    public float yRotationFactor = 2.75f;
    public float zRotationFactor = 3.5f;

    bool escaping;

    private float currentStrafeVelocity;
    private float previousStrafeVelocity;
    private float strafeVelocityChange;
    private float smoothedStrafeVelocityChange;
    private float smoothedStrafeVelocityChangeVelocity;
    private float xRotationVelocity;

    public bool freezeVelocity;
    public float speedMultipler = 1f;


    public float SpeedRatio
    {
        get
        {
            if (_rigidbody.velocity.z == 0)
                return 0;
            return Mathf.Abs(_rigidbody.velocity.z / PlayerManager.instance.carMovement.GetComponent<Rigidbody>().velocity.z);
        }
    }

    public float SpeedDiff
    {
        get
        {
            return _rigidbody.velocity.z - PlayerManager.instance.carMovement.GetComponent<Rigidbody>().velocity.z;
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
                _velocity = value;
        }
    }

    void Awake()
    {
        _rigidbody = GetComponent<Rigidbody>();
        StartCoroutine(EscapeAccelerationCorutine());
        // The starting speed is the player's current z speed, so speedMultipler begins from a
        // matched speed.
        velocity = PlayerManager.instance.carMovement.GetComponent<Rigidbody>().velocity.z;
    }




    void Update()
    {
        // Once escaping starts, speed steering stops, so the escape boosts are not trimmed back.
        if (!escaping)
            ActionChase(2);
    }


    void FixedUpdate()
    {
        _rigidbody.MovePosition(CalculateDesiredPosition());
        _rigidbody.MoveRotation(CalculateDesiredRotation());
    }

    float HowFarIsPlayer()
    {
        return PlayerManager.instance.carMovement.transform.position.z - transform.position.z;
    }


    /// <summary>
    /// True while a track change is allowed; each accepted change clears it for 0.5 seconds.
    /// </summary>
    bool changeDelay = true;
    public void ChangeTrack(int direction)
    {
        if (changeDelay)
        {
            changeDelay = false; 
            StartCoroutine(DelayChangeTrack(direction));
        }
    }

    IEnumerator DelayChangeTrack(int dir)
    {
        // The new track is set at once, one step in the sign of dir and clamped to 0 to 3; only
        // the unlock waits.
        currentTrack = Mathf.Clamp(currentTrack + (int)Mathf.Sign(dir), 0, 3);
        yield return new WaitForSeconds(0.5f);
        changeDelay = true;
    }

    /// SPEED
    public void SpeedUp(float val = 0.1f)
    {
        // Speed changes are dropped while Time.timeScale is 0.5 or below.
        if (Time.timeScale > 0.5f)
            speedMultipler += val;
    }

    public void SpeedDown(float val = 0.1f)
    {
        SpeedUp(-val);
    }

    // ACTIONS
    public void ActionPursuit()
    {
        if (!PlayerManager.instance.carMovement.turboLocked)
            ActionChase(-2);
        else
            ActionChase(-15);
    }

    public void ActionAlign(float extraValue = 0f)
    {

        // Proportional correction: being 4 units per second faster than the player lowers
        // speedMultipler by 0.04. extraValue is not used here.
        SpeedUp(-SpeedDiff * 0.01f);
    }

    public void ActionChase(float extraValue = 0)
    {
        if (PlayerManager.instance.carMovement == null) return;

        float dist = HowFarIsPlayer() + extraValue;

        // Gaps between 0.3 and 0.7 units either way fall through every branch and leave the speed
        // unchanged.
        if (dist < -0.7f)
        {
            ActionBeOvertaken();
        }
        else if (dist > 0.7f)
        {
            ActionOvertake();
        }
        else if (dist < 0.3f && dist > -0.3f)
        {
            ActionAlign(extraValue);
        }
    }

    public void ActionOvertake()
    {
        // Accelerates by 0.005 per frame until 10% faster than the player, and only while less
        // than 5 units ahead of them.
        if (SpeedRatio < 1.1f && HowFarIsPlayer() > -5)
        {
            SpeedUp(0.005f);
        }
    }

    public void ActionBeOvertaken()
    {
        // Slows by 0.005 per frame down to 90% of the player's speed, while less than 5 units
        // behind them.
        if (SpeedRatio > 0.9f && HowFarIsPlayer() < 5)
        {
            SpeedDown(0.005f);
        }
    }

    IEnumerator EscapeAccelerationCorutine()
    {
        // Timeline: steering stops at 8 s, three boosts of +1 follow at 8, 8.5 and 9 s (1 becomes
        // 4), and the object is destroyed at 13 s.
        yield return new WaitForSeconds(8);

        escaping = true;
        SpeedUp(1.0f);
        yield return new WaitForSeconds(0.5f);

        SpeedUp(1.0f);
        yield return new WaitForSeconds(0.5f);

        SpeedUp(1.0f);
        yield return new WaitForSeconds(4f);

        Destroy(gameObject);
    }

    // CALCULATIONS

    Vector3 CalculateDesiredPosition()
    {
        Vector3 _desiredPosition = _rigidbody.position;

        // Same strafe easing as the x target, but with no lateral offset on the track's x.
        _desiredPosition.x = Mathf.SmoothDamp(_rigidbody.position.x, CarMovement.TrackToX(currentTrack), ref currentStrafeVelocity, 1f / strafeSpeed, 5.5f, Time.fixedDeltaTime);


        // Kinematic shizz
        _desiredPosition.z = _rigidbody.position.z + _velocity * speedMultipler * Time.fixedDeltaTime;

        // Reduced to -1, 0 or 1 with a 0.1 dead band; used below as the roll target.
        strafeVelocityChange = previousStrafeVelocity - currentStrafeVelocity;

        if (strafeVelocityChange > 0.1f)
            strafeVelocityChange = -1f;
        else if (strafeVelocityChange < -0.1f)
            strafeVelocityChange = 1f;
        else
            strafeVelocityChange = 0f;

        previousStrafeVelocity = currentStrafeVelocity;

        return _desiredPosition;
    }

    Quaternion CalculateDesiredRotation()
    {
        Vector3 rotation = _rigidbody.rotation.eulerAngles;

        rotation.x = 0f;
        // Pitch eases toward zero by 2*fixedDeltaTime of the gap each step.
        rotation = Quaternion.Slerp(_rigidbody.rotation,
             Quaternion.Euler(rotation), Time.fixedDeltaTime * 2f).eulerAngles;

        // Yaw follows strafe speed, scaled by yRotationFactor over 3.
        rotation.y = currentStrafeVelocity * yRotationFactor / 3;

        smoothedStrafeVelocityChange = Mathf.SmoothDamp(smoothedStrafeVelocityChange,
            strafeVelocityChange, ref smoothedStrafeVelocityChangeVelocity,
            0.5f / strafeSpeed);

        // Roll is the smoothed strafe change times zRotationFactor, so at most plus or minus 3.5
        // degrees by default.
        rotation.z = smoothedStrafeVelocityChange * zRotationFactor;

        return Quaternion.Euler(rotation);
    }


    void OnTriggerEnter(Collider other)
    {
        Dodge(other);
    }

    void OnTriggerStay(Collider other)
    {
        // Also runs on Stay, so a car still in the trigger gets another move once the 0.5 second
        // lock clears.
        Dodge(other);
    }

    void Dodge(Collider col)
    {
        // Sensors and power-ups never cause a dodge.
        if (col.CompareTag("Sensor") || col.gameObject.layer == LayerMask.NameToLayer("PowerUp"))
            return;

        if (col.gameObject.layer == LayerMask.NameToLayer("Car") || col.CompareTag("tyl"))
        {
            // Steps toward a lower track, except on track 0, where it steps up instead.
            if (currentTrack != 0)
                ChangeTrack(-1);
            else
                ChangeTrack(+1);
        }
    }

}
