/*
 * Track-part data: passes SetUp to each obstacle node and gives the part an id.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartParametrs : MonoBehaviour
{
    private static int inicializedCount = 0;

    public List<PartLevel_ObstacleGeneration> obstaclesGenerationNodes ;

    private bool setUp = false;
    private int _id = -1;

    public int id
    {
        set
        {
            setUp = true;
            _id = value;
        }
        // The first read before any set returns -1 but claims the next counter value, which later
        // reads return; with the counter at 3 the reads give -1, then 3.
        get
        {
            if (!setUp)
            {
                _id = inicializedCount++;
                setUp = true;
                return -1;
            }
            else
            {
                return _id;
            }
        }
    }

    public void SetUp()
    {
        foreach (var c in obstaclesGenerationNodes)
        {
            c.SetUp();
        }
    }

    /// <summary>
    /// Restarts automatic numbering at 0 for parts that have not yet been read.
    /// </summary>
    public static void ResetCounter()
    {
        inicializedCount = 0;
    }
}
