/*
 * Runs a countdown during which a marker hops between random stair steps on floors near a given
 * floor, blinking between the default and white materials. When the timer reaches zero, or
 * stopChoose is called earlier, the last picked step is claimed on its floor and handed to the
 * listeners. Calling init starts everything: it collects the floors, sets the timer and starts the
 * blinking pick loop. Update shows the remaining time with one decimal.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LandmineChoose : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public Material whiteMaterial;
    public Material defaultMaterial;
    public float timeBlink;
    public TextMesh textMesh;

    private List<Floor> mStartFloors;
    private float mTimeChoose;
    private Place mPlace;

    public delegate void ChooseCompleteListener(Place aPlace);
    /// <summary>
    /// The empty default delegate lets the event be invoked even when nobody subscribed.
    /// </summary>
    private event ChooseCompleteListener mChooseCompleteListeners = delegate { };

    public class Place
    {
        public Floor floor;
        public Transform step;
        public int stepId;
    }

    /// <summary>
    /// stopChoose sets the time to -99, so this stays false afterwards and the pick loop ends.
    /// </summary>
    bool isWork
    {
        get
        {
            return (mTimeChoose > 0);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isWork)
        {
            mTimeChoose -= Time.deltaTime;
            textMesh.text = mTimeChoose.ToString("F1");
            // The check comes after the decrement, so stopChoose runs once, on the frame the timer
            // crosses zero.
            if (!isWork)
            {
                stopChoose();
            }
        }
    }

    public void stopChoose()
    {
        mTimeChoose = -99;
        // mPlace.floor is already set here: StartCoroutine in init runs chooseNewPlace up to its
        // first yield at once.
        mPlace.floor.checkStepBusyAndAdd(mPlace.stepId);

        mChooseCompleteListeners(mPlace);

        textMesh.gameObject.SetActive(false);
    }

    public void init(Floor aFloor, ChooseCompleteListener aListener)
    {
        mChooseCompleteListeners += aListener;

        mStartFloors = new List<Floor>();

        LandmineSetting landmineSetting = MrSTASettingManager.getInstance().landmineSetting;
        MKRangeIntValue floorPlace = landmineSetting.floorPlace;
        // Offsets run from min to max inclusive. With min -1, max 1 and floorId 5, this asks for
        // floors 4, 5 and 6, and skips any that come back null.
        for (int i = 0; i <= floorPlace.max - floorPlace.min; i++)
        {
            Floor floor = FloorsManager.getInstance().getFloor(0, aFloor.floorId + (i + floorPlace.min));
            if (floor != null)
            {
                mStartFloors.Add(floor);
            }
        }

        mTimeChoose = landmineSetting.timeChoosePlace;
        textMesh.text = mTimeChoose.ToString("F1");

        mPlace = new Place();
        StartCoroutine(chooseNewPlace());

    }

    IEnumerator chooseNewPlace()
    {
        if (isWork)
        {
            spriteRenderer.material = defaultMaterial;

            mPlace.floor = mStartFloors[Random.Range(0, mStartFloors.Count)];

            int count = 10;
            while (count > 0)
            {
                // The int Random.Range excludes its top, so with 8 steps stepId is 0..6. Up to 10
                // tries look for a step where checkStep is false; if all fail, the last try is
                // kept.
                mPlace.stepId = Random.Range(0, mPlace.floor.stairsSteps.Count - 1);
                if (!mPlace.floor.checkStep(mPlace.stepId))
                {
                    break;
                }
                count--;
            }

            mPlace.step = mPlace.floor.stairsSteps[mPlace.stepId].stepUp;
            transform.position = mPlace.floor.stairsSteps[mPlace.stepId].stepUp.position;

            yield return new WaitForSeconds(timeBlink);

            spriteRenderer.material = whiteMaterial;

            yield return new WaitForSeconds(timeBlink);

            // Each pass shows default then white for timeBlink each, then restarts itself. The
            // loop stops on the first pass that finds isWork false.
            StartCoroutine(chooseNewPlace());
        }
    }

}
