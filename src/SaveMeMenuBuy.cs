using UnityEngine;

public class SaveMeMenuBuy : MenuButton
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	
	}

	public override void OnTouch(){
	}
}
