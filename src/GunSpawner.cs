using UnityEngine;

public class GunSpawner : MonoBehaviour
{
    public GameObject newGunIconPrefab;

    // Update is called once per frame
    void Update()
    {
        
    }
}
