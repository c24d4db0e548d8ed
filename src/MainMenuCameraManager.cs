/*
 * Glides the menu camera between `MenuCamera` viewpoints in the `cameras` list.
 * `Set_Current_MenuCamera_Id` and `setCurrentCamera` set a target position and rotation and
 * restart a decaying floating sway. Each play-mode frame then slerps position, lerps rotation and
 * matches FOV to the current viewpoint. `quickMenuCamera` jumps to a viewpoint with no glide or
 * sway. In edit mode, `Update` rebuilds the list from every `MenuCamera` in the scene on each
 * frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[ExecuteInEditMode]
[Serializable]
public class MainMenuCameraManager : SingletonBehaviour<MainMenuCameraManager>
{
    /// <summary>
    /// After Awake, a camera's list index equals its id, which is what the indexer and
    /// current_MenuCamera_id rely on.
    /// </summary>
    [HideInInspector] [SerializeField] public List<MenuCamera> cameras = new List<MenuCamera>();
    public MenuCamera this[int index] { get { return cameras[index]; } }
    public MenuCamera MainMenu;
    public MenuCamera CurrentMenuCamera { get { return this[current_MenuCamera_id]; } }

    public Vector3 currentActiveOffset = Vector3.one;
    public Vector3 currentOffset = Vector3.one;
    private Quaternion currentRotation;
    private Quaternion currentActiveRotation;
    public Camera RealCamera;

    /// <summary>
    /// Weight of the floating sway: 1 when a glide starts, 0 on a jump, decaying toward 0 at rate
    /// 4.5 per second.
    /// </summary>
    public float floatingLerp;
    public int current_MenuCamera_id;

    public Transform camera;

    void Awake()
    {
        var id = 0;
        // Swaps MainMenu into slot 0, moving the previous first entry to MainMenu's old slot, so
        // MainMenu always gets id 0.
        if (cameras[0] != MainMenu)
        {
            var index = cameras.IndexOf(MainMenu);
            cameras[index] = cameras[0];
            cameras[0] = MainMenu;
        }
        // Activates every viewpoint and numbers them in list order; Start hides all but the
        // current one.
        foreach (var item in cameras)
        {
            item.gameObject.SetActive(true);
            item.id = id++;
        }
    }

    public void quickMenuCamera(int index)
    {
        floatingLerp = 0;
        // Hides the outgoing viewpoint, then in one expression stores the new id and shows its
        // viewpoint.
        this[current_MenuCamera_id].GetComponent<MenuCamera>().FastShowAndHide(false);
        (this[ current_MenuCamera_id = index]).GetComponent<MenuCamera>().FastShowAndHide(true);
        // Setting current and target to the same value means UpdateCameraTransform has nothing to
        // glide.
        currentOffset = currentActiveOffset = this[index].transform.position;
        currentActiveRotation = this[index].transform.rotation;
        currentRotation = currentActiveRotation;
        this.transform.rotation = currentRotation;
        this.transform.position = currentOffset;
        _Menu_LeveL_EventDispatcher.instance.ShowCamera();
    }

    void UpdateCameraTransform()
    {
        floatingLerp = Mathf.Lerp(floatingLerp, 0, 4.5f * Time.deltaTime);
        // Sway is a 1.5-unit vertical and a 3.5-unit forward oscillation, scaled by floatingLerp
        // before being added to the target.
        Vector3 floatingOffset = Vector3.up * Mathf.Sin(Time.time) * 1.5f;
        floatingOffset += this.transform.forward * Mathf.Sin(Time.time) * 3.5f;
        currentOffset = Vector3.Slerp(currentOffset, currentActiveOffset + floatingOffset * floatingLerp, 5 * Time.deltaTime);
        // FOV follows the Camera component on the current MenuCamera object.
        RealCamera.fieldOfView = Mathf.Lerp(RealCamera.fieldOfView, CurrentMenuCamera.GetComponent<Camera>().fieldOfView, 5 * Time.deltaTime);
        
        
        this.transform.position = currentOffset;
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, currentActiveRotation, 3 * Time.deltaTime);
    }
    void StartOffsetInicialize()
    {
        currentOffset = camera.position;        
        currentRotation = camera.rotation;
    }
    
    public void setCurrentCamera()
    {
        // Restarts the sway at full weight for this glide.
        floatingLerp = 1f;
        currentActiveOffset = CurrentMenuCamera.transform.position;
        currentActiveRotation = CurrentMenuCamera.transform.rotation;
        _Menu_LeveL_EventDispatcher.instance.ShowCamera();
    }

    public void Set_Current_MenuCamera_Id(int _index)
    {
        // The old viewpoint must be hidden before the id changes, because CurrentMenuCamera reads
        // the id.
        CurrentMenuCamera.FastShowAndHide(false);
        current_MenuCamera_id = _index;
        CurrentMenuCamera.FastShowAndHide(true);
        setCurrentCamera();
    }


    void Start()
    {
        RealCamera = this.GetComponent<Camera>();
        if (Application.isPlaying)
        {
            StartOffsetInicialize();
            foreach (var camera in cameras)
            {
                // Relies on the ids assigned in Awake.
                if (camera.id != current_MenuCamera_id)
                    camera.FastShowAndHide(false);
            }
        }
    }

    void Update()
    {
        if (Application.isPlaying)
        {
            UpdateCameraTransform();
        }
        else
        {
            // In the editor, the list is refilled from all MenuCamera objects in the scene, in the
            // order found.
            var found = FindObjectsOfType<MenuCamera>();
            cameras.Clear();
            foreach (var item in found)
            {
                cameras.Add(item);
            }
        }
    }
}
