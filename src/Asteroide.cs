using UnityEngine;

/// <summary>
/// A rock of a wave. Destroyed, it adds its points and is deactivated; a restart gives back its
/// shield, so SpawnManager can bring it in again.
/// </summary>
public class Asteroide : Character
{
    public int points;

    int escudoInicial;

    public virtual void Start()
    {
        escudoInicial = escudoLife;
        GameController.Instance.OnGameRestarted += OnGameRestarted;
    }

    public override void Dead()
    {
        base.Dead();
        GameController.Instance.IncreaseScore(points);
        gameObject.SetActive(false);
    }

    void OnGameRestarted()
    {
        escudoLife = escudoInicial;
    }
}
