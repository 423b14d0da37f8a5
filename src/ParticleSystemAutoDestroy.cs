/*
 * Destroys its GameObject once the attached ParticleSystem's main duration has passed. Without a
 * ParticleSystem the object stays.
 */
using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour
{
    public ParticleSystemAutoDestroy()
    {
    }

    // Use this for initialization
    private void Start()
    {
        ParticleSystem ps = GetComponent<ParticleSystem>();
        if (ps != null)
            Destroy(gameObject, ps.main.duration);
    }
}
