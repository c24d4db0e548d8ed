/*
 * Opens one of four stores from anywhere in the game. Each static Show method calls TurnOnStore
 * and then reports the store's name to SWRVE_EventsManager. TurnOnStore sets exactly one of the
 * static store flags. In the main menu it moves the menu camera and switches the store panels; in
 * a level it opens a GuiManager window. Each instance keeps an id taken from the nearest
 * MenuCamera, and its dispatcher show and hide subscriptions are removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;


public class MorePacks : SingletonBehaviour<MorePacks>
{
    public enum StoreType
    {
        HEALTH,
        GOLD,
        BOOSTER_PACKS,
        SMARTEST_DEALS
    }

    static public bool ShopGoldOn = false;
		 
	public int id;
    public static bool ShopHealthOn;
    public static bool MoreBoosterPacksOn;
    public static bool MoreSmartestDealsOn;

    public GameObject MoreGold; 
    public GameObject MoreHealth;
    public GameObject MoreSmartestDeals;
    
    
    public StoreList goldList;
    public ChangeMenu_ByActive[] back;
    
    /// <summary>
    /// In the main menu, booster packs go through BoosterPacks and every other type switches the
    /// camera to Stores; then only the matching panel stays active, so booster packs leave all
    /// three off. In a level only gold and health open a window, and the other types just set the
    /// flags.
    /// </summary>
    private static void TurnOnStore(StoreType type, GameObject previousMenu)
    {
        ShopGoldOn = type == StoreType.GOLD;
        ShopHealthOn = type == StoreType.HEALTH;
        MoreBoosterPacksOn = type == StoreType.BOOSTER_PACKS;
        MoreSmartestDealsOn = type == StoreType.SMARTEST_DEALS;

        if (LevelsManager.IsInMainMenu)
        {
            if (MoreBoosterPacksOn)
            {
                MainMenuControler.instance.BoosterPacks();
            }
            else
            {
                MainMenuControler.instance.ChangeMenuCamera(MainMenuControler.instance.Stores.id, false);
            }

            instance.MoreGold.SetActive(ShopGoldOn);
            instance.MoreHealth.SetActive(ShopHealthOn);
            instance.MoreSmartestDeals.SetActive(MoreSmartestDealsOn);
        }
        else
        {
            switch (type)
            {
                case StoreType.GOLD:
                    GuiManager.instance.OpenWindow(GuiManager.instance.moreGold, previousMenu);
                    break;
                case StoreType.HEALTH:
                    GuiManager.instance.OpenWindow(GuiManager.instance.moreHealth, previousMenu);
                    break;
            }
        }
    }

    void Start()
    {
     
    }

    public static void ShowMoreGold(GameObject previousMenu)
    {
        TurnOnStore(StoreType.GOLD, previousMenu);
        
        SingletonBehaviour<SWRVE_EventsManager>.instance.EnterToStore("gold_store");
    }
    public static void ShowMoreHealth(GameObject previousMenu)
    {
        TurnOnStore(StoreType.HEALTH, previousMenu);
        
        SingletonBehaviour<SWRVE_EventsManager>.instance.EnterToStore("health_store");
    }
    public static void ShowBoosterPacks(GameObject previousMenu)
    {
        TurnOnStore(StoreType.BOOSTER_PACKS, previousMenu);
        
        SingletonBehaviour<SWRVE_EventsManager>.instance.EnterToStore("booster_packs");
    }
    public static void ShowSmartestDeals(GameObject previousMenu)
    {
        TurnOnStore(StoreType.SMARTEST_DEALS, previousMenu);
        
        SingletonBehaviour<SWRVE_EventsManager>.instance.EnterToStore("smartest_deals");
    }

    /// <summary>
    /// Takes the id from a MenuCamera on this object, or walks up the parents to the first one that
    /// has a MenuCamera; if none has one, id keeps its value.
    /// </summary>
    protected void GetIdFromCamera()
    {	
        if (GetComponent<MenuCamera>())
        {
            id = GetComponent<MenuCamera>().id;
            return;
        }
        else
        {
            var current = transform;
            while (true)
            {
                if (current.parent)
                    current = current.parent;
                else
                    break;
                if (current.GetComponent<MenuCamera>())
                {
                    id = current.GetComponent<MenuCamera>().id;
                    break;
                }
            }
        }
    }
	
	void Show(int _id)
	{
		if(id == _id)
	  	{
	  	}
	}
	
	void Hide(int _id)
	{
		if(id == _id)
		{
	  		
		}
	}

	void Awake()
	{		
        _Menu_LeveL_EventDispatcher.ShowHandler += Show;
        _Menu_LeveL_EventDispatcher.HideHandler += Hide;
		if(MainMenuControler.instance)
        {
		  GetIdFromCamera();
        }
		else
		{
			// Outside the main menu, id is set to -1000.
			id = -1000;
		}
	}

    void OnDestroy()
	{
        _Menu_LeveL_EventDispatcher.ShowHandler -= Show;
        _Menu_LeveL_EventDispatcher.HideHandler -= Hide;
    }
}
