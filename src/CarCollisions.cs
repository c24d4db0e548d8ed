/*
 * Applies the player car's reactions to collisions. A hit on an object tagged "PoliceCar", or on a
 * collider tagged "przod", "bok", "tyl" or "Chest", can add to PlayerManager.instance.damage, move
 * the car's target lane through carMovement.track, block steering, end turbo, push the car back
 * and spawn sparks. Each hit kind keeps a timestamp, checked against _minTime, so a burst of
 * contacts counts as a single hit. Start scales the side and rear damage from ResourcesManager.
 */
using UnityEngine;

public class CarCollisions : MonoBehaviour {

	/// <summary>
	/// Time.time of the last accepted side, rear and front hit. They start at 0, so hits are
	/// accepted once Time.time passes 0.15.
	/// </summary>
	float _lastSideCollision;
	float _lastRearCollision;
	float _lastFrontCollision;

	/// <summary>
	/// Debounce window in seconds. It is also how long steering stays blocked after a side hit.
	/// </summary>
	float _minTime = 0.15f;

	/// <summary>
	/// Inspector value that Start always overwrites.
	/// </summary>
	public float SideTruckHitDamage = 0.1f;

	public float RearTruckHitDamage = 0.1f;
    public float chestDamage = 0.08f;

	void Start () 
	{
		// SetupChestDamage reads PlayerManager.instance._parametrs, so it runs only on a car with
		// Parametrs and outside the main menu.
		if (GetComponent<Parametrs>() != null && !LevelsManager.IsInMainMenu)
			SetupChestDamage();

		// Example: TruckSideDMG 2 gives 0.2 damage per side hit.
		SideTruckHitDamage = 0.1f * ResourcesManager.TruckSideDMG;
		RearTruckHitDamage = 0.1f * ResourcesManager.TruckRearDMG;
	}

    public void SetupChestDamage()
    {
        // Damage is inversely proportional to resistance. DamageChestDMG 0.4 with damageResistance
        // 4 gives 0.1. A resistance of 0 makes the float division infinite.
        chestDamage = (ResourcesManager.DamageChestDMG )* (1f / PlayerManager.instance._parametrs.damageResistance);
    }

	void OnCollisionEnter(Collision c) 
	{
		if (c.gameObject.tag == "PoliceCar") 
		{
            // The first contact normal decides the hit kind. |x| of at least 0.8 counts as a
            // sideways hit, e.g. (0.9, 0, 0.4). Anything else is handled as a rear hit.
            if (c.contacts[0].normal.x <= -0.8f || c.contacts[0].normal.x >= 0.8f)
            {
                // A side hit is also ignored within 0.15 s of a frontal hit.
                if (Time.time > _lastSideCollision + _minTime && Time.time > _lastFrontCollision + _minTime)
                {
                    // The car is pushed one lane away from the police car. If the player is to its
                    // right, the lane goes up by one.
                    if (this.transform.position.x > c.gameObject.transform.position.x)
                    {
                        PlayerManager.instance.carMovement.track++;
                    }
                    else
                    {
                        PlayerManager.instance.carMovement.track--;
                    }

                    // Steering is blocked only after track is set. The track setter's coroutine
                    // checks _steerBlock before its first yield, so blocking first would cancel
                    // the lane shift.
                    PlayerManager.instance.carMovement.BlockSteeringFor(_minTime );
                    PlayerManager.instance.damage += SideTruckHitDamage;

                    _lastSideCollision = Time.time;
                }
            }
            else
            {
                if (Time.time > _lastRearCollision + _minTime)
                {

                    // Rear damage is quadrupled while turbo is active (turbo > 1).
                    PlayerManager.instance.damage += RearTruckHitDamage * (PlayerManager.instance.carMovement.turbo > 1 ? 4 : 1);
                    // Knock-back happens only while damage is still below 1. pushBlockTime 0.25
                    // pauses CarMovement's forward push so it does not cancel the impulse.
                    if (PlayerManager.instance.damage < 1)
                    {
                        PlayerManager.instance.carMovement.pushBlockTime = 0.25f;
                        // Example: Speed 20 in turbo on lane 2 gives 0.2·20·3.5·1 = 14 backwards.
                        // On any other lane it is ×1.25 = 17.5. The impulse is applied 0.5 below
                        // the centre of mass.
                        GetComponent<Rigidbody>().AddForceAtPosition(0.2f * Vector3.back * PlayerManager.instance.Speed * (PlayerManager.instance.carMovement.turbo > 1f ? 3.5f : 2f) * (PlayerManager.instance.carMovement.track == 2 ? 1f : 1.25f), GetComponent<Rigidbody>().worldCenterOfMass + Vector3.down * 0.5f, ForceMode.Impulse);
                    }

                    PlayerManager.instance.carMovement.EndTurbo();
                    _lastRearCollision = Time.time;
                }
            }
            // Sparks spawn for every contact, even when the hit itself was debounced.
            foreach (ContactPoint cp in c.contacts)
            {
                ParticleManager.instance.CarHitSparkle(cp.point, cp.normal);
            }
        }

        // Switches on the tag of the collider that was hit. This runs after the police-car block
        // for the same collision.
        switch (c.collider.tag)
        {
            case "przod":
                if (Time.time > _lastFrontCollision + _minTime)
                {
                    // Adds 666, far above the damage < 1 checks elsewhere. The impulse is applied
                    // below and to the right of the centre of mass, so it also spins the car.
                    PlayerManager.instance.damage += 666;
                    GetComponent<Rigidbody>().AddForceAtPosition(Vector3.back * PlayerManager.instance.Speed * 3.33f, GetComponent<Rigidbody>().worldCenterOfMass + Vector3.down * 1.5f + Vector3.right, ForceMode.Impulse);
                    _lastFrontCollision = Time.time;
                }
                break;
            case "bok":
                if (Time.time > _lastSideCollision + _minTime && Time.time > _lastFrontCollision + _minTime)
                {
                    // The new lane comes from the obstacle's position, not from the player's lane.
                    // Example: obstacle x 1.25 maps to lane 2, and a player to its right gets lane
                    // 3.
                    int track = CarMovement.XToTrack(c.gameObject.transform.position.x);
                    if (this.transform.position.x > c.gameObject.transform.position.x)
                    {
                        PlayerManager.instance.carMovement.track = track + 1;
                        PlayerManager.instance.carMovement.BlockSteeringFor(_minTime);
                    }
                    else
                    {
                        PlayerManager.instance.carMovement.track = track - 1;
                        PlayerManager.instance.carMovement.BlockSteeringFor(_minTime);
                    }

                    // Damage counts only when the obstacle is on lanes 0 to 3. Outside that range
                    // the hit only shakes the camera.
                    if (track >= 0 && track < 4)
                    {
                        PlayerManager.instance.damage += SideTruckHitDamage;
                    }
                    else
                    {
                        GameplayCameraManager.instance.Shake(0.05f, 2, 0.925f);
                    }

                    _lastSideCollision = Time.time;
                }

                foreach (ContactPoint cp in c.contacts)
                {
                    ParticleManager.instance.CarHitSparkle(cp.point, cp.normal);
                }
                break;
            case "tyl":

                // Same handling as a rear hit on a police car.
                if (Time.time > _lastRearCollision + _minTime)
                {

                    PlayerManager.instance.damage += RearTruckHitDamage * (PlayerManager.instance.carMovement.turbo > 1 ? 4 : 1);
                    if (PlayerManager.instance.damage < 1)
                    {
                        PlayerManager.instance.carMovement.pushBlockTime = 0.25f;
                        GetComponent<Rigidbody>().AddForceAtPosition(0.2f * Vector3.back * PlayerManager.instance.Speed * (PlayerManager.instance.carMovement.turbo > 1f ? 3.5f : 2f) * (PlayerManager.instance.carMovement.track == 2 ? 1f : 1.25f), GetComponent<Rigidbody>().worldCenterOfMass + Vector3.down * 0.5f, ForceMode.Impulse);
                    }

                    PlayerManager.instance.carMovement.EndTurbo();
                    _lastRearCollision = Time.time;
                }
                foreach (ContactPoint cp in c.contacts)
                {
                    ParticleManager.instance.CarHitSparkle(cp.point, cp.normal);
                }
                break;

            // A chest contact only sparkles here, at its first contact point.
            case "Chest":
                ParticleManager.instance.CarHitSparkle(c.contacts[0].point, c.contacts[0].normal);
                break;


        } // switch
	}
	
}
