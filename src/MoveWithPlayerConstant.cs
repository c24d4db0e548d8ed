/*
 * Empty Start and Update, so attaching this component changes nothing at runtime.
 */
using UnityEngine;

public class MoveWithPlayerConstant : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
