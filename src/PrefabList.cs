using System;
using UnityEngine;
/// <summary>
/// Prefab pool representation.
/// This version only support prefab with identic width and height.
/// </summary>
[Serializable]
public class PrefabPrototype
{
    public int Width;
    public int Height;
    public GameObject Prefab;
}

[Serializable]
public class PrefabList 
{
    public string nazwa;
    public PrefabPrototype[] lista;
}

[Serializable]
public class OutRoadPrefabList 
{
    public string nazwa;
    public GameObject[] lista;
}

[Serializable]
public class listOfPrefabList 
{
    public string nazwa;
    public int[] index;
	public int outRoadIndex = -1;
}
