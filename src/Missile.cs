using UnityEngine;

public class Missile : MonoBehaviour
{
	public GameObject chopper;
	public GameObject Target;
	public float speed = 40f;

	void OnEnable()
	{
		if (Target == null)
			return;
		Transform player = SingletonBehaviour<PlayerManager>.instance.player.transform;
		Target.transform.position = new Vector3(player.position.x, 0, player.position.z + SingletonBehaviour<PlayerManager>.instance.Speed * 0.5f);
	}

	void Update()
	{
		if (chopper == null)
		{
			Destroy(gameObject);
			return;
		}
		Vector3 toTarget = Target.transform.position - transform.position;
		float step = speed * Time.deltaTime;
		if (toTarget.magnitude <= step)
		{
			transform.position = Target.transform.position;
			SingletonBehaviour<ExplotionManager>.instance.MissileExplotionInitiation(transform.position);
			chopper.GetComponent<ChopperBehavior>().MissileReportBack(gameObject);
			return;
		}
		transform.position += toTarget.normalized * step;
		transform.rotation = Quaternion.LookRotation(toTarget);
	}
}
