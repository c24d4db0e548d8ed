using UnityEngine;

public class Smoke : MonoBehaviour {

    public GameObject smoke;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (SingletonBehaviour<PlayerManager>.instance.damage > 0.7f)
        {
            smoke.SetActive(true);
        }
        else smoke.SetActive(false);
    }
}
