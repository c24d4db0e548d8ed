/*
 * Spawns and recycles road traffic, police, bosses and chest patterns, switching behaviour by
 * GenerationMode. Awake fills pools of truck, trailer and police Mobs. Each Update moves toward
 * targetGenerationMode through ChangeMode, runs the generators for the current mode, resets
 * traffic speed from the player's speed, and discharges mobs that fell behind. Per-lane timers
 * indexed 0 to 3 pace spawns, and lanes 0 and 1 face the other way. Gold run and pursuit share
 * generationTime, _lastChest and _chestInterval, and several flags stop one-off spawns from
 * repeating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MobManager : MonoBehaviour
{
    // Fields to setup
    public MobContainer trucksContainer;
	public MobContainer trailersContainer;
    /// <summary>
    /// Unlike the other containers this one is not recreated in Awake, so it keeps its
    /// field-initialised instance.
    /// </summary>
    public MobContainer semiTrucksContainer = new MobContainer();
    public MobContainer droppingTrailersContainer;
    public MobContainer policeContainer;
    public GameObject pursuitPolicePrefab;
    public GameObject chopperPrefab;
    public GameObject thiefTruckPrefab;
    public GameObject TatianaPrefab;
    public GameObject GoldRunTruck;
    /// <summary>
    /// Source entries for the pools; Awake turns each into pooled Mobs.
    /// </summary>
    public Truck[] trucks;
    public Trailer[] trailers;
    public Plane[] planes;
    public Police[] policeCars;
    // minion object data
    public List<ActiveMob> MobBinder = new List<ActiveMob>();
    // obstacle supgeneration
    public int obstacleGenerationType = 1;
    /// <summary>
    /// Spawns left before the current pattern can be given a new length.
    /// </summary>
    private int obstacleRepeater = 0;
    /// <summary>
    /// The open lane of pattern 3. It moves one lane sideways each time that pattern's count runs
    /// out.
    /// </summary>
    private int obstacleState = 0;
    /// <summary>
    /// Pattern 4 toggles between blocking the two middle lanes (true) and the two outer lanes.
    /// </summary>
    private bool obstacleBool = true;
    /// logic
    public GenerationMode targetGenerationMode = GenerationMode.NormalTrucks;
	private GenerationMode _mode = GenerationMode.NormalTrucks;
    public GenerationMode currentGenerationMode { get { return _mode; } }
    public bool generationOn = true;
    /// <summary>
    /// Set for the scene named level02, where roadside chest rows can be longer.
    /// </summary>
    private bool secondLevel;
    private bool _bossSpawned;
    [HideInInspector]
    public bool _pursuitSpawned = false;
    [HideInInspector]
    public bool _goldRunSpawned = false;
    [HideInInspector]
    public bool _isGenerationFinish = false;

    /// <summary>
    /// Counts finished approaches to the gold-run truck.
    /// </summary>
    private int _GoldRunTries = 0;

    // fields
    private List<ActiveMob> _mobs = new List<ActiveMob>();
    /// <summary>
    /// Collects mobs to remove so _mobs is not changed while it is being enumerated.
    /// </summary>
    private List<ActiveMob> _toRemove = new List<ActiveMob>();
    #region Stationary Chests Generation
    /// <summary>
    /// Spawn distance ahead of the player for trucks, police and roadside chests.
    /// </summary>
    public float spawnOffset = 200f; // when minion spawn
    public float despawnOffset = 15f; // when he despawn
    public float spawnChestOffset = 3;
    /// <summary>
    /// Gap between chest spawns. Roadside chests reset it to 1.75–2.25 s; the gold run and pursuit
    /// set their own values.
    /// </summary>
    private float _chestInterval = 2f;
    public int chestCount = 0;
    #endregion

    // generation offsets lalka
    [HideInInspector]
    public float offsetBetweenSpawns = 130f;
    /// <summary>
    /// Per-side speed factors read by LaneMultipler. ChangeMode overwrites the north one.
    /// </summary>
    public float northVelocityMultipler = 0.5f;
    public float southVelocityMultipler = 0.5f;
	public float slowLaneMultipler = 0.7f;
	/// <summary>
	/// Scales every truck spawn interval. NormalTrucks sets it to 2 and DroppingTrucks to 1; other
	/// modes keep the last value.
	/// </summary>
	public float floatGenerationOffsetMultipler = 1f;
    #region private lalka
    private System.Random _rand = WorldManager.rand;
    /// <summary>
    /// Number of live mobs in _mobs. ChestBehaviour.DetachChest waits for it to reach 0, and the
    /// boss modes only begin at 0.
    /// </summary>
    public int mobCount = 0;
    /// <summary>
    /// Indexed by lane 0 to 3: when the last mob spawned there, and how long to wait before the
    /// next.
    /// </summary>
    private float[] _lastTruckTime;
    private float[] _truckInterval;
    private float _lastChest; // stationary chests
    /// <summary>
    /// While true, pursuit chests follow a sine path; while false they line up at one x.
    /// </summary>
    private bool sinBool = true;
    /// <summary>
    /// Set when RandomSin may be started again.
    /// </summary>
    private bool sinChange = true;
    [HideInInspector]
    public float sinTime;
    #endregion
    #region singleton
    /// <summary>
    /// Set in Awake, so the last MobManager to wake is the one returned.
    /// </summary>
    static MobManager _instance;
    public static MobManager instance
    {
        get { return _instance; }
    }
    #endregion 
    /// <summary>
    /// Pools are built before _instance is published. The per-lane arrays are created here and get
    /// random start intervals in Start.
    /// </summary>
    void Awake()
    {
        trucksContainer = new MobContainer();
        trailersContainer = new MobContainer();
        droppingTrailersContainer = new MobContainer();
        policeContainer = new MobContainer();
        ConverTruksAndTrailsToOneList();
        PoliceInit();
        _instance = this;
        _lastTruckTime = new float[4];
        _truckInterval = new float[4];
        if (Application.loadedLevelName == "level02") {
            secondLevel = true;
        }
    }

    // converts trucks and trailers into instakiated objects
    void ConverTruksAndTrailsToOneList()
    {
        // Each truck or trailer type gets three pooled copies.
        int nPrealloc = 3;
        foreach (var truck in trucks)
        {
			// Trucks that pull a trailer go to semiTrucksContainer and the rest to
			// trucksContainer. Trailers are split into normal and dropping pools the same way.
			if (truck.trailerAtached) {
				for (int i = 0; i < nPrealloc; i++) {
					semiTrucksContainer.AddToContainer (new Mob (truck.truckPrefab, truck.anchorZOffset));
				}
			} else {
				for (int i = 0; i < nPrealloc; i++) {
					trucksContainer.AddToContainer (new Mob (truck.truckPrefab, truck.anchorZOffset));
				}
			}
        }
        foreach (var trailer in trailers)
        {
            if (!trailer.dropping)
            {
                for (int i = 0; i < nPrealloc; i++)
                {
					trailersContainer.AddToContainer(new Mob(trailer.trailerPrefab, 0));
                }
            }
            else
            {
                for (int i = 0; i < nPrealloc; i++)
                {
                    droppingTrailersContainer.AddToContainer(new Mob(trailer.trailerPrefab, 0));
                }
            }
        }
    }
    void PoliceInit()
    {
        foreach (var policeCar in policeCars)
        {
            // Police get one pooled car per entry.
            policeContainer.AddToContainer(new Mob(policeCar.policePrefab, 0));
        }
    }

    // debug
    IEnumerator DebugMobCount()
    {
        while (true)
        {
            yield return new WaitForSeconds(2);
        }
    }
    
	void Start () {
        // The first spawn in each lane comes after a random 0–1 s.
        for (int i = 0; i < 4; i++) {
            _truckInterval[i] = (float)WorldManager.rand.NextDouble();
        }
        StartCoroutine(DebugMobCount());
    }
    PoliceMovement[] pursuitPoliceContainer;

    /// <summary>
    /// Pushes every mob back by despawnOffset + 1000 so the next Update removal pass discharges it.
    /// The removal test reduces to mob z &lt; player z + 950, so this catches any mob less than 950
    /// units ahead.
    /// </summary>
    public void RemoveAllMobs()
    {
        foreach (var mob in _mobs)
        {
           mob.transform.position -= Vector3.forward*(despawnOffset+1000);
        }
    }

    // splits chests and ideal vehicles to different lanes
    void Update() {
        // ChangeMode can leave _mode at Nothing until the road is clear, so this check runs again
        // each frame.
        if (currentGenerationMode != targetGenerationMode) {
            ChangeMode();
        }
        switch (currentGenerationMode) {
            case GenerationMode.NormalTrucks:
                floatGenerationOffsetMultipler = 2f;
                GenerateStationaryChests();
                GenerateSouthTrucks(true);
                GenerateNorthTrucks(true);
                break;
            case GenerationMode.NormalTrucksFreeLane:
                GenerateSouthTrucks(true);
                GenerateNorthTrucks(true, false, true);
                break;
            case GenerationMode.DroppingTrucks:
                floatGenerationOffsetMultipler = 1f;
                GenerateSouthTrucks(false);
                GenerateNorthTrucks(true, true);
                break;
            case GenerationMode.PolicePatrol:
                GenerateTestPolice();
                break;
            case GenerationMode.Pursuit:
                GeneratePursuit();
                break;
            case GenerationMode.ThiefTruck:
                GeneratePursuit();
                GenerateThiefTruck();
                break;
            case GenerationMode.GoldRun:
                GenerateGoldRun();
                break;
            // Plane and Chopper spawn their boss once. _bossSpawned stays set until
            // TheBossHasJustDied.
            case GenerationMode.Plane:
            case GenerationMode.Chopper:
                if (!_bossSpawned) {
                    GenerateSuperBoss();
                    _bossSpawned = true;
                }
                break;
            case GenerationMode.BossTruck:
                break;
            case GenerationMode.Nothing:
                break;
            default:
                break;
        }

        // Speeds are reapplied every frame so traffic follows the player's current speed.
        UpdateSpeed();
        // remove passed trucks
        if (mobCount > 0)
        {
            foreach (var mob in _mobs)
            {
				// Mobs more than despawnOffset + 50 units behind the player are discharged, 65
				// units with the default offset.
				if (mob.transform.position.z < PlayerManager.instance.player.transform.position.z - despawnOffset - 50f)
                {
                    mob.Discharge();
                    _toRemove.Add(mob);
                }
            }
            foreach (var mob in _toRemove)
            {
                _mobs.Remove(mob);
                // The lane count is lowered for the lane the mob is in now, worked out from its x.
                _lanePopulation[CarMovement.XToTrack(mob.transform.position.x)]--;
                mobCount--;
            }
            _toRemove.Clear();
        }
    } 
    
    // multiply by 0.01 bc we need it in meters/sec
    // 60 = ktm_old
    // 38f = ktm
	private float speedPlayerScale() {
        // Speed 200 gives 200 × 0.01 + 38 = 40.
        return PlayerManager.instance.Speed * 0.01f + 38f;
    }

    /// <summary>
    /// Sets each non-police mob's MoveItForward velocity to the scaled player speed times the
    /// factor of the lane its x is in.
    /// </summary>
    void UpdateSpeed() {
        foreach (var mob in _mobs) {
            if (mob.police != null) {
                continue;
            }
            mob.transform.gameObject.GetComponent<MoveItForward>().velocity = speedPlayerScale() * LaneMultipler(CarMovement.XToTrack(mob.transform.position.x));
        }
    }

    // this fucking shitcode should do smoots transition changes
    void ChangeMode() {
        // Runs each frame while the requested mode differs. Every branch sets the north factor,
        // pushes it to live mobs, then sets freezeVelocity on all of them, police included.
        switch (targetGenerationMode) {
            // Boss and gold-run modes only switch once no mobs remain. Until then _mode is
            // Nothing, which spawns no traffic, so the road empties and a later call completes the
            // switch.
            case GenerationMode.BossTruck:
            case GenerationMode.Plane:
            case GenerationMode.GoldRun:
                // they should stop
                northVelocityMultipler = 0.7f;
                UpdateSpeed();
                foreach (var mob in _mobs) {
                    if (mob.police != null) {
                        mob.transform.gameObject.GetComponent<PoliceMovement>().freezeVelocity = true;
                    } else {
                        mob.transform.gameObject.GetComponent<MoveItForward>().freezeVelocity = true;
                    }
                }
                if (mobCount == 0) {
                    _mode = targetGenerationMode;
                } else {
                    _mode = GenerationMode.Nothing;
                }
                break;
            case GenerationMode.DroppingTrucks:
                // they should go slowly
                northVelocityMultipler = 0.666f; //5/7.5f;
                UpdateSpeed();
                foreach (var mob in _mobs) {
                    if (mob.police != null) {
                        mob.transform.gameObject.GetComponent<PoliceMovement>().freezeVelocity = true;
                    } else {
                        mob.transform.gameObject.GetComponent<MoveItForward>().freezeVelocity = true;
                    }
                }
                // then they gonna accelerate to that speed
                northVelocityMultipler = 0.85f;// 8f / 7.5f;
                UpdateSpeed();
                // adjust the time to generate things
                _truckInterval[2] = 1f * offsetBetweenSpawns / (speedPlayerScale() * LaneMultipler(2));
                _truckInterval[3] = 1f * offsetBetweenSpawns / (speedPlayerScale() * LaneMultipler(3));
                _mode = targetGenerationMode;
                break;
            case GenerationMode.PolicePatrol:
                // they should go slowly
                northVelocityMultipler = 0.666f; //5/7.5f;
                UpdateSpeed();
                foreach (var mob in _mobs) {
                    if (mob.police != null) {
                        mob.transform.gameObject.GetComponent<PoliceMovement>().freezeVelocity = true;
                        continue;
                    }
                    mob.transform.gameObject.GetComponent<MoveItForward>().freezeVelocity = true;
                }
                northVelocityMultipler = 0.85f;// 8f / 7.5f;
                UpdateSpeed();
                _truckInterval[2] = 1f * offsetBetweenSpawns / (speedPlayerScale() * LaneMultipler(2));
                _truckInterval[3] = 1f * offsetBetweenSpawns / (speedPlayerScale() * LaneMultipler(3));
                _mode = targetGenerationMode;
                break;
            default:
                // they should go slowly
                northVelocityMultipler = 0.666f; //5/7.5f;
                UpdateSpeed();
                foreach (var mob in _mobs) {
                    if (mob.police != null)
                    {
                        mob.transform.gameObject.GetComponent<PoliceMovement>().freezeVelocity = true;
                    }
                    else
                    {
                        mob.transform.gameObject.GetComponent<MoveItForward>().freezeVelocity = true;
                    }
                }
                // then they gonna accelerate to that speed
                northVelocityMultipler = 0.75f; // 6.5f / 7.5f;
                UpdateSpeed();
                // adjust the time to generate things
                _truckInterval[2] = 2.5f * offsetBetweenSpawns / (speedPlayerScale() * LaneMultipler(2));
                _truckInterval[3] = 2.5f * offsetBetweenSpawns / (speedPlayerScale() * LaneMultipler(3));
                // change mode
                _mode = targetGenerationMode;
                break;
        }
    }

    /// <summary>
    /// Lanes 0 and 1 carry oncoming traffic. Lane 0 gets trailers half the time, and in faster mode
    /// an interval factor of 0.2 to 0.53, so it spawns often. Lane 1 gets trailers 30% of the time
    /// with factor 6.2 or 4.65, so it stays sparse.
    /// </summary>
    void GenerateSouthTrucks(bool faster = false) // such fucking mess here, screw me
    {
		if (generationOn) {
			// first track trucks
			if (Time.time > _truckInterval [0] + _lastTruckTime [0]) {
				// trailers appear a little more often
				bool trailer = _rand.NextDouble () < 0.5f ? true : false;
				var g = _rand.NextDouble () / 3d ;
				AddTruck (0, trailer, false, (float)(faster ? (g+0.2f) : 1d));
			}
			if (Time.time > _truckInterval [1] + _lastTruckTime [1]) {
				// trailers not often
				bool trailer = _rand.NextDouble () < 0.3f ? true : false;
				AddTruck (1, trailer, false, faster ? 6.2f : 4.65f);
			}
		}
    }
    /// <summary>
    /// Lanes 2 and 3 carry same-direction traffic, and trailer rigs get twice the interval. In
    /// dropping mode lane 2 always follows the trailers argument with dropping trailers and lane 3
    /// gets nothing. freeOneLane also leaves lane 3 empty.
    /// </summary>
    void GenerateNorthTrucks(bool trailers, bool dropping = false, bool freeOneLane = false)
    {
		if (generationOn) {
			// third track trucks
			if (Time.time > _truckInterval [2] + _lastTruckTime [2]) {
				// this for passed levels where trailers screws you up
				if (dropping) {
					float firstMultipler = trailers ? 2f : 1f;
					AddTruck (2, trailers, true, firstMultipler);
				} else {
					bool trailer = _rand.NextDouble () < 0.3f ? true : false;
					float firstMultipler = trailer ? 2f : 1f;
					AddTruck (2, trailer, false, firstMultipler);
				}
			}
			// fourth track trucks
			if (!freeOneLane && Time.time > _truckInterval [3] + _lastTruckTime [3] && !dropping) {
				// trailers appear a little more often
				bool trailer = _rand.NextDouble () < 0.5f ? true : false;
				float fourthMultipler = trailer ? 2f : 1f;
				AddTruck (3, trailer, false, fourthMultipler);
			}
		}
    }
    // TEST
    void GenerateTestPolice()
    {
		// Police share the truck timers for lanes 2 and 3.
		if (generationOn) {
			// third track trucks
			if (Time.time > _truckInterval [2] + _lastTruckTime [2]) {
				AddPolice (2);
			}
			// fourth track trucks
			if (Time.time > _truckInterval [3] + _lastTruckTime [3]) {
				AddPolice (3);
			}
		}
    }
    /// <summary>
    /// Every 1.75 to 2.25 s puts a row on one roadside, each choice half the time: gold on the left
    /// (side −1) or boost on the right. AddStationaryChest starts at 1, so a count of c gives c − 1
    /// chests. Normally that is 0 to 6 gold or 0 to 1 boost; on level02 it is 0 to 13 gold or 0 to
    /// 3 boost.
    /// </summary>
    void GenerateStationaryChests()
    {
        if (Time.time > _lastChest + _chestInterval)
        {
            if(_rand.NextDouble() > 0.5)
            {
				if (secondLevel) {
					AddStationaryChest (ChestType.gold, -1, (_rand.Next () % 15));
				} else {
                    AddStationaryChest(ChestType.gold, -1, (_rand.Next() % 8));
                }
            }
            else
            {
                if (secondLevel) {
                    AddStationaryChest(ChestType.boost, 1, (_rand.Next() % 5));
                } else {
                    AddStationaryChest(ChestType.boost, 1, (_rand.Next() % 3));
                }
			}
            _lastChest = Time.time;
            _chestInterval = (float)(_rand.NextDouble()* 0.5 + 1.75);
        }
    }
    /// <summary>
    /// Spawns the plane or chopper 100 units behind the player at x = 0 and y = 0.
    /// </summary>
    void GenerateSuperBoss()
	{
		if(!_bossSpawned)
		{
            if (currentGenerationMode == GenerationMode.Plane)
            {
				Instantiate(planes[0].planePrefab, (PlayerManager.instance.player.transform.position.z - 100) * Vector3.forward, Quaternion.identity);
			}

            if (currentGenerationMode == GenerationMode.Chopper)
            {
                Instantiate(chopperPrefab, (PlayerManager.instance.player.transform.position.z - 100) * Vector3.forward, Quaternion.identity);
            }

		}
	}

    /// <summary>
    /// Runs the gold-run event. For 40 s it places obstacle patterns ahead of the player, then
    /// spawns a gold truck whose speed is set each frame from its gap to the car.
    /// </summary>
    void GenerateGoldRun()
    {
        // While the player is dead, generationTime moves forward by the frame time, so the 40 s
        // window and the 37 s truck timer pause.
        if (PlayerManager.instance.carMovement.death)
        {
            generationTime += Time.deltaTime;
            return;
        }
        // First call only: starts the event timer and the chest clock.
        if (!_goldRunSpawned)
        {
            _lastChest = Time.time;
            _goldRunSpawned = true;
            _isGenerationFinish = false;
            generationTime = Time.timeSinceLevelLoad;
        }
        if ((Time.timeSinceLevelLoad - generationTime < 40) && Time.time > _lastChest + _chestInterval)
        {
            GameObject gold;
            // Pattern rows are placed 160 units ahead of the player at chest height.
            Vector3 chestPosition = Vector3.forward * (160 + PlayerManager.instance.player.transform.position.z) + Vector3.up * 0.675f;
            
            // 1 - straight
            // 2 - jumps        
            // 3 - straight rotated
            // 4 - barricade
            if (obstacleRepeater <= 0)
            {
                // A finished pattern gets a new length: 4 for straight, 5 for pairs, 1–3 for
                // open-lane rows, 2–4 for barricades. Random.Range excludes its int maximum.
                switch (obstacleGenerationType)
                {
                    case 1:
                        obstacleRepeater = 4;
                        break;
                    case 2:
                        obstacleRepeater = 5;
                        break;
                    case 3:
                        obstacleRepeater = UnityEngine.Random.Range(1, 4) ;
                        break;
                    case 4:
                        obstacleRepeater = UnityEngine.Random.Range(2, 5);
                        break;
                    default:
                        break;
                }
            }
            // On a 10% chance per spawn, or when type is 0, a new type 1–4 is picked. This happens
            // after the length was set, so a switched type keeps the old type's count.
            if (UnityEngine.Random.value <= 0.1f || obstacleGenerationType == 0)
            {
                obstacleGenerationType = UnityEngine.Random.Range(1, 5);
            }
               
            switch (obstacleGenerationType)
            {
                // straight
                case 1:
                    
                    // Straight places nothing and just leaves a 1 s gap. When its count runs out
                    // it sets type 0 to force a new pick.
                    obstacleRepeater -= 1;
                    _chestInterval = 1f;
                    if(obstacleRepeater <= 0)
                    {
                        obstacleGenerationType = 0;
                    }
                    break;
                // jumps
                case 2:
                    // obstacleRepeater % 2 picks lanes 0 and 2 or lanes 1 and 3. It flips each
                    // spawn as the count drops, giving a zig-zag.
                    int roundness = obstacleRepeater % 2;
                    _chestInterval = 1f;
                    for (int i = 0; i < 4; i += 2)
                    {
                        chestPosition.x = CarMovement.TrackToX(i + roundness);
                        // Random.Range(-1, 2) yields −1, 0 or 1, so x shifts by up to half a unit.
                        // z offsets add up across the loop because chestPosition is reused.
                        chestPosition.x += UnityEngine.Random.Range(-1, 2) * 0.5f;
                        chestPosition.z += UnityEngine.Random.Range(-20f, 20f);
                        gold = SingletonBehaviour<ChestManager>.instance.damage_Container.GetFree();
                        gold.transform.position = chestPosition;
                        gold.GetComponent<ChestBehaviour>().SetUpStacionaryBase();
                        gold.transform.rotation = Quaternion.Euler(0f, UnityEngine.Random.Range(0f, 360f), 0f);
                        gold.SetActive(true);
                    }
                    obstacleRepeater -= 1;
                    break;
                case 3:
                    _chestInterval = 1f;
                        for (int i = 0; i < 4; i++)
                        {
                            // The open lane stays free; the other three lanes get damage chests.
                            if (i == obstacleState)
                            {
                                continue;
                            }
                            chestPosition.x = CarMovement.TrackToX(i);
                            chestPosition.x += UnityEngine.Random.Range(-1, 2) * 0.5f;
                            chestPosition.z += UnityEngine.Random.Range(-20f, 20f);
                            gold = SingletonBehaviour<ChestManager>.instance.damage_Container.GetFree();
                            gold.transform.position = chestPosition;
                            gold.GetComponent<ChestBehaviour>().SetUpStacionaryBase();
                            gold.transform.rotation = Quaternion.Euler(0f, UnityEngine.Random.Range(0f, 360f), 0f);
                            gold.SetActive(true);
                        }
                        obstacleRepeater -= 1;
                    
                    // The gap then moves one lane: 0 goes to 1 and 3 goes to 2, while 1 or 2 go to
                    // either neighbour with equal chance.
                    if (obstacleRepeater <= 0)
                    {
                        if (obstacleState == 0)
                        {
                            obstacleState = 1;
                        } else if (obstacleState == 1)
                        {
                            obstacleState = UnityEngine.Random.value >= 0.5f ? 0 : 2;
                        } else if (obstacleState == 2)
                        {
                            obstacleState = UnityEngine.Random.value >= 0.5f ? 1 : 3;
                        } else
                        {
                            obstacleState = 2;
                        }
                    }
                    break;

                case 4:
                    _chestInterval = 0.8f;
                        for (int i = 0; i < 2; i++)
                        {
                        // obstacleBool true blocks lanes 1 and 2, and false blocks lanes 0 and 3.
                        if (obstacleBool)
                        {
                            chestPosition.x = CarMovement.TrackToX(i + 1);
                        } else
                        {
                            chestPosition.x = CarMovement.TrackToX(i == 1 ? 3 : 0);
                        }
                            chestPosition.x += UnityEngine.Random.Range(-1, 2) * 0.5f;
                            chestPosition.z += UnityEngine.Random.Range(-25f, 25f);
                            gold = SingletonBehaviour<ChestManager>.instance.damage_Container.GetFree();
                            gold.transform.position = chestPosition;
                            gold.GetComponent<ChestBehaviour>().SetUpStacionaryBase();
                            gold.transform.rotation = Quaternion.Euler(0f, UnityEngine.Random.Range(0f, 360f), 0f);
                            gold.SetActive(true);
                        }
                        obstacleRepeater -= 1;
                        if(obstacleRepeater <= 0)
                        {
                            obstacleBool = !obstacleBool;
                        }
                    break;
                default:
                    obstacleGenerationType = UnityEngine.Random.Range(1, 5);
                    break;
            }
            _lastChest = Time.time;
        }
        // At 37 s, before the 40 s pattern window ends, the gold truck is created 180 units ahead
        // in lane 2. The GoldRunTruck field is replaced by that instance, which the code below
        // reads.
        if ((Time.timeSinceLevelLoad - generationTime >= 37) && !_isGenerationFinish)
        {
            GameObject truck = Instantiate(GoldRunTruck, CarMovement.TrackToX(2) * Vector3.right + (PlayerManager.instance.player.transform.position.z + 180) * Vector3.forward +
                 PlayerManager.instance.player.transform.position.y *Vector3.up, Quaternion.identity);
            GoldRunTruck = truck;
            _isGenerationFinish = true;
        }

        // Speed factor for the truck relative to the car's z velocity, rebuilt from 1 each frame.
        float currentZoneMultipler = 1f;

        if (_isGenerationFinish)
        {
            // Here d is truck z minus car z. Beyond 65 the truck runs at 0.9 and a new approach is
            // armed through goldTruckChange.
            if (( GoldRunTruck.transform.position.z - PlayerManager.instance.carMovement.transform.position.z) > 65f)
            {
                currentZoneMultipler = 0.9f;
                GenerateChests.generateOnlyGold = false;
                goldTruckChange = true;
            }
            if ((GoldRunTruck.transform.position.z - PlayerManager.instance.carMovement.transform.position.z) < 85f)
            {
                // Between 15 and 85 the factor is eased from its starting value. When armed it
                // moves toward 0.9 with only-gold spawns on; otherwise toward 1.2, so the truck
                // pulls away. With d = 50 and a 0.02 s frame, t = 0.65 and an armed factor
                // starting at 1 becomes 0.935.
                if ((GoldRunTruck.transform.position.z - PlayerManager.instance.carMovement.transform.position.z) > 15f)
                {
                    if (goldTruckChange)
                    {
                        GenerateChests.generateOnlyGold = true;
                        currentZoneMultipler = Mathf.Lerp(currentZoneMultipler, 0.9f, Time.deltaTime * (GoldRunTruck.transform.position.z - PlayerManager.instance.carMovement.transform.position.z) * 0.65f);
                    } else
                    {
                        GenerateChests.generateOnlyGold = false;
                        currentZoneMultipler = Mathf.Lerp(currentZoneMultipler, 1.2f , Time.deltaTime * (GoldRunTruck.transform.position.z - PlayerManager.instance.carMovement.transform.position.z) * 0.5f);
                    }
                }
            }
            // Getting within 17 units while armed ends an approach. The second approach can spawn
            // the boss from its prefab beside the player. The first two approaches only disarm and
            // count, letting the truck pull away until the gap passes 65. The third marks the
            // truck as ended so it stops changing lanes.
            if ((GoldRunTruck.transform.position.z - PlayerManager.instance.carMovement.transform.position.z) < 17f && goldTruckChange)
            {
                if (_GoldRunTries == 1 && !GamemodeManager.instance.hideGoldrunTatiana && !_bossSpawned)
                {
                    GameObject boss = Instantiate(TatianaPrefab, CarMovement.TrackToX(1) * Vector3.right + (PlayerManager.instance.player.transform.position.z - 7) * Vector3.forward +
                     PlayerManager.instance.player.transform.position.y * Vector3.up, Quaternion.identity);
                    _bossSpawned = true;
                }
                if (_GoldRunTries < 2)
                {
                    goldTruckChange = false;
                    _GoldRunTries++;
                } else
                {
                    currentZoneMultipler = Mathf.Lerp(currentZoneMultipler, 0.8f, Time.deltaTime * 5f);
                    GoldRunTruck.GetComponent<GoldRunTruck>().isEnd = true;
                }
            }
            if ((GoldRunTruck.transform.position.z - PlayerManager.instance.carMovement.transform.position.z) < 2f && goldTruckChange)
            {
                // Nearly alongside, the factor is eased toward 0.65. Here t shrinks with the gap,
                // and it goes negative once the truck is behind, which Mathf.Lerp clamps to 0.
                currentZoneMultipler = Mathf.Lerp(currentZoneMultipler, 0.65f, Time.deltaTime * (GoldRunTruck.transform.position.z - PlayerManager.instance.carMovement.transform.position.z) * 0.4f);
            }
            // Once the car is more than 6 units past an ended truck, the level finishes after 3 s.
            // GTEndCoroutine keeps this to one start.
            if ((GoldRunTruck.transform.position.z - PlayerManager.instance.carMovement.transform.position.z) < -6f && !GTEndCoroutine && GoldRunTruck.GetComponent<GoldRunTruck>().isEnd)
            {
                StartCoroutine(PlayerManager.instance.FinishCareerLevel(3f));
                GTEndCoroutine = true;
            }
        }
        // Truck speed always follows the car's current z velocity times the factor.
        GoldRunTruck.GetComponent<GoldRunTruck>().velocity = PlayerManager.instance.carMovement.GetComponent<Rigidbody>().velocity.z * currentZoneMultipler;
    }
    bool GTEndCoroutine = false;
    bool goldTruckChange = true;

    /// <summary>
    /// Spawns the thief truck 40 units behind in lane 1 with an explosion 10 units ahead of it,
    /// once per boss cycle.
    /// </summary>
    void GenerateThiefTruck()
    {
        if (!_bossSpawned)
        {
            GameObject thiefTruck = Instantiate(thiefTruckPrefab, CarMovement.TrackToX(1) * Vector3.right + (PlayerManager.instance.player.transform.position.z - 40) * Vector3.forward +
                PlayerManager.instance.player.transform.position.y * Vector3.up, Quaternion.identity);
            SingletonBehaviour<ExplotionManager>.instance.MissileExplotionInitiation(thiefTruck.transform.position + new Vector3(0, 0, 10));
            _bossSpawned = true;
        }
    }

    /// <summary>
    /// Runs a police chase: three hard pursuers, a boost trail for PursuitTimer seconds, then the
    /// pursuers are stood down. After the end block it returns early, unless this is ThiefTruck
    /// mode with hidePursuitJoker false, where boosts keep coming.
    /// </summary>
    void GeneratePursuit()
    {
        if (_isGenerationFinish)
        {
            if(currentGenerationMode != GenerationMode.ThiefTruck || GamemodeManager.instance.hidePursuitJoker)
            {
                return;
            }
        }
        if (!_pursuitSpawned)
        {
            // Pursuers start 35 to 45 units behind the player in lanes 1, 2 and 3.
            pursuitPoliceContainer = new PoliceMovement[3];

            GameObject policeCar = Instantiate(pursuitPolicePrefab, CarMovement.TrackToX(2) * Vector3.right + (PlayerManager.instance.player.transform.position.z - 40) * Vector3.forward +
                PlayerManager.instance.player.transform.position.y * Vector3.up, Quaternion.identity);
            PoliceMovement pMovement = policeCar.GetComponent<PoliceMovement>();
            pursuitPoliceContainer[0] = pMovement;
            pMovement.Aggression = PoliceMovement.LevelsOfAggression.HARD;
            pMovement.pState = PoliceMovement.PoliceState.PURSUIT;

            policeCar = Instantiate(pursuitPolicePrefab, CarMovement.TrackToX(3) * Vector3.right + (PlayerManager.instance.player.transform.position.z - 45) * Vector3.forward +
                PlayerManager.instance.player.transform.position.y * Vector3.up, Quaternion.identity);
            pMovement = policeCar.GetComponent<PoliceMovement>();
            pMovement.Aggression = PoliceMovement.LevelsOfAggression.HARD;
            pMovement.pState = PoliceMovement.PoliceState.PURSUIT;
            pursuitPoliceContainer[1] = pMovement;

            policeCar = Instantiate(pursuitPolicePrefab, CarMovement.TrackToX(1) * Vector3.right + (PlayerManager.instance.player.transform.position.z - 35) * Vector3.forward +
                PlayerManager.instance.player.transform.position.y * Vector3.up, Quaternion.identity);
            pMovement = policeCar.GetComponent<PoliceMovement>();
            pMovement.Aggression = PoliceMovement.LevelsOfAggression.HARD;
            pMovement.pState = PoliceMovement.PoliceState.PURSUIT;
            pursuitPoliceContainer[2] = pMovement;

            _pursuitSpawned = true;
            // Setting _lastChest 3 s into the future delays the first boost by 3 s plus
            // _chestInterval.
            _lastChest = Time.time + 3f;
            PlayerManager.instance.carMovement.turboDuration = 0.2f;
            PlayerManager.instance.carMovement.turboBurning = 1f;
            PlayerManager.instance.carMovement.turboStrength = 1.2f;
            // generationTime is shared with the gold run; the pursuit timer starts here.
            generationTime = Time.timeSinceLevelLoad;
        } 

        if ((Time.timeSinceLevelLoad - generationTime < PursuitTimer) || (currentGenerationMode == GenerationMode.ThiefTruck && !GamemodeManager.instance.hidePursuitJoker))
        {
            if (Time.time > _lastChest + _chestInterval)
            {
                GameObject boost = SingletonBehaviour<ChestManager>.instance.boost_Container.GetFree();
                // With no free boost chest, _lastChest is left as it is, so it retries next frame.
                if (boost == null)
                {
                    return;
                }
                if (sinChange)
                {
                    sinChange = false;
                    StartCoroutine(RandomSin());
                }
                // While sinBool holds, sinTime follows the clock and chests weave along
                // sin(sinTime) × 4.5. While it is false, sinTime is frozen and chests line up at
                // one x.
                if (sinBool)
                {
                    sinTime = Time.time;
                }
                boost.transform.position = Vector3.forward * (50 + PlayerManager.instance.player.transform.position.z) + Vector3.right * Mathf.Sin(sinTime) * 4.5f + Vector3.up * 0.675f;
                boost.GetComponent<ChestBehaviour>().SetUpStacionary();
                // After that, boosts come every 0.25 s, 50 units ahead.
                _chestInterval = 0.25f;
                _lastChest = Time.time;
            }
        }
        if ((Time.timeSinceLevelLoad - generationTime >= PursuitTimer) && !_isGenerationFinish)
        {
            // StopAllCoroutines only stops coroutines on the police component. TurnOffPolice is
            // started on this manager, so that call does not cut it off.
            foreach (PoliceMovement pMovement in pursuitPoliceContainer)
            {
                pMovement.pState = PoliceMovement.PoliceState.BE_OVERTAKEN;
                pMovement.Aggression = PoliceMovement.LevelsOfAggression.PEACEFUL;
                pMovement.StopAllCoroutines();
                StartCoroutine(pMovement.TurnOffPolice(true, 10f));
            }
            if (LevelsManager.currentLevel.scenario == Level.ScenarioType.EscapeRun) {
				StartCoroutine(PlayerManager.instance.FinishCareerLevel(12f));
            }
            // In ThiefTruck mode with hidePursuitJoker set, the turbo settings are reset and
            // generation moves to Nothing.
            if (currentGenerationMode == GenerationMode.ThiefTruck && GamemodeManager.instance.hidePursuitJoker)
            {
                PlayerManager.instance.carMovement.ResetTurboSettings();
                targetGenerationMode = GenerationMode.Nothing;
            }
            GamemodeManager.instance.bossActive = false;
            _isGenerationFinish = true;
        } 
    }
    private float generationTime;
    /// <summary>
    /// Rolls the weave state for the next 2.5 s. A straight spell is always followed by weaving;
    /// otherwise weaving and straight are equally likely.
    /// </summary>
    private IEnumerator RandomSin()
    {
        if (UnityEngine.Random.value >= 0.5f || !sinBool)
        {
            sinBool = true;
        } else
        {
            sinBool = false;
        }
        yield return new WaitForSeconds(2.5f);
        sinChange = true;
        
    }
    /// <summary>
    /// Length in seconds of the pursuit boost phase.
    /// </summary>
    [HideInInspector]
    public float PursuitTimer = 45f;
    /// <summary>
    /// Lays a row of count − 1 chests starting spawnOffset ahead, spaced spawnChestOffset apart,
    /// 5.5 units to the side given by the sign of sideOfTheRoad. Each chest is tilted 1 degree
    /// about z by that sign. A missing pool object ends the row early.
    /// </summary>
    private void AddStationaryChest(ChestType type, int sideOfTheRoad, int count)
    {
        for (int i = 1; i < count; i++)
        {
            GameObject chest;
            if (type == ChestType.gold)
                chest = SingletonBehaviour<ChestManager>.instance.gold_Container.GetFree();
            else
                chest = SingletonBehaviour<ChestManager>.instance.boost_Container.GetFree();
            if (chest == null)
            {
                return;
            }
            chest.transform.position = Vector3.forward * (spawnOffset + spawnChestOffset * i + PlayerManager.instance.player.transform.position.z) + Vector3.right *
                Mathf.Sign(sideOfTheRoad) * 5.5f + Vector3.up * 0.675f;
            chest.transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Sign(sideOfTheRoad));
            chest.GetComponent<ChestBehaviour>().SetUpStacionary();
        }
    }
    /// <summary>
    /// Live mobs per lane, raised in AddTruck and AddPolice and lowered on removal.
    /// </summary>
    private int[] _lanePopulation = new int[4]; // needed to avoid infite generation
    /// <summary>
    /// Spawns one truck, or a truck with a normal or dropping trailer, in a lane when each pool it
    /// checks has a free object. It then records the lane's next interval.
    /// </summary>
    private void AddTruck(int track, bool trailer = false, bool dropping = false, float generationOffsetMultipler = 1f)
    {
        if (trailer && !semiTrucksContainer.free)
        {
            return;
        }

        if (!trailer && !trucksContainer.free)
        {
    		return;
    	}

		if (dropping && !droppingTrailersContainer.free) {
			return;
		}

		if (!dropping && trailer && !trailersContainer.free) {
			return;
		}

		// Every truck interval is stretched by a further 1.2.
		generationOffsetMultipler *= 1.2f;
		ActiveMob mob = new ActiveMob ();
		MobBinder.Add (mob);
		// to rotate truck transforms
		/// overitems
        int direction = track < 2 ? 1 : 0; // 0 - left, 1 - right
        // Lanes 0 and 1 get a 180° yaw so they face oncoming.
        Quaternion rotation = Quaternion.Euler (0f, 180 * direction, 0f);
		Vector3 truckpos = Vector3.right * CarMovement.TrackToX (track) + Vector3.forward * (PlayerManager.instance.player.transform.position.z + spawnOffset);
		if (!trailer) { // get trucks
			Mob truckframe = trucksContainer.GetFree (true);
			truckframe.GFX.transform.position = truckpos;
			truckframe.GFX.transform.rotation = base.transform.rotation * rotation;
			mob.truck = truckframe;
		} else {
            // attach trailer -> truck
            Mob semitruck = semiTrucksContainer.GetFree(true);
            semitruck.GFX.transform.position = truckpos;
            semitruck.GFX.transform.rotation = base.transform.rotation * rotation;
            mob.truck = semitruck;
            if (dropping)
            {
                //slave trailer
                Mob droppingtrailer = droppingTrailersContainer.GetFree(true);
                // The trailer goes zOffset along the truck's forward axis and is parented to the
                // truck's GFX so it moves with it.
                droppingtrailer.GFX.transform.position = truckpos + semitruck.transform.forward * semitruck.zOffset;
                droppingtrailer.GFX.transform.rotation = base.transform.rotation * rotation;
                mob.droppingTrailer = droppingtrailer;
                // bind them
                droppingtrailer.transform.parent = semitruck.GFX.transform;
            }
            else
            {
                //slave trailer
                Mob trailertruck = trailersContainer.GetFree(true);
                trailertruck.GFX.transform.position = truckpos + semitruck.transform.forward * semitruck.zOffset;
                trailertruck.GFX.transform.rotation = base.transform.rotation * rotation;
                mob.trailer = trailertruck;
                // bind them
                trailertruck.transform.parent = semitruck.GFX.transform;
            }

        }
        // Rotating Vector3.right by the lane yaw gives −right for lanes 0 and 1, so the x scale's
        // sign flips there: (2, 1, 3) becomes (−2, 1, 3). Lanes 2 and 3 keep their scale.
        mob.truck.GFX.transform.localScale = Vector3.up * mob.truck.GFX.transform.localScale.y + rotation * Vector3.right * mob.truck.GFX.transform.localScale.x + Vector3.forward * mob.truck.GFX.transform.localScale.z;
        _lastTruckTime[track] = Time.time;
        // The interval is floatGenerationOffsetMultipler × multiplier × random 0.75–1.25 ×
        // offsetBetweenSpawns ÷ (Speed × lane factor). With 2, 1.2, 1, 130, Speed 100 and factor
        // 0.5 that is 312 ÷ 50 = 6.24 s. This uses raw Speed, unlike speedPlayerScale in
        // ChangeMode.
        _truckInterval[track] = floatGenerationOffsetMultipler * generationOffsetMultipler * ((float)_rand.NextDouble() / 2f + 0.75f) * offsetBetweenSpawns / (PlayerManager.instance.Speed * LaneMultipler(track)); // speed multipler
		_mobs.Add(mob);
        _lanePopulation[track]++;
        mobCount++;
    }
    /// <summary>
    /// Police version of AddTruck: one pooled car and no 1.2 stretch.
    /// </summary>
    private void AddPolice(int track, float generationOffsetMultipler = 1f) {
        if (!policeContainer.free) {
            return;
        }

        ActiveMob mob = new ActiveMob();
        MobBinder.Add(mob);
        // to rotate truck transforms
		/// overitems
        int direction = track < 2 ? 1 : 0; // 0 - left, 1 - right
        Quaternion rotation = Quaternion.Euler(0f, 180 * direction, 0f);
        Vector3 truckpos = Vector3.right * CarMovement.TrackToX(track) + Vector3.forward * (PlayerManager.instance.player.transform.position.z + spawnOffset);
        Mob police = policeContainer.GetFree(true);
        police.GFX.transform.position = truckpos;
        police.GFX.transform.rotation = base.transform.rotation * rotation;
        mob.police = police;
		_lastTruckTime[track] = Time.time;
		_truckInterval[track] = floatGenerationOffsetMultipler * generationOffsetMultipler * ((float)_rand.NextDouble() / 2f + 0.75f) * offsetBetweenSpawns / (PlayerManager.instance.Speed * LaneMultipler(track)); // speed multipler
        _mobs.Add(mob);
        _lanePopulation[track]++;
        mobCount++;
    }
    /// <summary>
    /// Lets the boss modes and the thief truck spawn again.
    /// </summary>
    public void TheBossHasJustDied() {
        _bossSpawned = false;
    }
    // i would like to know how gcc handles this switch-bullshit
    private float LaneMultipler(int i) {
        // Per-lane speed factor. With the field defaults, lanes 0 to 3 give 0.35, 0.5, 0.5 and
        // 0.35; any other index returns −1.
        switch (i)
        {
            case 0:
                return southVelocityMultipler * slowLaneMultipler;
            case 1:
                return southVelocityMultipler;
            case 2:
                return northVelocityMultipler;
            case 3:
                return northVelocityMultipler * slowLaneMultipler;
            default:
                return -1;
        }
    }
}
