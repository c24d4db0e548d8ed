/*
 * Drives the in-level shield effect. TurnOn starts it with the duration from ability 0, Update
 * grows it toward five times scale and counts down, and on expiry it spends one
 * GameSettings.shield and hides itself.
 */
using UnityEngine;

public class ShieldInLevel : MonoBehaviour 
{
	Vector3 scale;

    public float time=0;
	
    public bool shieldOn = false;
    void Awake()
    {
		scale = Vector3.one*5;
        shieldOn = false;
        // Starting inactive means Update only runs after TurnOn.
        gameObject.SetActive(false);
    }

	// Use this for initialization
	void Start () 
	{

	}
	
    public void TurnOn()
    {
        // Does nothing without shield stock. While the shield is on and active, the timer is not
        // restarted.
        if(GameSettings.shield>0)
        if (!shieldOn || !gameObject.activeSelf)
        {
            shieldOn = true;
            time = GameSettings.abilities[0].currentVal();
            transform.localScale = Vector3.zero;
            gameObject.SetActive(true);
        }
    }

	// Update is called once per frame
	void Update () 
	{
		transform.localScale = Vector3.Lerp(transform.localScale,scale,Time.deltaTime*2);
		time-= Time.deltaTime;
		if(time<0)
		{
            GameSettings.shield--;
            gameObject.SetActive(false);
            shieldOn = false;
		}
	}
}
