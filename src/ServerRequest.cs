/*
 * A persistent singleton that requests the promotion JSON from url once, when the first instance
 * wakes, and parses it with Newtonsoft.Json. It announces the outcome through two static events.
 * Listeners read the parsed object and the success flag through the properties. It also holds the
 * counter, the first-shown flag and the local-image choice shared with CrossPromotion and
 * PanelManager.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ServerRequest : MonoBehaviour
{
	public  static  ServerRequest instance;
	private JObject _serverObject;
	public string url;
	private bool _isDataRecived;
	public GameObject CrossPromotionGameObject;
	public  bool  firstShown;
	public delegate void DataRecived();
	public delegate void DataReciveFailed();



	public static event DataRecived OnDataRecived;
	public static event DataReciveFailed OnDataFailedToRecive;
	public static CrossPromotionLocalImages currentLocalImage;
	public int mainmenuDisplayCounter;

	public enum CrossPromotionLocalImages
	{
		image1,
		image2,
		image3,

	}
	private void Awake()
	{

		// A later copy does nothing and stays in its scene; only the first becomes instance and
		// survives scene loads.
		if (instance)
		{
			
		}
		else
		{
			
			DontDestroyOnLoad(gameObject);
			instance = this;
			LinkRequestToServer ();
			firstShown=false;
		}
	}

	void LinkRequestToServer()
	{
		WWW link = new WWW(url);
		StartCoroutine(WaitForRequest(link));
	}

	IEnumerator WaitForRequest(WWW link)
	{
		yield return link;
		if (link.error == null)
		{
			Debug.Log("Getting link Request from WWW Ok! *** jallania : " + link.text);

			try
			{
				_serverObject = Newtonsoft.Json.Linq.JObject.Parse(link.text);
			}
			catch (Exception ex)
			{
				Debug.Log(String.Empty + ex);
				_isDataRecived = false;
				// A JSON parse failure is reported the same way as a network error.
				OnDataFailedToRecive();
				yield break;
			}

			_isDataRecived = true;
			OnDataRecived();

		}
		else
		{
			_isDataRecived = false;
			OnDataFailedToRecive ();
			Debug.Log("WWW Error: " + link.error);
		}
	}
	private void LoadNextLevel()
	{
		#pragma warning disable 0618
		Application.LoadLevel(1);

		#pragma warning restore 0618
	}

	public JObject ServerRequestObject
	{
		get
		{
			return _serverObject;
		}
	}

	public bool HasServerRequestData
	{
		get
		{
			return _isDataRecived;
		}
	}
}
