/*
 * Reacts to ids raised through the static `ShowHandler` event. Id 11 hides the `toshow` button and
 * shows the failure object; id 10 presses the success button. Enabling the panel re-shows
 * `toshow`. Both handlers are removed on destroy.
 */
using UnityEngine;

public class CashRewardPanelInMenu : MonoBehaviour
{
    public MenuButton toshow;
    public GameObject onFaiulure;
    public MenuButton succes;
    // Use this for initialization
    void Start ()
    {
        // Both handlers receive every id and each filters for its own.
        _Menu_LeveL_EventDispatcher.ShowHandler += OnFailure;
	    _Menu_LeveL_EventDispatcher.ShowHandler += OnSucces;
    }

    void OnFailure(int id)
    {
        if (id == 11)
        {
            toshow.gameObject.SetActive(false);
            onFaiulure.SetActive(true);
        }
    }

    void OnSucces(int id)
    {
        if (id == 10)
        {
            succes.OnTouch();
        }
    }

    void OnEnable()
    {
        toshow.gameObject.SetActive(true);
    }

     void OnDestroy()
    {
        _Menu_LeveL_EventDispatcher.ShowHandler -= OnFailure;
        _Menu_LeveL_EventDispatcher.ShowHandler -= OnSucces;
    }

}
