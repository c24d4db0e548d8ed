/*
 * Turns touch swipes into lane and turbo commands for the player car through a singleton set in
 * Awake. Update records where touch 0 begins in viewport space and, while it moves, compares the
 * current point with that start. The dominant axis and a distance beyond 1/swipeSensitivity pick
 * Left, Right, Up or Down. _swipeLock limits each touch to one command until it ends. Left and
 * Right also drive a timer for achievement 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerManager : MonoBehaviour
{
    private static ControllerManager _instance;

    /// <summary>
    /// Reset by every lane change made within 20 s of the previous reset.
    /// </summary>
    private float timeStart;

    public static ControllerManager instance
    {
        get { return _instance;}
    }
    void Awake ()
    {
        _instance = this;
    }

    /// <summary>
    /// Swipe threshold is 1/7.5 ≈ 0.133 of the viewport.
    /// </summary>
    public float swipeSensitivity = 7.5f;
    bool _swipeLock = false;
    bool swipe = true;

    Vector3 _touchStart, _touchEnd;


    void Start()
    {
		Debug.Log("Runnnnnnnnnnnnn  =" + LevelsManager.currentCareerLevelId);
		Debug.Log("Runnnnnnnnnnnnn  currentEndlessLevelId=" + LevelsManager.currentEndlessLevelId);
        // Only GameSettings.swipe == 1 enables swipes. The public command methods work either way.
        if (GameSettings.swipe == 1)
        {
            swipe = true;
        }
        else
        {
            swipe = false;
        }
        timeStart = Time.time;
    }


	public void Left(){
		PlayerManager.instance.carMovement.track --;
		// The first lane change after more than 20 s awards achievement 10. Earlier changes
		// restart the timer, which is not reset after an award.
		if (Time.time - timeStart > 20) {
			Achievements.checkAndSet (10);
		} else {
			timeStart = Time.time;
		}
	}

	public void Right(){
		PlayerManager.instance.carMovement.track ++;
		if (Time.time - timeStart > 20) {
			Achievements.checkAndSet (10);
		} else {
			timeStart = Time.time;
		}
	}

	public void Up(){
		PlayerManager.instance.carMovement.StartTurbo();
	}

	public void Down(){
		PlayerManager.instance.carMovement.EndTurbo();
	}

    void Update()
    {
        // A new touch only records its start point that frame.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            _touchStart = Camera.main.ScreenToViewportPoint(Input.GetTouch(0).position);
        }
        else if (Input.touchCount > 0 && !_swipeLock && swipe)
        {
            _touchEnd = Camera.main.ScreenToViewportPoint(Input.GetTouch(0).position);
            float x = _touchEnd.x - _touchStart.x;
            float y = _touchEnd.y - _touchStart.y;
            // Horizontal wins when |x| is more than half of |y|. x 0.2 with y 0.3 gives 0.4 > 0.3,
            // so horizontal.
            if (Mathf.Abs(x) * 2 > Mathf.Abs(y))
            {
                if (x > 1f / swipeSensitivity)
                {
                    Right();
                    _swipeLock = true;
                }
                else if (x < -(1f / swipeSensitivity))
                {
                    Left();
                    _swipeLock = true;
                }
            }
            else
            {
                if (y > 1f / swipeSensitivity)
                {
                    Up();
                    _swipeLock = true;
                }
                else if (y < -(1f / swipeSensitivity))
                {
                    Down();
                    _swipeLock = true;
                }
            }
        }

        // The lock clears only when touch 0 reaches the Ended phase.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            _swipeLock = false;
        }

    }
}
