/*
 * Holds inspector-editable prefab settings for vehicles, chests and barriers, plus a pool for
 * reusing spawned copies. Mob wraps its own instantiated copy of a prefab. MobContainer moves each
 * mob between a discharged list and an in-use list as mobs are handed out and returned. ActiveMob
 * groups the pooled pieces of one spawned unit and, on Discharge, returns each piece to its
 * MobManager container.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class Truck
{
    public GameObject truckPrefab;
    public float anchorZOffset;
    public bool trailerAtached;
}

[Serializable]
public class Trailer
{
    public GameObject trailerPrefab;
    public bool dropping;
}

[Serializable]
public class Police
{
    public GameObject policePrefab;
}

[Serializable]
public class Plane
{
    public GameObject planePrefab;
    public Transform chestGeznerationPoint;
}

[Serializable]
public class Boss
{
    public GameObject bossPrefab;
    public Transform chestGenerationPoint;
}

[Serializable]
public class Chest
{
    public GameObject chestPrefab;
    public ChestType chestType;
}

[Serializable]
public class Barrier
{
    public GameObject barrierPrefab;
}

public class Mob
{
    public GameObject GFX;
    public float zOffset;

    public Mob(GameObject GFX, float zOffset)
    {
        // The prefab is cloned here, so each Mob controls its own scene object rather than the
        // prefab asset.
        this.GFX = UnityEngine.Object.Instantiate(GFX);
        this.zOffset = zOffset;
    }

    public void SetActive(bool active)
    {
        GFX.SetActive(active);
    }

    public void Unparent()
    {
        GFX.transform.parent = null;
    }

    public Transform transform
    {
        get
        {
            return GFX.transform;
        }
    }
}

public class MobContainer
{
    public List<Mob> mobsDischarged = new List<Mob>();
    public List<Mob> mobsInUse = new List<Mob>();

    public void AddToContainer(Mob mob)
    {
        // Newly registered mobs start hidden in the discharged list, so GetFree can hand them out.
        mobsDischarged.Add(mob);
        mob.SetActive(false);
    }

    public bool free
    {
        get
        {
            return mobsDischarged.Count > 0;
        }
    }

    public void Discharge(Mob mob)
    {
        // Detaching first means the pooled object no longer follows whatever it was attached to.
        mob.Unparent();
        mobsDischarged.Add(mob);
        mobsInUse.Remove(mob);
        mob.SetActive(false);
    }

    public Mob GetFree(bool active = true)
    {
        if (free)
        {
            // The index is random, so pooled copies come out in no fixed order: with 3 discharged,
            // Range(0, 3) gives 0, 1 or 2, since the int upper bound is exclusive.
            Mob mob = mobsDischarged[UnityEngine.Random.Range(0, mobsDischarged.Count)];
            mobsInUse.Add(mob);
            mobsDischarged.Remove(mob);
            mob.SetActive(active);
            return mob;
        }
        // Returns null when nothing is discharged, so callers must check.
        return null;
    }
}

public class ActiveMob
{
    public Mob truck;
    public Mob trailer;
    public Mob droppingTrailer;
    public Mob police;

    GameObject additionalObject;

    public Transform transform
    {
        get
        {
            // Truck takes priority, then police, then the additional object.
            if (truck != null)
                return truck.transform;
            else if (police != null)
                return police.transform;
            else
                return additionalObject.transform;
        }
    }

    public void Discharge()
    {
        // A truck with either kind of trailer goes back to the semi-truck pool, otherwise to the
        // plain truck pool.
        if (truck != null)
            if (trailer != null || droppingTrailer != null)
                MobManager.instance.semiTrucksContainer.Discharge(truck);
            else
                MobManager.instance.trucksContainer.Discharge(truck);

        if (trailer != null)
            MobManager.instance.trailersContainer.Discharge(trailer);

        if (droppingTrailer != null)
            MobManager.instance.droppingTrailersContainer.Discharge(droppingTrailer);

        if (police != null)
            MobManager.instance.policeContainer.Discharge(police);
        
        // The additional object is destroyed rather than pooled.
        if (additionalObject != null)
            UnityEngine.Object.Destroy(additionalObject);
    }
}
