/*
 * Spawns one menu copy of every car prefab, lets the player browse cars and their paint, rims,
 * spoilers and neon, and animates the car on display. Start instantiates each prefab into two
 * arrays (one indexed by menu id, one by prefab id), reconciles saved ownership, then shows a
 * valid car and sets setup_finished. Browsing methods delegate cycling to CarPrefabsContainer and
 * to the car's attachment components. The lastValid* methods fall back to a valid choice and save
 * it under the current prefab id. Update drifts the car and pushes it with an oscillating force,
 * both scaled by timeScale, which slowCar and fastCar ease between 0.01 and 1.
 */
using UnityEngine;
using System.Linq;
using System.Collections;

using System;

using System.Collections.Generic;
/// <summary>
/// Serializable, so Unity can store and edit the wrapped float as part of other serialized data.
/// </summary>
[Serializable]
public class FloatContainter {
	public float value;
}

public class MainMenu_CarControler : MonoBehaviour {

    private static MainMenu_CarControler _instance;


    /// <summary>
    /// Becomes true only at the end of Start, after all cars are spawned and the first one is
    /// shown.
    /// </summary>
    public bool setup_finished = false;
    
	public CarStats _CarStats;

    public static MainMenu_CarControler instance
    {
        get {return _instance;}
    }

    /// <summary>
    /// Both arrays hold the same spawned instances, indexed by menuId and prefabId respectively;
    /// Start reallocates them to the container's count, replacing any inspector values.
    /// </summary>
    public GameObject[] cars_in_menu_order;
	public GameObject[] cars_in_prefab_order;


	/// <summary>
	/// Menu-order index into cars_in_menu_order; currentCarObject and the paint containers are read
	/// with it.
	/// </summary>
	public int currentCar;


	/// <summary>
	/// Animation clock for Update, advanced by deltaTime × timeScale so slowing the car also slows
	/// its motion pattern.
	/// </summary>
	float currentTime = 0;

	void Awake()
	{
	    _instance = this;
	}

	float timeScale = 1.0f;

	/// <summary>
	/// Stops the opposite coroutine by name, which works because both are started by name. Each
	/// frame's Lerp closes deltaTime × 2 of the remaining gap (about 3.3% at 60 fps), so the loop
	/// ends within 0.01 of the target and then snaps to it. Menu velocity follows as 12 ×
	/// timeScale.
	/// </summary>
	private IEnumerator timeScaleChangeDown()
	{
		StopCoroutine("timeScaleChangeUp");
		float _to = 0.01f;
		while(timeScale > _to+0.01f)
		{
			timeScale = Mathf.Lerp(timeScale,_to,Time.deltaTime * 2f);
			currentCarObject.GetComponent<Parametrs>().mainMenuVelocity = 12f * timeScale;
			yield return new WaitForEndOfFrame();
		}
		timeScale = _to;
	}
	
	
	/// <summary>
	/// Mirror of timeScaleChangeDown, easing toward 1 so velocity returns to 12.
	/// </summary>
	private IEnumerator timeScaleChangeUp()
	{
		StopCoroutine("timeScaleChangeDown");
		float _to = 1f;
		while(timeScale < _to-0.01f)
		{
			timeScale = Mathf.Lerp(timeScale,_to,Time.deltaTime * 2f);
			currentCarObject.GetComponent<Parametrs>().mainMenuVelocity = 12f * timeScale;
			yield return new WaitForEndOfFrame();
		}
		timeScale = _to;
	}

	public void slowCar(){
		StartCoroutine("timeScaleChangeDown");
	}

	public void fastCar(){
		StartCoroutine("timeScaleChangeUp");
	}

	/// <summary>
	/// Throws if currentCar is outside the array, so currentCar must always be a valid menu index.
	/// </summary>
	public GameObject currentCarObject{

		get { return cars_in_menu_order[currentCar];}

	}

	/// <summary>
	/// Menu display disables driving and smoke, turns on menu extras, then applies the saved
	/// customisation for that menu index.
	/// </summary>
	void SetActiveCar(int i){
		currentCar = i;
		currentCarObject.SetActive(true);
		currentCarObject.GetComponent<CarMovement>().enabled = false;
		currentCarObject.GetComponent<Smoke>().smoke.SetActive(false);
		currentCarObject.GetComponent<Smoke>().enabled = false;
		currentCarObject.GetComponent<Parametrs>().MBextrasON();

		GetSettingsForCar(i);

	}

	/// <summary>
	/// The spawn is raised 0.11 units, cannot move along Z or yaw, and gets a lowered centre of
	/// mass. It is stored under both its menuId and its prefabId, so both ids must be unique and
	/// below the prefab count, or an earlier car is overwritten.
	/// </summary>
	void InstanceCar (Parametrs _prefabCar){
		int _menuId = _prefabCar.menuId;
		GameObject car = GameObject.Instantiate(_prefabCar.gameObject,Vector3.up * 0.11f,Quaternion.identity);
		car.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
		car.GetComponent<CarCenterOfMass>().centerOffset = -0.2f;
		
		cars_in_prefab_order[_prefabCar.prefabId] =  cars_in_menu_order[_menuId] = car;
	}

	void DisableCar(int i){
		cars_in_menu_order[i].SetActive(false);
	}

	int MenuToPrefabId(int id){
		return cars_in_menu_order[id].GetComponent<Parametrs>().prefabId;
	}

	int PrefabToMenuId(int id){
		return cars_in_prefab_order[id].GetComponent<Parametrs>().menuId;
	}

	/// <summary>
	/// A prefab that is not owned and not prefab 0 gets a fixed preset paint: index 6, 7 or 0 for
	/// prefabs 1, 2 and 3. Owned cars (and prefab 0) load their saved paint and drop to paint 0 if
	/// that paint is not owned. Rims, spoilers and neon load from saved settings whether or not the
	/// car is owned.
	/// </summary>
	public void GetSettingsForCar(int menuId){
		int prefab = MenuToPrefabId(menuId);
		
		GameObject go = cars_in_menu_order[menuId];

		if (PlayerPrefs.GetInt("CarPossesion"+prefab) == 0 && prefab != 0)
		{//if not bought set BMW
			switch(prefab)
			{
				case 1:
					go.GetComponent<CarPaintChange>().setFromIndex(6);// 7th
					break;//ford
				case 2:
					go.GetComponent<CarPaintChange>().setFromIndex(7);// 8th
					break;//muscle
				case 3:
					go.GetComponent<CarPaintChange>().setFromIndex(0);// 1st
					break;//suv
			}
		}
		else
		{//load from playerprefs
			
			go.GetComponent<CarPaintChange>().setFromIndex(GameSettings.loadCarpaint(prefab));
			if(!CarpaintsContainers.instance._CarpaintsContainers[menuId]._Carpaints[GameSettings.loadCarpaint(prefab)].posession)//check if saved coloor is bought
			{
				go.GetComponent<CarPaintChange>().setFromIndex(0);//if not, than present BMW
			}
		}
		//playerprefs for rims, spoilers and neon
		go.GetComponent<AttachWheels>().setFromIndex(GameSettings.loadRims(prefab));
		go.GetComponent<AttachSpoiler>().setFromIndexFrontSpoiler(GameSettings.loadFrontSpoiler(prefab));
		go.GetComponent<AttachSpoiler>().setFromIndexRearSpoiler(GameSettings.loadRearSpoiler(prefab));
		go.GetComponent<AttachNeon>().setFromIndex(GameSettings.loadNeon(prefab));
		
	}

	/// <summary>
	/// Hides every menu slot from 0 to count − 1 and then shows the chosen one, so exactly one car
	/// is active; the id is returned unchanged.
	/// </summary>
	public int ChangePrefab(int id){
		for(int i = 0; i < CarPrefabsContainer.instance.Count;i++)
			DisableCar(i);
		SetActiveCar(id);
		return id;
	}

	public int currentCarPrefabId{
		get {return currentCarObject.GetComponent<Parametrs>().prefabId; }
	}

	/// <summary>
	/// The cycling methods below forward to the current car's component and return the index that
	/// component reports after moving.
	/// </summary>
	public int previousLoopCarPaint(){
		return currentCarObject.GetComponent<CarPaintChange>().setPreviousLoop();
	}
	public int nextLoopCarPaint(){
		return currentCarObject.GetComponent<CarPaintChange>().setLoop();
	}

	public int previousLoopRim(){
		return currentCarObject.GetComponent<AttachWheels>().setPreviousLoop(1);
	}
	public int nextLoopRim(){
		return currentCarObject.GetComponent<AttachWheels>().setLoop(1);
	}

	public int nextRearSpoiler()
	{
		return currentCarObject.GetComponent<AttachSpoiler>().setNextRearSpoiler();
	}
	
	public int nextFrontSpoiler()
	{
		return currentCarObject.GetComponent<AttachSpoiler>().setNextFrontSpoiler();
	}
	
	public int nextLoopNeon(){
		return currentCarObject.GetComponent<AttachNeon>().setNext(1);
	}
	
	public int previousLoopNeon(){
		return currentCarObject.GetComponent<AttachNeon>().setPrevious();
	}
	


	/// <summary>
	/// The container chooses the next id, which is then shown and passed to the stats panel.
	/// </summary>
	public int nextLoopCar(){
		
		int id = CarPrefabsContainer.instance.setLoop();
		ChangePrefab(id);
		_CarStats.UpdatePanel(id);
		return id;
	}

	public int previousLoopCar(){
        int id = CarPrefabsContainer.instance.setPreviousLoop();
		ChangePrefab(id);
		_CarStats.UpdatePanel(id);
		return id;
	}

	/// <summary>
	/// Asks the container for a valid car id and displays it; Start uses this to replace the saved
	/// selection with a valid one.
	/// </summary>
	public int lastValidCar(){		
		int _lastValidId = CarPrefabsContainer.instance.setValid();
        ChangePrefab(_lastValidId);
		_CarStats.UpdatePanel(_lastValidId);
		return _lastValidId;
	}

	/// <summary>
	/// Saved under the prefab id rather than the menu index, so the choice stays with that car
	/// model whatever its menu position.
	/// </summary>
	public int lastValidCarpaint(){
		int _validId = currentCarObject.GetComponent<CarPaintChange>().setValid();
		GameSettings.saveCarpaint(currentCarPrefabId,_validId);
		return _validId ;
	}

	public int lastValidRims(){
		int _validId = currentCarObject.GetComponent<AttachWheels>().setValid();
		GameSettings.saveRims(currentCarPrefabId,_validId);
		return _validId ;
	}

	public int LastValidFrontSpoiler(){
		int _validId = currentCarObject.GetComponent<AttachSpoiler>().setValidFront();
		GameSettings.saveFrontSpoiler(currentCarPrefabId,_validId);
		return _validId ;
	}

	public int LastValidRearSpoiler(){
		int _validId = currentCarObject.GetComponent<AttachSpoiler>().setValidRear();
		GameSettings.saveRearSpoiler(currentCarPrefabId,_validId);
		return _validId ;
	}

	public int lastValidNeon(){
		int _validId = currentCarObject.GetComponent<AttachNeon>().setValid();
		GameSettings.saveNeon(currentCarPrefabId,_validId);
		return _validId ;
	}

	/// <summary>
	/// Indexes the paint containers by menu index, as GetSettingsForCar does.
	/// </summary>
	public string nameCarpaint(){
		return CarpaintsContainers.instance._CarpaintsContainers[currentCar]._Carpaints[currentCarObject.GetComponent<CarPaintChange>().setValid()].name;
	}
	
	/// <summary>
	/// Rim names come from the shared WheelsContainer list, indexed by the car's valid rim index.
	/// </summary>
	public string nameRims(){
		return WheelsContainer.instance.Wheels[currentCarObject.GetComponent<AttachWheels>().setValid()].GetComponent<itemsParamters>().name;
	}

    public string nameFrontSpoiler()
    {
        return currentCarObject.GetComponent<AttachSpoiler>().nameFrontSpoiler();
    }

    public string nameRearSpoiler()
    {
        return currentCarObject.GetComponent<AttachSpoiler>().nameRearSpoiler();
    }


    /// <summary>
    /// Runs two one-time ownership migrations, each gated by its own flag key and by at least one
    /// game played. Each flag is set to 1 in both branches, so a player with no games yet skips the
    /// migration for good. The first pass shares ownership between prefabs 2 and 3, gives 4 to
    /// owners of 1, and gives 1–4 to paid users. The second gives 1–6 to owners of 5 or 6 and to
    /// paid users. Saved ownership is then copied to each prefab and its spawned copy, and prefab 0
    /// is always owned.
    /// </summary>
    void LoadCarPosession()
    {
        //assigning previosly gotten camar
        if (PlayerPrefs.GetInt("bugR_c", 0) == 0 && GameSettings.totalGames > 0)
        {
            PlayerPrefs.SetInt("bugR_c", 1);
            if (PlayerPrefs.GetInt("CarPossesion" + 2,0) == 1 || PlayerPrefs.GetInt("CarPossesion" + 3,0) == 1) {
                PlayerPrefs.SetInt("CarPossesion" + 2,1);
                PlayerPrefs.SetInt("CarPossesion" + 3,1);
            }
            if (PlayerPrefs.GetInt("CarPossesion" + 1,0) == 1)
            {
                PlayerPrefs.SetInt("CarPossesion" + 4,1);
            }
            if (GameSettings.IsPaidUser)
            {
                PlayerPrefs.SetInt("CarPossesion" + 2,1);
                PlayerPrefs.SetInt("CarPossesion" + 3,1);
                PlayerPrefs.SetInt("CarPossesion" + 4, 1);
                PlayerPrefs.SetInt("CarPossesion" + 1, 1);
            }
        }
        else
        {
            PlayerPrefs.SetInt("bugR_c", 1);
        }
        
        if (PlayerPrefs.GetInt("bugR_e", 0) == 0 && GameSettings.totalGames > 0)
        {
            PlayerPrefs.SetInt("bugR_e", 1);
            if (PlayerPrefs.GetInt("CarPossesion"+6,0) == 1 || PlayerPrefs.GetInt("CarPossesion"+5,0) == 1) {
                PlayerPrefs.SetInt("CarPossesion"+2,1);
                PlayerPrefs.SetInt("CarPossesion"+3,1);
                PlayerPrefs.SetInt("CarPossesion"+4,1);
                PlayerPrefs.SetInt("CarPossesion"+1,1);
                PlayerPrefs.SetInt("CarPossesion"+5,1);
                PlayerPrefs.SetInt("CarPossesion"+6,1);
            }
            if (GameSettings.IsPaidUser)
            {
                PlayerPrefs.SetInt("CarPossesion" + 2,1);
                PlayerPrefs.SetInt("CarPossesion" + 3,1);
                PlayerPrefs.SetInt("CarPossesion" + 4,1);
                PlayerPrefs.SetInt("CarPossesion" + 1,1);
                PlayerPrefs.SetInt("CarPossesion" + 5,1);
                PlayerPrefs.SetInt("CarPossesion" + 6,1);
            }
        }
        else
        {
            PlayerPrefs.SetInt("bugR_e", 1);
        }

		foreach(Parametrs carPrefab in CarPrefabsContainer.instance){
			//load Playerprefs
			carPrefab.possesion  = (PlayerPrefs.GetInt("CarPossesion"+carPrefab.prefabId,0) == 1)?true:false;
			cars_in_prefab_order[carPrefab.prefabId].GetComponent<Parametrs>().possesion = carPrefab.possesion;
		}

		CarPrefabsContainer.instance[0].possesion=true;

    }

    /// <summary>
    /// The arrays must exist before InstanceCar fills them, and ownership is loaded before
    /// lastValidCar so that the valid choice reflects it. The saved GameSettings.carPrefab is only
    /// a starting point for that choice.
    /// </summary>
    void Start()
	{
		currentTime = 0f;
		cars_in_menu_order = new GameObject[CarPrefabsContainer.instance.Count];
		cars_in_prefab_order = new GameObject[CarPrefabsContainer.instance.Count];
		foreach(Parametrs carPrefab in CarPrefabsContainer.instance){
			InstanceCar(carPrefab);
		}

		LoadCarPosession();

		currentCar = GameSettings.carPrefab;
        lastValidCar();
		SetActiveCar(currentCar);
		setup_finished = true;


	}

	/// <summary>
	/// The Y position is kept, while X and Z come from products of sin⁴ terms, each in [0, 1]. This
	/// keeps the car between 0 and 1.2 units to the left and between 0 and 0.8 forward, with yaw
	/// held at zero. The vertical force is applied behind the centre, sways sideways and is scaled
	/// by timeScale, so at 0.01 the bouncing nearly stops.
	/// </summary>
	void Update()
	{
        currentTime += Time.deltaTime*timeScale;

        currentCarObject.transform.position = currentCarObject.transform.position.y * Vector3.up
                + Mathf.Pow(Mathf.Sin(currentTime * 0.3f), 4) * Mathf.Pow(Mathf.Sin(currentTime * 0.5f), 4) * 1.2f * Vector3.left
                + Mathf.Pow(Mathf.Sin(currentTime * 0.2f), 4) * Mathf.Pow(Mathf.Sin(currentTime * 0.3f), 4) * 0.8f * Vector3.forward;
        currentCarObject.transform.rotation = Quaternion.Euler(currentCarObject.transform.rotation.eulerAngles.x, 0, currentCarObject.transform.rotation.eulerAngles.z);

        currentCarObject.GetComponent<Rigidbody>().AddForceAtPosition(timeScale * Vector3.up * Mathf.Sin(currentTime * 10f) * Mathf.Sin(currentTime * 2.5f) * Mathf.Sin(currentTime * 1.5f)
                , -timeScale * Vector3.forward * 3 + -timeScale * Vector3.left * 1f * Mathf.Sin(currentTime * 0.5f) * Mathf.Sin(currentTime * 2.5f), ForceMode.Acceleration);
    }
}
