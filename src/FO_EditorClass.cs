/*
 * A component that also runs in edit mode and shows a preference-deletion toggle in the Inspector.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FO_EditorClass : MonoBehaviour {

    public bool delete_preffs_in_editor = false;


    void Update () {
       

        if(Application.isEditor)
        {
        }
	}
}
