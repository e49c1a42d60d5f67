using UnityEngine;

namespace Space.Weapon
{
    [System.Serializable]
    public class Weapon
    {
        public int munition;
        public GameObject prefab;
        public float fireRate;
    }
}
