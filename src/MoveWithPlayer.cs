/*
 * Keeps this object at least 700 units ahead of the player on z, jumping forward 350 units at most
 * once per frame.
 */
using UnityEngine;

public class MoveWithPlayer : MonoBehaviour
{
    #region UnityMethods
    void Start ()
    {

    }

    void Update ()
    {
        if (PlayerManager.instance.player.transform.position.z + 700 > transform.position.z)
        {
            transform.position += Vector3.forward * 350;
        }
    }
    #endregion
}
