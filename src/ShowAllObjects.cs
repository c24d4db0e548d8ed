/*
 * Sets each object in toShow active or inactive according to hide, either once at Start or, when
 * onEnable is set, on every enable, reversing the states on disable.
 */
using UnityEngine;

public class ShowAllObjects : MonoBehaviour {

    public bool hide = false;
    public GameObject[] toShow;
    public bool onEnable=false;

	// Use this for initialization
	void Start () {
        if (!onEnable)
            foreach (GameObject g in toShow)
                g.SetActive(!hide);
	}
    void OnEnable()
    {
        if (onEnable)
        foreach (GameObject g in toShow)
            g.SetActive(!hide);
    }

    void OnDisable()
    {
        if (onEnable)
            foreach (GameObject g in toShow)
                g.SetActive(hide);
    }
}
