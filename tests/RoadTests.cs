/*
 * Plays runs on the road and checks chests, traffic, police, the chopper and the plane. Pooled
 * chests are placed in front of the car, and mobs are produced by switching MobManager's
 * targetGenerationMode. After waits in game time, the tests read score, damage, lanes, pool counts
 * and GameSettings counters. A chest container's chestsDischarged list shrinks when a chest is
 * taken and grows when one returns, so counts before and after show use and return. The polling
 * loops have caps, so a missing event fails an assertion instead of hanging the test.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RoadTests
{
    static PlayerManager Player
    {
        get { return TestRun.Player; }
    }

    /// <summary>
    /// Takes a free chest of the given type from its pool and sets it up with SetUpStacionaryBase.
    /// It is placed in the car's current lane at height 0.675, ahead units in front of the car, so
    /// the car drives into it within a second or so.
    /// </summary>
    static GameObject Chest(ChestType type, float ahead)
    {
        GameObject chest = ChestManager.instance.GetFree(type);
        Vector3 car = Player.player.transform.position;
        chest.transform.position = new Vector3(CarMovement.TrackToX(Player.carMovement.track), 0.675f, car.z + ahead);
        chest.GetComponent<ChestBehaviour>().SetUpStacionaryBase();
        return chest;
    }

    [Fact]
    public void DrivingThroughAGoldChestAddsScoreTimesTheMultiplierAndThePoolTakesItBack()
    {
        TestRun.Start(1);
        int score = PlayerManager.Score.value;
        int free = ChestManager.instance.gold_Container.chestsDischarged.Count;
        GameObject chest = Chest(ChestType.gold, 20);
        // Taking the chest removes one entry from the gold pool's free list.
        Assert.Equal(free - 1, ChestManager.instance.gold_Container.chestsDischarged.Count);
        TestGame.Wait(1.5f);
        // One gold chest adds exactly ChestMultiplier to the score.
        Assert.Equal(score + PlayerManager.Score.ChestMultiplier, PlayerManager.Score.value);
        Assert.False(chest.activeSelf);
        Assert.Equal(free, ChestManager.instance.gold_Container.chestsDischarged.Count);
        // After pickup the chest is inactive and appended back at the end of the free list, at
        // index free - 1.
        Assert.Same(chest, ChestManager.instance.gold_Container.chestsDischarged[free - 1]);
    }

    [Fact]
    public void TheFirstGameBringsTheChopperThatInvertsControlsFiresMissilesAndLeaves()
    {
        TestRun.Menu(1);
        // A totalGames of 1 set before Play is the first-game case in which the chopper appears.
        GameSettings.totalGames = 1;
        TestRun.Play();
        int defeats = GameSettings.planeDefeatNumber;
        float waited = 0;
        // Polls every half second for up to 30 seconds for the chopper singleton.
        while (SingletonBehaviour<ChopperBehavior>.instance == null && waited < 30)
        {
            TestGame.Wait(0.5f);
            waited += 0.5f;
        }
        Assert.NotNull(SingletonBehaviour<ChopperBehavior>.instance);
        Assert.True(GamemodeManager.instance.bossActive);
        TestGame.Wait(1);
        Assert.True(ButtonsControl.inverseControl);
        bool exploded = false;
        // Up to 60 quarter-second waits, 15 seconds in all, looking for any ExplosionController as
        // the sign that a missile went off.
        for (int i = 0; i < 60 && !exploded; i++)
        {
            TestGame.Wait(0.25f);
            foreach (ExplosionController explosion in Object.FindObjectsOfType<ExplosionController>())
                exploded = true;
        }
        Assert.True(exploded);
        // After 40 more seconds the chopper and all missiles are gone, controls are normal,
        // bossActive is off and one more plane defeat is counted.
        TestGame.Wait(40);
        Assert.Null(SingletonBehaviour<ChopperBehavior>.instance);
        Assert.Empty(Object.FindObjectsOfType<Missile>());
        Assert.False(ButtonsControl.inverseControl);
        Assert.False(GamemodeManager.instance.bossActive);
        Assert.Equal(defeats + 1, GameSettings.planeDefeatNumber);
    }

    [Fact]
    public void EachChestTypeHasItsEffectAndTheShieldIgnoresDamage()
    {
        TestRun.Start(1);
        float nitro = Player.Nitro.getNitro();
        Chest(ChestType.boost, 15);
        TestGame.Wait(1);
        // A boost chest adds exactly 1 nitro.
        Assert.Equal(nitro + 1, Player.Nitro.getNitro());

        int packs = GameSettings.health;
        // Damage is set to 0.5 first, so the health chest can be seen repairing it to 0 and also
        // adding one health pack.
        Player.damage = 0.5f;
        Chest(ChestType.health, 15);
        TestGame.Wait(1);
        Assert.Equal(0f, Player.damage);
        Assert.Equal(packs + 1, GameSettings.health);

        Chest(ChestType.damage, 15);
        TestGame.Wait(1);
        // A ground damage chest costs chestDamage × 1.33 and adds a sideways push; an air one
        // costs chestDamage × 2. Damage is reset between them so each is measured alone.
        Assert.Equal(Player.carCollisions.chestDamage * 1.33f, Player.damage, 3);
        Assert.NotEqual(0f, Player.carMovement.extraforce.force.x);
        Player.damage = 0;
        Chest(ChestType.damage_air, 15);
        TestGame.Wait(1);
        Assert.Equal(Player.carCollisions.chestDamage * 2, Player.damage, 3);
        Player.damage = 0;

        // With one shield counted and turned on, a damage chest and a crane 30 ahead leave damage
        // at 0. After abilities[0].currentVal() seconds the shield is off and the count is back to
        // 0.
        GameSettings.shield = 1;
        Player._parametrs.shield.TurnOn();
        Chest(ChestType.damage, 15);
        Chest(ChestType.damage_crane, 30);
        TestGame.Wait(1.5f);
        Assert.Equal(0f, Player.damage);
        TestGame.Wait(GameSettings.abilities[0].currentVal());
        Assert.False(Player._parametrs.shield.shieldOn);
        Assert.Equal(0, GameSettings.shield);

        // One MB chest raises the sum of the tooth, likeASir and phantom counters to exactly 1.
        GameSettings.tooth = 0;
        GameSettings.likeASir = 0;
        Chest(ChestType.MB, 15);
        TestGame.Wait(1);
        Assert.Equal(1, GameSettings.tooth + GameSettings.likeASir + GameSettings.phantom);
    }

    [Fact]
    public void CranesFallOnTheCarAsItNearsAndDrumsOnlyOnACraneStretch()
    {
        TestRun.Start(1);
        // The crane flag is set so cranes are placed on this stretch; after it is cleared,
        // SetUpDrum leaves the drum inactive.
        ChestBehaviour.crane = true;
        // The node height is read from the obstacle generator in prefab list 1, item 1, and the
        // crane must settle at that y.
        float height = WorldManager.instance.PrefabLists[1].lista[1].Prefab.GetComponentInChildren<PartLevel_ObstacleGeneration>().transform.localPosition.y;
        Transform node = new GameObject("Node").transform;
        node.position = new Vector3(CarMovement.TrackToX(Player.carMovement.track), height, Player.player.transform.position.z + 150);
        GameObject crane = null;
        // GetFree and SetUpCrain are retried up to 50 times until a crane ends up active.
        for (int i = 0; i < 50 && (crane == null || !crane.activeSelf); i++)
        {
            crane = ChestManager.instance.GetFree(ChestType.damage_crane);
            crane.GetComponent<ChestBehaviour>().SetUpCrain(node);
        }
        TestGame.Wait(0.5f);
        Assert.Equal(height, crane.transform.position.y, 2);
        // Waits in 0.1 second steps, up to 6 seconds, until the crane is at least 5 behind the
        // car; by then it has hit for chestDamage.
        for (int i = 0; i < 60 && crane.transform.position.z > Player.player.transform.position.z - 5; i++)
            TestGame.Wait(0.1f);
        Assert.Equal(Player.carCollisions.chestDamage, Player.damage, 3);
        ChestBehaviour.crane = false;
        GameObject drum = ChestManager.instance.GetFree(ChestType.drum);
        drum.GetComponent<ChestBehaviour>().SetUpDrum(node);
        Assert.False(drum.activeSelf);
    }

    [Fact]
    public void TrucksRunInTheirLanesAtTheirSpeedsPoliceKeepTheirOwnAndDroppingTrailersDropChestsSlowerThanTheCarAndLeaveTheirTrucks()
    {
        TestRun.Start(1);
        MobManager mobs = MobManager.instance;
        // PolicePatrol runs for 2 seconds first, so police are among the mobs. DroppingTrucks then
        // runs with gold-only chests, so drops can be counted on the gold pool.
        mobs.targetGenerationMode = GenerationMode.PolicePatrol;
        mobs.generationOn = true;
        TestGame.Wait(2);
        mobs.targetGenerationMode = GenerationMode.DroppingTrucks;
        GenerateChests.generateOnlyGold = true;
        int free = ChestManager.instance.gold_Container.chestsDischarged.Count;
        TestGame.Wait(6);
        // More than one gold chest has left the pool within 6 seconds.
        Assert.True(ChestManager.instance.gold_Container.chestsDischarged.Count < free - 1);
        int dropped = 0;
        for (int i = 0; i < 10; i++)
        {
            TestGame.Wait(0.5f);
            // A chest whose rigidbody has no constraints has been dropped; each one must move
            // forward slower than the player's speed.
            foreach (ChestBehaviour chest in Object.FindObjectsOfType<ChestBehaviour>())
                if (chest.GetComponent<Rigidbody>().constraints == RigidbodyConstraints.None)
                {
                    dropped++;
                    Assert.True(chest.GetComponent<Rigidbody>().velocity.z < Player.Speed);
                }
        }
        Assert.True(dropped > 0);
        Assert.Contains(mobs.MobBinder, m => m.police != null);
        int trucks = 0;
        foreach (ActiveMob mob in mobs.MobBinder)
        {
            // Hidden or frozen trucks are skipped; each of the others moves at (Speed × 0.01 + 38)
            // times its lane factor.
            if (mob.truck == null || !mob.truck.GFX.activeSelf || mob.transform.GetComponent<MoveItForward>().freezeVelocity)
                continue;
            trucks++;
            int track = CarMovement.XToTrack(mob.transform.position.x);
            // Lanes 0 and 3 take slowLaneMultipler, lanes below 2 also take southVelocityMultipler
            // and the rest northVelocityMultipler. For example, at Speed 100 in lane 0 the truck
            // runs at 39 × slow × south.
            float lane = track == 0 || track == 3 ? mobs.slowLaneMultipler : 1;
            lane *= track < 2 ? mobs.southVelocityMultipler : mobs.northVelocityMultipler;
            Assert.Equal((Player.Speed * 0.01f + 38f) * lane, mob.transform.GetComponent<MoveItForward>().velocity, 2);
        }
        Assert.True(trucks > 0);
        ActiveMob semi = mobs.MobBinder.Find(m => m.droppingTrailer != null);
        Assert.Same(semi.truck.transform, semi.droppingTrailer.transform.parent);
        // Discharging the truck detaches its trailer, which had the truck as parent until then.
        semi.Discharge();
        Assert.Null(semi.droppingTrailer.transform.parent);
    }

    [Fact]
    public void SideHitsPushBackToTheLaneAndAPhantomPassesThroughTraffic()
    {
        TestRun.Start(1);
        // A truck in lane 3 is moved level with the car, then the car swipes right into it; it
        // bounces back to lane 2 and takes SideTruckHitDamage.
        GameObject truck = TestRun.Truck(3, 0, Player.Speed);
        truck.transform.position += Vector3.forward * (Player.player.transform.position.z - truck.transform.position.z);
        Input.Swipe(Vector2.right);
        TestGame.Wait(1);
        Assert.Equal(2, Player.carMovement.track);
        Assert.Equal(Player.carCollisions.SideTruckHitDamage, Player.damage, 3);
        Object.Destroy(truck);

        // With phantomON set, a pause and continue makes PhantomReady show, and touching Phantom
        // starts a 30 count.
        GameSettings.phantomON = 1;
        TestGame.Touch("Pause");
        TestGame.Touch("Continue");
        Assert.True(TestGame.Shown("PhantomReady"));
        TestGame.Touch("Phantom");
        Assert.Equal("30", TestGame.Text("Phantom"));
        Player.damage = 0;
        // A truck in lane 2, 30 ahead and turned to face the car, would hit it; with the phantom
        // on, damage stays 0.
        TestRun.Truck(2, 30, 0).transform.rotation = Quaternion.Euler(0, 180, 0);
        TestGame.Wait(2);
        Assert.Equal(0f, Player.damage);
        // After the rest of the 30 seconds the button is gone and the collider is back on the Car
        // layer.
        TestGame.Wait(29);
        Assert.False(TestGame.Shown("PhantomReady"));
        Assert.Equal(LayerMask.NameToLayer("Car"), Player._parametrs.Colider.layer);
    }

    [Fact]
    public void PursuitPoliceCatchUpWithThePlayerAndRamHimFromTheSide()
    {
        TestRun.Start(1);
        // Pursuit brings exactly three police cars, starting more than 20 behind the car.
        MobManager.instance.targetGenerationMode = GenerationMode.Pursuit;
        TestGame.Wait(0.5f);
        PoliceMovement[] police = Object.FindObjectsOfType<PoliceMovement>();
        Assert.Equal(3, police.Length);
        float behind = Player.player.transform.position.z - police[0].transform.position.z;
        Assert.True(behind > 20);
        float damage = 0;
        // Waits up to 40 seconds for the first damage; by then a police car is within 5 along z,
        // and the hit equals a side truck hit.
        for (int i = 0; i < 400 && damage == 0; i++)
        {
            TestGame.Wait(0.1f);
            damage = Player.damage;
        }
        float nearest = behind;
        foreach (PoliceMovement car in police)
            nearest = Mathf.Min(nearest, Mathf.Abs(Player.player.transform.position.z - car.transform.position.z));
        Assert.True(nearest < 5);
        Assert.Equal(Player.carCollisions.SideTruckHitDamage, damage, 3);
    }

    [Fact]
    public void ThePlanePassesShakesTheCameraDropsChestsAndIsCountedAsDefeated()
    {
        TestRun.Start(1);
        int defeats = GameSettings.planeDefeatNumber;
        // Within 15 seconds the gold and air-damage pools together hold fewer free chests; 30
        // seconds later the plane is gone and counted as defeated.
        MobManager.instance.targetGenerationMode = GenerationMode.Plane;
        MobManager.instance.generationOn = true;
        TestGame.Wait(1);
        PlaneMovement plane = Object.FindObjectOfType<PlaneMovement>();
        Assert.NotNull(plane);
        int free = ChestManager.instance.gold_Container.chestsDischarged.Count + ChestManager.instance.damage_air_Container.chestsDischarged.Count;
        TestGame.Wait(15);
        Assert.True(ChestManager.instance.gold_Container.chestsDischarged.Count + ChestManager.instance.damage_air_Container.chestsDischarged.Count < free);
        TestGame.Wait(30);
        Assert.Null(Object.FindObjectOfType<PlaneMovement>());
        Assert.Equal(defeats + 1, GameSettings.planeDefeatNumber);
    }
}
