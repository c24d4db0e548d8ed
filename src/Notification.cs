/*
 * Shows queued full-screen notification objects one at a time on the notification camera. Callers
 * Enqueue screens, then ShowNotifications switches cameras, hides every screen and dequeues the
 * first. Each Dequeue shows the next screen; on an empty queue it sends a click event for the last
 * screen, hides all, loads the default menu and clears IsInProgress. Only objects in the
 * notifications list are shown or hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class Notification : SingletonBehaviour<Notification> {

	public int id;

	public GameObject MoreGames;
    public GameObject Records;
	public GameObject CashReward;
	public GameObject HpReward;
	public GameObject SpeedSummaryScreen;
	public GameObject ScoreSummaryScreen;
	public GameObject CashRewardForVideo;
	public GameObject CashRewardForFacebook;
	public GameObject DailyBonus;

    /// <summary>
    /// Replaced in Awake by inicializeTable.
    /// </summary>
    public List<GameObject> notifications = new List<GameObject>();

    public Queue<GameObject> notificationQueue = new Queue<GameObject>();

	protected string currentScreenName;

	/// <summary>
	/// Set by ShowNotifications and cleared only when Dequeue empties the queue, so further
	/// ShowNotifications calls do nothing until then; screens enqueued in the meantime still show
	/// within the running sequence.
	/// </summary>
	private bool IsInProgress = false;

    public void Enqueue(GameObject notification){
        this.notificationQueue.Enqueue(notification);
    }
    
    public void Dequeue()
    {

        if (this.notificationQueue.Count > 0)
        {
		    this.ShowNotification(this.notificationQueue.Dequeue());
        }
        else
        {
			if(!string.IsNullOrEmpty(this.currentScreenName))
			{	
				SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(this.currentScreenName+".main_menu.clicked");
			}
			this.HideAll();
			MainMenuControler.instance.LoadDefaultMenu();
			this.IsInProgress = false;
        }
    }

    private void inicializeTable()
    {
        notifications = Stuff.ReflectionUtilities.CollectAllFields<GameObject, Notification>(this);
    }

	/// <summary>
	/// Screens are matched by reference; an object not in the list leaves every screen hidden.
	/// currentScreenName changes only for non-empty names.
	/// </summary>
	private void ShowNotification(GameObject notification)
	{
		foreach(GameObject screen in this.notifications)
		{
			if(notification == screen)
			{
				screen.SetActive(true);

				if(!string.IsNullOrEmpty(screen.name))
				{	currentScreenName = screen.name;
					SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(screen.name+".enter");
				}

			}
			else
			{
				screen.SetActive(false);
			}
		}
	}

    public void ShowNotifications()
    {	
		if(!IsInProgress)
		{	IsInProgress = true;

			MainMenuControler.instance.LoadNotificationCamera();
        	this.HideAll();
        	this.Dequeue();
		}
    }
    
    private void HideAll()
    {
        foreach(GameObject screen in this.notifications)
        {
            screen.SetActive(false);
        }
    }

    protected void GetIdFromCamera()
    {
        this.id = Stuff.HierarchyUtilities.Get_From_Parents_Or_Self<MenuCamera>(this.gameObject).id;
    }

    private void Show(int _id)
    {
        if (id == _id)
        {
        }
    }

    private void Hide(int _id)
    {
        if (id == _id)
        {
        }
    }

	/// <summary>
	/// Subscribes to the static dispatcher; OnDestroy removes the handlers so the dispatcher does
	/// not call a destroyed instance.
	/// </summary>
	void Awake()
    {   
        _Menu_LeveL_EventDispatcher.ShowHandler += this.Show; 
        _Menu_LeveL_EventDispatcher.HideHandler += this.Hide; 
        this.inicializeTable();
        this.GetIdFromCamera();
    }

    void OnDestroy()
    {
        _Menu_LeveL_EventDispatcher.ShowHandler -= this.Show;
        _Menu_LeveL_EventDispatcher.HideHandler -= this.Hide;
    }
    


}
