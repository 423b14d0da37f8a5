using System.Collections.Generic;
using UnityEngine;

public class RemoveUselessSprites : MonoBehaviour
{
    public Sprite packData;
    public List<string> paths;
    public bool removeUselessTextere;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void action() {
    }
}
