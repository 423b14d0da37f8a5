/*
 * Describes a width-by-height rectangle centred on this object. getRandomPosition returns a
 * uniform point inside it at z 0, and the editor outlines it in yellow when selected.
 */
using UnityEngine;

public class EnemyParticleSlashZone : MonoBehaviour {
    
    public float width;
    public float height;
    


	// Use this for initialization
	void Start () {
	
	}


    public Vector3 getRandomPosition()
    {
        return new Vector3(transform.position.x + Random.Range(-width*0.5f, width*0.5f), transform.position.y + Random.Range(-height*0.5f, height*0.5f), 0);
    }

    private void OnDrawGizmosSelected()
    {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireCube(transform.position, new Vector3(width, height, 1));
    }

}
