using UnityEngine;

/// <summary>
/// Base of the ship and the rocks: shield, hits, death and shots.
/// </summary>
public class Character : MonoBehaviour, IShootable
{
    public int escudoLife;
    public float fireRate;
    public GameObject shotPrefab;
    public AudioSource audioShot;

    /// <summary>
    /// Set when a hit lands and cleared a moment later. Player ignores the damage meanwhile.
    /// </summary>
    protected bool alreadyImpact;

    public delegate void HitDelegate(int damage);
    public event HitDelegate OnHit;
    public delegate void DeadDelegate();
    public event DeadDelegate OnDead;

    public bool IsDead { get; protected set; }

    public virtual void Hit(int damage)
    {
        escudoLife -= damage;
        if (damage > 0)
        {
            alreadyImpact = true;
            Invoke("ClearImpact", 1);
        }

        if (OnHit != null)
        {
            OnHit(damage);
        }

        if (escudoLife <= 0)
        {
            Dead();
        }
    }

    void ClearImpact()
    {
        alreadyImpact = false;
    }

    public virtual void Dead()
    {
        IsDead = true;
        if (OnDead != null)
        {
            OnDead();
        }
    }

    public virtual void ShotProyectil()
    {
        Instantiate(shotPrefab, transform.position, Quaternion.identity);
        audioShot.Play();
    }

    /// <summary>
    /// Touching the Player hits it.
    /// </summary>
    public virtual void OnTriggerEnter(Collider collider)
    {
        Player mPlayer = collider.GetComponent<Player>();
        if (mPlayer != null)
        {
            mPlayer.Hit(1);
        }
    }
}
