/*
 * Init fills each marker in `goldenChests` with a pooled chest at the marker's pose, parented to
 * this object. Each is gold with 95% chance, otherwise boost. It stops at the first empty pool.
 * `Disable` unparents chests still under this object but does not return them to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class ChestsPreset : MonoBehaviour {
	public GameObject[] goldenChests;
	public List<GameObject> chests = new List<GameObject>();
	public void Init () {

		foreach (var marker in goldenChests) {
			GameObject chest;
			// Random.value below 0.95 gives gold; the remaining 5% gives boost.
			if (Random.value < 0.95f)
				chest = ChestManager.instance.gold_Container.GetFree();
			else
				chest = ChestManager.instance.boost_Container.GetFree();

			// An exhausted pool ends placement, leaving later markers empty.
			if (chest == null) return;
			chest.transform.position = marker.transform.position;
			chest.transform.rotation = marker.transform.rotation;
			chest.transform.parent = gameObject.transform;
			// Parenting happens before SetUpStacionary, so the chest is already under this object
			// when it is set up.
			chest.GetComponent<ChestBehaviour>().SetUpStacionary();
			chests.Add(chest);
		}
		return;
	}
	public void Disable () {
		foreach (var chest in chests) {
			if (chest == null)   continue;
			// Only chests still parented here are detached; null entries and chests moved
			// elsewhere are skipped.
			if (chest.transform.parent == gameObject.transform)
				chest.transform.parent = null;
		}
	}

}
