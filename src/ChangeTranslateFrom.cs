/*
 * In Awake, on an odd total game count, copies local position and rotation from a random `source`
 * object. On an even count it leaves the transform as placed.
 */
using UnityEngine;

public class ChangeTranslateFrom : MonoBehaviour
{
    public GameObject[] source;
    public int r = 0;
    // Use this for initialization
    void Awake()
    {
        // r is the parity of the total game count: 1 on odd, 0 on even.
        r = GameSettings.totalGames%2;
        if (r == 1)
        {
            int i = Random.Range(0, source.Length);
            transform.localPosition = source[i].transform.localPosition;
            transform.localRotation = source[i].transform.localRotation;
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
	
    }
}
