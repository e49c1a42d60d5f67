/*
 * Asteroid variant that adds one star to the current run when destroyed. Once it has given its
 * star, it disables itself whenever it is enabled again, so the star cannot be collected twice.
 */
using UnityEngine;

public class MeteoroStar : Asteroide,IShootable
{
    bool alreadyGive;

    public override void Start()
    {
        base.Start();
        alreadyGive = false;
    }

    private void OnEnable()
    {
        if (alreadyGive)
        {
            gameObject.SetActive(false);
            Debug.Log("Meteoro ya obtenido");
        }
    }

    public override void Hit(int damage)
    {
        base.Hit(damage);

        if(escudoLife <= 0)
        {
            GameController.Instance.stars++;
            alreadyGive = true;
        }
    }
}
