using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProgressBarBase : MonoBehaviour
{
    public Transform progression;
    public float progressVelocity;
    public Transform fallowTransform;

    protected float mProcentNow;

    void Start()
    {
        start();
    }

    virtual protected void start()
    {
        mProcentNow = 1;
        progression.localScale = Vector3.one;
        Update();
    }

    // Update is called once per frame
    void Update()
    {
        if (fallowTransform != null)
        {
            transform.position = fallowTransform.position;
        }
    }

    protected IEnumerator updateProgressCoroutine(float aProcent)
    {
        float oldProcent = mProcentNow;
        float time = Mathf.Abs(mProcentNow - aProcent) / progressVelocity;
        float timeNow = 0;
        while (true)
        {
            timeNow += Time.deltaTime;
            if (timeNow > time)
            {
                updateProgress(aProcent);
                break;
            }
            else
            {
                updateProgress(Mathf.Lerp(oldProcent, aProcent, timeNow / time));
#if UNITY_EDITOR
                yield return null;
#else
                yield return null;
#endif
            }
        }

        updateProgressCoroutineComplete();
    }

    private void updateProgress(float aProcent)
    {
        mProcentNow = aProcent;
        if (aProcent >= 1)
        {
            progression.localScale = Vector3.one;
        }
        else if (aProcent <= 0)
        {
            progression.localScale = Vector2.zero;
        }
        else
        {
            progression.localScale = new Vector2(aProcent, 1);
        }
    }

    virtual protected void updateProgressCoroutineComplete()
    {

    }
}
