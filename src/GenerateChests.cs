/*
 * Spawns chests from a spawner object placed ahead of the player, at random intervals. Each chest
 * comes from ChestManager and is thrown with velocity changes that depend on the generation type.
 * Start fixes the lane and disables NORMAL spawners in lanes below 2. Update does the timed
 * spawning while MobManager allows generation.
 */
using System;
using UnityEngine;

public class GenerateChests : MonoBehaviour
{
    public Vector3 spawnPoint = Vector3.zero;
    public float spawnDelay = 1f;
    public float spawnIntervalMin = 1f;
    public float spawnIntervalMax = 2f;

    private float currentInterval;
    public ChestType[] chests;
    public float[] probality;

	public static bool generateOnlyGold = false;

	public GameObject MB0;


	public ChestManager.ChestGenerationType chestGenType = ChestManager.ChestGenerationType.NORMAL;
	private float _lastSpawn;
	private float _startTime;
	private int _lane;

	private System.Random _rand = WorldManager.rand;

	private void Start ()
	{
		_startTime = Time.time;
		// NORMAL spawners only run in lanes 2 and 3.
		_lane = CarMovement.XToTrack(transform.position.x);
		if (_lane < 2 && chestGenType == ChestManager.ChestGenerationType.NORMAL)
			this.enabled = false;

		currentInterval = spawnIntervalMin;

		//zero random elimination
		float probabilitySum = 0f;
		// Rescales probality so its entries sum to 1; 2 and 6 become 0.25 and 0.75.
		foreach (float f in probality)
			probabilitySum += f;

		for (int i = 0; i < probality.Length; i++)
			probality[i] /= probabilitySum;

	}

	private void Update ()
	{
		if (MobManager.instance.generationOn)
		{
			// Spawns only while more than 20 units ahead of the player, after both the interval
			// and the start delay.
			if (transform.position.z - SingletonBehaviour<PlayerManager>.instance.player.transform.position.z > 20f
				&& Time.time > _lastSpawn + currentInterval
				&& Time.time > _startTime + spawnDelay) {

				var chest = SingletonBehaviour<ChestManager>.instance.GenerateForMob(generateOnlyGold, chestGenType);

				// With no chest available _lastSpawn is left as it is, so it tries again next
				// frame.
				if (chest == null)
					return;

				chest.transform.position = transform.position;
				// Only this second assignment counts: spawnPoint is taken in the spawner's local
				// space.
				chest.transform.position = transform.TransformPoint(spawnPoint);
				chest.transform.localRotation = Quaternion.identity * Quaternion.Euler(0f, (float)_rand.NextDouble() * 360f, 0f);
				// Lane 0 sends the chest to ChestBehaviour's default force branch.
				chest.GetComponent<ChestBehaviour>().lane = 0;
				chest.GetComponent<ChestBehaviour>().SetUpDynamic();
				// (_rand.Next() % 5) / 5 gives 0, 0.2, 0.4, 0.6 or 0.8. With limits 1 and 2 the
				// next wait is 1.0 to 1.8 s and never reaches the maximum.
				currentInterval = spawnIntervalMin + (spawnIntervalMax - spawnIntervalMin) * (_rand.Next() % 5) / 5;

				if (chestGenType == ChestManager.ChestGenerationType.NORMAL)
				{
					chest.GetComponent<Rigidbody>().AddForce(Vector3.up, ForceMode.VelocityChange);
					// The backward kick shrinks with speed: at Speed 100 it is (200 / 100)² = 4.
					chest.GetComponent<Rigidbody>().AddForce(Vector3.back * Mathf.Pow(200f / SingletonBehaviour<PlayerManager>.instance.Speed, 2), ForceMode.VelocityChange);
				}
				else
				{
					chest.GetComponent<Rigidbody>().AddForce(Vector3.down * 5f, ForceMode.VelocityChange);
					chest.GetComponent<Rigidbody>().AddForce(Vector3.back * Mathf.Pow(200f / SingletonBehaviour<PlayerManager>.instance.Speed, 1), ForceMode.VelocityChange);
				}

				// Sideways kick of 3, 2.25, 1.5 or 0.75 to the left.
				chest.GetComponent<Rigidbody>().AddForce(Vector3.left * 3f * ((4 - _rand.Next() % 4) / 4f), ForceMode.VelocityChange);
				chest.GetComponent<Rigidbody>().AddTorque(-Vector3.right * 10f, ForceMode.VelocityChange);

				_lastSpawn = Time.time;
			}
		}
	}
}
