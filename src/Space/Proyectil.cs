using UnityEngine;

namespace Space
{
    /// <summary>
    /// A shot: flies forward and hits the first shootable it touches that is not the Player.
    /// </summary>
    public class Proyectil : MonoBehaviour
    {
        public int damage;
        public float speed;

        void Start()
        {
            GetComponent<Rigidbody>().velocity = Vector3.right * speed;
        }

        protected virtual void OnTriggerEnter(Collider collider)
        {
            IShootable shootable = collider.GetComponent<IShootable>();
            if(shootable == null || collider.GetComponent<Player>() != null)
            {
                return;
            }

            shootable.Hit(damage);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Leaving the Boundary collider puts the shot away, as it does a checkpoint.
        /// </summary>
        void OnTriggerExit(Collider collider)
        {
            if (collider.CompareTag("Boundary"))
            {
                gameObject.SetActive(false);
            }
        }
    }
}
