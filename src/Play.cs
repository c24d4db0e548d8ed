/*
 * Starts the current level when touched, then runs the base button behaviour.
 */
using UnityEngine;

public class Play : MenuButtonSWRVE {

	void Awake()
	{
	}

	public override void OnTouch()
	{
		LevelsManager.currentLevel.Run ();
		base.OnTouch();
	}

}
