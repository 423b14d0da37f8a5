// Stand-in for the HeroEditor character asset's FirearmFire, plain: the trigger of a Firearm. Run each
// frame by its Character (scaled game time): while the fire button is down or held, the character
// holds a firearm and no reload runs, it fires at Params.FireRateInMinute: each shot instantiates
// Params.ProjectilePrefab at FireTransform with a Rigidbody2D velocity of Params.ProjectileSpeed along
// the barrel, and counts AmmoShooted. After MagazineCapacity shots (or on Reload()) it reloads for
// Params.ReloadTime seconds, then AmmoShooted is back to 0.
using System;
using Assets.HeroEditor.Common.Data;
using UnityEngine;

namespace Assets.HeroEditor.Common.CharacterScripts {
    [Serializable]
    public class FirearmFire {
        public bool FireButtonDown;
        public bool FireButtonPressed;
        public bool FireButtonUp;

        Firearm m_Firearm;
        float m_Cooldown;
        bool m_Reloading;
        float m_ReloadLeft;

        internal FirearmFire(Firearm firearm) {
            m_Firearm = firearm;
        }

        public void Reload() {
            if (m_Reloading) { return; }
            m_Reloading = true;
            m_ReloadLeft = m_Firearm.Params != null ? m_Firearm.Params.ReloadTime : 0f;
            if (m_ReloadLeft <= 0f) { EndReload(); }
        }

        void EndReload() {
            m_Reloading = false;
            m_Firearm.AmmoShooted = 0;
        }

        internal void Run(bool holdsFirearm, float dt) {
            if (m_Reloading) {
                m_ReloadLeft -= dt;
                if (m_ReloadLeft > 0f) { return; }
                EndReload();
            }
            FirearmParams p = m_Firearm.Params;
            bool pulling = holdsFirearm && (FireButtonDown || FireButtonPressed) && p != null && dt > 0f;
            if (!pulling) {
                m_Cooldown = Math.Max(0f, m_Cooldown - dt);
                return;
            }
            m_Cooldown -= dt;
            float interval = p.FireRateInMinute > 0f ? 60f / p.FireRateInMinute : 0f;
            while (m_Cooldown <= 0f && !m_Reloading) {
                if (p.MagazineCapacity > 0 && m_Firearm.AmmoShooted >= p.MagazineCapacity) { Reload(); break; }
                Shoot(p);
                m_Cooldown += interval;
                if (p.MagazineCapacity > 0 && m_Firearm.AmmoShooted >= p.MagazineCapacity) { Reload(); }
                // With no rate set, it fires once a frame.
                if (interval <= 0f) { m_Cooldown = 0f; break; }
            }
        }

        void Shoot(FirearmParams p) {
            m_Firearm.AmmoShooted++;
            Transform muzzle = m_Firearm.FireTransform;
            if (p.ProjectilePrefab == null || muzzle == null) { return; }
            // The barrel is the muzzle's local +x in world space, so a mirrored character shoots the other way.
            Vector3 origin = muzzle.position;
            Vector3 along = muzzle.TransformPoint(Vector3.right) - origin;
            float length = (float)Math.Sqrt(along.x * along.x + along.y * along.y);
            Vector2 direction = length > 1e-6f ? new Vector2(along.x / length, along.y / length) : Vector2.right;
            float angle = (float)(Math.Atan2(direction.y, direction.x) * 180.0 / Math.PI);
            GameObject shot = UnityEngine.Object.Instantiate(p.ProjectilePrefab, origin, Quaternion.Euler(0f, 0f, angle));
            Rigidbody2D body = shot.GetComponent<Rigidbody2D>();
            if (body == null) { body = shot.AddComponent<Rigidbody2D>(); }
            body.velocity = direction * p.ProjectileSpeed;
        }
    }
}
