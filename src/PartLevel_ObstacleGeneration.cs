/*
 * Places one pooled obstacle, a crane or a drum chosen by type, at this node's transform through
 * ChestManager. A node keeps its obstacle, so further SetUp calls do nothing once one is held. An
 * empty pool leaves it unset, so a later call can try again.
 */
using UnityEngine;

public class PartLevel_ObstacleGeneration : MonoBehaviour
{
    public ChestType type = ChestType.damage_crane;
    GameObject thisChest;

    public void SetUp()
    {
        if(type == ChestType.damage_crane)
        {
            if (thisChest != null) return;
        
            thisChest = ChestManager.instance.GetFree(ChestType.damage_crane);

            if (thisChest == null)
            {
                return;
            }
           		
            thisChest.GetComponent<ChestBehaviour>().SetUpCrain(this.gameObject.transform);
        }

        if (type == ChestType.drum)
        {
            if (thisChest != null) return;
        
            thisChest = ChestManager.instance.GetFree(ChestType.drum);

            if (thisChest == null)
            {
                return;
            }
           		
            thisChest.GetComponent<ChestBehaviour>().SetUpDrum(this.gameObject.transform);
        }


    }
}
