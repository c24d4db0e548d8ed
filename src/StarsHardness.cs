/*
 * Animates a row of star sprites. SetUp resets every star to the left half of its texture at base
 * scale. TurnOnStar shifts one star to the right half and shrinks it from ten times to 1.3 times
 * base scale over about a second. Both methods refresh the gold multiplier label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class StarsHardness : SingletonBehaviour<StarsHardness>
{
    public  GameObject[] stars;
    public Vector3 orgianScale;
    public TextMesh text;
    bool resizeWosStopped = false;
    public int lastStar;
    string prefix = "gold multiplier: x";
	
    IEnumerator Resize(int n)
    {   
        lastStar = n;
        resizeWosStopped = true;
        float time = 0;
        // The time is added after each lerp, so the last value applied stays at or below 1, and
        // the star ends at or just above 1.3 times scale.
        stars[n].transform.localScale = orgianScale*10;
        while(true)
        {
            stars[n].transform.localScale = Vector3.Lerp(orgianScale*10,orgianScale*1.3f,time);
            time+=Time.deltaTime;
            yield return new WaitForEndOfFrame();
            if (time > 1)
                break;
        }
        resizeWosStopped = false;
    }

    /// <summary>
    /// Disabling the object stops its coroutines and leaves the flag set, so re-enabling replays
    /// the last star's animation.
    /// </summary>
    void OnEnable()
	{
        if(resizeWosStopped)
            TurnOnStar(lastStar);
    }
    public void TurnOnStar(int number)
	{
        text.text = prefix + PlayerManager.Score.ChestMultiplier;
        
        // A negative number only refreshes the label.
        if(number>=0)
        {
            stars[number].GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
            StartCoroutine("Resize", number);
        }
	}
    public void SetUp()
    {
        StopAllCoroutines();
        text.text = prefix + PlayerManager.Score.ChestMultiplier;
        orgianScale = Vector3.one*0.1176835f;
        foreach(GameObject g in stars)
        {
            // Accessing material gives each renderer its own copy, so these texture settings
            // affect only this star.
            g.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(0.5f, 1));
            g.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0));
            g.transform.localScale = orgianScale;
        }
    }
	void Start () {

	}
    void OnDestroy()
    {
        StopAllCoroutines();
    }
}
