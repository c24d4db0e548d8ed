/*
 * Pools chest objects so none are created during play. `ChestsContainer` holds inactive, pre-made
 * copies of one prefab split into free and in-use lists. `ChestManager` fills one container per
 * chest type in Awake and routes `GetFree` and `Discharge` by type. `GenerateForMob` picks a type
 * at random by generation mode. Pools never grow: once a type's copies are all handed out,
 * requests return null until `Discharge` returns one. `GetFree` leaves the object inactive.
 */
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Stuff.MathfUtilities;

/// <summary>
/// Fixed-size pool for one chest prefab; a chest moves between the two lists and is never destroyed
/// here.
/// </summary>
public class ChestsContainer
{
    /// <summary>
    /// Free chests, kept inactive and ready to hand out.
    /// </summary>
    public List<GameObject> chestsDischarged = new List<GameObject>();
    /// <summary>
    /// Chests handed out by GetFree and not yet returned through Discharge.
    /// </summary>
    public List<GameObject> chestInUse = new List<GameObject>();

    void AddToContainer(ChestBehaviour chest)
    {
        // Each pooled chest is a fresh copy of the prefab, flagged listOwner and deactivated
        // before being stored as free.
        GameObject chestBuffer = Object.Instantiate(chest.gameObject);
        chestBuffer.GetComponent<ChestBehaviour>().listOwner = true;
        chestBuffer.gameObject.SetActive(false);
        chestsDischarged.Add(chestBuffer);
    }

    public void InstantiateChests(int count, ChestBehaviour chest)
    {
        for (int i = 0; i < count; i++)
            AddToContainer(chest);
    }

    /// <summary>
    /// True while at least one chest is free.
    /// </summary>
    public bool free { get { return chestsDischarged.Count > 0; } }

    public void Discharge(GameObject chest)
    {
        // Moves the chest back to the free list and deactivates it.
        chestsDischarged.Add(chest);
        chestInUse.Remove(chest);
        chest.gameObject.SetActive(false);
    }
    
    public GameObject GetFree()
    {
        if (free)
        {
            // Hands out the oldest free entry and records it as in use; the caller must position
            // and activate it.
            GameObject buffer = chestsDischarged[0];
            chestInUse.Add(buffer);
            chestsDischarged.Remove(buffer);
            return buffer;
        }
        else return null;
    }
}

public class ChestManager : SingletonBehaviour<ChestManager>
{
	public enum ChestGenerationType
	{
		NORMAL,
		PLANE,
        GOLDRUN
	}

    /// <summary>
    /// Must be ordered gold, boost, damage, damage_air, damage_crane, health, MB, drum, matching
    /// the fixed indices in GetPrefab.
    /// </summary>
    public ChestBehaviour[] chestPrefabs;

    /// <summary>
    /// Weighted picker for NORMAL mode; its result index is mapped to a chest type in
    /// GenerateForMob.
    /// </summary>
    public RandomFromFrequencyDistribution ChestGenerator01;
    /// <summary>
    /// Weighted picker for PLANE mode: index 0 gives damage_air, index 1 gives gold.
    /// </summary>
    public RandomFromFrequencyDistribution ChestGeneratorPlane;

    // Chest containers
    public ChestsContainer gold_Container = new ChestsContainer();
    public ChestsContainer boost_Container = new ChestsContainer();
    public ChestsContainer damage_Container = new ChestsContainer();
    public ChestsContainer damage_air_Container = new ChestsContainer();
    public ChestsContainer damage_crane_Container = new ChestsContainer();
    public ChestsContainer health_Container = new ChestsContainer();
    public ChestsContainer mb_Container = new ChestsContainer();
    public ChestsContainer drum_Container = new ChestsContainer();

    void Awake()
    {
        // Pool sizes cap how many chests of a type can exist at once; for example, only one health
        // chest can be out at a time.
        gold_Container.InstantiateChests(30,        GetPrefab(ChestType.gold));
        boost_Container.InstantiateChests(10,       GetPrefab(ChestType.boost));
        damage_Container.InstantiateChests(30,      GetPrefab(ChestType.damage));
        damage_air_Container.InstantiateChests(10,  GetPrefab(ChestType.damage_air));
        damage_crane_Container.InstantiateChests(4, GetPrefab(ChestType.damage_crane));
        health_Container.InstantiateChests(1,       GetPrefab(ChestType.health));
        mb_Container.InstantiateChests(1,           GetPrefab(ChestType.MB));
        drum_Container.InstantiateChests(4,         GetPrefab(ChestType.drum));

        // Weights in index order: damage (configured), gold 0.5, boost 0.02, health (configured).
        // They are read from ResourcesManager once, at Awake.
        ChestGenerator01 = new RandomFromFrequencyDistribution(new float[] { ResourcesManager.DamageChestDistribution, 0.5f, 0.02f, ResourcesManager.HealthPacksDistribution });
        // Plane weights split one unit: PlaneHardness 0.3 gives 0.3 for damage_air and 0.7 for
        // gold.
        ChestGeneratorPlane = new RandomFromFrequencyDistribution(new float[] { ResourcesManager.PlaneHardness, 1- ResourcesManager.PlaneHardness });
    }

    public void Discharge(GameObject chest)
    {
        // Routes by the chest's own chestType; a type not listed here leaves the object untouched.
        switch (chest.GetComponent<ChestBehaviour>().chestType)
        {
            case ChestType.gold:
                gold_Container.Discharge(chest);
                break;
            case ChestType.boost:
                boost_Container.Discharge(chest);
                break;
            case ChestType.damage:
                damage_Container.Discharge(chest);
                break;
            case ChestType.damage_air:
                damage_air_Container.Discharge(chest);
                break;
            case ChestType.damage_crane:
                damage_crane_Container.Discharge(chest);
                break;
            case ChestType.health:
                health_Container.Discharge(chest);
                break;
            case ChestType.MB:
                mb_Container.Discharge(chest);
                break;
            case ChestType.drum:
                drum_Container.Discharge(chest);
                break;

        }
    }

    public GameObject GetFree(ChestType chestType)
    {
        switch (chestType)
        {
            case ChestType.gold:
                return gold_Container.GetFree();
            case ChestType.boost:
                return boost_Container.GetFree();
            case ChestType.damage:
                return damage_Container.GetFree();
            case ChestType.damage_air:
                return damage_air_Container.GetFree();
            case ChestType.damage_crane:
                return damage_crane_Container.GetFree();
            case ChestType.health:
                return health_Container.GetFree();
            case ChestType.MB:
                return mb_Container.GetFree();
            case ChestType.drum:
                return drum_Container.GetFree();
        }
        //Already cover 100% of cases
        return null;
    }

    public GameObject GenerateForMob(bool gold, ChestManager.ChestGenerationType cgType)
    {
        // The gold request skips the random pick entirely.
        if (gold)
            return GetFree(ChestType.gold);
        
        // Gold is the fallback if a picker returns an index not matched below.
        ChestType chestType = ChestType.gold;
        if (cgType == ChestGenerationType.NORMAL)
        {
            switch (ChestGenerator01.value)
            {
                case 0:
                    chestType = ChestType.damage;
                    break;
                case 1:
                    chestType = ChestType.gold;
                    break;
                case 2:
                    chestType = ChestType.boost;
                    break;
                case 3:
                    chestType = ChestType.health;
                    break;
            }
        }
        if (cgType == ChestGenerationType.PLANE)
        {
            switch (ChestGeneratorPlane.value)
            {
                case 0:
                    if(cgType == ChestGenerationType.PLANE)
                        chestType = ChestType.damage_air;
                    break;
                case 1:
                    chestType = ChestType.gold;
                    break;
            }
        }
        if (cgType == ChestGenerationType.GOLDRUN)
        {
            // GOLDRUN mode always yields damage chests.
            chestType = ChestType.damage;
        }

        // Null when the selected type's pool has no free chest.
        return GetFree(chestType);
    }

    /// <summary>
    /// Maps a chest type to its prefab slot; used only to fill the pools in Awake.
    /// </summary>
    ChestBehaviour GetPrefab(ChestType chestType)
    {
        switch (chestType)
        {
            case ChestType.gold:
                return chestPrefabs[0];
            case ChestType.boost:
                return chestPrefabs[1];
            case ChestType.damage:
                return chestPrefabs[2];
            case ChestType.damage_air:
                return chestPrefabs[3];
            case ChestType.damage_crane:
                return chestPrefabs[4];
            case ChestType.health:
                return chestPrefabs[5];
            case ChestType.MB:
                return chestPrefabs[6];
            case ChestType.drum:
                return chestPrefabs[7];
        }
        //Already cover 100% of cases
        return null;
    }

}
