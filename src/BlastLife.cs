/*
 * Gives a blast object hit points: each trigger contact with an Enemy, Player or Floor tag costs
 * 33, and once life falls below zero it spawns Effect at the player transform's pose and destroys
 * its own object.
 */
using UnityEngine;

public class BlastLife : MonoBehaviour
{
    public float life = 99;
    public float maxLife = 99;
    public GameObject Effect;
    public Transform player;

    private void ChangeLife(float Change)
    {
        life += Change;

        if (life > 99)
        {
            life = 99;
        }

        // Only a negative total calls Dead: from 99, three hits land exactly on 0, so a fourth hit
        // is needed.
        if (life < 0)
        {
            life = 0;
            Dead();
        }

    }
    float high;
    float low;

    void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "Enemy":
                ChangeLife(-33);
                break;
            case "Player":
                ChangeLife(-33);
                break;
            case "Floor":
                ChangeLife(-33);
                break;
        }

    }

    void Dead()
    {
        if (Effect)
        {
            Instantiate(Effect, player.position, player.rotation);
        }

        Destroy(gameObject);
    }
}
