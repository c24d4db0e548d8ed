using UnityEngine;

public class itemsParamters : MonoBehaviour
{
    public bool possesion = false;
    public string name = "noname";
    public int price = 1000;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }
}
