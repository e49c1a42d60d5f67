/*
 * Missile projectile that explodes when it touches any shootable object other than the player. It
 * hits every shootable collider within explosionRadius with its damage, then deactivates itself.
 */
using UnityEngine;

namespace Space
{
    public class MisilArea : Proyectil
    {
        public float explosionRadius;

        protected override void OnTriggerEnter(Collider collider)
        {
            if(collider.GetComponent<Player>() != null || collider.GetComponent<IShootable>() == null)
            {
                return;
            }

            // An object with several colliders inside the sphere is hit once per collider.
            Collider[] affectObjects = Physics.OverlapSphere(transform.position, explosionRadius);

            for(int k = 0; k < affectObjects.Length; k++)
            {
                IShootable shootable = affectObjects[k].GetComponent<IShootable>();
                if(shootable == null || affectObjects[k].GetComponent<Player>() != null)
                {
                    continue;
                }
                shootable.Hit(damage);
            }

            gameObject.SetActive(false);
        }
    }
}
