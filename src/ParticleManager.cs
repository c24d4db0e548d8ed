/*
 * Singleton, set in Awake, that spawns crashSparks at a contact point facing along its normal. The
 * sparks are parented to the player so they move with the car. Each call runs its own coroutine,
 * which destroys its instance after one second.
 */
using UnityEngine;
using System.Collections;

public class ParticleManager : MonoBehaviour
{
	private static ParticleManager _instance;
	
	public static ParticleManager instance
	{
		get{return _instance;}
	}
	
	void Awake ()
	{
		_instance = this;
	}

	public GameObject crashSparks;
	public void CarHitSparkle(Vector3 position, Vector3 normal){
		StartCoroutine(SparkleCoroutine(position, normal));
	}

	IEnumerator SparkleCoroutine(Vector3 position, Vector3 normal){
		GameObject o = Instantiate (crashSparks, position, Quaternion.LookRotation(normal));
		o.transform.parent = PlayerManager.instance.player.transform;

		yield return new WaitForSeconds (1f);

		Destroy (o);
	}



	void Start () {
	
	}

}
