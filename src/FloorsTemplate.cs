using System.Collections.Generic;
using UnityEngine;
 
/// <summary> Класс шаблона этажей. </summary>
public class FloorsTemplate : MonoBehaviour {
    /// <summary> Префаб этажа. </summary>
    public GameObject floorPrefab;
    /// <summary> Префабы просто лестниц. Количество элементов задаёт количество создаваемых этажей. </summary>
    public List<GameObject> stairPrefabs;
    /// <summary> Сохранять максимальное количество резервных мест для лестниц? </summary>
    public bool keepMaxStepsForStairs;

    //////

    private void Start() {

    }

    /// <summary> Обновление случайных комнат вне зависимости от их префаба.</summary>
    public void updateRandomFloors() {
        FloorsManager.getInstance().clearFloors();

        for (int i = 0; i < transform.childCount; i++) {
            bool isRightFloor = false;
            Floor floor = transform.GetChild(i).gameObject.GetComponent<Floor>();
            if (floor != null) {
                Floor prevFloor = FloorsManager.getInstance().getLastFloor();
                float posY = 0;
                if (prevFloor != null) {
                    posY = prevFloor.transform.localPosition.y + prevFloor.height - 0.01f;
                    isRightFloor = !prevFloor.isRight;
                }
                
                FloorsManager.getInstance().addFloor(floor);
                floor.updateRandomFloor(i, 0, isRightFloor);
            }
        }
    }

    /// <summary> Создание случайных комнат на основе префаба лестниц.</summary>
    public void createNewRandomFloors() {
        //Удаление спавненных объектов.
        transform.removeAllChild();
        FloorsManager.getInstance().clearFloors();

        foreach (GameObject stairPref in stairPrefabs) {
            createFloor(stairPref);
        }
    }

    /// <summary> Создание этажа.</summary>
    private void createFloor(GameObject aStairPrefab) {
        float posY = 0;
        bool isRightFloor = false;
        Floor prefFloor= FloorsManager.getInstance().getLastFloor();
        if (prefFloor != null) {
            posY = prefFloor.transform.localPosition.y + prefFloor.height - 0.01f;
            isRightFloor = !prefFloor.isRight;
        }

        GameObject floor = GameObject.Instantiate(floorPrefab, transform);
        floor.transform.localPosition = new Vector3(0, posY, 0);

        Floor newFloor = floor.GetComponent<Floor>();
        FloorsManager.getInstance().addFloor(newFloor);
        newFloor.createRandomFloor(prefFloor == null ? 0 : (prefFloor.floorId + 1), 0, isRightFloor, aStairPrefab, keepMaxStepsForStairs);
    }
}
