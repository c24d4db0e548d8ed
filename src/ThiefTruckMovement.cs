/*
 * Paces the player's car, dodges cars by changing lanes, and then escapes. Each frame Update calls
 * ActionChase with an offset of 15. ActionChase picks overtake, be-overtaken or align from the gap
 * to the player, and each of those nudges speedMultipler by 0.01. FixedUpdate moves the body
 * forward by _velocity times speedMultipler and eases x toward a lane, or toward a sine path once
 * followNitro is set. The first align starts an escape that speeds the truck up three times and
 * destroys it.
 */
using System.Collections;
using UnityEngine;

public class ThiefTruckMovement : MonoBehaviour
{
   
    /// <summary>
    /// Own forward speed divided by the player's, unsigned; 30 against 20 gives 1.5, and a stopped
    /// truck gives 0.
    /// </summary>
    public float SpeedRatio
    {
        get
        {
            if (_rigidbody.velocity.z == 0)
            {
                return 0;
            }
                
            return Mathf.Abs(_rigidbody.velocity.z / PlayerManager.instance.carMovement.GetComponent<Rigidbody>().velocity.z);
        }
    }
    
    /// <summary>
    /// Writes are dropped while freezeVelocity is true.
    /// </summary>
    public float velocity
    {
        set
        {
            if (!freezeVelocity)
            {
                _velocity = value;
            }
        }
        get { return _velocity; }
    }

    /// <summary>
    /// Base forward speed; the step in CalculateDesiredPosition uses _velocity * speedMultipler,
    /// e.g. 50 * 1.2 = 60 units per second.
    /// </summary>
    float _velocity = 50f;
    /// <summary>
    /// Lane index, kept within 0..3 by DelayChangeTrack and turned into x by CarMovement.TrackToX.
    /// </summary>
    public int currentTrack = 2;
    public float strafeSpeed = 8.5f;
    public float yRotationFactor = 2.75f;
    public float zRotationFactor = 3.5f;
    public float speedMultipler = 1f;
    public bool freezeVelocity;

    /// <summary>
    /// True while a new lane change may start; it stays false for 0.5 s after each change.
    /// </summary>
    private bool changeDelay = true;
    Rigidbody _rigidbody;
    /// <summary>
    /// SmoothDamp's running x velocity, also used for yaw; the next three fields turn its
    /// frame-to-frame change into roll.
    /// </summary>
    float currentStrafeVelocity;
    float previousStrafeVelocity;
    float strafeVelocityChange;
    float smoothedStrafeVelocityChange;
    float smoothedStrafeVelocityChangeVelocity;
    float xRotationVelocity;


    private void Awake()
    {
        _rigidbody = GetComponent<Rigidbody>();
    }
    
    void Update()
    {
        // With offset 15, align happens when player z minus truck z is near -15, so the truck
        // holds about 15 units ahead.
        ActionChase(15f);//The aggressiveness of the NPC
    }
    
    void FixedUpdate()
    {
        // Position must come before rotation, because CalculateDesiredRotation reads
        // strafeVelocityChange, which CalculateDesiredPosition writes.
        _rigidbody.MovePosition(CalculateDesiredPosition());
        _rigidbody.MoveRotation(CalculateDesiredRotation());
    }

    float HowFarIsPlayer()
    {
        // Positive while the player is ahead of the truck.
        return PlayerManager.instance.carMovement.transform.position.z - transform.position.z;
    }

    public void ChangeTrack(int direction)
    {
        // Requests during the 0.5 s delay are dropped, so the truck changes at most one lane per
        // delay.
        if (changeDelay)
        {
            changeDelay = false;
            StartCoroutine(DelayChangeTrack(direction));
        }
    }

    IEnumerator DelayChangeTrack(int dir)
    {
        // Only the sign of the argument counts, so -3 still moves one lane; at lane 3 a +1 stays
        // at 3.
        currentTrack = Mathf.Clamp(currentTrack + (int) Mathf.Sign(dir), 0, 3);
        yield return new WaitForSeconds(0.5f);
        changeDelay = true;
    }

    
    public void SpeedUp(float val = 0.1f)
    {
        // Speed changes are ignored while time runs at half speed or slower.
        if (Time.timeScale > 0.5f)
        {
            speedMultipler += val;
        }
    }   

    public void SpeedDown(float val = 0.1f)
    {
        SpeedUp(-val);
    }

    /// <summary>
    /// The offset sets the gap that counts as aligned: -2 holds the truck about 2 units behind the
    /// player, and -15 about 15 behind.
    /// </summary>
    public void ActionPursuit()
    {

        //if player is faster - back from them
        if (PlayerManager.instance.carMovement.turboLocked == false)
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
        //if player is faster - back from them
        if (SpeedRatio < 1f && HowFarIsPlayer() + extraValue < 0f)
        {
            SpeedUp(0.01f);
        }
 
        //if player is slower - go forward from them
        if (SpeedRatio > 1f&& HowFarIsPlayer() + extraValue > 0f)
        {
            SpeedDown(0.01f);
        }

        // The first successful align starts the escape; setting followNitro afterwards keeps it
        // from starting twice and switches x to the sine path.
        if (!followNitro)
        {
            TheGreatEscapeProcedure();
        }
        
        followNitro = true;
    }
    
    /// <summary>
    /// Bands on the offset gap: below -4 the truck lets the player gain, above 4 it chases, and
    /// within ±0.3 it aligns; between 0.3 and 4 in either direction nothing changes. With offset 15
    /// and the truck 30 ahead, the gap is -15, so ActionBeOvertaken runs.
    /// </summary>
    public void ActionChase(float extraValue = 0f)
    {
        if (PlayerManager.instance.carMovement == null) {
            return;
        }

        float distance = HowFarIsPlayer() + extraValue;
        if (distance < -4f)
        {
            ActionBeOvertaken();
        }
        else
        {
            if (distance > 4f)
            {
                ActionOvertake();
            }
            else
            {
                if (distance < 0.3f  && distance > -0.3f)
                {
                    ActionAlign(extraValue);
                }
            }
        }
    }

    public void ActionOvertake()
    {
        //if distance to player too small - back from him
        if (SpeedRatio < 1.3f && HowFarIsPlayer() > -5f)
        {
            SpeedUp(0.01f);
        }
 
        //if dostance to player too big  - go forward from him
        if (SpeedRatio > 1.3f)
        {
            SpeedDown(0.01f);
        }
        
    }
    
    public void ActionBeOvertaken()
    {
        //if distance to player is too small - back from him
        if (SpeedRatio > 0.9f && HowFarIsPlayer() < 10f)
        {
            SpeedDown(0.01f);
        }
 
        //if distance with player is too big - go forward from him
        if (SpeedRatio < 0.9f)
        {
            SpeedUp(0.01f);
        }
    }
    
    public void TheGreatEscapeProcedure()
    {
        StartCoroutine(PlayerManager.instance.FinishCareerLevel(8f));
        StartCoroutine(EscapeAccelerationCorutine());
    }
    
    IEnumerator  EscapeAccelerationCorutine()
    {
        // After 5 s the nitro shows, mob generation stops and the multiplier gains 1 three times,
        // one second apart; starting from 1 that gives 2, 3, then 4. The truck is destroyed a
        // second after the last step.
        yield return new WaitForSeconds(5f);

        nitroObject.SetActive(true);
        
        SpeedUp(1f);
        
        MobManager.instance._isGenerationFinish = true;
        MobManager.instance.targetGenerationMode = GenerationMode.Nothing;
        
        yield return new WaitForSeconds(1f);
        
        SpeedUp(1f);
        
        yield return new WaitForSeconds(1f);
        
        SpeedUp(1f);
        
        yield return new WaitForSeconds(1f);
        
        Destroy(gameObject);
    }
    
    Vector3 CalculateDesiredPosition()
    {
        Vector3 position = _rigidbody.position;
        if (!followNitro)
        {
            // Smooth time 1/strafeSpeed, about 0.12 s at 8.5, with x speed capped at 5.5.
            position.x = Mathf.SmoothDamp(_rigidbody.position.x,
                CarMovement.TrackToX(currentTrack),
                ref currentStrafeVelocity,
                1f / strafeSpeed,
                5.5f,
                Time.fixedDeltaTime);
        }
        else
        {
            // During the escape x follows a sine swinging between -4.5 and 4.5.
            position.x = Mathf.SmoothDamp(_rigidbody.position.x,
                Mathf.Sin(MobManager.instance.sinTime) * 4.5f,
                ref currentStrafeVelocity,
                0.5f,
                5.5f,
                Time.fixedDeltaTime);
        }
        
        // Forward motion is set directly rather than by forces.
        position.z = _rigidbody.position.z + _velocity * speedMultipler * Time.fixedDeltaTime;

        // Turns the change into -1, 0 or +1 using a 0.1 threshold; previous 2.0 and current 2.3
        // give -0.3, which becomes +1.
        strafeVelocityChange = previousStrafeVelocity - currentStrafeVelocity;
        if (strafeVelocityChange > 0.1f)
        {
            strafeVelocityChange = -1f;
        }
        else
        {
            if (strafeVelocityChange < -0.1f)
            {
                strafeVelocityChange = 1;
            }
            else
            {
                strafeVelocityChange = 0;
            }
        }
        
        previousStrafeVelocity = currentStrafeVelocity;
        return position;
    }

    Quaternion CalculateDesiredRotation()
    {
        Vector3 targetEulerAngles = _rigidbody.rotation.eulerAngles;

        targetEulerAngles.x = 0f;
        // Pitch is eased back toward level at a rate of 2 per second.
        targetEulerAngles = Quaternion.Slerp(_rigidbody.rotation, Quaternion.Euler(targetEulerAngles),
            Time.fixedDeltaTime * 2f).eulerAngles;

        // Yaw follows strafe speed; 3 units per second at the default factor gives 2.75 degrees.
        targetEulerAngles.y = currentStrafeVelocity * yRotationFactor / 3f;
        
        if (!followNitro)
        {
            smoothedStrafeVelocityChange = Mathf.SmoothDamp(smoothedStrafeVelocityChange, strafeVelocityChange,
                ref smoothedStrafeVelocityChangeVelocity, 0.5f / strafeSpeed);
        }
        else
        {
            smoothedStrafeVelocityChange = Mathf.SmoothDamp(smoothedStrafeVelocityChange, strafeVelocityChange * 4, ref smoothedStrafeVelocityChangeVelocity, 0.5f);
        }

        // Roll is at most ±3.5 degrees normally and up to ±14 during the escape, because of the x4
        // factor.
        targetEulerAngles.z = smoothedStrafeVelocityChange * zRotationFactor;
        return Quaternion.Euler(targetEulerAngles);
    }

    public GameObject nitroObject;
    bool followNitro;

    void OnTriggerEnter(Collider other)
    {
        Dodge(other);
    }
    
    void OnTriggerStay(Collider other)
    {
        Dodge(other);
    }
    
    /// <summary>
    /// Sensors and power-ups are ignored. Another car moves the truck one lane down, or up from
    /// lane 0; repeated stay events are throttled by changeDelay.
    /// </summary>
    void Dodge(Collider col)
    {
        if (col.CompareTag("Sensor") || col.gameObject.layer == LayerMask.NameToLayer("PowerUp"))
        {
            return;
        }
        if (col.gameObject.layer == LayerMask.NameToLayer("Car"))
        {
            if (currentTrack != 0)
            {
                ChangeTrack(-1);
            }
            else
            {
                ChangeTrack(1);
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.layer  == LayerMask.NameToLayer("PowerUp"))
        {
            ChestBehaviour chestBehaviour = col.gameObject.GetComponent<ChestBehaviour>();
            // A power-up hit by the truck is discharged as if collected.
            chestBehaviour.DischargeChest();
        }
    }
}
