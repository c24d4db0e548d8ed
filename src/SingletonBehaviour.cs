/*
 * Gives a MonoBehaviour type a lazily found static instance, cached after the first
 * FindObjectOfType call.
 */
using UnityEngine;
using Stuff;

public class SingletonBehaviour<T>: MonoBehaviour where T : MonoBehaviour
{
	protected static T instance_;
	public  static T instance
	{
		get 
		{
			// Unity's overloaded null check also treats a destroyed object as null, which triggers
			// a new search.
			if(instance_ == null) 
			{
				instance_ = (T) FindObjectOfType(typeof(T));
			}
			return instance_;
		}
	}
	
}
