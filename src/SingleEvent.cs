/*
 * Marks a named one-time event as seen by storing its id. Users with at most one session get it
 * consumed silently, so they never see it as new.
 */
using UnityEngine;

public class SingleEvent
{
	string name, id;
	public SingleEvent(string name,string id)
	{
		this.name = name;
		this.id = id;
	}
	
	public bool firstTime
	{
		get
		{
			if(GameSettings.Number_of_sessions>1)
				return PlayerPrefs.GetString(name)!=id;
			else
			{
				Consume();
				return false;
			}
		}
	}
	public void Consume()
	{
		PlayerPrefs.SetString(name,id);
	}
}
