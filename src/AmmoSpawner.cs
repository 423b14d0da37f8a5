using UnityEngine;

public class AmmoSpawner : MonoBehaviour
{
    public GameObject ammoPrefab;
    public MKRangeValue spawnPositionX;

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnDestroy()
    {
    }

    private void screenIdUpdateCallback(int aScreenId)
    {
    }
}
