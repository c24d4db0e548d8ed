/*
 * Rate-limits a named event: it becomes available again once more than 23 hours have passed since
 * the last Consume.
 */
using System;
using UnityEngine;

public class SingleEventPerDay
{
	string name;
	public SingleEventPerDay(string name)
	{
		this.name = name;
	}

	DateTime lastTime
	{
		get
		{
			DateTime dt_begining = new DateTime (1981, 12, 24, 1, 2, 3);
			// A missing key falls back to the fixed past sentinel, so a never-consumed event is
			// available.
			string preff = PlayerPrefs.GetString ("ltSEPD"+name, dt_begining.ToBinary ().ToString ());
			return DateTime.FromBinary (Convert.ToInt64 (preff));
		}
	}

	public bool Available
	{
		get
		{
			if((DateTime.Now-lastTime).TotalHours>23f)
				return true;
			return false;
		}

	}
	public void Consume()
	{
		PlayerPrefs.SetString("ltSEPD"+name,DateTime.Now.ToBinary ().ToString ());   
	}


}
