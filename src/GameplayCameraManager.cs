/*
 * Moves the gameplay camera behind the player each frame and keeps it there. Set*Camera methods
 * pick a target offset (`currentActiveOffset`), and `Update` eases a working offset
 * (`currentOffset`) toward it with a slow bob. From that offset the camera follows the player's x
 * and z, is clamped to a box, and looks ahead with shake applied. `WakeUp` must run before the
 * first unpaused `Update`: it caches the camera and initial FOV, clears shake and places the start
 * view. Shake coroutines all write to the shared `_shake` vector, which position and look-at read
 * every frame.
 */
using UnityEngine;
using System.Collections;

// --------------------------------------------------
// GameplayCameraManager.cs
// 
// Description:
// 
//   Manipulates the camera on the gameplay
//   screen to give the speed feeling of the game...
// --------------------------------------------------

/// <summary>
/// Gameplay camera manager.
/// </summary>
public class GameplayCameraManager : MonoBehaviour, IWakeUp
{
    // --------------------------------------------------
    // Singleton instance
    // --------------------------------------------------
    private static GameplayCameraManager _instance;

    /// <summary>
    /// Reset to zero by SetStartCamera.
    /// </summary>
    public float fovZOffsetModifed = 0;
    
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static GameplayCameraManager instance { get { return _instance; } }
    
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // Each Awake overwrites the static, so the most recently awakened instance is the one
        // returned by `instance`.
        _instance = this;
    }

    // --------------------------------------------------
    // Public properties
    // --------------------------------------------------
    public Camera PlayerCamera;

    /// <summary>
    /// Working offset eased toward currentActiveOffset: y is camera height, z is distance behind
    /// the player, and x is the height of the look-at point.
    /// </summary>
    [HideInInspector]
    public Vector3 currentOffset;
    private Vector3 currentActiveOffset;
    public Vector3 planeOffset;
    public Vector3 chopperOffset;
    public Vector3 startOffset;
    public Vector3 normalOffset;

    public Vector3 pursuitStartOffset;
    public Vector3 pursuitOffset;
    /// <summary>
    /// Scales deltaTime in the x and y position lerps, so larger values track the target faster.
    /// </summary>
    public float damping = 1f;
    /// <summary>
    /// Divides the player's x to get the camera's target x; with 1.5, a player at x = 3 pulls the
    /// camera toward x = 2, keeping it nearer the centre.
    /// </summary>
    public float cameraCentering = 1.5f;
    /// <summary>
    /// Target FOV, captured as _initialFov on WakeUp; Update pulls it back toward that value, so
    /// raising it from outside gives a temporary widening that fades.
    /// </summary>
    public float fov = 50f;
    public float turboFovChange = 10f;
    public float fovZOffset = 2f;
    /// <summary>
    /// Second, faster (4x) smoothing stage on the z distance, applied on top of the already
    /// smoothed currentOffset.z.
    /// </summary>
    private float _smoothZOffset;
    private float _initialFov;
    /// <summary>
    /// Sum of all active shake displacements; added to the look-at point and subtracted from the
    /// position, so camera and aim move in opposite directions.
    /// </summary>
    private Vector2 _shake;
    /// <summary>
    /// When true, Update leaves the camera, offsets and FOV untouched.
    /// </summary>
    public bool pause;

    public void Sleep()
    {
        this.gameObject.SetActive(false);
    }
    public void WakeUp()
    {
        this.gameObject.SetActive(true);
        // Stores the inspector FOV as the value Update relaxes fov back to.
        _initialFov = fov;
        _shake = new Vector2(0, 0);
        PlayerCamera = GetComponent<Camera>();
        // Needs PlayerCamera from the line above, since it moves PlayerCamera's transform.
        SetStartCamera();
    }

    public void SetStartCamera()
    {
        fovZOffsetModifed = 0;
        this.transform.localPosition = Vector3.zero;
        this.transform.localRotation = Quaternion.identity;

        // Pursuit levels start from their own offset; every other scenario uses startOffset.
        if (LevelsManager.currentLevel.scenario == Level.ScenarioType.PursuitRun)
            currentOffset = pursuitStartOffset;
        else currentOffset = startOffset;
        
        // Target is the normal view, so after the start the camera eases from the start offset
        // into normal follow.
        currentActiveOffset = normalOffset;
        // Starting the smoothed z at the current z avoids a jump in distance on the first frame.
        _smoothZOffset = currentOffset.z;
        
        // After the local reset, the camera is shifted 80 units left and raised by the start
        // height, so the first Update frames sweep it in from the side.
        PlayerCamera.transform.position += Vector3.right*-80 + Vector3.up * currentOffset.y;
        PlayerCamera.transform.LookAt(new Vector3(PlayerCamera.transform.position.x * 0.25f + _shake.x, currentOffset.x, 0), Vector3.up);
    }

    public void SetNormalCamera()
    {
        currentActiveOffset = normalOffset;
    }

    public void SetChopperCamera()
    {
        currentActiveOffset = chopperOffset;
    }

    public void SetPursuitStartCamera()
    {
        currentActiveOffset = pursuitStartOffset;
    }

    public void SetPursuitCamera()
    {
        currentActiveOffset = pursuitOffset;
    }

    public void setPlaneCamera()
    {
        currentActiveOffset = planeOffset;
    }
    
    public void setDroppingCamera()
    {
        currentActiveOffset = normalOffset;
        // Dropping uses the normal view raised by 0.2 units.
        currentActiveOffset.y += 0.2f;
    }

    public void setCustomCamera(Vector3 cameraValue)
    {
        currentActiveOffset = cameraValue;
    }

    public void Shake(float strength = 0.1f, int times = 2, float dying = 0.925f)
    {
        // Each call starts an independent coroutine, so overlapping shakes add together in _shake.
        StartCoroutine(ShakeCoroutine(strength, times, dying));
    }
    
    IEnumerator ShakeCoroutine(float strength, int times, float dying)
    {
        // The x and y of a random unit direction, scaled by strength; dropping z means the 2D
        // length can be less than strength.
        Vector2 shake = Random.insideUnitSphere.normalized * strength;
        for (int i = 0; i < times; i++)
        {
            // Sign alternates per step (i = 0 adds, i = 1 subtracts). Each displacement is held
            // for 0.02 s and then removed, and the amplitude decays by `dying`: with defaults 0.1,
            // then 0.0925.
            _shake += Mathf.Pow(-1, i) * shake;
            yield return new WaitForSeconds(0.02f);
            _shake -= Mathf.Pow(-1, i) * shake;
            shake *= dying;
        }
        // Resets the total to zero, which also clears the contribution of any other shake still
        // running.
        _shake = Vector2.zero;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            // Pressing P slows game time to one tenth.
            Time.timeScale = 0.1f;
        }
        // Update coordinates
        if (!pause)
        {
            // Height bobs by ±0.25 over about 12.6 s and distance sways by ±0.2 over about 31 s.
            // Lerp with a deltaTime factor closes roughly that fraction of the gap each frame.
            currentOffset.y = Mathf.Lerp(currentOffset.y, currentActiveOffset.y + Mathf.Sin(Time.time * 0.5f) / 4, Time.deltaTime);
            currentOffset.z = Mathf.Lerp(currentOffset.z, currentActiveOffset.z + Mathf.Sin(Time.time * 0.20f) * 0.2f, Time.deltaTime);
            currentOffset.x = Mathf.Lerp(currentOffset.x, currentActiveOffset.x, Time.deltaTime);
            
            // The target x is the player's x divided by cameraCentering, approached at damping *
            // deltaTime.
            var x = Mathf.Lerp(this.GetComponent<Camera>().transform.position.x, PlayerManager.instance.player.transform.position.x / cameraCentering, damping * Time.deltaTime);
            var y = Mathf.Lerp(this.GetComponent<Camera>().transform.position.y, currentOffset.y + _shake.y ,    damping * Time.deltaTime);
            // The fixed 4x rate makes the distance settle faster than the height and lateral
            // motion.
            _smoothZOffset = Mathf.Lerp(_smoothZOffset, currentOffset.z, 4 * Time.deltaTime);
            
            // Position is clamped to x in [-8.5, 8.5] and y in [0.1, 7]; z is always the player's
            // z minus the smoothed distance, so the camera never lags behind in depth.
            this.GetComponent<Camera>().transform.position = new Vector3( Mathf.Clamp(x - _shake.x, -8.5f, 8.5f), Mathf.Clamp(y - _shake.y, 0.1f, 7), PlayerManager.instance.player.transform.position.z - _smoothZOffset);
            // Up vector tilts by the camera-to-player lateral gap / 60, rolling the view slightly
            // toward the player when it is off-centre.
            this.GetComponent<Camera>().transform.LookAt(new Vector3(x * 0.25f + _shake.x, currentOffset.x + _shake.y, PlayerManager.instance.player.transform.position.z), Vector3.up + Vector3.right * (x - PlayerManager.instance.player.transform.position.x) / 60);

            // fov relaxes toward _initialFov, then the camera's actual FOV lerps toward fov,
            // giving two-stage smoothing.
            fov = Mathf.Lerp(fov, _initialFov, 1 * Time.deltaTime);

            GetComponent<Camera>().fieldOfView = Mathf.Lerp(this.GetComponent<Camera>().fieldOfView, fov, Time.deltaTime);
        }
    }
}
