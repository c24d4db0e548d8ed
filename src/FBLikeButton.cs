/*
 * Holds inspector fields for a like button (object to disable, icon, action); its handlers have
 * empty bodies.
 */
using UnityEngine;
using Facebook;

public class FBLikeButton : MenuButtonSWRVE {
	
	public enum Actions{
		likeFastOutlaw,
		likeJalvaNix
	}
	
	public GameObject objectToDisable;
	public FaceBookIcon icon;
	public Actions action;

	void Start ()
	{
	}

	public override void OnTouch ()
	{
	}

	void OnProcessingFinish (bool succeed)
	{
	}
}
