using UnityEngine;

public class DontDestroiIt : MonoBehaviour {


	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		
		if(FindObjectsOfType(GetType()).Length>1)
		{
			
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
