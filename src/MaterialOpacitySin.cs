using UnityEngine;

public class MaterialOpacitySin : MonoBehaviour {
	
	public int color;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		float opacity = Mathf.Sin(Time.time * 2 + 3.5f) ;
		if(color == 0)
			gameObject.GetComponent<Renderer>().material.SetColor("_TintColor",new Color(1,0.2f,0 , opacity + 0.3f));
		else gameObject.GetComponent<Renderer>().material.SetColor("_TintColor",new Color(0,1,1 , opacity + 0.3f));
			
	}
}
