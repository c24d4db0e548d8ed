using UnityEngine;

public class EnableAllChildrens : MonoBehaviour {

	// Use this for initialization
	void Start () {
	



	}

	public void OnEnable()
	{
		foreach(Transform child  in this.transform)
		{	
			child.gameObject.SetActive(true);	
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
