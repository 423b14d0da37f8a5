using UnityEngine;

public class CalcValue : MonoBehaviour
{
    public float startValue;
    public float finishValue;
    public int startInt;
    public int finishInt;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void calc() {
        for(int i = startInt; i <= finishInt; i++) {
        }
    }
}
