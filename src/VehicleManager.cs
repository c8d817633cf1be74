/*
 * On Awake, activates the selected vehicle, puts it at the spawn point picked by the level's last
 * digit, aims the minimap at it, and turns it for certain levels offset by MainMenu.mode.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour
{
    public GameObject[] vehicles;
    public GameObject[] positions;
    public bl_MiniMap map_target;

    void Awake()
    {
        vehicles[VehicleSelection.vehicle_select].SetActive(true);

        for(int i =0; i < 10; i++)
        {
            // Level 13 matches i 3 and uses positions[3]; a negative level matches nothing,
            // leaving the vehicle unmoved.
            if (LevelSelection.current_level % 10 == i)
            {
                vehicles[VehicleSelection.vehicle_select].transform.position = positions[i].transform.position;
                vehicles[VehicleSelection.vehicle_select].transform.localRotation = Quaternion.identity;
                map_target.SetTarget(vehicles[VehicleSelection.vehicle_select]);
                break;
            }
        }

        // These rotations replace the loop's identity one, e.g. with mode 0, levels 2 and 8 face
        // 270 degrees.
        if (LevelSelection.current_level == 2 + MainMenu.mode || LevelSelection.current_level == 8 + MainMenu.mode)
        {
            vehicles[VehicleSelection.vehicle_select].transform.localRotation = Quaternion.Euler(new Vector3(0, 270, 0));
        }

        if (LevelSelection.current_level == 9 + MainMenu.mode){
            vehicles[VehicleSelection.vehicle_select].transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        
    }
}
