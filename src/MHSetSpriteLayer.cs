using UnityEngine;
using UnityEngine.UI;
using Assets.HeroEditor.Common.CharacterScripts;
using Sirenix.OdinInspector;

public class MHSetSpriteLayer : MonoBehaviour {

    public LayerManager layerManager;

	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
