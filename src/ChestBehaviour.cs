/*
 * Drives one pooled chest pickup on the road. A spawner positions the chest and calls one of the
 * SetUp methods. Each SetUp method resets the Rigidbody and then calls Active, which decides by
 * chance and game state whether the chest is removed straight away. While the chest is alive,
 * Update pushes it along its lane, or for crane and drum chests starts the DetachChest coroutine
 * that lets it fall. Contact with the Car layer runs ApplyEffect, which changes player or
 * GameSettings state by chest type. DischargeChest hands the object back to ChestManager or
 * destroys it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChestBehaviour : MonoBehaviour
{
    /// <summary>
    /// Holds the same System.Random object as WorldManager.rand, so draws here advance the sequence
    /// every other holder of that generator sees.
    /// </summary>
    private System.Random _rand = WorldManager.rand;
    /// <summary>
    /// Set once the detach coroutine has been requested, so Update starts it at most once per
    /// activation. SetUpCrain and SetUpDrum clear it.
    /// </summary>
    private bool detached = false;
    public ChestType chestType;

    public int lane;
    /// <summary>
    /// Shared by every chest. Active copies it into _cranechestWillFall, so changing it later only
    /// affects chests activated afterwards.
    /// </summary>
    public static bool _crane;
    public static bool crane { get { return _crane; }
                          set { _crane = value; } }
    /// <summary>
    /// Per-chest snapshot of crane taken in Active. Only crane and drum chests read it, to decide
    /// whether they detach.
    /// </summary>
    private bool _cranechestWillFall = false;

    /// <summary>
    /// When true the chest belongs to a ChestManager pool and is returned there instead of being
    /// destroyed.
    /// </summary>
    public bool listOwner = false;

    public float speedCoefficient = 0.8f;

    /// <summary>
    /// Decides right after setup whether this chest stays, calling DischargeChest on a losing roll.
    /// Types not listed here are always kept.
    /// </summary>
    public void Active()
    {
        _cranechestWillFall = crane;

        if (chestType == ChestType.damage)
        {
            switch (LevelsManager.currentEndlessLevelId)
            {
                case 0:
                    {
                        // On endless level 0 the two rolls combine. While fewer than 6 games have
                        // been played the removal chance is 0.5 + 0.5 × 0.2 = 0.6, and after that
                        // it is 0.5. Level 1 keeps every damage chest and level 2 removes 30%.
                        if (Random.value < 0.5f)
                            DischargeChest();
                        else if (GameSettings.totalGames < 6 && Random.value < 0.2f)
                            DischargeChest();
                    }
                    break;

                case 1:
                    {
                    }
                    break;

                case 2:
                    {
                        if (Random.value < 0.3f)
                            DischargeChest();
                    }
                    break;
            }

        }
        else if (chestType == ChestType.damage_crane || chestType == ChestType.drum)
        {
            // Without the crane flag these chests are always removed. With it only 20% survive,
            // and those are exactly the ones whose _cranechestWillFall was just set true.
            if (!crane)
                DischargeChest();
            else
            {
                if (Random.value < 0.8f)
                    DischargeChest();
            }
        }
        else if (chestType == ChestType.health)
        {
            // A health chest is removed whenever the stored health count is positive. At zero it
            // survives 60% of the time.
            if (GameSettings.health > 0)
                DischargeChest();
            else if (Random.value < 0.4f)
                DischargeChest();
        }

    }

    void Update()
    {
        // Chests more than 45 units behind the player are discharged. The rest of this Update
        // still runs afterwards.
        if (transform.position.z < SingletonBehaviour<PlayerManager>.instance.player.transform.position.z - 45f)
            DischargeChest();

        Vector3 desiredVelocity;

        if (chestType == ChestType.damage_crane)
        {
                // A falling crane chest detaches once it is nearer ahead of the player than 1.25 ×
                // Speed; at Speed 40 that is 50 units. The activeSelf check keeps StartCoroutine
                // off an inactive object, which Unity does not allow.
                if ( !detached && _cranechestWillFall && transform.position.z < SingletonBehaviour<PlayerManager>.instance.player.transform.position.z + SingletonBehaviour<PlayerManager>.instance.Speed * 1.25f)
                {
                    detached = true;

                    if (gameObject.activeSelf)
                        StartCoroutine(DetachChest());
                }
        }
        else if (chestType == ChestType.drum)
        {
            // Drum chests that will fall detach on their first Update, with no distance check.
            if (!detached && _cranechestWillFall)
            {
                detached = true;
                if (gameObject.activeSelf)
                    StartCoroutine(DetachChest());
            }
        }
        else
        {
            // Other types get a forward acceleration proportional to a speed gap, so they settle
            // where the gap is zero. Lane 2 closes the gap to the player's Speed, scaled by the
            // north factor, and lane 3 also applies the slow-lane factor. Lane -1 gets no push.
            // Any other lane settles where chest plus player z velocity reach 250; a player at 100
            // leaves the chest near 150.
            switch (lane)
            {
                case 2:
                    desiredVelocity = Vector3.forward * (SingletonBehaviour<PlayerManager>.instance.Speed - GetComponent<Rigidbody>().velocity.z) * MobManager.instance.northVelocityMultipler;	
                    break;
                case 3:
                    desiredVelocity = Vector3.forward * (SingletonBehaviour<PlayerManager>.instance.Speed - GetComponent<Rigidbody>().velocity.z) * MobManager.instance.northVelocityMultipler * MobManager.instance.slowLaneMultipler;		
                    break;
                case -1:
                    desiredVelocity = Vector3.zero;
                    break;
                default:
                    desiredVelocity = Vector3.forward * (250.0f - SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Rigidbody>().velocity.z - GetComponent<Rigidbody>().velocity.z);
                    break;

            }

            if (GetComponent<Rigidbody>() != null)
                GetComponent<Rigidbody>().AddForce(desiredVelocity * speedCoefficient, ForceMode.Acceleration);
        }
    }

    /// <summary>
    /// Frees a crane or drum chest to fall. It waits at least 0.5 s (no wait for drums) and keeps
    /// waiting while any mob is alive, checking each physics step. It then lifts all constraints
    /// and turns gravity on.
    /// </summary>
    IEnumerator DetachChest()
    {
        float starttime = Time.time;
        Vector3 randomvect = Random.onUnitSphere;
        float delay = 0.5f;
        if (chestType == ChestType.drum)
        {
            delay = 0.0f;
        }

        while (Time.time < (starttime + delay) || MobManager.instance.mobCount > 0)
        {
            yield return new WaitForFixedUpdate();
        }
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        GetComponent<Rigidbody>().useGravity = true;
        if (chestType == ChestType.damage_crane)
        {
            // The 1.8 s tumble window counts from the coroutine's start. A chest that waited
            // longer than that for mobs to clear gets no spin. Otherwise it gets a fixed
            // random-axis torque each physics step.
            while (Time.time < (starttime + 1.8f))
            {
                GetComponent<Rigidbody>().AddTorque(randomvect * 1.25f, ForceMode.Acceleration);
                yield return new WaitForFixedUpdate();
            }
        }

        if (chestType == ChestType.drum)
        {
            // Drums are shoved toward x = 0 with a 500 acceleration applied for one step: left
            // when right of centre, right otherwise.
            if (transform.position.x > 0)
            {
                GetComponent<Rigidbody>().AddForce(500.0f * Vector3.left, ForceMode.Acceleration);
            }
            else
            {
                GetComponent<Rigidbody>().AddForce(500.0f * Vector3.right, ForceMode.Acceleration);
            }
        }

        yield break;  
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// The activeSelf guard makes a call on an already inactive chest do nothing.
    /// </summary>
    public void DischargeChest()
    {
        if (!gameObject.activeSelf)
            return;

        if (listOwner == true)
            SingletonBehaviour<ChestManager>.instance.Discharge(gameObject);
        else
            Destroy(gameObject);
    }

    /// <summary>
    /// Applies the pickup to the player. Both OnTriggerEnter and OnCollisionEnter call this on
    /// Car-layer contact. Most cases then discharge the chest. A shielded hit on a damage or
    /// damage_air chest leaves it in place, and a damage_crane chest is never discharged here.
    /// </summary>
    void ApplyEffect()
    {
        switch (chestType)
        {
            case ChestType.MB:
                // Two separate draws. About 1 in 1000 sets phantom; otherwise an odd second draw
                // unlocks likeASir and an even one unlocks tooth, roughly half each. The result is
                // saved at once.
                if (_rand.Next() % 1000 == 0)
                    GameSettings.phantom = 1;
                else if (_rand.Next() % 2 == 1)
                {
                    GameSettings.likeASir = 1;
                    GameSettings.likeASirON = 1;
                }
                else
                {
                    GameSettings.tooth = 1;
                    GameSettings.toothON = 1;
                }
                GameSettings.saveMyster();
                DischargeChest();
                break;
            case ChestType.explosive:
                DischargeChest();
                break;
            case ChestType.health:
                // Health sets damage to a negative value rather than subtracting from it, and only
                // when damage is above 0.001. With damageResistance 2 it becomes −1.05 / 2 =
                // −0.525. The stored health count rises on every pickup.
                if (SingletonBehaviour<PlayerManager>.instance.damage > 0.001f)
                    SingletonBehaviour<PlayerManager>.instance.damage = -(1f + 0.05f) / SingletonBehaviour<PlayerManager>.instance._parametrs.damageResistance;
                GameSettings.health++;
                DischargeChest();
                break;
            case ChestType.boost:
                SingletonBehaviour<PlayerManager>.instance.allerter.GetComponent<Allerts>().nitroAllert();
                SingletonBehaviour<PlayerManager>.instance.Nitro.addNitro(1);

                DischargeChest();
                break;
            case ChestType.gold:
                SingletonBehaviour<PlayerManager>.instance.allerter.GetComponent<Allerts>().goldAllert();
                PlayerManager.Score.AddChestScore(1);
                DischargeChest();
                break;
            case ChestType.damage:
                // With an active shield the hit is ignored and the chest stays. Otherwise the car
                // gets the light sideways shove and damage rises by 1.33 × chestDamage.
                if (SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>() && SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>().shield.shieldOn)
                {
                }
                else
                {
                    Shake(false);

                    SingletonBehaviour<PlayerManager>.instance.allerter.GetComponent<Allerts>().damageAllert();
                    SingletonBehaviour<PlayerManager>.instance.damage += SingletonBehaviour<PlayerManager>.instance.carCollisions.chestDamage * 1.33f;

                    DischargeChest();
                }
                break;
            case ChestType.damage_air:
                // Air chests use the heavy shove and double chestDamage.
                if (SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>() && SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>().shield.shieldOn)
                {
                }
                else
                {
                    Shake(true);
                    SingletonBehaviour<PlayerManager>.instance.allerter.GetComponent<Allerts>().damageAllert();
                    SingletonBehaviour<PlayerManager>.instance.damage += SingletonBehaviour<PlayerManager>.instance.carCollisions.chestDamage * 2;
                    DischargeChest();
                }
                break;
            case ChestType.damage_crane:
                // Crane chests use the heavy shove and plain chestDamage, but stay in the world
                // after the hit.
                if (SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>() && SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>().shield.shieldOn)
                {
                }
                else
                {
                    Shake(true);
                    SingletonBehaviour<PlayerManager>.instance.allerter.GetComponent<Allerts>().damageAllert();
                    SingletonBehaviour<PlayerManager>.instance.damage += SingletonBehaviour<PlayerManager>.instance.carCollisions.chestDamage * 1;
                }
                break;

            // Any other chest type only logs an error and keeps the chest.
            default:
                Debug.LogError("e, e, e! szynek");
                break;
        }

        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Car"))
        {
            ApplyEffect();
        }
    }

    /// <summary>
    /// Setup for a chest held in place with all Rigidbody motion frozen; Active may then remove it
    /// at once.
    /// </summary>
    public void SetUpStacionary()
    {
        SetUpStacionaryBase();
        Active();
    }

    /// <summary>
    /// Same setup without the Active roll, so every chest placed this way stays; the gold run uses
    /// it. Velocities are cleared before WakeUp so a reused pooled body starts at rest.
    /// </summary>
    public void SetUpStacionaryBase()
    {
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        gameObject.SetActive(true);
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().WakeUp();

        if (GetComponent<Kurvature>())
            GetComponent<Kurvature>().Kurve();
    }

    /// <summary>
    /// Copies the parent's world position and rotation by parenting, zeroing the local pose and
    /// unparenting, so the chest does not follow the parent later. Gravity stays off and
    /// constraints frozen until DetachChest releases them. The detach flags are cleared before
    /// Active sets whether this chest will fall.
    /// </summary>
    public void SetUpCrain(Transform parent)
    {
        
        gameObject.SetActive(true);
        detached = false;
        _cranechestWillFall = false;

        
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        transform.parent = parent;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.parent = null;

        if (GetComponent<Kurvature>() != null)
            GetComponent<Kurvature>().Kurve();

        Active();
    }

    /// <summary>
    /// Setup for a free-moving chest: no constraints and no parent. Velocities are cleared so a
    /// reused pool object carries no old motion.
    /// </summary>
    public void SetUpDynamic()
    {
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        gameObject.SetActive(true);
        transform.parent = null;

        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().WakeUp();

        if (GetComponent<Kurvature>())
            GetComponent<Kurvature>().Kurve();

        Active();
    }

    /// <summary>
    /// Same sequence as SetUpCrain. The drum behaviour comes from chestType in Update and
    /// DetachChest.
    /// </summary>
    public void SetUpDrum(Transform parent)
    {

        gameObject.SetActive(true);
        detached = false;
        _cranechestWillFall = false;


        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        transform.parent = parent;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.parent = null;

        if (GetComponent<Kurvature>() != null)
            GetComponent<Kurvature>().Kurve();

        Active();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Car"))
        {
            ApplyEffect();
        }

        // An air chest shakes the camera on any collision, whatever it hits.
        if (chestType == ChestType.damage_air)
            GameplayCameraManager.instance.Shake(0.0135f, 5, 0.6f);
    }

    /// <summary>
    /// Pushes the car sideways away from the chest: right when the chest is left of the car.
    /// Duration is 1.5 s (2 s when plane is true) plus 1.5 × (1 − handling / 10). With handling 6 a
    /// light hit lasts 1.5 + 0.6 = 2.1 s. Force is 4, or 9 for plane hits.
    /// </summary>
    void Shake(bool plane = false)
    {
        bool right = transform.position.x < SingletonBehaviour<PlayerManager>.instance.player.transform.position.x;
        float pos = right ? SingletonBehaviour<PlayerManager>.instance.player.transform.position.x - 1f : SingletonBehaviour<PlayerManager>.instance.player.transform.position.x + 1f;
        pos *= (float)(WorldManager.rand.NextDouble() / 4 + 0.75);
        float time = plane ? 2f : 1.5f;
        time += 1.5f * (1f - SingletonBehaviour<PlayerManager>.instance._parametrs.handling / 10f);

        float force = plane ? 9f : 4f;

        // The three writes replace any push already set on extraforce.
        SingletonBehaviour<PlayerManager>.instance.carMovement.extraforce.force = (right ? force : -force) * Vector3.right;
        SingletonBehaviour<PlayerManager>.instance.carMovement.extraforce.forceTime = time;
        SingletonBehaviour<PlayerManager>.instance.carMovement.extraforce.currentTime = time;
    }
}
