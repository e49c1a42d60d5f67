/*
 * Player ship built on Character. It owns three weapon slots with ammo, swaps the shot prefab,
 * fire rate and sound on weapon change, and spends ammo only outside slot 0. Restart returns it to
 * weapon 0 with four shield points, and SecuenciaFinal flies it across the screen at the end of a
 * level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : Character
{

    public Space.Weapon.Weapon[] weapons = new Space.Weapon.Weapon[3];
    public int currentWeapondIndex { get; private set; }
    public AudioSource[] audios;

    /// <summary>
    /// Left empty so the base trigger handling never runs for the player.
    /// </summary>
    public override void OnTriggerEnter(Collider collider)
    {
    }

    public override void Hit(int damage)
    {
        if (alreadyImpact || GameController.Instance.IsFinishGame)
        {
            // Damage is set to 0 rather than returning, so the base Hit still runs.
            damage = 0;
        }

        base.Hit(damage);
    }

    public override void Dead()
    {
        base.Dead();

        SpAnalytic.GameSession._muertes++;
        gameObject.SetActive(false);
    }

    public void Restart()
    {
        ChangeWeapon(0);
        GetComponent<Rigidbody>().velocity = Vector2.zero;//resetear la velocidad
        GetComponent<Rigidbody>().rotation = Quaternion.Euler(0.0f, 90.0f, -90.0f);//resetear la rotacion
        gameObject.SetActive(true);
        escudoLife = 4;
        IsDead = false;
    }

    public override void ShotProyectil()
    {
        base.ShotProyectil();
        // Slot 0 never spends ammo, and other slots fall back to slot 0 when they run out.
        if (currentWeapondIndex > 0)
        {
            weapons[currentWeapondIndex].munition--;
            if (weapons[currentWeapondIndex].munition <= 0)
            {
                ChangeWeapon(0);
            }
        }
    }

    public void ChangeWeapon(int index)
    {
        // Out-of-range or empty slots are ignored, and the current weapon stays selected.
        if (index < weapons.Length && weapons[index].munition > 0)
        {
            currentWeapondIndex = index;
            shotPrefab = weapons[index].prefab;
            fireRate = weapons[index].fireRate;
            audioShot = audios[index];
        }
    }

    public void IncrementWeaponMunition(int weapondIndex, int value)
    {
        // Slot 0 and out-of-range indexes are ignored. Ammo caps at 999, so 990 plus 20 stores
        // 999.
        if (weapondIndex < weapons.Length && weapondIndex > 0)
        {
            weapons[weapondIndex].munition += value;
            if (weapons[weapondIndex].munition > 999)
            {
                weapons[weapondIndex].munition = 999;
            }
        }
    }

    public IEnumerator SecuenciaFinal()
    {
        GetComponent<Rigidbody>().velocity = Vector2.zero;
        float time = 0.0f;
        float velocidad = 0.5f;

        Vector3 currentPosition = transform.position;
        Vector3 firstPosition = new Vector3(-4.6f, 0.5f, 0.0f);
        Vector3 finalPosition = new Vector3(16.27f, 0.5f, 0.0f);

        Vector3 nexPosition = firstPosition;
        int cont = 0;

        while (true)
        {
            // The Lerp factor time*0.5 reaches 1 after two seconds, and the position then equals
            // the target. The first leg goes to firstPosition and the second leg runs from there
            // to finalPosition.
            time += Time.deltaTime;

            transform.position = Vector3.Lerp(currentPosition, nexPosition, time * velocidad);

            if (transform.position == nexPosition)
            {
                currentPosition = transform.position;
                nexPosition = finalPosition;
                time = 0;

                cont++;

                if (cont == 2)
                {
                    break;
                }
            }
            yield return null;
        }

    }
}
