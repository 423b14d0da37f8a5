/*
 * Builds a level's vertical stack of floors and keeps adding to it until a room limit is reached.
 * Start clears earlier objects and the FloorsManager registry. It then instantiates the current
 * level template, removes template floors beyond the limit, records two path points per floor and
 * generates floors until the total reaches 20. After that, each floor-cleared event from
 * FloorsManager adds one more floor. When the floor count passes the limit, addBackground places a
 * single background and hides the top floor. mIsBackgroundSpawned then stops createFloor from
 * spawning anything more.
 */
using UnityEngine;
 
/// <summary> Класс генератора этажей случайными этажами.</summary>
public class FloorSpawner : MonoBehaviour {
    /// <summary> Настройки шаблонов уровней.</summary>
    public LevelTemplateSettings levelTemplateSettings; 
    /// <summary> Настройки боссов.</summary>
    public BossSettings bossSettings;

    /// <summary> Префаб фона.</summary>
    public GameObject backgroundPrefab;

    /// <summary> Фон уже создан? </summary>
    private bool mIsBackgroundSpawned;

    /// <summary> Префаб этажа.</summary>
    public GameObject floorPrefab;
    /// <summary> Сохранять порядок ступенек?</summary>
    public bool keepStairsOrder;
    /// <summary> Зацикленность порядка ступенек.</summary>
    public bool isStairsOrderCycle;

    ////

    private void Start () {
        mIsBackgroundSpawned = false;
        // The order matters: clearing comes first so that the registry and children are empty,
        // then the floors are built. The listener is added last, so clears only extend a complete
        // stack.
        clear();
        createRandomFloors();
        FloorsManager.getInstance().addFloorClearedListener(floorClearedCallback);
    }

    private void OnDestroy () {
        FloorsManager.getInstance().removeFloorClearedListener(floorClearedCallback);
    }

    /// <summary> Удаление всех созданных объектов.</summary>
    public void clear() {
        mIsBackgroundSpawned = false;
        transform.removeAllChild();
        FloorsManager.getInstance().clearFloors();
    }

    /// <summary> Создание случайных этажей.</summary>
    public void createRandomFloors() {
        // Target total number of floors. Template floors count toward it: a template with 6
        // children leaves 14 to generate.
        int countFloor = 20;

        LevelTemplateSettings.LevelTemplateData normalLevel = levelTemplateSettings.getCurrentLevelTemplate();
        if (normalLevel != null && normalLevel.levelPrefab != null) {
            GameObject levelObj = Instantiate(normalLevel.levelPrefab, transform.position, Quaternion.identity, transform);

            FloorsTemplate floorTemplate = levelObj.GetComponent<FloorsTemplate>();
            if (floorTemplate != null) {
                floorTemplate.updateRandomFloors();
                // childCount is read before any trimming below, so trimmed floors still count
                // toward the 20.
                countFloor -= floorTemplate.transform.childCount;
            }

            int maxRoomCount = getMaxRoomCount();
            if (FloorsManager.getInstance().getLastFloor().floorId - 1 >= maxRoomCount) {
                // Removes top floors while floorId - 1 exceeds the limit. With maxRoomCount 5, a
                // last floor with floorId 8 (8-1=7) is removed and destroyed, and the check
                // repeats on the new last floor.
                while (FloorsManager.getInstance().getLastFloor().floorId - 1 > maxRoomCount) {
                    Floor floor = FloorsManager.getInstance().removeLastFloor();
                    floor.gameObject.destroySafe();
                }

                addBackground();
            }
        }

        PathManager.getInstance().clear();
        // Walks the registered floors in index order until getFloor returns null. Each floor adds
        // its lowest step and its top step as path points, so every floor needs at least one
        // stairs step.
        for (int i = 0; ; i++) {
            Floor floor = FloorsManager.getInstance().getFloor(0, i);
            if (floor == null) {
                break;
            }

            PathManager.getInstance().addPoint(floor.stairsSteps[0].step01.position);
            PathManager.getInstance().addPoint(floor.stairsSteps[floor.stairsSteps.Count-1].stepUp.position);
        }

        // Once the background exists, createFloor spawns nothing, so any remaining iterations do
        // nothing.
        while (countFloor > 0) {
            countFloor--;
            createFloor();
        }
    }

    /// <summary> Создание этажа.</summary>
    private void createFloor() {
        int maxRoomCount = getMaxRoomCount();

        float posY = 0;
        bool isRightFloor = false;
        Floor prefFloor = FloorsManager.getInstance().getLastFloor();
        if (prefFloor != null) {
            // Each floor starts at the previous floor's top, minus 0.01 units, and faces the
            // opposite side. The first floor gets id 0 and sits at y 0.
            posY = prefFloor.transform.localPosition.y + prefFloor.height - 0.01f;
            isRightFloor = !prefFloor.isRight;
        }

        // Спавн комнат.
        if (!mIsBackgroundSpawned) {
            GameObject floor = GameObject.Instantiate(floorPrefab, transform);
            floor.transform.localPosition = new Vector3(0, posY, 0);

            Floor newFloor = floor.GetComponent<Floor>();
            FloorsManager.getInstance().addFloor(newFloor);
            newFloor.createRandomFloor(prefFloor == null ? 0 : (prefFloor.floorId + 1), 0, isRightFloor, LevelManager.getInstance().currentLevelData.keepMaxStepsForStairs, keepStairsOrder, isStairsOrderCycle);
            PathManager.getInstance().addPoint(newFloor.stairsSteps[0].step01.position);
            PathManager.getInstance().addPoint(newFloor.stairsSteps[newFloor.stairsSteps.Count - 1].stepUp.position);
        }

        // Создание фона.
        if (prefFloor != null && prefFloor.floorId == maxRoomCount) {
            addBackground();
        }
    }

    /// <summary>Получить максимальное количество комнат на уровне.</summary>
    private int getMaxRoomCount() {
        // Example: a floor count of 10 and a boss with a prefab give 11.
        int maxFloorCount = LevelManager.getInstance().currentLevelData.floorCount.staticValue;

        BossSettings.BossData bossData = bossSettings.getCurrentBossData();
        if (bossData != null && bossData.bossPrefab != null) {
            maxFloorCount++;
        }

        return maxFloorCount;
    }

    /// <summary>Добавить фон.</summary>
    private void addBackground() {
        if (!mIsBackgroundSpawned) {
            mIsBackgroundSpawned = true;
            // The newest floor is the one that gets hidden; the floor below it sets the
            // background's height and facing.
            Floor prevFloor = FloorsManager.getInstance().getLastFloor();
            Floor prevFloor01 = FloorsManager.getInstance().getPreviousFloor(prevFloor);

            GameObject background = GameObject.Instantiate(backgroundPrefab, this.transform);
            background.transform.localPosition = new Vector3(0, prevFloor01.transform.localPosition.y, 0);
            if (!prevFloor01.isRight) {
                background.transform.localScale = new Vector3(-1, 1, 1);
            }
            prevFloor.gameObject.SetActive(false);

            FallowToPlayerCamara cam = (FallowToPlayerCamara)GameObject.FindObjectOfType(typeof(FallowToPlayerCamara));
            if (cam != null) {
                // Caps the camera's vertical travel 3.5 units below the background.
                cam.maxYPos = background.transform.position.y - 3.5f;
            }
        }
    }

    //// Колбэки. ////

    /// <summary>Колбэк очистки этажа врагами. </summary>
    private void floorClearedCallback(Floor aFloor) {
        // The cleared floor is ignored; each clear adds one floor at the top.
        createFloor();
    }
}
