/*
 * Describes one menu screen: its sortable id, the objects shown or hidden together, and the name
 * used for its enter and exit UI events.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class MenuCamera : MonoBehaviour,IComparable<MenuCamera> {

	public void FastShowAndHide(bool visable){
		foreach (GameObject _GO in ToShow) {
			_GO.SetActive(visable);
		}
	}
	#region IComparable[MenuCamera] implementation

	public int CompareTo (MenuCamera other)
	{
		return this.id.CompareTo(other.id);
	}

	#endregion
	[HideInInspector]
	public int id;

	public GameObject[] ToShow;
	public string SWRVE_EventName;

	void Update () {
	
	}
}
