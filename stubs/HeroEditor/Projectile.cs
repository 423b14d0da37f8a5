// Stand-in for the HeroEditor character asset's Projectile, plain: a shot fired by a firearm; when its
// trigger meets a collider it calls Bang(other), which by default destroys the projectile.
using UnityEngine;

namespace Assets.HeroEditor.Common.CharacterScripts {
    public class Projectile : MonoBehaviour {
        void OnTriggerEnter2D(Collider2D other) {
            Bang(other);
        }

        protected virtual void Bang(Collider2D other) {
            Destroy(gameObject);
        }
    }
}
