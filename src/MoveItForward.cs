/*
 * Moves the object along its own forward axis every physics step, at a speed that callers may
 * change through velocity unless freezeVelocity is set.
 */
using UnityEngine;

public class MoveItForward : MonoBehaviour
{
    public bool freezeVelocity;
    float _velocity = 50f;
	public MoveItForward()
	{
		
	}

    public float velocity
    {
        get
        {
            return _velocity;
        }
        set
        {
            if (!freezeVelocity)
            {
                _velocity = value;
            }
            
        }
    }

    void FixedUpdate () {
        transform.position += _velocity * transform.forward * Time.deltaTime;
	}
}
