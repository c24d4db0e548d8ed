/*
 * Shows a promotion panel for other apps, using either images from the server config or one of
 * three local fallback panels. When ServerRequest reports success and the config's Version differs
 * from the stored one, links are read and images are downloaded, shown and written to disk, and a
 * local panel is shown two seconds later. Otherwise, and on failure, a saved image is loaded from
 * disk after two seconds. The image count and each app link are kept in PlayerPrefs, so
 * LoadImageFromMemory still works on later launches; PanelManager also calls it directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class CrossPromotion : MonoBehaviour
{

	public GameObject panel;

	public List<GameObject> LocalImagesForCrossPromotion;//local image game objects
	public Image closeImage;
	public Image appImage;// the images with close button
	private Texture2D appImageTexture;
	public string  Url ;//url for the server

	int version;
	int launchCounter;
	int randomNumber ;
	int totalImagesOnServer;// image count from the server
	int counter;
	bool showPanel;
	public List<string> linkToOpen;//urls to open from server
	public List<string> imageLink;//urls to open from local
	public List<string> LocalImageURls;//urls for the local clickable images
	/// <summary>
	/// Starts at 0 for each new object, so a saved image is reloaded on the first qualifying enable
	/// and on every third one after it.
	/// </summary>
	int CPCounter;
	static System.Action<bool> dr;
	void OnEnable()
	{
		// Runs only after data was parsed and a panel was shown once; that first showing comes
		// from the event handlers below.
		if(ServerRequest.instance.HasServerRequestData&&ServerRequest.instance.firstShown)
		{
			if((CPCounter % 3)==0)
			Invoke ("LoadImageFromMemory",2);

			CPCounter++;
		}

		ServerRequest.OnDataRecived+=ServerRequest_OnDataRecived;
		ServerRequest.OnDataFailedToRecive+=ServerRequest_OnDataFailedToRecive;
	}

	void OnDisable()
	{
		ServerRequest.OnDataRecived-=ServerRequest_OnDataRecived;
		ServerRequest.OnDataFailedToRecive-=ServerRequest_OnDataFailedToRecive;
	}


	void Awake()
	{
	}
	void Start ()
	{
		Debug.Log("Data Recieve or Failed methods *** jallania!"); 
	}
	void ServerRequest_OnDataRecived()
	{

		// The version check runs only when data exists, and it stores the new version as a side
		// effect. An unchanged version means the images already saved on disk are reused.
		if (ServerRequest.instance.HasServerRequestData && GetServerRequestVersion()) 
		{
			GetDataFromServer ();
				Invoke ("ActivateCurrentPanel",2);
			ServerRequest.instance.firstShown = true;

		} else {
			{
				Invoke ("LoadImageFromMemory",2);
			ServerRequest.instance.firstShown = true;

			}
		}
		Debug.Log("Norrobex - ServerRequest_OnDataRecived");
	}

	//compare version with prefs version
	bool GetServerRequestVersion()
	{
		// int.Parse throws unless parameters.Version is an integer string. Storing it here makes
		// the next launch with the same config skip the download.
		version = int.Parse (ServerRequest.instance.ServerRequestObject ["parameters"] ["Version"].ToString ());

		if (PlayerPrefs.GetInt("Version", 0) != version) 
		{
			PlayerPrefs.SetInt ("Version", version);
			return true;
		}

		return false;
	}
	public void GetDataFromServer()		
	{

		// Convert.ToBoolean accepts only "True" or "False" in any case and throws otherwise. When
		// it is false, nothing is fetched and the stored count stays as it was.
		if (System.Convert.ToBoolean (ServerRequest.instance.ServerRequestObject ["parameters"] ["is_available"].ToString ())) 
		{
			// For example, a count of 3 reads App_url_0 to App_url_2 and image_url_dropbox_0 to
			// image_url_dropbox_2, and starts three downloads.
			totalImagesOnServer = int.Parse (ServerRequest.instance.ServerRequestObject ["parameters"] ["Number_Count"].ToString ());
			PlayerPrefs.SetInt ("count", totalImagesOnServer);
			for (int i = 0; i < totalImagesOnServer; i++) {
				linkToOpen.Add (ServerRequest.instance.ServerRequestObject ["parameters"] ["App_url_" + i].ToString ());
				imageLink.Add (ServerRequest.instance.ServerRequestObject ["parameters"] ["image_url_dropbox_" + i].ToString ());
				PlayerPrefs.SetString ("linkToOpen"+i, ServerRequest.instance.ServerRequestObject ["parameters"] ["App_url_" + i].ToString ());
				// The downloads run at the same time and can finish in any order. Each one sets
				// appImage, so the last to finish stays visible.
				StartCoroutine ("DownloadImage", i);
			}
		}
	}

	//download images from the links
	IEnumerator DownloadImage(int i)
	{
		WWW www = new WWW (imageLink [i]);
		yield return www;
		// A failed download leaves no file for that index; LoadImageFromMemory then falls back to
		// a local panel if it picks that index.
		if (www.error == null) {
			appImage.sprite = Sprite.Create(www.texture , new Rect(0f,0f,www.texture.width,www.texture.height),new Vector2(0,0f));
			SaveImage (www.texture,i);
		}
	}


	void SaveImage(Texture2D tex,int i)
	{
		byte[] pngImage =tex.EncodeToPNG();
		// Named appimage<i>.png under Application.persistentDataPath, the same paths LoadImageFromMemory
		// looks for.
		File.WriteAllBytes (Application.persistentDataPath + Path.DirectorySeparatorChar+"appimage"+i+".png",pngImage); 
		counter++;
	}
	void ServerRequest_OnDataFailedToRecive()
	{
		{
			Invoke ("LoadImageFromMemory",2);
		ServerRequest.instance.firstShown = true;

		}

		Debug.Log("Norrobex - ServerRequest_OnDataFailedToRecive");
	}



	public void LoadImageFromMemory()
	{
		// The upper bound is excluded, so a count of 3 picks 0, 1 or 2; with no stored count both
		// bounds are 0, which gives 0.
		randomNumber = Random.Range (0, PlayerPrefs.GetInt("count"));
		if (File.Exists (Application.persistentDataPath + Path.DirectorySeparatorChar + "appimage" + randomNumber + ".png")) {
			var fileData = File.ReadAllBytes(Application.persistentDataPath + "/appimage"+randomNumber+".png");

			// LoadImage resizes this 400x250 placeholder to the PNG's own size.
			appImageTexture = new Texture2D(400, 250);
			appImageTexture.LoadImage(fileData);
			appImage.sprite = Sprite.Create(appImageTexture , new Rect(0f,0f,appImageTexture.width,appImageTexture.height),new Vector2(0,0f));	
			panel.SetActive(true);
		} else {

			Debug.Log ("jallania ***** appimage "+randomNumber+" does not exists" );
			// Runs when no image was saved for the picked index, for example before any download
			// has succeeded.
			ActivateCurrentPanel ();
		}
	}

	void CheckIternetConnection()
	{
		StartCoroutine (CheckInternetConnection ((isConnected) => 
			{
			}));	
	}

	IEnumerator CheckInternetConnection(System.Action<bool> action)
	{
		// An error reaching Url shows a random local panel; success shows the main panel.
		WWW www = new WWW (Url);
		yield return www;
		if (www.error != null) {
			action (false);
			Debug.Log("Error");
			ActivateCurrentPanel ();
		} else {
			action (true);
			panel.SetActive(true);
			Debug.Log("Success");
		}
	}

	IEnumerator LoadFromCacheOrDownload ()
	{
		// Wait for the Caching system to be ready
		while (!Caching.ready)
			yield return null;

		// Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
		using(WWW www = WWW.LoadFromCacheOrDownload ("http://promo-server.example/application/310", PlayerPrefs.GetInt("Version")))
		{
			yield return www;
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.Log(www.error);
				yield return null;
			}
			// Load the object from the asset bundle
			var myLoadedAssetBundle = www.assetBundle;
			UnityEngine.Object asset = myLoadedAssetBundle.mainAsset;
			LoadImageFromMemory ();
		}
	}

	public void ActivateCurrentPanel()
	{
		// The upper bound is excluded, so three local objects give 0, 1 or 2, the three cases
		// handled below.
		RandomlyActivateLocalImagesPanel (Random.Range (0,LocalImagesForCrossPromotion.Count));
	}

	void RandomlyActivateLocalImagesPanel(int currentLocalImage)
	{
	// Kept in a static field on ServerRequest; a value above image3 matches no case and nothing is
	// activated.
	ServerRequest.currentLocalImage = (ServerRequest.CrossPromotionLocalImages)currentLocalImage;
		switch(ServerRequest.currentLocalImage)
		{
		case ServerRequest.CrossPromotionLocalImages.image1:
			LocalImagesForCrossPromotion [0].SetActive (true);
			break;

		case ServerRequest.CrossPromotionLocalImages.image2:
			LocalImagesForCrossPromotion [1].SetActive (true);
			break;

		case ServerRequest.CrossPromotionLocalImages.image3:
			LocalImagesForCrossPromotion [2].SetActive (true);
			break;

		}


	}
	public void OnClickImage_OpenLink()
	{
        // Opens the link stored for the index last picked in LoadImageFromMemory, which is the
        // image on screen.
        Application.OpenURL(PlayerPrefs.GetString("linkToOpen"+randomNumber));
	}
	public void OnClickLocalImage_OpenLink(int number)
	{
		// number counts from 1, so 1 to 3 map to entries 0 to 2; any other value opens nothing.
		if(number==1)
		{ Application.OpenURL(LocalImageURls[0]); }

		if(number==2)
		{ Application.OpenURL(LocalImageURls[1]); }
		if(number==3)
		{ Application.OpenURL(LocalImageURls[2]); }
    }

	public void OnClickCrossImage_ClosePanel()
	{
		panel.SetActive (false);
	}
	public void OnClickLocalCrossImage_ClosePanel()
	{
		// Hides every local panel, because which one was shown was picked at random.
		for(int i=0;i<LocalImagesForCrossPromotion.Count;i++)
		LocalImagesForCrossPromotion [i].SetActive (false);
	}
}
