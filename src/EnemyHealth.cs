/*
 * Tracks an enemy's hit points from trigger contacts, subtracting a fixed amount for each
 * attacking tag and capping life at 99. When life goes below zero it spawns Effect at the enemy
 * transform's pose and destroys enemyObj, which can be a different object from the one holding
 * this component.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float life = 99;
    public float maxLife = 99;
    public GameObject Effect;
    public Transform enemy;
    public GameObject enemyObj;

    private void ChangeLife(float Change)
    {
        life += Change;

        if (life > 99)
        {
            life = 99;
        }

        // Dead fires only on a negative total: three 33-point blasts take 99 to exactly 0, so a
        // fourth blast is needed.
        if (life < 0)
        {
            life = 0;
            Dead();
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        switch (other.gameObject.tag)
        {
            case "Punch":
                ChangeLife(-7);
                break;
            case "Blast":
                ChangeLife(-33);
                break;
            case "Kick":
                ChangeLife(-15);
                break;
            case "Punch1":
                ChangeLife(-7);
                break;
            case "Blast1":
                ChangeLife(-33);
                break;
            case "Kick1":
                ChangeLife(-15);
                break;
            case "Punch2":
                ChangeLife(-7);
                break;
            case "Blast2":
                ChangeLife(-33);
                break;
            case "Kick2":
                ChangeLife(-15);
                break;
            case "Telekinetic":
                ChangeLife(-33);
                break;
            // From any life of 99 or less, one bullet kills.
            case "Bullet":
                ChangeLife(-333);
                break;

        }

    }

    void Dead()
    {
        if (Effect)
        {
            Instantiate(Effect, enemy.position, enemy.rotation);
        }

        Destroy(enemyObj);
    }
}
