/*
 * Per-car component holding stats, shop data and visual extras. CompareTo sorts cars by menuId.
 * Start hides nitroGFX, spawns toothPrefab under toothON, applies the GameSettings extras and
 * leaves the widmo state. TurnOnWidmo moves Colider to layer "CarWidmo" and switches the paint and
 * wheels. Outside the main menu, Update turns it off 30 s later.
 */
using UnityEngine;
using System;

public enum LicensePlateEnum
{
	NONE,
	ROCKY,
	MARIAN,
	OMERTA,
	LIMO,
	RHINOCER,
	RASTY,
	EXTERMO,
	ASTON_MARCIN,
	FO_LIKE,
	AF_LIKE,
	DEFEAT_AIR_PLANE,
	SWAG,
	ONE_STAR,
	TWO_STAR,
	THREE_STAR,
	FORTH_STAR,
	FIVE_STAR,
	SIX_STAR,
	SHOP
}

[Serializable]
public class Parametrs:MonoBehaviour,IComparable<Parametrs>
{
    public LicensePlateEnum licensePlate;
    public ShieldInLevel shield;
    public int menuId;

	public int CompareTo(Parametrs other){
		return this.menuId.CompareTo(other.menuId);
	}
    public int prefabId;

    public float mainMenuVelocity;
    /// <summary>
    /// Captured in OnEnable. For a car enabled in the main menu, the widmo timeout never fires.
    /// </summary>
    bool IsMainMenu;

	public GameObject	likeASirON;
	public GameObject	toothON;
	public GameObject	toothPrefab;
	public GameObject nitroGFX;

	[HideInInspector]
	public float timeWidmo = 0f;
	[HideInInspector]
	public float last_timeWidmo = 0f;
	bool widmo =false;
	public void TurnOnWidmo(){
		// Calling this again restarts the 30 s timer.
		last_timeWidmo = Time.time;
		widmo = true;
        Colider.gameObject.layer = LayerMask.NameToLayer("CarWidmo");
        GetComponent<CarPaintChange>().TurnOnWidmo();
        GetComponent<AttachWheels>().TurnOnWidmo();
	}

	void TurnOffWidmo(){
		widmo = false;
        Colider.gameObject.layer = LayerMask.NameToLayer("Car");
        GetComponent<CarPaintChange>().TurnOfWidmo();
        GetComponent<AttachWheels>().TurnOffWidmo();
	}
	

	public void MBextrasON(){
		// Each extra is shown only when its GameSettings flag is exactly 1.
		if(GameSettings.likeASirON == 1){
			likeASirON.SetActive(true);
		}else{
			likeASirON.SetActive(false);
		}
		if(GameSettings.toothON == 1){
			toothON.SetActive(true);
		}else{
			toothON.SetActive(false);
		}
	}

    void OnEnable()
    {
        IsMainMenu = LevelsManager.IsInMainMenu;
        nitroGFX.SetActive(false);
        // Plates are fetched only for owned cars.
        if (possesion)
        {
            LicensePlatesManager.GetPlatesForType(licensePlate);
        }
    }

	void Start () {
		nitroGFX.SetActive (false);
		GameObject tooth = Instantiate(toothPrefab);
		tooth.transform.parent = toothON.transform;
		tooth.transform.localPosition = Vector3.zero;
		MBextrasON ();
		// Sets layer "Car" and the normal look on every start.
		TurnOffWidmo ();
	}
	void Update () {

        if (IsMainMenu)
        {
        }
        else if (widmo && Time.time -last_timeWidmo > 30)
        {
			TurnOffWidmo();
		}
	}
    public int maxSpeed;
    public int acceleration;
    /// <summary>
    /// CarCollisions divides chest damage by damageResistance. CarMovement derives spring factors
    /// from agility.
    /// </summary>
    public int damageResistance;
    public int handling;
    public int agility;
    public int boostCapacity;

	public float turboBurning;

    public GameObject Colider;

    public bool possesion = false;
    public string name;
    public int price = 1000;



}
