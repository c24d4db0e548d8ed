/*
 * Once at start, keeps one randomly chosen child and moves it to the parent's origin, then
 * deactivates the other children that are active.
 */
using UnityEngine;

public class RandomList : MonoBehaviour {

	void Awake ()
	{
	}

	void Start () {

		int count = transform.childCount;
		// The integer Range excludes its maximum, so with 3 children selectedChild is 0, 1 or 2.
		// The chosen child's active state is left as it was.
		int selectedChild = Random.Range(0, count);
		
		for (int i = 0; i < count; i++)
		{
						if (i == selectedChild)
			                        {
				                transform.GetChild(i).localPosition = Vector3.zero;
			                        } else
			{
				if(transform.GetChild(i).gameObject.activeSelf) transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
