/*
 * Opens a tweet composer with a fixed message, URL-escaped so spaces and punctuation survive the
 * query string.
 */
using UnityEngine;

public class TwitterShare : MenuButton {

	public override void OnTouch ()
	{
		string post = WWW.EscapeURL("Hey I`ve just play Fast Outlaw and it was awesome. You should try it!!!");

		Application.OpenURL("https://twitter.com/intent/tweet?text="+post);
	}
}
