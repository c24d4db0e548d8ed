/*
 * Builds the road as a queue of pooled segments placed 30 units apart along z. PartContainer
 * keeps, for each part id, the inactive parts ready for reuse and the active ones in use, and
 * clones an in-use part when none is free. WorldManager places the parts of one prefab list in
 * order; when that list is used up, it picks a new list at random from
 * listaList[currentIndexListaList], which is how GamemodeManager's world changes take effect.
 * moveToNextNode recycles the oldest segment and appends a new one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PartContainer 
{
	private int id;
	
	public List<GameObject> partsDischarged = new List<GameObject>();
	public List<GameObject> partsInUse = new List<GameObject>();

	public PartContainer(GameObject part) 
	{ 
		AddToContainer(part);
		part.SetActive(true);
	}
	
	public void AddToContainer(GameObject part) { 
		id = part.GetComponent<PartParametrs>().id;
		partsDischarged.Add(part);
		part.SetActive(false);
	}

	public bool free { 
		get { return partsDischarged.Count > 0; }
	}

	public void Discharge(GameObject part) { 
		partsDischarged.Add(part);
		partsInUse.Remove(part);
		part.SetActive(false);
	}
	
	/// <summary>
	/// Every part sits in one of the two lists, so partsInUse[0] exists to clone whenever none is
	/// free. The clone gets this container's id so that it comes back here when discharged.
	/// </summary>
	public GameObject GetFree(Vector3 position, bool active = true) { 
		GameObject RetPart;

		if(free) { 
			RetPart = partsDischarged[0];
		}
		else {
			RetPart = GameObject.Instantiate(partsInUse[0]);
			RetPart.GetComponent<PartParametrs>().id = id;
		}

		partsInUse.Add(RetPart);
		partsDischarged.Remove(RetPart);

		RetPart.transform.position = position;
		RetPart.SetActive(active);
		RetPart.transform.parent = null;

		return RetPart;
	}
}

public class WorldManager : MonoBehaviour 
{

	public List<PartContainer> enviroPrefabsContainers = new List<PartContainer>();

	public int _currentList;
	public int _currentIndex;

	public int currentIndexListaList;
	public int currentIndexListaListIter;

    public Vector3 globalOffset = Vector3.zero;

    public bool sunset = true;
	public float SegmentWidth = 5f;
	public float SegmentHeight = 5f;
	public int GenerationDepth = 3;

	public GameObject currentNode { get; protected set; }

    private GameObject StartSegment;


	public PrefabList[] PrefabLists;

	public List<List<PartContainer>> listaListPartContainer = new List<List<PartContainer>>();

	public listOfPrefabList[] listaList;
	public OutRoadPrefabList[] outRoadPrefabList;
	listOfPrefabList currentListaList;

	public float OutRoatProbability = 0.1f;


	private static WorldManager _instance;
	
	
	private Queue<GameObject> segmets = new Queue<GameObject>();
	private Vector3 position = -120*Vector3.forward;




	void Awake() 
	{
        #region SOMETHING NEW
        ChestBehaviour.crane = false;
        #endregion

        PartParametrs.ResetCounter();

		

		foreach(var list in PrefabLists) {
			List<PartContainer> nowainaLiasta = new List<PartContainer>();
			listaListPartContainer.Add(nowainaLiasta);

			foreach(var item in list.lista) { 
				GameObject gm = item.Prefab;

				if(gm.GetComponent<PartParametrs>() == null) { 
					Debug.Log("name of null object in list: " + gm.name);
				}

				
				if(gm.GetComponent<PartParametrs>().id == -1) {
					enviroPrefabsContainers.Add(new PartContainer(item.Prefab));
				}

				// Containers are looked up by PartParametrs.id, so each prefab's id must equal its
				// container's index in enviroPrefabsContainers. A prefab whose id is no longer -1
				// reuses the existing container.
				nowainaLiasta.Add(enviroPrefabsContainers[gm.GetComponent<PartParametrs>().id]);
			}
		
		}

		_instance = this;
	}
	
	void Start()
	{

        #region SOMETHING NEW
        ChestBehaviour.crane = false;
        #endregion

        GameObject retSegment = GetRandomPrefab(position);
		
		segmets.Enqueue(retSegment);
		
		currentNode = segmets.Peek();
		
		// The first segment sits at z = -120 and gets no SetUp call. With GenerationDepth 3, the
		// queue then holds segments at -120, -90, -60 and -30.
		for(int i=0; i<GenerationDepth; i++)
			Generate();

	}
	
	public void Generate() 
	{
		GameObject retSegment = GetRandomPrefab(position+= Vector3.forward*30);
		
		retSegment.GetComponent<PartParametrs>().SetUp();
		
		segmets.Enqueue(retSegment);
		
		currentNode = segmets.Peek();
	}
	
	public void moveToNextNode()
	{
		GameObject seg = segmets.Dequeue();



		// Returning one segment and generating one keeps the queue at 1 + GenerationDepth
		// segments.
		enviroPrefabsContainers[seg.GetComponent<PartParametrs>().id].Discharge(seg);

		Generate();
	}
  
  
	public static System.Random rand = new System.Random();

	public int currentList {
		get { return _currentList; }
		set {  }
	}

	GameObject GetRandomPrefab(Vector3 position) { 


		// A change to currentIndexListaList takes effect only here, once all parts of the current
		// list are placed. Copying it to currentIndexListaListIter is the signal that
		// GamemodeManager polls for.
		if(_currentIndex >= PrefabLists[_currentList].lista.Length) { 
			

			_currentIndex = 0;
            currentIndexListaListIter = currentIndexListaList;

			int nowa1 = rand.Next() % listaList[currentIndexListaList].index.Length;
			
			currentListaList = listaList[currentIndexListaList];

			_currentList = currentListaList.index[nowa1];
		}

		_currentIndex++;
		return listaListPartContainer[_currentList][_currentIndex-1].GetFree(position);
	}
	
	public static WorldManager instance 
	{
		get
		{	
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(WorldManager)) as WorldManager;
			}
			
			return _instance;
		}
	}
}
