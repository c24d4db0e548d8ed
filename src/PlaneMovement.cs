/*
 * Flies a plane ahead of the player. Each physics step eases its z toward the player's z plus a
 * speed-based lead plus _z, bobs it around height _y, and sways and rolls it by _swaying. Start
 * launches timed coroutines that ease pitch, height and offset, shakes the camera as the plane
 * passes the player, and schedules EndLife after 35 seconds. EndLife stops the sway and pulls the
 * plane back (offset -200). Seven seconds later, DestroyMe removes it and signals that the boss is
 * gone.
 */
using UnityEngine;
using System.Collections;

public class PlaneMovement : MonoBehaviour
{
    float _swaying = 0;
    float _y = 5.5f;
    float _z = 150f;
    float _pitch = -6f;

	public PlaneMovement()
	{
		
	}

	// Use this for initialization
	void Start () {
        StartCoroutine(SmoothChangePitch(2.5f, 2f, 3f));

        StartCoroutine(EntryShake());
        // Swaying starts after 10 seconds and grows by 0.01 per fixed step up to 3.5, which takes
        // 350 steps.
        StartCoroutine(StartSwaying( 10f));
        StartCoroutine(SmoothChangeY(12.5f, 2f, 4f));
        StartCoroutine(SmoothChangeZ(100f, 10f, 22.5f)); 

        GameplayCameraManager.instance.setPlaneCamera();
        Invoke("EndLife", 35f);
	}

    IEnumerator EntryShake()
    {
        while (true)
        {
            // The shake fires once, on the first fixed step where the plane is within 5 units of
            // the player along z; the loop then ends.
            if (Mathf.Abs(PlayerManager.instance.player.transform.position.z - transform.position.z) < 5f)
            {
                GameplayCameraManager.instance.Shake(0.18f, 40, 0.925f);
                break;
            }
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator StartSwaying (float delay)
    {
        yield return new WaitForSeconds(delay);
        while (_swaying < 3.5f)
        {
            _swaying += 0.01f;
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator StopSwaying(float delay)
    {
        yield return new WaitForSeconds(delay);
        while (_swaying > 0f)
        {
            _swaying -= 0.01f;
            yield return new WaitForFixedUpdate();
        }
    }

    void EndLife()
    {
        StartCoroutine(StopSwaying(0f));

        StartCoroutine(SmoothChangePitch(-6.5f, 0f, 3f));
        StartCoroutine(SmoothChangeY(7.85f, 0f, 5f));
        StartCoroutine(SmoothChangeZ(-200f, 2f, 3f));

        Invoke("DestroyMe", 7f);
    }

    void DestroyMe()
    {
        Destroy(gameObject);
        Debug.Log("Destroyed the plane");
        GameSettings.planeDefeatNumber++;
        GamemodeManager.instance.bossActive = false;
        // MobManager's method is invoked by name 1.666 seconds later, after this object is already
        // scheduled for destruction.
        MobManager.instance.Invoke("TheBossHasJustDied", 1.666f);
    }
	
	void FixedUpdate () {
        // All three axes are overwritten. z closes a fraction fixedDeltaTime of the gap to the
        // target each step (0.02 closes 2%). y is _y plus a sine bob of amplitude 1. x is only the
        // sway, at half the bob frequency.
        transform.position = Vector3.forward * Mathf.Lerp(transform.position.z, PlayerManager.instance.player.transform.position.z + PlayerManager.instance.Speed*2f + _z, Time.fixedDeltaTime) + Vector3.up * (_y + 1f*Mathf.Sin(Time.time)) + _swaying*Vector3.right*Mathf.Sin(Time.time * 0.5f);
        // Roll follows the same half-speed sine as the sway but is evaluated one second earlier,
        // so the bank leads the sideways motion.
        transform.rotation = Quaternion.Euler(_pitch, 0, 0.85f*_swaying*Mathf.Sin((Time.time - 1f)*0.5f));
    }

    IEnumerator SmoothChangePitch(float to, float initialDelay, float time)
    {
        // The start value is read when the coroutine starts, before the initial delay.
        float from = _pitch;
        yield return new WaitForSeconds(initialDelay);
        float t = 0;
        while (Mathf.Abs(_pitch - to) != 0)
        {
            // t grows by pi/time per second, so the cosine weight 0.5(1-cos t) eases from 0
            // through 0.5 to 1; with time 3 the pitch is halfway after 1.5 seconds.
            _pitch = Mathf.Lerp(from, to, 0.5f*(1 - Mathf.Cos(t)));
            yield return new WaitForFixedUpdate();
            t += Time.fixedDeltaTime*(Mathf.PI / time);
        }
    }

    IEnumerator SmoothChangeY(float to, float initialDelay, float time)
    {
        float from = _y;
        yield return new WaitForSeconds(initialDelay);
        float t = 0;
        while (Mathf.Abs(_y - to) != 0)
        {
            _y = Mathf.Lerp(from, to, 0.5f * (1 - Mathf.Cos(t)));
            yield return new WaitForFixedUpdate();
            t += Time.fixedDeltaTime * (Mathf.PI / time);
        }
    }

    IEnumerator SmoothChangeZ(float to, float initialDelay, float time)
    {
        float from = _z;
        yield return new WaitForSeconds(initialDelay);
        float t = 0;
        while (Mathf.Abs(_z - to) != 0)
        {
            _z = Mathf.Lerp(from, to, 0.5f * (1 - Mathf.Cos(t)));
            yield return new WaitForFixedUpdate();
            t += Time.fixedDeltaTime * (Mathf.PI / time);
        }

        
    }


}
