/*
 * Moves a truck forward at a settable speed. Every interval seconds it picks a random lane from 0
 * to 3 and eases its x toward that lane, until isEnd stops further lane changes.
 */
using UnityEngine;

public class GoldRunTruck : MonoBehaviour
{
    private float _velocity = 50f;
    public float velocity
    {
        get
        {
            return _velocity;
        }
        set
        {
            // While freezeVelocity is set, writes to velocity are ignored.
            if (!freezeVelocity)
                _velocity = value;
        }
    }

    public float lastTrackChange = 0;
    public int currentTrack = 2;
    public bool freezeVelocity = false;
    public float interval = 2.0f;

    public bool isEnd = false;

	private void Start ()
	{
        lastTrackChange = Time.time;
	}

	private void Update ()
	{
        // Does nothing while the game runs at under half speed.
        if (Time.timeScale < 0.5)
            return;

        if (!isEnd)
        {
            if (Time.time > lastTrackChange + interval)
            {
                currentTrack = UnityEngine.Random.Range(0, 4);
                lastTrackChange = Time.time;
            }
        }

        CalculatePosition();
	}

	private void FixedUpdate ()
    {
        if (Time.timeScale < 0.5)
            return;

        // Moves the transform directly rather than through physics.
        transform.position += (_velocity * transform.forward * Time.deltaTime);
	}

    private void CalculatePosition()
    {
        Vector3 pos = transform.position;
        // Closes 0.2 × deltaTime of the remaining gap each frame, about 0.33% at 60 fps, so lane
        // changes are slow drifts. The target is 0.4 to the right of the lane centre.
        pos.x = Mathf.Lerp(transform.position.x, CarMovement.TrackToX(currentTrack) + 0.4f, Time.deltaTime * 0.2f);
        transform.position = pos;
    }
}
