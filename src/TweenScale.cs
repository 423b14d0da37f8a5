using UnityEngine;
using DG.Tweening;

public class TweenScale : MonoBehaviour
{
    public float scaleEnd;
    public float time;

    // Start is called before the first frame update
    void Start()
    {
        transform.DOScale(new Vector3(scaleEnd* transform.localScale.x, scaleEnd * transform.localScale.y, 1), time).SetLoops(-1, LoopType.Yoyo);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
