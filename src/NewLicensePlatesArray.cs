/*
 * Reveals newly collected licence plates one at a time whenever the object is enabled.
 * ShowAllCollectedPlates drains LicensePlatesManager.NewLicensePlates from the front. For each
 * plate it hides and destroys the previous copy, makes a mesh copy of this object, gives it the
 * plate's texture and flips it in. InCorutine blocks a second run while one is active, and
 * OnDisable clears it so the next enable starts again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Stuff;


public class NewLicensePlatesArray : SingletonBehaviour<NewLicensePlatesArray>
{
    private GameObject NewLicensePlate;
    bool InCorutine;

    private Quaternion GoalRotationOnHide = Quaternion.Euler(new Vector3(0, 180f, 0));
    private Quaternion GoalRotationOnShow = Quaternion.Euler(new Vector3(90f,180f, 0));

    IEnumerator ShowAllCollectedPlates()
    {
        InCorutine = true;

        // Removes a copy left over from an earlier run.
        if (NewLicensePlate != null)
        {
            Destroy(NewLicensePlate);
        }

        while (LicensePlatesManager.NewLicensePlates.Count > 0)
        {
            Debug.LogWarning("DEQUEUEEEEE" + LicensePlatesManager.NewLicensePlates.Count);

            LicensePlateEntity currentPlate = LicensePlatesManager.NewLicensePlates[0];

            if (NewLicensePlate != null)
            {
                StartCoroutine(Hide());
                // The one-second wait covers Hide, which finishes after about 0.5 s at a rate of 2
                // per second.
                yield return new WaitForSeconds(1);
                Destroy(NewLicensePlate);
            }
            
            // The plate is removed before its copy is built, so the loop ends once the list is
            // empty; the last plate stays on screen.
            LicensePlatesManager.NewLicensePlates.Remove(currentPlate);

            NewLicensePlate = InstantiateUtilities.CopyObjectAsMeshRenderer(gameObject);
            currentPlate.ChangeTexture(NewLicensePlate);

            StartCoroutine(Show());



            yield return new WaitForSeconds(1);
        }


        InCorutine = false;

    }

    /// <summary>
    /// Runs about 0.25 s at a rate of 4 per second; the square root front-loads the turn, so at t =
    /// 0.25 the rotation is half done.
    /// </summary>
    IEnumerator Show()
    {
        float time = 0;
        
        while (time < 1f)
        {
            time += 4 * Time.deltaTime;
            
            if (NewLicensePlate != null)
            {
                NewLicensePlate.transform.localRotation = Quaternion.Lerp(GoalRotationOnHide, GoalRotationOnShow, Mathf.Pow(time, 0.5f));
            }
            

            yield return new WaitForEndOfFrame();
        }
    }
    
    /// <summary>
    /// The power of 8 keeps the plate almost still until the end; at t = 0.5 only 0.4% of the turn
    /// is done.
    /// </summary>
    IEnumerator Hide()
    {
        float time = 0;
        
        while (time < 1f)
        {
            time += 2 * Time.deltaTime;

            
            if (NewLicensePlate != null)
            {
                NewLicensePlate.transform.localRotation = Quaternion.Lerp(GoalRotationOnShow, GoalRotationOnHide, Mathf.Pow(time, 8));
            }
            yield return new WaitForEndOfFrame();
        }
    }


    void OnEnable()
    {
        if (!InCorutine )
        {
            StartCoroutine(ShowAllCollectedPlates());
        }
    }

    void OnDisable()
    {
        InCorutine = false;
    }
}
